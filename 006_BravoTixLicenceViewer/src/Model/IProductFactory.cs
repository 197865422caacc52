/*
 * Builds one Product from a single XML parameter element.
 */
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    internal interface IProductFactory
    {
        Product Create(XElement paramSet);
    }
}
