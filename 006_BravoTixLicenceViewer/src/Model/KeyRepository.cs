/*
 * Keeps the list of licence keys read from the hardware and refreshes it in the background. Update
 * clears the list. A pool task then fetches the key XML with retries, decorates it through
 * AttachText, and builds Key objects only for series named in the SupportedKeys setting. It swaps
 * those keys into the list under a lock and raises ChangedEvent; a failure raises ErrorEvent
 * instead. Both events fire on the pool thread.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace BravoTix.LicenceViewer.Model
{
    internal class KeyRepository : IKeyRepository
    {
        public event EventHandler<EventArgs> ChangedEvent;
        public event EventHandler<ErrorEventArgs> ErrorEvent;
        private IList<Key> _keyCollection = new List<Key>();
        private readonly object _keyLock = new object();

        #region ctor
        readonly IHaspService _haspService;
        readonly IKeyFactory _keyFactory;
        /// <summary>
        /// Holds series ids from the semicolon-separated SupportedKeys setting; only the public
        /// constructor fills it.
        /// </summary>
        private List<string> _SupportedKeys;

        internal KeyRepository(IHaspService haspService, IKeyFactory keyFactory)
        {
            if (haspService == null)
                throw new ArgumentNullException("haspService");

            if (keyFactory == null)
                throw new ArgumentNullException("keyFactory");

            _haspService = haspService;
            _keyFactory = keyFactory;
        }

        public KeyRepository() : this(new HaspService(), new KeyFactory())
        {
            _SupportedKeys = new List<string>();
            // A setting of "10;20" admits keys whose SerieId is 10 or 20; the match is exact and
            // case-sensitive, with no trimming.
            var keys = Properties.Settings.Default.SupportedKeys.Split(new char[] { ';' });
            _SupportedKeys.AddRange(keys);
        }

        #endregion

        #region IKeyRepository

        public void Update(bool localOnly)
        {
            // Cleared on the calling thread; a pool thread reads the keys into a list of its own
            // and puts them in at once, so an update that overlaps another adds no keys twice.
            lock (_keyLock)
                _keyCollection.Clear();

            Task.Factory.StartNew(() =>
            {
                
                try
                {
                    XDocument xDoc = null;
                    // Uses the same retry rule as HaspFileWriter: five tries, a 500 ms pause after
                    // a null result, and exceptions swallowed and retried at once.
                    for (var i = 5; i > 0; i--)
                    {
                        try
                        {
                            xDoc = _haspService.GetInfo(localOnly);
                            if (xDoc != null)
                                break;
                            Thread.Sleep(500);
                        }
                        catch { }
                    }
                    // When every try fails, ErrorEvent reports an ArgumentNullException whose
                    // parameter name is 14; ChangedEvent is not raised and the list stays empty.
                    if (xDoc == null)
                    {
                        if (ErrorEvent != null)
                            ErrorEvent(this, new ErrorEventArgs(new ArgumentNullException("14", "Ошибка при чтении ключа")));
                        return;
                    }

                    var xHaspInfoRoot = _haspService.AttachText(xDoc).Root;
                    var keys = new List<Key>();

                    foreach (var xKey in xHaspInfoRoot.Elements("Key"))
                    {
                        if (xKey.Attribute("SerieId") != null) {
                            if (_SupportedKeys.Contains(xKey.Attribute("SerieId").Value)) {
                                try
                                {
                                    // A key that its constructor rejects for a missing attribute
                                    // is shown in a message box and left out, while the rest still
                                    // load.
                                    keys.Add(_keyFactory.Create(xKey));
                                }
                                catch (ArgumentNullException ex) { MessageBox.Show(ex.Message, "LicenceViewer"); }
                            }
                        }
                    }
                    lock (_keyLock)
                    {
                        _keyCollection.Clear();
                        foreach (var key in keys)
                            _keyCollection.Add(key);
                    }

                    // Subscribers are told after the lock is released, so a handler that reads
                    // KeyCollection sees the new keys.
                    if (ChangedEvent != null)
                        ChangedEvent(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    if (ErrorEvent != null)
                        ErrorEvent(this, new ErrorEventArgs(ex));
                }
            });
        }

        public ReadOnlyCollection<Key> KeyCollection { get { return new ReadOnlyCollection<Key>(_keyCollection); } }

        #endregion
    }
}
