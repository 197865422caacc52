//-----------------------------------------------------------------
namespace cm
{
	//-----------------------------------------------------------------
	using System;
	using gx;

	//-----------------------------------------------------------------
	// class cmAccr: the calls that fill pcode, confidence, valid and presult
	//-----------------------------------------------------------------
	public partial class cmAccr
	{
		public unsafe cmAccr()
		{
			// No property name or group: the engine takes its defaults.
			fixed (_gxHANDLE* handle = &_handle)
				Module.CreateHandle(handle, null, null);
		}

		/// <summary>
		/// Checks a container code; GetCodeConfidence gives the confidence afterwards.
		/// </summary>
		public unsafe bool CheckCode(string code)
		{
			int conf = 0, val = 0;

			if (pcode != null)
				Module.free(pcode);
			pcode = (sbyte*)Module.malloc((uint)code.Length + 1);
			for (int i = 0; i < code.Length; i++)
				pcode[i] = (sbyte)code[i];
			pcode[code.Length] = 0;

			Module.AccrCheckCode(_handle, pcode, &conf, &val);
			confidence = conf;
			valid = val;
			return valid != 0;
		}

		/// <summary>
		/// Fetches the engine's result; returns 0 or the engine's error code, and then the result
		/// accessors give -1.
		/// </summary>
		public unsafe int GetResult()
		{
			CMACCR_RESULT* result = null;

			if (presult != null)
			{
				Module.free(presult);
				presult = null;
			}

			int err = Module.AccrGetResult(_handle, &result);
			presult = result;
			return err;
		}

		/// <summary>
		/// what: 1 asks for a checked code, 2 for a result (bits, may be combined). 0 when one of
		/// them is missing.
		/// </summary>
		unsafe int _NoResultCheck(int what)
		{
			if ((what & 1) != 0 && pcode == null)
				return 0;
			if ((what & 2) != 0 && presult == null)
				return 0;
			return 1;
		}
	} //cmAccr

}//namespace
