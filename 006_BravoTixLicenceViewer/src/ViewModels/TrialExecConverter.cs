/*
 * Formats one bound value after a resource label for the trial-execution state, showing "-" when
 * the value is null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BravoTix.LicenceViewer.Properties;

namespace BravoTix.LicenceViewer.ViewModels
{
    class TrialExecConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format("{0} {1}", Resources.rsTrialExecConverter01, value ?? "-");
        }

        /// <summary>
        /// Throws, so bindings that use this converter can only flow from source to target.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
