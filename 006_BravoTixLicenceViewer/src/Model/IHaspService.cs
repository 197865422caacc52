/*
 * Gets key info as XML and adds text attributes to it.
 */
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    internal interface IHaspService
    {
        XDocument GetInfo(bool localOnly);
        XDocument AttachText(XDocument haspInfo);
    }
}
