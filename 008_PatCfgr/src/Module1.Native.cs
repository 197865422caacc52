// The entry point, and the C runtime and C++ library internals that Module1 and the native
// wrappers name (declarations only; nothing calls them).
using System.Runtime.CompilerServices;

#pragma warning disable 626, 649

internal partial class Module1
{
	/// <summary>
	/// Runs on a single-threaded COM apartment, which Windows Forms dialogs need. The arguments go
	/// unchanged to managedMain, and its int result becomes the process exit code.
	/// </summary>
	[System.STAThread]
	internal static int Main(string[] args) { return managedMain(args); }

	/// <summary>
	/// These fields are static, so one copy serves all of Module1. Until something assigns them
	/// they hold false, 0 and null.
	/// </summary>
	internal static bool initializedPerProcess, initializedNative, startedNative;
	internal static int domainCount;
	internal static uint __exit_list_size;
	/// <summary>
	/// Each field of the pair points at a delegate*&lt;void&gt;, a function pointer that takes
	/// nothing and returns nothing, so two of them can bound a contiguous run of such pointers.
	/// Pointer and function-pointer fields are why this line needs unsafe.
	/// </summary>
	internal static unsafe delegate*<void>* __onexitbegin_m, __onexitend_m;
	/// <summary>
	/// Points at the empty HINSTANCE__ struct below, so the handle can only be passed on and never
	/// read through.
	/// </summary>
	internal static unsafe HINSTANCE__* oblelinLibHandle;
	internal static uint __native_dllmain_reason, __native_vcclrit_reason;
	internal static int __native_startup_state;

	/// <summary>
	/// No extern here has a body in C#. Those whose parameters point at the empty native structs
	/// are marked unsafe, and any call to them must sit in an unsafe context.
	/// </summary>
	internal static extern bool HasPerProcess();
	internal static extern bool HasNative();
	internal static extern void InitializeInDefaultDomain();
	internal static extern unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* p0);
	internal static extern void UninitializeProcess();
	internal static extern void SetLockObject(object p0);
	internal static extern object GetLockObject();
	internal static extern void FreeLockObject();
	internal static extern void _app_exit_callback();
	internal static extern void _exit_callback();
	internal static extern unsafe void SdkBaseHelperDestroy(Oblelin.PatCfgrManaged.TSDKBaseHlp* p0);
	internal static extern unsafe void AboutBaseHelperDestroy(Oblelin.PatCfgrManaged.TAboutBaseHlp* p0);
	internal static extern unsafe std._Container_base_aux* IteratorGetContainer(std._Iterator_base_aux* p0);
	internal static extern unsafe void NativeRecordDestroy(Oblelin.PatCfgrManaged.NativeRecord* p0);
	internal static extern unsafe void VectorDestroy(std.vector* p0);
	internal static extern unsafe void VectorValBaseDestroy(std._Container_base_aux_alloc* p0);
	internal static extern unsafe void NativeBlockCopy(std.NativeBlock* p0, std.NativeBlock* p1);
	internal static extern unsafe void LogToFileDestroy(Oblelin.PatCfgrManaged.TLogToFile* p0);
	internal static extern void VectorLengthError();
	internal static extern unsafe void UninitializedFill(IntPtrRoot* p0, uint p1, IntPtrRoot* p2, std.allocator* p3);
	internal static extern unsafe void DestroyRange(IntPtrRoot* p0, IntPtrRoot* p1, std.allocator* p2);
	internal static extern unsafe IntPtrRoot* AllocateRoots(uint p0, uint p1);
	internal static extern unsafe std._Aux_cont* AllocateAuxConts(uint p0, uint p1);
	internal static extern unsafe IntPtrRoot* UninitializedMove(IntPtrRoot* p0, IntPtrRoot* p1, IntPtrRoot* p2, std.allocator* p3);
	internal static extern unsafe char* WideConstIteratorDereference(std._String_const_iterator* p0);
	internal static extern unsafe void ConstructRoot(IntPtrRoot* p0, IntPtrRoot* p1);
	internal static extern unsafe IntPtrRoot* UninitMove(IntPtrRoot* p0, IntPtrRoot* p1, IntPtrRoot* p2, std.allocator* p3);
	internal static extern unsafe void DscModuleHelperDestroy(Oblelin.PatCfgrManaged.TDscModuleHlp* p0);
	internal static extern unsafe void LoggerModuleHelperDestroy(Oblelin.PatCfgrManaged.TLoggerModuleHlp* p0);
	internal static extern unsafe void LoaderDestroy(PatCfgr.TLoader* p0);
	/// <summary>
	/// Besides the bool result, the uint* last parameter gives the callee a place it can write to.
	/// LoggerModuleCreateInstance repeats the same parameter shape.
	/// </summary>
	internal static extern unsafe bool DscModuleCreateInstance(Oblelin.PatCfgrManaged.TDscModuleHlp* p0, _GUID* p1, ulong p2, Oblelin.ILogger* p3, uint* p4);
	internal static extern unsafe bool LoggerModuleCreateInstance(Oblelin.PatCfgrManaged.TLoggerModuleHlp* p0, _GUID* p1, ulong p2, Oblelin.ILogger* p3, uint* p4);
	internal static extern unsafe bool LoadModuleFrom(Oblelin.PatCfgrManaged.TModuleHlp* p0, HINSTANCE__* p1, char* p2, uint* p3, std.wstring* p4);
	internal static extern unsafe void NativeRecordCopy(Oblelin.PatCfgrManaged.NativeRecord* p0, Oblelin.PatCfgrManaged.NativeRecord* p1);
}

/// <summary>
/// NativeCppClass marks these as native C++ types. With no fields, they only give pointer
/// parameters distinct types, so a GcRoot* cannot be passed where an IntPtrRoot* is wanted.
/// </summary>
[NativeCppClass] internal struct _GUID { }
[NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
[NativeCppClass] internal struct _s__ThrowInfo { }
[NativeCppClass] internal struct HINSTANCE__ { }
[NativeCppClass] internal struct GcRoot { }
[NativeCppClass] internal struct IntPtrRoot { }

namespace CrtImplementationDetails
{
	/// <summary>
	/// State declares no members, so any value of it is a cast integer, 0 by default.
	/// </summary>
	internal class Progress { internal enum State { } }
	[NativeCppClass] internal struct LanguageSupport { }
	internal class ThisModule { }
}

namespace std
{
	/// <summary>
	/// The @ lets the keyword string name a type. Inside namespace std, std.@string is this empty
	/// struct, not System.String.
	/// </summary>
	[NativeCppClass] internal struct @string { }
	[NativeCppClass] internal struct wstring { }
	[NativeCppClass] internal struct vector { }
	[NativeCppClass] internal struct _Vector_const_iterator { }
	[NativeCppClass] internal struct _String_const_iterator { }
	[NativeCppClass] internal struct _Vector_iterator { }
	[NativeCppClass] internal struct allocator { }
	[NativeCppClass] internal struct _Vector_val { }
	[NativeCppClass] internal struct _Container_base_aux_alloc { }
	[NativeCppClass] internal struct _Aux_allocator { }
	[NativeCppClass] internal struct _Iterator_base_type { }
	[NativeCppClass] internal struct _Iterator_aux { }
	[NativeCppClass] internal struct _String_iterator { }
	[NativeCppClass] internal struct ef { }
	[NativeCppClass] internal struct exception { }
	[NativeCppClass] internal struct logic_error { }
	[NativeCppClass] internal struct PointerVector { }
	[NativeCppClass] internal struct _Aux_cont { }
	[NativeCppClass] internal struct _Container_base_aux { }
	[NativeCppClass] internal struct _Iterator_base_aux { }
	[NativeCppClass] internal struct _Iterator_base_secure { }
	/// <summary>
	/// These tag structs carry no NativeCppClass mark and no fields. They are plain empty value
	/// types that only their type tells apart.
	/// </summary>
	internal struct _Nonscalar_ptr_iterator_tag { }
	internal struct _Range_checked_iterator_tag { }
	internal struct _Undefined_move_tag { }
	internal struct _Unchanged_checked_iterator_base_type_tag { }
	internal struct forward_iterator_tag { }
	internal struct random_access_iterator_tag { }
}

namespace Oblelin
{
	/// <summary>
	/// Oblelin.ILogger here is the pointer type of the logger parameter in DscModuleCreateInstance
	/// and LoggerModuleCreateInstance.
	/// </summary>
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
	/// <summary>
	/// LoadModuleFrom acts on TModuleHlp. The Dsc, Logger, SdkBase and AboutBase helpers each have
	/// a matching Destroy extern in Module1.
	/// </summary>
	[NativeCppClass] internal struct TModuleHlp { }
	[NativeCppClass] internal struct ar { }
	[NativeCppClass] internal struct TAboutBaseHlp { }
	[NativeCppClass] internal struct TBase { }
	[NativeCppClass] internal struct TLogToFile { }
	[NativeCppClass] internal struct TSDK { }
	[NativeCppClass] internal struct TDscModuleHlp { }
	[NativeCppClass] internal struct TDscRef { }
	[NativeCppClass] internal struct TLogEntry { }
	[NativeCppClass] internal struct TLoggerModuleHlp { }
	[NativeCppClass] internal struct TLoggerFactory { }
	[NativeCppClass] internal struct TDscCollection { }
	[NativeCppClass] internal struct AutoCS { }
	[NativeCppClass] internal struct TCriticalSection { }
	[NativeCppClass] internal struct TAboutHlp { }
	[NativeCppClass] internal struct TDscHlp { }
	[NativeCppClass] internal struct TLoggerHlp { }
	[NativeCppClass] internal struct TSDKHlp { }
	[NativeCppClass] internal struct TSDKBaseHlp { }
}
