using System;
using System.IO;

namespace Oblelin.DnfMngManaged
{
    partial class LfmPointer
    {
        /// <summary>
        /// The reference is released once: the pointer is cleared first, so later calls do
        /// nothing.
        /// </summary>
        public unsafe void Release()
        {
            IResourceObject * p = m_Ptr;
            m_Ptr = null;
            if (p != null)
                p->Release();
        }
    }

    partial class LocalFilePointer
    {
        public unsafe void Release()
        {
            ILocalFile * p = m_Ptr;
            m_Ptr = null;
            if (p != null)
                p->Release();
        }
    }

    partial class NativeModule
    {
        /// <summary>
        /// A relative file name is looked up in the parent module's folder, or in the program's
        /// folder when there is no parent; a rooted one is loaded as it is.
        /// </summary>
        unsafe public bool LoadByParent(HINSTANCE__ * parent, sbyte * fileName, uint * error)
        {
            string path = new string(fileName);

            if (!Path.IsPathRooted(path))
            {
                string folder = parent == null ? AppDomain.CurrentDomain.BaseDirectory
                                               : Path.GetDirectoryName(NativeMethods.GetModuleFileName(parent));
                path = Path.Combine(folder, path);
            }

            using (dNet.StringConvertor pathConvertor = new dNet.StringConvertor(path))
            {
                return LoadByPath(pathConvertor.NativeCharPtr, error);
            }
        }
    }
}
