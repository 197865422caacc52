/*
 * Builds a Key from an XML element by passing the element straight to the Key constructor.
 */
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    class KeyFactory : IKeyFactory
    {
        #region IKeyFActory Members

        public Key Create(XElement paramSet)
        {
            return new Key(paramSet);
        }

        #endregion
    }
}
