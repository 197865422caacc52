//-----------------------------------------------------------------
namespace cm
{
	//-----------------------------------------------------------------
	using System.Security;
	using gx;

	//-----------------------------------------------------------------
	// enums
	//-----------------------------------------------------------------
	public enum CMACCR_ERROR_CODES
	{
		/// <summary>
		/// These codes form one consecutive run from 537997312, one step per code, so subtracting
		/// the first value gives a code's position in that run.
		/// </summary>
		CMACCRE_DATAFILE_NOT_FOUND = 537997312,
		CMACCRE_DATAFILE_CORRUPTED = 537997313,
		CMACCRE_NO_IMAGE = 537997314,
		CMACCRE_UNKNOWN_PROPERTY = 537997315,
		CMACCRE_HWKEY_OPEN = 537997316,
		CMACCRE_HWKEY_LOCK = 537997317,
		CMACCRE_HWKEY_IO = 537997318,
		CMACCRE_ENGINE = 537997319,
		CMACCRE_BUFFERFULL = 537997320,
		CMACCRE_INVAL = 537997321,
		CMACCRE_NOMEM = 537997322,
		CMACCRE_INVIMG = 537997323,
		CMACCRE_IMGUNREF = 537997324,
		/// <summary>
		/// Sits outside that run, 4000 below its first value (537997312 - 537993312).
		/// </summary>
		GX_EINVALIDACCRENGINE = 537993312,
	}
	
	
} //namespace
