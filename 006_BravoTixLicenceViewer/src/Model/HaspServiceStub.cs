/*
 * Loads, once at construction, the id and name of the serie in each features.*.xml file next to
 * the executing assembly, and keys both by id. GetInfo ignores its flag and loads
 * HaspServiceStub.xml from that same folder. AttachText then changes that document in place. Each
 * Key with a known SerieId gets a SerieName attribute. Each Feature under those keys gets a Text
 * attribute, taken from the matching feature description in that serie's file. Only the
 * constructor fills the two maps, so files added later are not seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    internal class HaspServiceStub : IHaspService
    {
        private readonly IDictionary<string, string> _serieIdToFilePathMap;
        private readonly IDictionary<string, string> _serieIdToSerieNameMap;
                
        public HaspServiceStub()
        {
            _serieIdToFilePathMap = new Dictionary<string, string>();
            _serieIdToSerieNameMap = new Dictionary<string, string>();

            // Files are looked up in the assembly's folder, not in the working directory.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // If nothing matches, both maps stay empty and AttachText adds no attributes.
            string[] files = Directory.GetFiles(path, "features.*.xml");
            foreach (string file in files)
            {
                // A root without a serie element, or a serie without id or name, throws and stops
                // construction.
                XElement serieNode = XDocument.Load(file).Root.Element("serie");
                string serieId = serieNode.Attribute("id").Value;
                string serieName = serieNode.Attribute("name").Value;
                // Two files with the same id leave only the one enumerated last.
                _serieIdToFilePathMap[serieId] = file;
                _serieIdToSerieNameMap[serieId] = serieName;
            }
        }

        public XDocument GetInfo(bool localOnly)
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string filePath = Path.Combine(path, "HaspServiceStub.xml");
            return XDocument.Load(filePath);
        }

        public XDocument AttachText(XDocument haspInfo)
        {
            IEnumerable<string> serieIds = haspInfo.Root.Elements("Key")
                .Select(iNode => iNode.Attribute("SerieId").Value)
                .Distinct();

            foreach (string iSerieId in serieIds)
            {
                // Keys of an unknown serie get no SerieName, and their features get no Text.
                if (!_serieIdToSerieNameMap.ContainsKey(iSerieId))
                    continue;
                
                IEnumerable<XElement> keys = haspInfo.Root.Elements("Key").Where(iNode => iNode.Attribute("SerieId").Value == iSerieId);
                List<XElement> keysList = keys.ToList();
                foreach (XElement key in keysList)
                    key.Add(new XAttribute("SerieName", _serieIdToSerieNameMap[iSerieId]));

                // Descendants includes Feature elements at any depth under the selected keys.
                IEnumerable<XElement> keysDescendants = keysList.Descendants("Feature").Select(iNode => iNode);

                // The serie file is reloaded from disk on each call, once per distinct serie id.
                XElement serie = XDocument.Load(_serieIdToFilePathMap[iSerieId]).Root;
                foreach (XElement iFeat in keysDescendants)
                {
                    IEnumerable<XElement> features = serie.Descendants("feature");
                    IEnumerable<string> descriptions = features
                        .Where(iNode => iNode.Attribute("id").Value == iFeat.Attribute("Id").Value)
                        .Select(iNode => iNode.Element("description").Value);
                    List<string> descriptionsList = descriptions.ToList();
                    // With several matches the first is used. A feature whose Id has no match, say
                    // "5", gets Text="".
                    string desc = descriptionsList.Any() ? descriptionsList.FirstOrDefault() : string.Empty;
                    iFeat.Add(new XAttribute("Text", desc));
                }
            }

            // The same instance that was passed in is returned, now with the added attributes.
            return haspInfo;
        }
    }
}
