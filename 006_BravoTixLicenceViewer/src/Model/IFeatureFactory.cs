/*
 * Builds one Feature from a single XML parameter element.
 */
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    internal interface IFeatureFactory
    {
        Feature Create(XElement paramSet);
    }
}
