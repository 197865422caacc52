using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dNet
{
    /// <summary>
    /// Opens the program's forms by type through OnCreateHandle and ends the message loop
    /// (Application.Run without a form) when the last of them has closed. Local is the
    /// TFormLocal all its forms share.
    /// </summary>
    public abstract class TFormsManager : IDisposable
    {
        public readonly TFormLocal Local = new TFormLocal();

        private readonly List<TFormHandle> m_Handles = new List<TFormHandle>();

        protected abstract TFormHandle OnCreateHandle(string type);

        /// <summary>
        /// Creates the type's handle and shows its form; null when the type is unknown.
        /// </summary>
        public TFormHandle OpenForm(string type)
        {
            TFormHandle handle = OnCreateHandle(type);
            if (handle == null)
                return null;

            handle.Show();
            m_Handles.Add(handle);
            return handle;
        }

        /// <summary>
        /// The last form's close ends the loop. Mono's Application.MessageLoop turns false once
        /// any modal loop has ended, though the outer loop runs on, so it is not asked.
        /// </summary>
        internal void OnFormClosed(TFormHandle handle)
        {
            m_Handles.Remove(handle);

            if (m_Handles.Count == 0)
                Application.ExitThread();
        }

        /// <summary>
        /// Forms still open are disposed without closing; the TFormLocal goes last.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    foreach (TFormHandle handle in m_Handles.ToArray())
                        handle.Form.Dispose();

                    m_Handles.Clear();
                }
                finally
                {
                    Local.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
