/*
 * Holds pattern state: a region list, a logger, a drawing pen, a native collection pointer and an
 * opened flag; disposal runs finalize and then disposes the logger even if finalize throws.
 */
using System;
using Oblelin.PatCfgrManaged;
using dNet;
using System.Windows.Forms;
using System.Drawing;





namespace PatCfgr
{
	internal partial class TPatterns : IDisposable
	{
		private System.Globalization.RegionInfo[] Countries;
		private readonly NativeHandle Logger;
		private Pen DotPen;
		unsafe private IPlatePatternCollectionEnable* iPat;
		private bool bOpened;
		
		protected virtual void Dispose(bool disposing)
		{
			if(disposing){
				try{
					finalize();
				}finally{
					Logger.Dispose();
				}
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
