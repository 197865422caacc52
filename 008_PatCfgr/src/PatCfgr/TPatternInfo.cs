using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.InteropServices;
using Oblelin.PatCfgrManaged;

namespace PatCfgr
{
	/// <summary>
	/// One pattern as the native collection gives it; the strings stay owned by the collection.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct TPatternInfo
	{
		public int Index;
		public int Active;
		public char* Name;
		public char* CountryIso;
		public char* Type;
	}

	internal partial class TPatItem
	{
		// The flags of ilFlags in order: the ISO 3166 countries by code, then the USSR, Abkhazia,
		// South Ossetia and Transnistria.
		private static readonly string[] FlagCodes = "AD AE AF AG AI AL AM AN AO AQ AR AS AT AU AW AX AZ BA BB BD BE BF BG BH BI BJ BL BM BN BO BR BS BT BV BW BY BZ CA CC CD CF CG CH CI CK CL CM CN CO CR CS CU CV CX CY CZ DE DJ DK DM DO DZ EC EE EG EH ER ES ET FI FJ FK FM FO FR GA GB GD GE GF GG GH GI GL GM GN GP GQ GR GS GT GU GW GY HK HM HN HR HT HU ID IE IL IM IN IO IQ IR IS IT JE JM JO JP KE KG KH KI KM KN KP KR KW KY KZ LA LB LC LI LK LR LS LT LU LV LY MA MC MD ME MF MG MH MK ML MM MN MO MP MQ MR MS MT MU MV MW MX MY MZ NA NC NE NF NG NI NL NO NP NR NU NZ OM PA PE PF PG PH PK PL PM PN PR PS PT PW PY QA RE RO RS RU RW SA SB SC SD SE SG SH SI SJ SK SL SM SN SO SR ST SV SY SZ TC TD TF TG TH TJ TK TL TM TN TO TR TT TV TW TZ UA UG UM US UY UZ VA VC VE VG VI VN VU WF WS YE YT ZA ZM ZW SU ABH OST PMR".Split(' ');

		/// <summary>
		/// The country's name as the system names it; the code itself when it names none.
		/// </summary>
		unsafe private static string GetCountryName(char* iso)
		{
			string code = new string(iso);
			try
			{
				return new RegionInfo(code).DisplayName;
			}
			catch(ArgumentException)
			{
				return code;
			}
		}

		/// <summary>
		/// The country's flag in ilFlags; -1, the tree's default image, for a code with no flag.
		/// </summary>
		public static int GetCountryIndex(string code)
		{
			return Array.IndexOf(FlagCodes, code);
		}
	}

	internal partial class TPatterns
	{
		public TPatterns(NativeHandle logger)
		{
			Logger = logger;
			DotPen = new Pen(Color.DimGray);
			DotPen.DashStyle = DashStyle.Dot;
			unsafe
			{
				iPat = NativeMethods.PatCollCreate(Logger.op_MemberSelection());
			}
		}

		/// <summary>
		/// Reads the pattern library at path; every pattern starts inactive.
		/// </summary>
		public bool Open(string path)
		{
			unsafe
			{
				bOpened = NativeMethods.PatCollOpen(iPat, path) == 1;
			}
			return bOpened;
		}

		/// <summary>
		/// Refills list with every pattern, its name in Russian or English and its plate picture.
		/// </summary>
		public bool GetPatList(bool russian, List<TPatItem> list)
		{
			if(bOpened == false)
				return false;
			foreach(TPatItem item in list)
				item.Dispose();
			list.Clear();
			unsafe
			{
				TPatternInfo pi;
				int count = NativeMethods.PatCollCount(iPat);
				for(int i = 0; i < count; i++)
				{
					NativeMethods.PatCollGetInfo(iPat, i, russian ? 1 : 0, &pi);
					TPatItem it = new TPatItem(&pi);
					it.Image = DrawPlate(it.Type);
					list.Add(it);
				}
			}
			return true;
		}

		public bool SetPatState(TPatItem it, bool state)
		{
			unsafe
			{
				return NativeMethods.PatCollSetState(iPat, it.Index, state ? 1 : 0) == 1;
			}
		}

		/// <summary>
		/// Makes the patterns of configuration name in cfgs the active ones, or none for an empty
		/// name; false when cfgs holds no such configuration.
		/// </summary>
		unsafe public bool LoadPatStates(Oblelin.IDscTree* cfgs, string name)
		{
			Oblelin.IDscTree* cfg = null;
			int index;

			if(bOpened == false)
				return false;
			if(string.IsNullOrEmpty(name) == false)
			{
				cfg = NativeMethods.DscFind(cfgs, name);
				if(cfg == null)
					return false;
			}
			NativeMethods.PatCollResetStates(iPat);
			if(cfg != null)
			{
				for(int i = 0; i < NativeMethods.DscCount(cfg); i++)
				{
					if(int.TryParse(new string(NativeMethods.DscName(cfg, i)), out index))
						NativeMethods.PatCollSetState(iPat, index, 1);
				}
			}
			return true;
		}

		/// <summary>
		/// Writes the active patterns to a binary file.
		/// </summary>
		public bool SaveActive(string fileName)
		{
			unsafe
			{
				return NativeMethods.PatCollSaveActive(iPat, fileName) == 1;
			}
		}

		public void finalize()
		{
			unsafe
			{
				if(iPat != null)
					NativeMethods.PatCollRelease(iPat);
				iPat = null;
			}
			bOpened = false;
			if(DotPen != null)
			{
				DotPen.Dispose();
				DotPen = null;
			}
		}

		// The plate picture: the type on a white plate with a dotted edge, 108 x 20 px as the tree's
		// padded type text and the list's picture column take it.
		private Bitmap DrawPlate(string type)
		{
			Bitmap bmp = new Bitmap(108, 20);
			using(Graphics g = Graphics.FromImage(bmp))
			using(Font font = new Font("Courier New", 9f, FontStyle.Bold))
			using(StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				g.Clear(Color.White);
				g.DrawRectangle(DotPen, 0, 0, 107, 19);
				g.DrawString(type, font, Brushes.Black, new RectangleF(0, 0, 108, 20), format);
			}
			return bmp;
		}
	}
}
