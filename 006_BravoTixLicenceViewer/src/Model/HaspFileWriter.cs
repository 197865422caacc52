/*
 * Reads licence key information through an IHaspService, retrying briefly, then adds series names
 * and feature texts to it and saves the result as an XML file.
 */
using System;
using System.Xml.Linq;
using System.Threading;

namespace BravoTix.LicenceViewer.Model
{
    internal class HaspFileWriter
    {
        private readonly IHaspService _haspService;

        internal HaspFileWriter(IHaspService haspService)
        {
            if (haspService == null)
                throw new ArgumentNullException("haspService");

            _haspService = haspService;
        }

        public HaspFileWriter() : this(new HaspService()) { }

        public void Write(string fileName, bool localOnly)
        {
            XDocument xDoc = null;
            // Up to five attempts: a null result waits 500 ms before the next one, while an
            // exception retries at once.
            for (var i = 5; i > 0; i--)
            {
                try
                {
                    xDoc = _haspService.GetInfo(localOnly);
                    if (xDoc != null)
                        break;
                    Thread.Sleep(500);
                }
                catch { xDoc = null; }
            }
            // After five failures nothing is written and no error reaches the caller.
            if (xDoc == null)
                return;

            var iDoc = _haspService.AttachText(xDoc);

            iDoc.Save(fileName, SaveOptions.None);
        }
    }
}
