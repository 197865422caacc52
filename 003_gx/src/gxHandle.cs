using System;

namespace gx
{
	/// <summary>
	/// Native handle of a GX module (an engine or a capture device).
	/// </summary>
	public struct _gxHANDLE
	{
		public int handle;
	}

	/// <summary>
	/// Native image, passed to the engines by pointer only.
	/// </summary>
	public struct _gxIMAGE
	{
	}

	/// <summary>
	/// Native capture information, passed to the engines by pointer only.
	/// </summary>
	public struct gxCAPINFO
	{
	}

	/// <summary>
	/// Base of the managed wrappers that own a native handle.
	/// </summary>
	public class gxHandle : IDisposable
	{
		protected internal _gxHANDLE _handle;

		public bool IsValid()
		{
			return _handle.handle != 0;
		}

		/// <summary>
		/// The handle is dropped, so a repeated call has nothing left to release.
		/// </summary>
		public virtual void Dispose()
		{
			GC.SuppressFinalize(this);
			_handle.handle = 0;
		}

		~gxHandle()
		{
			Dispose();
		}
	}
}
