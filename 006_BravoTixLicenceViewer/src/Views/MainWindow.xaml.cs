/*
 * Applies the LangA2 setting as the UI culture before the window's XAML loads, so its localized
 * resources resolve in that language.
 */
using System;
using System.Windows;
using System.Threading;
using System.Globalization;

namespace BravoTix.LicenceViewer.Views
{
    internal partial class MainWindow : Window
    {
        public MainWindow()
        {
            var sLang = Properties.Settings.Default.LangA2;
            if (!String.IsNullOrWhiteSpace(sLang))
                sLang = sLang.Trim();
            // Only RU or EN, ignoring case and surrounding spaces, change the culture; null or
            // anything else leaves the system culture in place.
            if ((String.Compare(sLang, "RU", true) == 0) || (String.Compare(sLang, "EN", true) == 0))
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(sLang);

            InitializeComponent();
        }
    }
}
