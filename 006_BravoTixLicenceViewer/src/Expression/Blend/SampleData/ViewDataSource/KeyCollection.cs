/*
 * Observable list of Key items; adding or removing items raises change notifications.
 */
using System.Collections.ObjectModel;

namespace Expression.Blend.SampleData.ViewDataSource
{
    public class KeyCollection : ObservableCollection<Key>
    {
        public KeyCollection()
        {
        }
    }
}
