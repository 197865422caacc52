/*
 * Wraps an exception so an error event can hand it to its subscribers.
 */
using System;

namespace BravoTix.LicenceViewer.Model
{
    class ErrorEventArgs : EventArgs
    {
        public Exception Error { get; private set; }

        public ErrorEventArgs(Exception error)
        {
            Error = error;
        }
    }
}
