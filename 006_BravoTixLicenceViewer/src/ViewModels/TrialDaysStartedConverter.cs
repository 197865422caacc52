/*
 * Joins two bound values into one labelled line of text for the trial-days-started state, putting
 * "-" in place of a null value.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BravoTix.LicenceViewer.Properties;

namespace BravoTix.LicenceViewer.ViewModels
{
    class TrialDaysStartedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs at least two values, and the first is left-aligned in 20 characters. Example:
            // {3, 30} gives label one, "3" plus 19 spaces, label two, then "30".
            return string.Format("{0} {1,-20} {2} {3}", 
                Resources.rsTrialDaysStartedConverter01, values[0] ?? "-", 
                Resources.rsTrialDaysStartedConverter02, values[1] ?? "-");
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
