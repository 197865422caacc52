/*
 * Owns a native TLogger pointer: Destroy or Dispose passes it to NativeMethods.DeleteLogger, and
 * op_MemberSelection returns it, or null once destroyed.
 */
using System;

namespace Oblelin.PatCfgrManaged
{
	internal class NativeHandle : IDisposable
	{
		protected unsafe TLogger* mPtr;
		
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
			TLogger* ptr = mPtr;
			if(ptr != null) NativeMethods.DeleteLogger(ptr, 1u);
			// Clearing the pointer keeps a second Destroy from deleting it again.
			mPtr = null;
		}
		
		unsafe public TLogger* op_MemberSelection()
		{
			return mPtr;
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
	}
}
