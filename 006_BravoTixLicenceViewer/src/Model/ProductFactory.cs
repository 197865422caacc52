/*
 * Builds a Product straight from its XML element, doing nothing else.
 */
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    internal class ProductFactory : IProductFactory
    {
        public Product Create(XElement paramSet)
        {
            return new Product(paramSet);
        }
    }
}
