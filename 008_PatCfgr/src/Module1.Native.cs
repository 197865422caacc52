// The entry point, and the C runtime and C++ library internals that Module1 and the native
// wrappers name: declarations only, no job uses them.
using System.Runtime.CompilerServices;

#pragma warning disable 626, 649

internal partial class Module1
{
	[System.STAThread]
	internal static int Main(string[] args) { return managedMain(args); }

	internal static bool fa, fc, fg;
	internal static int fd;
	internal static uint fk;
	internal static unsafe delegate*<void>* fl, fm;
	internal static unsafe HINSTANCE__* aez;
	internal static uint __native_dllmain_reason, __native_vcclrit_reason;
	internal static int __native_startup_state;

	internal static extern bool ahi();
	internal static extern bool ahj();
	internal static extern void ahl();
	internal static extern unsafe void ahz(b.LanguageSupport* p0);
	internal static extern void aic();
	internal static extern void aio(object p0);
	internal static extern object aip();
	internal static extern void aiq();
	internal static extern void _app_exit_callback();
	internal static extern void _exit_callback();
	internal static extern unsafe void ajo(Oblelin.PatCfgrManaged.TSDKBaseHlp* p0);
	internal static extern unsafe void akb(Oblelin.PatCfgrManaged.at* p0);
	internal static extern unsafe std._Container_base_aux* aku(std._Iterator_base_aux* p0);
	internal static extern unsafe void ald(Oblelin.PatCfgrManaged.NativeRecord* p0);
	internal static extern unsafe void alg(std.cj* p0);
	internal static extern unsafe void ama(std.dh* p0);
	internal static extern unsafe void amb(std.NativeBlock* p0, std.NativeBlock* p1);
	internal static extern unsafe void amg(Oblelin.PatCfgrManaged.ck* p0);
	internal static extern void aml();
	internal static extern unsafe void ana(de* p0, uint p1, de* p2, std.df* p3);
	internal static extern unsafe void anb(de* p0, de* p1, std.df* p2);
	internal static extern unsafe de* anh(uint p0, uint p1);
	internal static extern unsafe std._Aux_cont* ani(uint p0, uint p1);
	internal static extern unsafe de* ano(de* p0, de* p1, de* p2, std.df* p3);
	internal static extern unsafe char* anv(std.db* p0);
	internal static extern unsafe void aoa(de* p0, de* p1);
	internal static extern unsafe de* aod(de* p0, de* p1, de* p2, std.df* p3);
	internal static extern unsafe void aom(Oblelin.PatCfgrManaged.dp* p0);
	internal static extern unsafe void aou(Oblelin.PatCfgrManaged.dw* p0);
	internal static extern unsafe void apb(PatCfgr.TLoader* p0);
	internal static extern unsafe bool apk(Oblelin.PatCfgrManaged.dp* p0, _GUID* p1, ulong p2, Oblelin.ILogger* p3, uint* p4);
	internal static extern unsafe bool apl(Oblelin.PatCfgrManaged.dw* p0, _GUID* p1, ulong p2, Oblelin.ILogger* p3, uint* p4);
	internal static extern unsafe bool apo(Oblelin.PatCfgrManaged.ap* p0, HINSTANCE__* p1, char* p2, uint* p3, std.aq* p4);
	internal static extern unsafe void aqq(Oblelin.PatCfgrManaged.NativeRecord* p0, Oblelin.PatCfgrManaged.NativeRecord* p1);
}

[NativeCppClass] internal struct _GUID { }
[NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
[NativeCppClass] internal struct _s__ThrowInfo { }
[NativeCppClass] internal struct HINSTANCE__ { }
[NativeCppClass] internal struct d { }
[NativeCppClass] internal struct de { }

namespace b
{
	internal class Progress { internal enum State { } }
	[NativeCppClass] internal struct LanguageSupport { }
	internal class ThisModule { }
}

namespace std
{
	[NativeCppClass] internal struct y { }
	[NativeCppClass] internal struct aq { }
	[NativeCppClass] internal struct cj { }
	[NativeCppClass] internal struct cy { }
	[NativeCppClass] internal struct db { }
	[NativeCppClass] internal struct dd { }
	[NativeCppClass] internal struct df { }
	[NativeCppClass] internal struct dg { }
	[NativeCppClass] internal struct dh { }
	[NativeCppClass] internal struct di { }
	[NativeCppClass] internal struct dj { }
	[NativeCppClass] internal struct dk { }
	[NativeCppClass] internal struct ed { }
	[NativeCppClass] internal struct ef { }
	[NativeCppClass] internal struct exception { }
	[NativeCppClass] internal struct logic_error { }
	[NativeCppClass] internal struct PointerVector { }
	[NativeCppClass] internal struct _Aux_cont { }
	[NativeCppClass] internal struct _Container_base_aux { }
	[NativeCppClass] internal struct _Iterator_base_aux { }
	[NativeCppClass] internal struct _Iterator_base_secure { }
	internal struct _Nonscalar_ptr_iterator_tag { }
	internal struct _Range_checked_iterator_tag { }
	internal struct _Undefined_move_tag { }
	internal struct _Unchanged_checked_iterator_base_type_tag { }
	internal struct forward_iterator_tag { }
	internal struct random_access_iterator_tag { }
}

namespace Oblelin
{
	[NativeCppClass] internal struct ds { }
	[NativeCppClass] internal struct IAbout { }
	[NativeCppClass] internal struct IDsc { }
	[NativeCppClass] internal struct IDscCollection { }
	[NativeCppClass] internal struct IDscFile { }
	[NativeCppClass] internal struct ILogger { }
	[NativeCppClass] internal struct ILoggerFactory { }
}

namespace Oblelin.PatCfgrManaged
{
	[NativeCppClass] internal struct ap { }
	[NativeCppClass] internal struct ar { }
	[NativeCppClass] internal struct at { }
	[NativeCppClass] internal struct au { }
	[NativeCppClass] internal struct ck { }
	[NativeCppClass] internal struct dc { }
	[NativeCppClass] internal struct dp { }
	[NativeCppClass] internal struct dq { }
	[NativeCppClass] internal struct dt { }
	[NativeCppClass] internal struct du { }
	[NativeCppClass] internal struct dw { }
	[NativeCppClass] internal struct dx { }
	[NativeCppClass] internal struct ee { }
	[NativeCppClass] internal struct AutoCS { }
	[NativeCppClass] internal struct TCriticalSection { }
	[NativeCppClass] internal struct TAboutHlp { }
	[NativeCppClass] internal struct TDscHlp { }
	[NativeCppClass] internal struct TLoggerHlp { }
	[NativeCppClass] internal struct TSDKHlp { }
	[NativeCppClass] internal struct TSDKBaseHlp { }
}
