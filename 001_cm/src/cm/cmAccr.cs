//-----------------------------------------------------------------
namespace cm
{
	//-----------------------------------------------------------------
	using System;
	using System.Security;
	using gx;

	//-----------------------------------------------------------------
	// class cmAccr
	//-----------------------------------------------------------------
	public partial class cmAccr: gxHandle , IDisposable
	{
		/// <summary>
		/// These are native buffers owned by this object; _Dispose frees both with the C runtime
		/// free and nulls them, so a second call skips them.
		/// </summary>
		unsafe sbyte*	pcode   = null;
		unsafe CMACCR_RESULT* presult  = null;
		/// <summary>
		/// GetCodeConfidence returns this field directly and, unlike GetConfidence, never reads the
		/// result record.
		/// </summary>
		int  confidence = 0;
		int valid = 0;
		int checksum = 0;

		//-------------------------------------------------------------
		// IDisposable
		//-------------------------------------------------------------

		public override void Dispose()
		{
			// The object's own native buffers are released before the base handle is disposed.
			GC.SuppressFinalize(this);

			_Dispose();

			base.Dispose();
		}

		unsafe void _Dispose() 
		{
			if (presult != null)
			{
				Module.free(presult);
				presult = null;
			}

			if (pcode != null)
			{
				Module.free(pcode); 
				pcode = null;
			}
		}

		//-------------------------------------------------------------
	
		public int GetCodeConfidence()
		{
			return confidence;
		}
		
		public unsafe bool IsValid()
		{
			// Valid only when the base handle is valid and at least one native buffer is held.
			return base.IsValid() && (presult != null || pcode != null);
		}

		public unsafe int GetCodeLength()
		{
			// When _NoResultCheck(2) returns 0, these getters return -1 instead of reading through
			// presult.
			if (_NoResultCheck(2) == 0)
				return -1;
			
			return presult->codeLength;
		}

		
		public unsafe int GetConfidence()	
		{
			if (_NoResultCheck(2) == 0)
				return -1;

			return presult->confidence;
		}

		public unsafe int GetNumberOfImages()	
		{
			if (_NoResultCheck(2) == 0)
				return -1;

			return presult->numberOfImages;
		}

		/// <summary>
		/// Suppresses finalization and then calls Dispose, which suppresses it again before
		/// releasing buffers.
		/// </summary>
		public void __dtor()//Truco para poder definir un destructor
		{
			GC.SuppressFinalize(this);
			Dispose();
		}

	} //cmAccr

}//namespace
