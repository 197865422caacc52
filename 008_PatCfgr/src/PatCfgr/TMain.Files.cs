using System;
using System.IO;
using System.Windows.Forms;
using dNet;
using Oblelin.PatCfgrManaged;

namespace PatCfgr
{
	internal partial class TMain
	{
		// The configuration file keeps the pattern configurations under this node.
		private const string CfgsNodeName = "Configurations";

		public TMain(TMainHandle handle)
		{
			Mng   = handle.Mng;
			Cfg   = handle.Cfg;
			Ctrls = new TFormCtrls();

			InitializeComponent();
			Ctrls.Attach(this, components, Mng.Local);

			AppDirectory = Mng.AppDirectory;
			CfgFileName  = Mng.CfgFileName;
			PatPath      = Path.Combine(AppDirectory, TManager.PatFileName);
			iPat         = new TPatterns(Logger);

			// The description column takes what the state and picture columns leave.
			XSizeDelta = ImgColumn.Width + PictColumn.Width;
			lvActivPlates_SizeChanged(null, null);

			OnLocalization();
			OnLoadCfg();
		}

		/// <summary>
		/// The manager has switched the language; the form's own texts follow it.
		/// </summary>
		public void OnLanguageChanged()
		{
			OnLocalization();
		}

		private void TMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			OnSaveCfg();
			iPat.Dispose();
			unsafe
			{
				if(CfgTree != null)
					NativeMethods.DscRelease(CfgTree);
				CfgTree    = null;
				CurPatCfgs = null;
			}
		}

		/// <summary>
		/// Opens a configuration file. When it can't be read, the file open before stays; with
		/// none open yet an empty one takes its place, so configurations can still be made.
		/// </summary>
		private bool LoadPatCfgFile(string fileName)
		{
			unsafe
			{
				Oblelin.IDscTree* tree = null;

				if(string.IsNullOrEmpty(fileName) == false)
				{
					tree = NativeMethods.DscLoad(fileName, Logger.op_MemberSelection());
					if(tree == null)
						SetStatusError("Can`t load file " + fileName);
				}
				if(tree == null && CfgTree != null)
					return false;

				if(CfgTree != null)
					NativeMethods.DscRelease(CfgTree);
				bFileLoaded = tree != null;
				CfgTree     = bFileLoaded ? tree : NativeMethods.DscCreate();
				CurPatCfgs  = NativeMethods.DscFind(CfgTree, CfgsNodeName);
				if(CurPatCfgs == null)
					CurPatCfgs = NativeMethods.DscAdd(CfgTree, CfgsNodeName);
			}
			lbCfgFileName.Text = bFileLoaded ? fileName : string.Empty;
			bDataChanged = false;
			SetSaveButtons(false);
			return bFileLoaded;
		}

		/// <summary>
		/// Fills the combo box with the file's configurations and selects the first one or, when
		/// first is false, the one named LastCfgName (the first when there is none such); the
		/// selection loads it. With no configurations every pattern shows inactive.
		/// </summary>
		private bool GetCfgsNames(bool first)
		{
			string name = LastCfgName;
			int i;

			cbbCfg.Items.Clear();
			unsafe
			{
				for(i = 0; i < NativeMethods.DscCount(CurPatCfgs); i++)
					cbbCfg.Items.Add(new string(NativeMethods.DscName(CurPatCfgs, i)));
			}
			cbbCfg.Enabled    = cbbCfg.Items.Count != 0;
			btCfgDel.Enabled  = false;
			btCfgSave.Enabled = false;
			LastCfgName       = string.Empty;

			if(cbbCfg.Items.Count == 0)
			{
				unsafe
				{
					if(iPat.LoadPatStates(CurPatCfgs, LastCfgName) == false || iPat.GetPatList(bLang, PlList) == false)
						return false;
				}
				SetDataToTree();
				SetStatusReady();
				return true;
			}

			i = first ? 0 : cbbCfg.Items.IndexOf(name);
			cbbCfg.SelectedIndex = i == -1 ? 0 : i;
			return LastCfgName == cbbCfg.SelectedItem.ToString();
		}

		private bool SavePatCfgFile(string fileName)
		{
			SetStatus(TStatusState.Save, fileName);
			unsafe
			{
				if(NativeMethods.DscSave(CfgTree, fileName) == 0)
				{
					SetStatusError("Can`t save file " + fileName);
					return false;
				}
			}
			SetStatusReady();
			return true;
		}

		private void OnFileSaveAsClick()
		{
			string prevName = LastFileName;

			dlgSave.Title    = szCommonMsg[1];
			dlgSave.Filter   = szCommonMsg[2] + " (*.cfg)|*.cfg";
			dlgSave.FileName = LastFileName;
			if(dlgSave.ShowDialog(this) != DialogResult.OK)
				return;

			OnFileSaveClick(dlgSave.FileName);
			// Saved under another name: that file is the open one now.
			if(LastFileName != prevName)
			{
				RefreshHistoryMenu(prevName, LastFileName);
				lbCfgFileName.Text = LastFileName;
				bFileLoaded = true;
			}
		}

		private void btOpen_Click(object sender, EventArgs e)
		{
			dlgOpen.Title  = szCommonMsg[0];
			dlgOpen.Filter = szCommonMsg[2] + " (*.cfg)|*.cfg";
			if(dlgOpen.ShowDialog(this) == DialogResult.OK)
				OnHistoryMenuClick(dlgOpen.FileName);
		}

		/// <summary>
		/// Keeps the active patterns as a configuration under the name the dialog gives; one of
		/// the same name is replaced.
		/// </summary>
		private void btCfgSave_Click(object sender, EventArgs e)
		{
			TStrResult name = new TStrResult();
			DialogResult res;

			unsafe
			{
				using(TCfgSave dlg = new TCfgSave(CfgSave, Mng, this, (Oblelin.ConfigSet*)CurPatCfgs, name))
				{
					Cfg.CfgSave.SetFormCfg(dlg);
					res = dlg.ShowDialog(this);
					Cfg.CfgSave.GetFormCfg(dlg);
				}
				if(res != DialogResult.OK)
					return;

				NativeMethods.DscRemove(CurPatCfgs, name.Ptr);
				Oblelin.IDscTree* cfg = NativeMethods.DscAdd(CurPatCfgs, name.Ptr);
				foreach(TPatItem it in PlList)
				{
					if(it.Active == true)
						NativeMethods.DscAdd(cfg, it.Index.ToString());
				}
			}
			bDataChanged = true;
			bCfgChanged  = false;
			SetSaveButtons(true);
			LastCfgName = name.Ptr;
			GetCfgsNames(false);
		}

		private void btCfgDel_Click(object sender, EventArgs e)
		{
			unsafe
			{
				NativeMethods.DscRemove(CurPatCfgs, cbbCfg.SelectedItem.ToString());
			}
			bDataChanged = true;
			SetSaveButtons(true);
			GetCfgsNames(true);
		}

		private void pmiSaveToBinToolStripMenuItem_Click(object sender, EventArgs e)
		{
			dlgSave.Title    = szCommonMsg[1];
			dlgSave.Filter   = szCommonMsg[3] + " (*.bin)|*.bin";
			dlgSave.FileName = string.Empty;
			if(dlgSave.ShowDialog(this) != DialogResult.OK)
				return;

			if(iPat.SaveActive(dlgSave.FileName) == true)
				SetStatusReady();
			else
				SetStatusError("Can`t save file " + dlgSave.FileName);
		}
	}

	internal partial class TCfgSave
	{
		private void LoadData()
		{
			unsafe
			{
				for(int i = 0; i < NativeMethods.ConfigSetCount(Cfgs); i++)
					lsbCfgs.Items.Add(new string(NativeMethods.ConfigSetName(Cfgs, i)));
			}
			lsbCfgs.Enabled = true;
			edCfg.Enabled   = true;
		}
	}
}
