using System;

namespace Oblelin.DnfMngManaged
{
    /// <summary>
    /// Owns the IDescriptor reference of a ResourceModule and releases it once.
    /// </summary>
    class RootObject : IDisposable
    {
        // pointer to component
        private unsafe IDescriptor * m_Ptr;

        public unsafe void Release()
        {
            IDescriptor * p = m_Ptr;
            m_Ptr = null;
            if (p != null)
                NativeMethods.CallRelease(p);
        }

        public void Dispose()
        {
            Release();
        }

        public unsafe IDescriptor * op_Implicit()
        {
            return m_Ptr;
        }
    };
}
