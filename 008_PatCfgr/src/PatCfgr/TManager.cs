/*
 * Form manager owning the logger and loader wrappers; OnCreateHandle returns a TMainHandle for
 * "Main" and null for any other type.
 */
using Oblelin.PatCfgrManaged;
using dNet;

namespace PatCfgr 
{
	internal partial class TManager: TFormsManager
	{
		public string ErrMsg;
		public readonly NativeHandle LoggerWrp;
		public string AppDirectory;
		public string CfgFileName;
		public string Language;
		private bool Ready;
		private readonly LoaderHandle Loader;
		protected override TFormHandle OnCreateHandle(string type)
		{
			if(type == "Main") return new TMainHandle(this);
			return null;
		}
		protected override void Dispose(bool disposing)
		{
			// Explicit disposal runs finalize, then the base, the loader and the logger, each
			// nested in a finally so a throw cannot skip later steps; finalization only reaches
			// the base.
			if(disposing){
				try{
					finalize();
				}finally{
					try {
						base.Dispose(true);
					} finally {
						try {
							Loader.Dispose();
						} finally {
							try {
								LoggerWrp.Dispose();
							}finally{
							}
						}
					}
				}	
			}else{
				base.Dispose(false);
			}
		}
	}
}
