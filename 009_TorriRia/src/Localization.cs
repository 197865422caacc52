/*
 * Holds a flat set of settable strings, one per attribute named by its properties plus a group box
 * text and a header text, with no logic or validation of its own.
 */
namespace TorriRia
{
    public class Localization
    {
        /// <summary>
        /// Each property stays null until assigned, because none has a default value.
        /// </summary>
        public string age { get; set; }
        public string temperature { get; set; }
        public string gender { get; set; }
        public string ethnicity { get; set; }
        public string emotion { get; set; }
        public string glasses { get; set; }
        public string facialHair { get; set; }
        public string hairColor { get; set; }
        public string hairType { get; set; }
        public string headwear { get; set; }
        public string liveness { get; set; }
        public string evasion { get; set; }
        public string GroupBoxText { get; set; }
        public string HeaderText { get; set; }

    }
}
