/*
 * Builds a Feature straight from its XML element, doing nothing else.
 */
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    internal class FeatureFactory : IFeatureFactory
    {
        public Feature Create(XElement paramSet)
        {
            return new Feature(paramSet);
        }
    }
}
