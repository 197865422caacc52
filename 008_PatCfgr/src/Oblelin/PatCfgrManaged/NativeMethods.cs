/*
 * Binds the entry points of three native libraries: a logger and module loader, a plate-pattern
 * collection, and a configuration tree of named nodes. Every native object is reached only through
 * a pointer to an empty struct. The logger pointer that CreateLogger returns is handed to the
 * loader, the collection and tree loading. The callers shown treat a result of 1 as success for
 * the pattern calls and nonzero as success for LoaderLoad and DscSave, while the tree lookups
 * return null on failure.
 */
using System.IO;
using System.Runtime.InteropServices;

namespace Oblelin.PatCfgrManaged
{
	/// <summary>
	/// The native logger, loader, pattern collection and configuration tree (stand-ins in stubs/:
	/// PatCfgrNative, PlatePatterns, DscTree). Paths go as UTF-8, names as UTF-16.
	/// </summary>
	internal static unsafe class NativeMethods
	{
		[DllImport("PatCfgrNative")] public static extern TLogger* CreateLogger(string path);
		[DllImport("PatCfgrNative")] public static extern void DeleteLogger(TLogger* logger, uint flags);
		[DllImport("PatCfgrNative")] public static extern PatCfgr.TLoader* CreateLoader(TLogger* logger);
		[DllImport("PatCfgrNative")] public static extern int LoaderLoad(PatCfgr.TLoader* loader, string folder, string name);
		[DllImport("PatCfgrNative")] public static extern void DeleteLoader(PatCfgr.TLoader* loader, uint flags);

		[DllImport("PlatePatterns")] public static extern IPlatePatternCollectionEnable* PatCollCreate(TLogger* logger);
		[DllImport("PlatePatterns")] public static extern int PatCollOpen(IPlatePatternCollectionEnable* coll, string path);
		[DllImport("PlatePatterns")] public static extern int PatCollCount(IPlatePatternCollectionEnable* coll);
		/// <summary>
		/// GetPatList passes the address of a local TPatternInfo, for pos from 0 to PatCollCount -
		/// 1, with russian set to 1 or 0.
		/// </summary>
		[DllImport("PlatePatterns")] public static extern int PatCollGetInfo(IPlatePatternCollectionEnable* coll, int pos, int russian, PatCfgr.TPatternInfo* info);
		/// <summary>
		/// index is a pattern's own Index, as TPatItem and the configuration node names hold it,
		/// not its position in the list.
		/// </summary>
		[DllImport("PlatePatterns")] public static extern int PatCollSetState(IPlatePatternCollectionEnable* coll, int index, int active);
		[DllImport("PlatePatterns")] public static extern void PatCollResetStates(IPlatePatternCollectionEnable* coll);
		[DllImport("PlatePatterns")] public static extern int PatCollSaveActive(IPlatePatternCollectionEnable* coll, string path);
		[DllImport("PlatePatterns")] public static extern void PatCollRelease(IPlatePatternCollectionEnable* coll);

		[DllImport("DscTree")] public static extern IDscTree* DscCreate();
		[DllImport("DscTree")] public static extern IDscTree* DscLoad(string path, TLogger* logger);
		[DllImport("DscTree")] public static extern int DscSave(IDscTree* root, string path);
		[DllImport("DscTree")] public static extern void DscRelease(IDscTree* root);
		[DllImport("DscTree")] public static extern int DscCount(IDscTree* node);
		/// <summary>
		/// new string(char*) copies the returned UTF-16 text up to its first null. i runs from 0 to
		/// DscCount - 1.
		/// </summary>
		[DllImport("DscTree")] public static extern char* DscName(IDscTree* node, int i);
		/// <summary>
		/// Returns null when no child has that name; LoadPatCfgFile then creates the Configurations
		/// node with DscAdd.
		/// </summary>
		[DllImport("DscTree")] public static extern IDscTree* DscFind(IDscTree* node, [MarshalAs(UnmanagedType.LPWStr)] string name);
		[DllImport("DscTree")] public static extern IDscTree* DscAdd(IDscTree* node, [MarshalAs(UnmanagedType.LPWStr)] string name);
		/// <summary>
		/// btCfgSave_Click calls this before DscAdd, so a configuration saved under an existing
		/// name replaces the old one.
		/// </summary>
		[DllImport("DscTree")] public static extern int DscRemove(IDscTree* node, [MarshalAs(UnmanagedType.LPWStr)] string name);
		/// <summary>
		/// These bind the same native DscCount and DscName under another parameter type, so
		/// TCfgSave can take the configurations node as a ConfigSet*. TMain casts CurPatCfgs to
		/// that type.
		/// </summary>
		[DllImport("DscTree", EntryPoint = "DscCount")] public static extern int ConfigSetCount(ConfigSet* set);
		[DllImport("DscTree", EntryPoint = "DscName")] public static extern char* ConfigSetName(ConfigSet* set, int i);
	}

	[System.Runtime.CompilerServices.NativeCppClass] internal struct TLogger { }

	/// <summary>
	/// A logger writing to PatCfgr.log beside the program.
	/// </summary>
	internal class LoggerHandle : NativeHandle
	{
		/// <summary>
		/// The log file goes beside the assembly rather than in the working directory, and the
		/// native pointer is kept in mPtr.
		/// </summary>
		unsafe public LoggerHandle()
		{
			mPtr = NativeMethods.CreateLogger(Path.Combine(Path.GetDirectoryName(typeof(LoggerHandle).Assembly.Location), "PatCfgr.log"));
		}
	}
}

namespace Oblelin
{
	[System.Runtime.CompilerServices.NativeCppClass] internal struct IDscTree { }
	[System.Runtime.CompilerServices.NativeCppClass] internal struct ConfigSet { }
}

namespace PatCfgr
{
	[System.Runtime.CompilerServices.NativeCppClass] internal struct TLoader { }
}

[System.Runtime.CompilerServices.NativeCppClass] internal struct IPlatePatternCollectionEnable { }
