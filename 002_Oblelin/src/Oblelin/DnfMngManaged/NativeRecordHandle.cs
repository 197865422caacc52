/*
 * Owns one native record that is allocated on construction and torn down on Dispose or
 * finalization; op_MemberSelection and op_Implicit hand out the raw record pointer.
 */
using System;

namespace Oblelin.DnfMngManaged
{
    class NativeRecordHandle : IDisposable
    {
        // pointer to component
        unsafe protected NativeRecord * m_Ptr;

        unsafe public NativeRecordHandle()
        {
            // The record is built in place only when the allocation succeeded; a failed allocation
            // leaves m_Ptr null.
            NativeRecord * p = (NativeRecord *)std.Allocator.New(84u);
            if (p != null)
                p = p->Construct();

            m_Ptr = p;
        }

        ~NativeRecordHandle()
        {
            Destroy();
        }

        unsafe public void Destroy()
        {
            NativeRecord * p = m_Ptr;
            // Runs the record's own teardown before freeing its memory, and the null check plus
            // reset make a second call do nothing.
            if (p != null)
            {
                p->Destroy();

                std.Allocator.DeletePtr(p);
            }

            m_Ptr = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Destroy();
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe public NativeRecord * op_MemberSelection()
        {
            return m_Ptr;
        }

        unsafe public NativeRecord * op_Implicit()
        {
            return m_Ptr;
        }
    };
}
