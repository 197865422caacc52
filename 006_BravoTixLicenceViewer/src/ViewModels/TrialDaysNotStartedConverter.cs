/*
 * Formats a bound value after the rsTrialDaysNotStartedConverter01 resource text, for one-way
 * display only; ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace BravoTix.LicenceViewer.ViewModels
{
    internal class TrialDaysNotStartedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null shows as a dash; a value of 30 gives the resource text, a space, then 30.
            return String.Format("{0} {1}", Properties.Resources.rsTrialDaysNotStartedConverter01, (value == null) ? "-" : value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
