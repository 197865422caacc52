/*
 * Builds one Key from a single XML parameter element.
 */
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    internal interface IKeyFactory
    {
        Key Create(XElement paramSet);
    }
}
