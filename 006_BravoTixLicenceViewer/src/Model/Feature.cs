/*
 * Reads one feature entry from an XML element into read-only string properties, copying each
 * attribute's text. Start and Finish also pass through FixMonth, which raises the month field by
 * one so it reads 1-12 instead of 0-11.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    class Feature
    {
        #region parameters

        public string On { get; private set; }
        public string Id { get; private set; }
        public string Which { get; private set; }
        public string Duration { get; private set; }
        public string Start { get; private set; }
        public string Finish { get; private set; }
        public string Text { get; private set; }

        #endregion

        #region constructors

        public Feature(XElement paramSet)
        {
            if(paramSet == null)
            {
                throw new ArgumentNullException("paramSet");
            }

            // Each attribute must be present, because Attribute returns null for a missing one and
            // reading Value then throws NullReferenceException.
            On = paramSet.Attribute("On").Value;
            Id = paramSet.Attribute("Id").Value;
            Which = paramSet.Attribute("Which").Value;
            Duration = paramSet.Attribute("Duration").Value;

            Start = FixMonth(paramSet.Attribute("Start").Value);
            Finish = FixMonth(paramSet.Attribute("Finish").Value);

            Text = paramSet.Attribute("Text").Value;
        }

        #endregion

        #region private methods

        // prvra ciphra mesice v datu je puvodne vygenerovane PyKey 
        // v intervalu 0-11 - jako jak se to pouziva v VisualBasicu pro
        // NewDate()
        // novy kod byl napsan v C#, takze se "opravi" na standardni
        // chovani mesice 1-12
        private string FixMonth(string date)
        {
            if(string.IsNullOrEmpty(date))
            {
                return date;
            }

            // The month is expected as the second dash-separated token; for example "2010-00-15"
            // gives month 0 + 1, written as "01", so the result is "2010-01-15".
            string[] dateTokens = date.Split(new char[] { '-' });

            // Fewer than three tokens is rejected, while any extra tokens pass through unchanged.
            if(dateTokens.Length > 2)
            {
                // int.Parse throws FormatException when the month token is not a number.
                int month = int.Parse(dateTokens[1]);
                month++;  

                dateTokens[1] = month.ToString("D2");
            }
            else
            {
                throw new ArgumentException("Wrong date format");
            }

            return string.Join("-", dateTokens);    
        }

        #endregion
    }

}
