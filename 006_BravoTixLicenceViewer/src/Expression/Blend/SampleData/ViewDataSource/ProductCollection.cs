/*
 * Observable list of Product items; adding or removing items raises change notifications.
 */
using System.Collections.ObjectModel;

namespace Expression.Blend.SampleData.ViewDataSource
{
    public class ProductCollection : ObservableCollection<Product>
    {
        public ProductCollection()
        {
        }
    }
}
