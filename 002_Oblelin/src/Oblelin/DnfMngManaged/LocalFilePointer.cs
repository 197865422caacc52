/*
 * Holds a raw local file interface pointer that starts at null and is released on Dispose, on
 * finalization, or before op_Assign stores a replacement.
 */
using System;

namespace Oblelin.DnfMngManaged
{
    partial class LocalFilePointer : IDisposable
    {
        // pointer to component
        private unsafe ILocalFile * m_Ptr;

        ~LocalFilePointer()
        {
            Release();
        }

        public unsafe ILocalFile * Ptr { get { return m_Ptr; } }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
            else
            {
                Release();
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        public unsafe LocalFilePointer()
        {
            m_Ptr = null;
        }

        /// <summary>
        /// op_MemberSelection and op_Implicit hand out the same raw pointer, and the wrapper keeps
        /// ownership of it.
        /// </summary>
        unsafe public ILocalFile * op_MemberSelection()
        {
            return m_Ptr;
        }

        unsafe public ILocalFile * op_Implicit()
        {
            return m_Ptr;
        }

        /// <summary>
        /// Releases the current pointer first, then returns this so the wrapper can be used in a
        /// chained expression.
        /// </summary>
        unsafe public LocalFilePointer op_Assign(ILocalFile * p)
        {
            Release();
            m_Ptr = p;
            return this;
        }
    };
}
