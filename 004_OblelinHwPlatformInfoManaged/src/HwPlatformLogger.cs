/*
 * Holds a TraceSource named after this library and hands it out through op_MemberSelection until
 * Destroy closes it; after that op_MemberSelection returns null. Both Dispose paths end in
 * Destroy, so disposing closes the source.
 */
using System;
using System.Diagnostics;

namespace Oblelin.HwPlatformInfoManaged
{
    internal class HwPlatformLogger : IDisposable
    {
        protected TraceSource mLogger;

        public HwPlatformLogger()
        {
            mLogger = new TraceSource("Oblelin.HwPlatformInfoManaged");
        }

        /// <summary>
        /// mLogger is cleared after it is closed so a second Destroy closes nothing.
        /// </summary>
        public void Destroy()
        {
            TraceSource logger = mLogger;
            if (logger != null) logger.Close();
            mLogger = null;
        }

        public TraceSource op_MemberSelection()
        {
            return mLogger;
        }

        /// <summary>
        /// disposing is not read, so Destroy runs the same way on every call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Destroy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
