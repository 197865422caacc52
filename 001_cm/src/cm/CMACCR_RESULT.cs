//-----------------------------------------------------------------
namespace cm
{
	//-----------------------------------------------------------------
	using System.Runtime.InteropServices;

	//-----------------------------------------------------------------
	// result of a recognition, allocated by the engine
	//-----------------------------------------------------------------
	[StructLayout(LayoutKind.Sequential)]
	public struct CMACCR_RESULT
	{
		/// <summary>
		/// Field order and types must match the engine's native record, because
		/// LayoutKind.Sequential lays them out in declaration order; reordering them would misread
		/// every result.
		/// </summary>
		public int codeLength;
		public int confidence;
		public int numberOfImages;
	}

} //namespace
