/*
 * Maps a dynamically typed feature record to a FeatState by reading its On, Which, Duration, Start
 * and Finish members as text and converting them. A zero On means the feature is disabled.
 * Otherwise Which selects a period, and an undefined value falls back to the period enum's
 * default. Any failed member access or conversion yields None.
 */
using System;
using System.Globalization;
using BravoTix.LicenceViewer.Model;

namespace BravoTix.LicenceViewer.ViewModels
{
    internal class FeatHelper
    {
        public static FeatState GetFeatState(dynamic feature)
        {
            try
            {
                int featId = Convert.ToInt32(Convert.ToString(feature.On));
                if (featId == 0)
                    return FeatState.Disabled;
                int periodValue = Convert.ToInt32(Convert.ToString(feature.Which));
                // An undefined value such as 99 becomes default(FeatPeriod) rather than an
                // out-of-range cast.
                var featPeriod = Enum.IsDefined(typeof(FeatPeriod), periodValue) ? (FeatPeriod)periodValue : default(FeatPeriod);
                switch (featPeriod)
                {
                    case FeatPeriod.Perpetual:
                        return FeatState.Perpetual;
                    case FeatPeriod.Execution:
                        int duration = Convert.ToInt32(Convert.ToString(feature.Duration));
                        // Zero or negative executions left mean the trial is used up.
                        return duration > 0 ? FeatState.TrialExec : FeatState.TrialExecExpired;
                    case FeatPeriod.NotStarted:
                        return FeatState.TrialDaysNotStarted;
                    case FeatPeriod.Explicit:
                        // The value must be day-month-year with 24-hour time. Any other layout
                        // throws and is caught below, giving None.
                        var start = DateTime.ParseExact(Convert.ToString(feature.Start), "dd-MM-yyyy HH:mm",
                                                    CultureInfo.InvariantCulture);
                        var finish = DateTime.ParseExact(Convert.ToString(feature.Finish), "dd-MM-yyyy HH:mm",
                                                     CultureInfo.InvariantCulture);
                        var now = DateTime.Now;
                        // Both ends count as a started trial, and local time is compared with no
                        // time zone handling.
                        return now >= start && now <= finish ? FeatState.TrialDaysStarted : FeatState.TrialDaysExpired;
                }
            }
            catch
            {
                // This catches missing members, bad formats and numeric overflow alike.
                return FeatState.None;
            }
            // This is reached when the period matches none of the handled cases.
            return FeatState.None;
        }
    }
}
