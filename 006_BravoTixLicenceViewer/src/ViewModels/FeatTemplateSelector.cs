/*
 * Picks the WPF data template for a feature item from the state that FeatHelper derives for it.
 * Each template is a settable property, so the XAML that declares the selector supplies them. An
 * exception from the state lookup, FeatState.None, or any state not listed falls back to
 * ErrorTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace BravoTix.LicenceViewer.ViewModels
{
    internal class FeatTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ErrorTemplate { get; set; }
        public DataTemplate DisabledTemplate { get; set; }
        public DataTemplate PerpetualTemplate { get; set; }
        public DataTemplate TrialExecTemplate { get; set; }
        public DataTemplate TrialExecExpiredTemplate { get; set; }
        public DataTemplate TrialDaysNotStartedTemplate { get; set; }
        public DataTemplate TrialDaysStartedTemplate { get; set; }
        public DataTemplate TrialDaysExpiredTemplate { get; set; }

        /// <summary>
        /// A template property left unset returns null for its state. For example, an item whose
        /// state is TrialDaysStarted gets TrialDaysStartedTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                var featState = FeatHelper.GetFeatState(item);
                switch (featState)
                {
                    case FeatState.Disabled:
                        return DisabledTemplate;
                    case FeatState.Perpetual:
                        return PerpetualTemplate;
                    case FeatState.TrialExec:
                        return TrialExecTemplate;
                    case FeatState.TrialExecExpired:
                        return TrialExecExpiredTemplate;
                    case FeatState.TrialDaysNotStarted:
                        return TrialDaysNotStartedTemplate;
                    case FeatState.TrialDaysStarted:
                        return TrialDaysStartedTemplate;
                    case FeatState.TrialDaysExpired:
                        return TrialDaysExpiredTemplate;
                    case FeatState.None:
                        return ErrorTemplate;
                }
            }
            catch { }
            // Reached after the catch, or when the switch matches no case.
            return ErrorTemplate;
        }
    }
}
