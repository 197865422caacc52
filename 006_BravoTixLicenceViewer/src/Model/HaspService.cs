/*
 * Asks a native library for key information as XML, then adds series names and feature
 * descriptions to that XML from features.*.xml files beside the executable. The constructor
 * indexes those files once by series id. GetInfo calls the native export and parses its UTF-8
 * output. AttachText uses the index to add SerieName to keys and Text to features, changing the
 * document it is given in place. Callers run GetInfo first and pass its result to AttachText.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BravoTix.LicenceViewer.Model
{
    internal class HaspService : IHaspService
    {
        #region NativeMethods

        private sealed class NativeMethods
        {
            [DllImport("BravoTix.HaspFeatureSelector.dll", EntryPoint = "BravoTix_haspGetInfo", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint GetHaspInfo(int localOnly, IntPtr bufferData, uint bufferSize);
        }

        #endregion

        #region ctor

        /// <summary>
        /// Maps a series id to the path of its features file, which AttachText loads again for each
        /// matching series.
        /// </summary>
        readonly IDictionary<string, string> _serieIdToFilePathMap;
        readonly IDictionary<string, string> _serieIdToSerieNameMap;
        public HaspService()
        {
            _serieIdToFilePathMap = new Dictionary<string, string>();
            _serieIdToSerieNameMap = new Dictionary<string, string>();


            // fill
            var currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var files = Directory.GetFiles(currentDir, "features.*.xml");
            foreach (var file in files)
            {
                // Each file must have a root with a serie element carrying id and name attributes,
                // or loading throws; when files share an id, the last one listed wins.
                var xSerie = XDocument.Load(file).Root.Element("serie");
                var sSerieId = xSerie.Attribute("id").Value;
                var sSerieName = xSerie.Attribute("name").Value;
                _serieIdToFilePathMap[sSerieId] = file;
                _serieIdToSerieNameMap[sSerieId] = sSerieName;
            }
        }

        #endregion

        #region IHaspService

        public XDocument GetInfo(bool localOnly)
        {
            // The first call uses a one-byte buffer only to learn the size; the returned value is
            // taken as the number of bytes the output needs.
            const int iSizeForGettingError = 1;
            var pBuffer = Marshal.AllocHGlobal(iSizeForGettingError);
            byte[] bString;

            try
            {
                var iLocalOnly = localOnly ? 1 : 0;
                var uiError = NativeMethods.GetHaspInfo(iLocalOnly, pBuffer, iSizeForGettingError);
                if (uiError > iSizeForGettingError)
                {
                    // ReAllocHGlobal may move the block, so pBuffer is reassigned and the finally
                    // block frees the current block.
                    pBuffer = Marshal.ReAllocHGlobal(pBuffer, (IntPtr)uiError);
                    NativeMethods.GetHaspInfo(iLocalOnly, pBuffer, uiError);
                }

                bString = new byte[uiError];
                // получение строки
                Marshal.Copy(pBuffer, bString, 0, (Int32)uiError);
            }
            finally
            {
                Marshal.FreeHGlobal(pBuffer);
            }

            var s = ((UTF8Encoding)Encoding.UTF8).GetString(bString);

            if (String.IsNullOrWhiteSpace(s))
                return null;

            // NUL characters, which XML does not allow, become spaces so that parsing does not
            // fail on them.
            s = s.Replace('\0', ' ');
            try
            {
                var xDoc = string.IsNullOrWhiteSpace(s) ? null : XDocument.Parse(s);
                return xDoc;
            }
            catch (Exception ex)
            {
                // The text that failed to parse travels with the rethrown exception under the key
                // paramSet.
                ex.Data["paramSet"] = s;
                throw;
            }
        }

        public XDocument AttachText(XDocument haspInfo)
        {
            var xKeyElements = haspInfo.Root.Elements("Key");
            // Every Key element must have a SerieId attribute, or reading its Value throws.
            var serieIdEnumerable = xKeyElements.Select(iNode => iNode.Attribute("SerieId").Value).Distinct();
            foreach (var iSerieId in serieIdEnumerable)
            {
                // Keys of an unknown series get neither SerieName nor feature texts, so Key's
                // constructor later rejects them for lacking SerieName.
                if (_serieIdToSerieNameMap.ContainsKey(iSerieId)) // если известна серия с таким id
                {
                    var queryKeys = haspInfo.Root.Elements("Key").Where(iNode => iNode.Attribute("SerieId").Value == iSerieId);
                    var keys = queryKeys.ToList<XElement>();
                    foreach (var key in keys)
                    {
                        key.Add(new XAttribute("SerieName", _serieIdToSerieNameMap[iSerieId]));
                    }
                    var features = keys.Descendants<XElement>("Feature").Select(iNode => iNode).ToList<XElement>();
                    var xFeatRoot = XDocument.Load(_serieIdToFilePathMap[iSerieId]).Root;
                    foreach (var iFeat in features)
                    {
                        // A Feature's Id is matched against the feature id in the series file: Id
                        // 7 with a file entry whose id is 7 takes that entry's description, and no
                        // match gives an empty Text.
                        var queryNodes = xFeatRoot.Descendants("feature").Where(iNode => iNode.Attribute("id").Value == iFeat.Attribute("Id").Value);
                        var querySelectedDescript = queryNodes.Select(iNode => iNode.Element("description").Value);
                        var listFeatDescriptions = querySelectedDescript.ToList<string>();
                        var featDescription = (listFeatDescriptions.Any()) ? listFeatDescriptions.FirstOrDefault() : string.Empty;
                        iFeat.Add(new XAttribute("Text", featDescription));
                    }
                }
            }
            return haspInfo;
        }

        #endregion
    }
}
