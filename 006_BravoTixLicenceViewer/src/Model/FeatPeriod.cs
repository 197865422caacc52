/*
 * Five named feature period values; None is the default zero value.
 */
namespace BravoTix.LicenceViewer.Model
{
    internal enum FeatPeriod
    {
        None,
        Perpetual,
        Execution,
        NotStarted,
        Explicit
    }
}
