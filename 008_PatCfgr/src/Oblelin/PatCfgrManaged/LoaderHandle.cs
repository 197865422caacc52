/*
 * Owns one native loader pointer and frees it through NativeMethods.DeleteLoader when Destroy or
 * Dispose runs, while op_MemberSelection exposes the raw pointer in the meantime.
 */
using System;

namespace Oblelin.PatCfgrManaged
{
	internal class LoaderHandle : IDisposable
	{
		protected unsafe PatCfgr.TLoader* mPtr;
		
		unsafe public LoaderHandle(PatCfgr.TLoader* ptr)
		{
			mPtr = ptr;
		}
		
		private void OnFinalize()
		{
			Destroy();
		}
		
		private void OnDispose()
		{
			Destroy();
		}
		
		unsafe public void Destroy()
		{
			PatCfgr.TLoader* ptr = mPtr;
			if(ptr != null) NativeMethods.DeleteLoader(ptr, 1u);
			// Nulling the field makes any later Destroy or Dispose skip the delete.
			mPtr = null;
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if(disposing){
				OnDispose();
			}else{
				OnFinalize();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		unsafe public PatCfgr.TLoader* op_MemberSelection()
		{
			return mPtr;
		}
	}
}
