/*
 * Holds the main window settings (recent-file history, its size limit defaulting to ten, last file
 * and config names, and a nested "CfgSave" form config) and the form handle whose OnCreateForm
 * builds a TMain around itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dNet;

namespace PatCfgr
{
	internal class TMainCfg : TFormCfg
	{
		public List<string> History;
		public int MaxHistoryCount;
		public string LastFileName;
		public string LastCfgName;
		
		public readonly TFormCfg CfgSave = new TFormCfg("CfgSave");
		
		public TMainCfg()
		{
			History = new List<string>();
			MaxHistoryCount = 10;
			LastFileName = String.Empty;
			LastCfgName = String.Empty;
		}
	}
	
	internal partial class TMainHandle : TFormHandle
	{
		public readonly TMainCfg Cfg;
		public TManager Mng;
		
		public override Form OnCreateForm()
		{
			return new TMain(this);
		}
	}
}
