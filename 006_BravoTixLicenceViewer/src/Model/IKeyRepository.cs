/*
 * Read-only key collection refreshed by Update, with events for changes and errors.
 */
using System;
using System.Collections.ObjectModel;

namespace BravoTix.LicenceViewer.Model
{
    internal interface IKeyRepository
    {
        event EventHandler<EventArgs> ChangedEvent;
        event EventHandler<ErrorEventArgs> ErrorEvent;

        ReadOnlyCollection<Key> KeyCollection { get; }

        void Update(bool localOnly);
    }
}
