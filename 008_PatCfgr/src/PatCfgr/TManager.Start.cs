using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using dNet;
using Oblelin.PatCfgrManaged;

namespace PatCfgr
{
	internal partial class TManager
	{
		// The pattern library and the settings file, beside the program.
		public const string PatFileName = "Patterns.txt";
		public const string SettingsFileName = "PatCfgr.ini";

		public readonly TMainCfg MainCfg = new TMainCfg();
		private TFormHandle MainHandle;

		public TManager()
		{
			LoggerWrp = new LoggerHandle();
			unsafe
			{
				Loader = new LoaderHandle(NativeMethods.CreateLoader(LoggerWrp.op_MemberSelection()));
			}
		}

		/// <summary>
		/// Loads the native modules, the settings and the language, then opens the main form, which
		/// opens fileName first when it is given. False, with ErrMsg, when something the program
		/// needs is missing.
		/// </summary>
		public bool Initialize(string fileName)
		{
			AppDirectory = Path.GetDirectoryName(typeof(TManager).Assembly.Location);
			CfgFileName  = Path.Combine(AppDirectory, SettingsFileName);

			foreach(string module in new string[] { "PlatePatterns", "DscTree" })
			{
				unsafe
				{
					if(NativeMethods.LoaderLoad(Loader.op_MemberSelection(), AppDirectory, module) == 0)
					{
						ErrMsg = "Can`t load module " + module;
						return false;
					}
				}
			}
			if(Local.Initialize(IntPtr.Zero, typeof(TManager).Assembly) == false)
			{
				ErrMsg = "Can`t load the localization module";
				return false;
			}

			LoadSettings();
			// Without the language's file the forms keep their own texts.
			Local.SetLanguage(Language);
			if(string.IsNullOrEmpty(fileName) == false)
				MainCfg.LastFileName = Path.GetFullPath(fileName);

			MainHandle = OpenForm("Main");
			Ready = true;
			return true;
		}

		/// <summary>
		/// The attached forms are translated again; the main form's own texts follow.
		/// </summary>
		public void SetLanguage(string language)
		{
			if(Local.SetLanguage(language) == true)
			{
				Language = language;
				((TMain)MainHandle.Form).OnLanguageChanged();
			}
		}

		/// <summary>
		/// Saves the settings once the program has run.
		/// </summary>
		public void finalize()
		{
			if(Ready == true)
				SaveSettings();
			Ready = false;
		}

		// The settings file: UTF-8 "name=value" lines; the history as History0, History1, ...
		private void LoadSettings()
		{
			Dictionary<string, string> cfg = new Dictionary<string, string>();
			string value;
			int i, count;

			if(File.Exists(CfgFileName) == true)
			{
				foreach(string line in File.ReadAllLines(CfgFileName, Encoding.UTF8))
				{
					i = line.IndexOf('=');
					if(i > 0)
						cfg[line.Substring(0, i)] = line.Substring(i + 1);
				}
			}

			Language = cfg.TryGetValue("Language", out value) ? value : "Russian";
			if(cfg.TryGetValue("MaxHistoryCount", out value) && int.TryParse(value, out count))
				MainCfg.MaxHistoryCount = count;
			if(cfg.TryGetValue("LastFileName", out value))
				MainCfg.LastFileName = value;
			if(cfg.TryGetValue("LastCfgName", out value))
				MainCfg.LastCfgName = value;
			for(i = 0; cfg.TryGetValue("History" + i, out value); i++)
				MainCfg.History.Add(value);
			MainCfg.ReadCfg(cfg);
			MainCfg.CfgSave.ReadCfg(cfg);
		}

		private void SaveSettings()
		{
			Dictionary<string, string> cfg = new Dictionary<string, string>();
			StringBuilder text = new StringBuilder();

			cfg["Language"]        = Language;
			cfg["MaxHistoryCount"] = MainCfg.MaxHistoryCount.ToString();
			cfg["LastFileName"]    = MainCfg.LastFileName;
			cfg["LastCfgName"]     = MainCfg.LastCfgName;
			for(int i = 0; i < MainCfg.History.Count; i++)
				cfg["History" + i] = MainCfg.History[i];
			MainCfg.WriteCfg(cfg);
			MainCfg.CfgSave.WriteCfg(cfg);

			foreach(KeyValuePair<string, string> item in cfg)
				text.Append(item.Key).Append('=').Append(item.Value).Append('\n');
			File.WriteAllText(CfgFileName, text.ToString(), new UTF8Encoding(false));
		}
	}

	internal partial class TMainHandle
	{
		public TMainHandle(TManager mng) : base(mng, mng.MainCfg)
		{
			Mng = mng;
			Cfg = mng.MainCfg;
		}
	}
}
