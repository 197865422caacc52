/*
 * Observable list of Feature items; adding or removing items raises change notifications.
 */
using System.Collections.ObjectModel;

namespace Expression.Blend.SampleData.ViewDataSource
{
    public class FeatureCollection : ObservableCollection<Feature>
    {
        public FeatureCollection()
        {
        }
    }
}
