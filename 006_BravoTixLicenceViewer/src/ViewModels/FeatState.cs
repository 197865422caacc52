/*
 * Eight feature states for the view models, backed by int, with None as zero.
 */
namespace BravoTix.LicenceViewer.ViewModels
{
    internal enum FeatState : int
    {
        None,
        Disabled,
        Perpetual,
        TrialExec,
        TrialExecExpired,
        TrialDaysNotStarted,
        TrialDaysStarted,
        TrialDaysExpired
    }
}
