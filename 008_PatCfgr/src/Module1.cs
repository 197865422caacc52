internal partial class Module1
{
    /// <summary>
    /// DomainUnload flips this from 0 to 1 with Interlocked.Exchange, so only the first unload call
    /// made while the module is marked initialized runs the teardown. ResetUninitializeStarted puts
    /// it back to 0, which lets a later unload call run the teardown again.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitializeStarted;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State perProcessState;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool runtimeLoaded;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State nativeState;
    /// <summary>
    /// DomainUnload does nothing while this is 0, so the module has to be marked initialized before
    /// unload cleanup can happen. ResetInitialized clears it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State vtablesState;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State perAppDomainState;
    /// <summary>
    /// _initatexit_app_domain sets this to 32 for its 128-byte table. Pointers are stored as 4-byte
    /// ints throughout this class, so 128 / 4 = 32 entries.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// This holds the value returned by _encode_pointer, not a raw address. It has to go through
    /// _decode_pointer before the table can be read. Begin and end start out equal, which means the
    /// list is empty.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// GetLockHandle turns a non-null value here into a GCHandle. AddLockRef sets it to null just
    /// before it hands a new lock object to SetLockObject.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// AddLockRef adds one for each reference and ReleaseLockRef removes one. It is set to 0 when a
    /// new lock object is created, so the first AddLockRef after that leaves it at 1.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockRefCount;

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__0?_amsg_exit@@YAXH@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void _amsg_exit(int p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern void __security_init_cookie();

    /// <summary>
    /// This is the Win32 Sleep function. The argument is a wait in milliseconds, and the calling
    /// thread is suspended for at least that long.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?_abi_exit_callback@@YAX@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void ThrowModuleLoadException(string p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?_abi_exit_callback@@YAXPBD@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void ThrowModuleLoadException(string p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?__ehregistrationneededcallback@@YAXXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void NativeCallback();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?_abi_exit_callback@@YUPAX@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void ThrowNestedModuleLoadException(System.Exception p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__abi_$PATCFGR$2ECPP$2EIL$2Enative$PATCFGR$Module$20constructor$40$28$29$2Easmx$2Dunmanaged$23$E350552A$2DC47D$2D4F77$2D872B$2DA5047607BB3F$24$24$_14mgVoidPP6A_vP0@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void RegisterModuleUninitializer(System.EventHandler p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__0?_cexit@@YAXXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__0?terminate@@YAXXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void terminate();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?_encode_pointer@@YAPAXPAX@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?_decode_pointer@@YAPAXPAX@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _decode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?_encoded_null@@YAPAXXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _encoded_null();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAU?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@ABU?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.@string* NarrowString(std.@string* p0, std.@string* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??1?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void NarrowStringDestroy(std.@string* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* NarrowStringCStr(std.@string* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void* @new(uint p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void delete(void* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?Register@TClassFactory@PatCfgrManaged@Oblelin@@QAE_NPAU_s__RTTICompleteObjectLocator@@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void RegisterObject(void* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??4exception@std@@QAEAAV01@ABV01@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* ExceptionInit(std.exception* p0, std.exception* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??1exception@std@@UAE@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void ExceptionDestroy(std.exception* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "_FrameUnwindFilter", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??1?$basic_runtime_error@U?$char_traits@D@std@@V?$allocator@D@2@@std@@UAE@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.wstring* WideString(std.wstring* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@QBD@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.wstring* WideString(std.wstring* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??1?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void WideStringDestroy(std.wstring* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TBase* BaseInit(Oblelin.PatCfgrManaged.TBase* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void BaseDestroy(Oblelin.PatCfgrManaged.TBase* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe uint BaseAddRef(Oblelin.PatCfgrManaged.TBase* p0);

    /// <summary>
    /// These four Win32 critical-section calls work on the structure that Lock and Unlock find 4
    /// bytes into a section object. A section must be initialized before it is entered, and it must
    /// not be held when it is deleted.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DeleteCriticalSection", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EnterCriticalSection", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "LeaveCriticalSection", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "InitializeCriticalSection", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// This is the Win32 FreeLibrary call. It lowers the loader's own count on the module and
    /// returns nonzero on success. ReleaseLibrary calls it only when its own reference count
    /// reaches zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?what@exception@std@@UBEPBDXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* ExceptionWhat(std.exception* p0);

    /// <summary>
    /// This sets how many times a thread spins before it blocks on a contended critical section. It
    /// returns the previous spin count.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "SetCriticalSectionSpinCount", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe uint SetCriticalSectionSpinCount(_RTL_CRITICAL_SECTION* p0, uint p1);

    /// <summary>
    /// This returns the calling thread's last Win32 error code. The value is meaningful only right
    /// after a call that reports failure through that code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GetLastError", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern uint GetLastError();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@ABU?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.@string* NarrowString(std.@string* p0);

    [System.Runtime.InteropServices.DllImport("dnfmng.dll", EntryPoint = "??0TSDK@PatCfgrManaged@Oblelin@@QAE@ABU_GUID@@AAUIUnknown@@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.@string* NarrowString(std.@string* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryA", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.wstring* WideString(std.wstring* p0, std.wstring* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe char* WideStringCStr(std.wstring* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TSDK* SdkInit(Oblelin.PatCfgrManaged.TSDK* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAU?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@D@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.@string* NarrowString(std.@string* p0, uint p1, sbyte p2);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?what@runtime_error@std@@UBEPBDXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe char* WideStringData(std.wstring* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TSDK* SdkInit(Oblelin.PatCfgrManaged.TSDK* p0, Oblelin.PatCfgrManaged.TSDK* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe char* SdkGetExePath(Oblelin.PatCfgrManaged.TSDK* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe char* SdkGetPath(Oblelin.PatCfgrManaged.TSDK* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TLogToFile* LogToFileInit(Oblelin.PatCfgrManaged.TLogToFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void LogFileInit(Oblelin.PatCfgrManaged.TLogToFile* p0, Oblelin.ILogger* p1, char* p2, char* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void LogFileOpen(Oblelin.PatCfgrManaged.TLogToFile* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?append@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAU12@ABU12@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.@string* NarrowStringAppend(std.@string* p0, std.@string* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?size@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEIXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe uint NarrowStringSize(std.@string* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@PBDABV?$allocator@D@1@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.wstring* WideStringCreate(std.wstring* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?insert@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAU12@IPBD@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.wstring* WideStringInsert(std.wstring* p0, char* p1);

    /// <summary>
    /// These two release memory that another API allocated. SysFreeString frees a BSTR, and
    /// CoTaskMemFree frees a COM task-allocator block. Each pointer has to go to the matching one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("OLEAUT32.dll", EntryPoint = "SysFreeString", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void SysFreeString(char* p0);

    [System.Runtime.InteropServices.DllImport("OLE32.dll", EntryPoint = "CoTaskMemFree", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void CoTaskMemFree(void* p0);

    /// <summary>
    /// The Win32 call writes the module's full path into the buffer, which holds at most p2
    /// characters. It returns the number of characters written, not counting the terminator. It
    /// returns 0 on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GetModuleFileNameW", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "wcscmp", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int wcscmp(char* p0, char* p1);

    /// <summary>
    /// This is the CRT's variable-argument wide formatter. FormatWide passes its buffer, count,
    /// format and argument pointer through unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "_vsnwprintf", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int _vsnwprintf(char* p0, uint p1, char* p2, sbyte* p3);

    /// <summary>
    /// This converts a wide string to multibyte text in the current locale, writing at most p2
    /// bytes. ConvertToMultiByte is its only wrapper here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "wcstombs", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe uint wcstombs(sbyte* p0, char* p1, uint p2);

    /// <summary>
    /// This is the CRT's invalid-parameter report. The iterator checks below call it when a
    /// position or a container does not match the vector it claims to belong to.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "_invalid_parameter_noinfo", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void _invalid_parameter_noinfo();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__CxxDetectRethrow", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "__CxxExceptionFilter", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "_CxxThrowException", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??0exception@std@@QAE@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* ExceptionInit(std.exception* p0);

    /// <summary>
    /// This counts the UTF-16 units before the terminating zero. StringLength forwards to it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "wcslen", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe uint wcslen(char* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??0exception@std@@QAE@ABQBD@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* ExceptionInit(std.exception* p0, sbyte** p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TDscRef* DscRefInit(Oblelin.PatCfgrManaged.TDscRef* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void DscRefRelease(Oblelin.PatCfgrManaged.TDscRef* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe uint DscRefAddRef(Oblelin.PatCfgrManaged.TDscRef* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TLogEntry* LogEntryLog(Oblelin.PatCfgrManaged.TLogEntry* p0, Oblelin.ds* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TLogEntry* LogEntryLog(Oblelin.PatCfgrManaged.TLogEntry* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void LogEntryInit(Oblelin.PatCfgrManaged.TLogEntry* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.ds* LogEntryNext(Oblelin.PatCfgrManaged.TLogEntry* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.ds* LogEntryPrev(Oblelin.PatCfgrManaged.TLogEntry* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TLogEntry* LogEntryCategory(Oblelin.PatCfgrManaged.TLogEntry* p0, Oblelin.ds* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TLogger* LoggerInit(Oblelin.PatCfgrManaged.TLogger* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void LoggerDestroy(Oblelin.PatCfgrManaged.TLogger* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe uint LoggerEntryType(Oblelin.PatCfgrManaged.TLogger* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.IDscFile* LoggerEntryFile(Oblelin.PatCfgrManaged.TLogger* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.IDscFile** LoggerFile(Oblelin.PatCfgrManaged.TLogger* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.ILogger* LogToFileLogger(Oblelin.PatCfgrManaged.TLogToFile* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TLoggerFactory* LoggerFactoryInit(Oblelin.PatCfgrManaged.TLoggerFactory* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void LoggerFactoryDestroy(Oblelin.PatCfgrManaged.TLoggerFactory* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe uint LoggerFactoryAddRef(Oblelin.PatCfgrManaged.TLoggerFactory* p0);

    /// <summary>
    /// This entry point is declared without SetLastError. managedMain calls it first, before any
    /// Windows Forms setup.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "mainCRTStartup", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern int mainCRTStartup();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.IDsc* DscRefDsc(Oblelin.PatCfgrManaged.TDscRef* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.ILoggerFactory* LoggerFactoryGet(Oblelin.PatCfgrManaged.TLoggerFactory* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.PatCfgrManaged.TDscCollection* DscCollectionInit(Oblelin.PatCfgrManaged.TDscCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void DscCollectionDestroy(Oblelin.PatCfgrManaged.TDscCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.IDscCollection** DscCollectionList(Oblelin.PatCfgrManaged.TDscCollection* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.IDscCollection* DscCollectionGet(Oblelin.PatCfgrManaged.TDscCollection* p0);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "?append@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAU12@PBD@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.wstring* WideStringAppend(std.wstring* p0, char* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.IAbout* BaseAbout(Oblelin.PatCfgrManaged.TBase* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.ILoggerFactory* LoggerFactoryCreate(Oblelin.PatCfgrManaged.TLoggerFactory* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.IDsc** DscRefDscPointer(Oblelin.PatCfgrManaged.TDscRef* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe Oblelin.ILoggerFactory** LoggerFactoryPointer(Oblelin.PatCfgrManaged.TLoggerFactory* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe void LogFileSetPath(Oblelin.PatCfgrManaged.TLogToFile* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAU?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@PBD@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.wstring* WideStringAssign(std.wstring* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAU?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@ABU12@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe std.ef* WideStringAssignFrom(std.wstring* p0, std.ef* p1);

    /// <summary>
    /// LocalFree releases a local-heap block and returns null on success. It is the release call
    /// for buffers that FormatMessageW allocates.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "LocalFree", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void* LocalFree(void* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "FormatMessageW", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe uint FormatMessageW(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);

    /// <summary>
    /// The Win32 load call returns a module handle, or null on failure. After a failure the reason
    /// is available through GetLastError. Each successful load needs a matching FreeLibrary.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    /// <summary>
    /// SetErrorMode replaces the process error mode and returns the previous mode. A caller that
    /// changes it temporarily can put it back with the returned value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "SetErrorMode", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern uint SetErrorMode(uint p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "SetLastError", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern void SetLastError(uint p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GetModuleHandleA", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// memcmp compares p2 bytes and returns 0 when they are all equal. IsEqualGUID uses it with a
    /// length of 16, the size of a GUID.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativeSTDCpp.dll", EntryPoint = "memcmp", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int memcmp(void* p0, void* p1, uint p2);

    /// <summary>
    /// This returns true when the native entry reason still holds the uint.MaxValue marker, or when
    /// the other reason field has left that marker. Otherwise it returns true only for a native
    /// reason other than 0 or 1. For example, a native reason of 1 with the other field still at
    /// uint.MaxValue returns false, while a native reason of 2 returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationAllowed()
    {
        int dllMainCalled;
        // The uint.MaxValue marker means no native entry reason has been recorded. In that case
        // initialization is allowed at once, without looking at the other fields.
        dllMainCalled = __native_dllmain_reason == uint.MaxValue ? 0 : 1;
        if (!System.Convert.ToBoolean(dllMainCalled))
        {
            return true;
        }

        int vcclritCalled;
        // Any value other than uint.MaxValue in this field is enough to allow initialization,
        // whatever the native reason holds.
        vcclritCalled = __native_vcclrit_reason == uint.MaxValue ? 0 : 1;
        if (System.Convert.ToBoolean(vcclritCalled))
        {
            return true;
        }

        int otherReason;
        // This step is reached only when a native reason is recorded and the other field is still
        // unset. Reasons 0 and 1 are refused here and every other value is accepted.
        otherReason = __native_dllmain_reason != 1u && __native_dllmain_reason != 0u ? 1 : 0;
        return System.Convert.ToBoolean(otherReason);
    }

    /// <summary>
    /// The cookie argument is not used. Keeping a boxed int.MaxValue alive has no effect on any
    /// other object, so the only result is the return value 0.
    /// </summary>
    internal static unsafe int DefaultDomainCallback(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// The &amp;&amp; operators bind more tightly than ||. So this is true either when a
    /// per-process part exists and is not initialized, or when a native part exists, is not
    /// initialized and the native startup state is still 0. If the native startup state is nonzero,
    /// only the per-process test can make this true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsInitialization() => HasPerProcess() && !initializedPerProcess || HasNative() && !initializedNative && __native_startup_state == 0;

    /// <summary>
    /// Each of these resets returns one shared field to 0 or false. For example, after
    /// ResetInitialized, DomainUnload skips all cleanup until the field is set again.
    /// </summary>
    internal static void ResetInitialized() => initialized = 0;

    internal static void ResetUninitializeStarted() => uninitializeStarted = 0;

    internal static void ResetRuntimeLoaded() => runtimeLoaded = false;

    internal static void ResetVtablesState() => vtablesState = 0;

    internal static void ResetNativeState() => nativeState = 0;

    internal static void ResetPerAppDomainState() => perAppDomainState = 0;

    internal static void ResetPerProcessState() => perProcessState = 0;

    /// <summary>
    /// The message replaces whatever text the root held before. Initialize reads the root with
    /// GcRootGet when it catches an exception, so the text stored last before a failure is the one
    /// that gets reported.
    /// </summary>
    internal static unsafe void InitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        GcRootSet((GcRoot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeInDefaultDomain();
    }

    /// <summary>
    /// This works the same way as InitializeDefaultDomain: it stores the message first, then hands
    /// DomainUnload to the unmanaged registration as an EventHandler. The same DomainUnload method
    /// is what later runs the per-domain and process teardown.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUninitializer(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        GcRootSet((GcRoot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }

    /// <summary>
    /// Cleanup calls this after it has decremented domainCount and before it decides whether the
    /// process-level teardown is needed.
    /// </summary>
    internal static void ExitAppDomain() => _app_exit_callback();

    /// <summary>
    /// The cookie is ignored and the result is always 0. The registered exit callbacks run before
    /// any of the flags below are cleared.
    /// </summary>
    internal static unsafe int ExitCallback(void* cookie)
    {
        _exit_callback();
        // The flags are cleared so that a later start sees the module as uninitialized. _cexit
        // runs only when startedNative was set, and the startup state is then reset to 0.
        initializedPerProcess = false;
        if (startedNative)
        {
            _cexit();
            __native_startup_state = 0;
            startedNative = false;
        }

        initializedNative = false;
        return 0;
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void DomainUnload(object source, System.EventArgs arguments)
    {
        // The && short-circuits, so uninitializeStarted is only claimed once initialized is
        // nonzero. Exchange returns the previous value, so only the one caller that sees 0
        // continues; any other or concurrent caller sees 1 and returns.
        if (initialized != 0 && System.Threading.Interlocked.Exchange(ref uninitializeStarted, 1) == 0)
        {
            bool lastDomain;
            // Reaching zero means this was the last domain using the module, and only then does
            // process-level cleanup through UninitializeProcess run.
            lastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
            // The per-domain exit callbacks run for every domain that gets this far.
            // UninitializeProcess runs in addition only when this domain was the last one.
            _app_exit_callback();
            if (lastDomain)
            {
                UninitializeProcess();
            }
        }
    }

    /// <summary>
    /// Initialize calls this only after its own increment of domainCount, so the decrement inside
    /// undoes exactly that one count. Any failure during the cleanup is not allowed to hide the
    /// first failure; both are passed together to ThrowNestedModuleLoadException.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* languageSupport, System.Exception innerException)
    {
        try
        {
            bool lastDomain;
            // The decrement that reaches zero marks the last domain, and only that domain runs
            // UninitializeProcess.
            lastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
            ExitAppDomain();
            if (lastDomain)
            {
                UninitializeProcess();
            }
        }
        catch (System.Exception exception)
        {
            // The cleanup failure is reported as nested inside the original load failure, and the
            // original is passed first.
            ThrowNestedModuleLoadException(innerException, exception);
        }
        catch
        {
            // This catch receives throws that are not System.Exception. Null is passed in place of
            // the second exception.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// The GC root in languageSupport carries the message that describes the current stage. Any
    /// exception from the setup is turned into a module load exception built from that message,
    /// after Cleanup undoes the domain count if it was taken.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // This records whether domainCount was incremented, so the catch blocks call Cleanup, and
        // so decrement, only for a count that was actually taken.
        bool counted;
        counted = false;
        // The increment and the flag are placed in a finally block of a constrained region. A
        // thread abort cannot interrupt code there between the two steps, so the count and the
        // flag always agree.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            GcRootSet((GcRoot*)languageSupport, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref domainCount);
                counted = true;
            }

            // This step comes after the count is taken. A failure here therefore always reaches
            // Cleanup before the load exception is thrown.
            InitializeLanguageSupport(languageSupport);
        }
        catch (System.Exception exception)
        {
            if (counted)
            {
                Cleanup(languageSupport, exception);
            }

            // The reported text is whatever GcRootGet returns at this point. That is the general
            // message set at the start of the try, unless a later GcRootSet call on the same root
            // replaced it.
            ThrowModuleLoadException(GcRootGet((GcRoot*)languageSupport), exception);
        }
        catch
        {
            if (counted)
            {
                Cleanup(languageSupport, null);
            }

            // This handles non-Exception throws the same way. Cleanup runs first if the count was
            // taken, and the load exception is then raised with no inner exception.
            ThrowModuleLoadException(GcRootGet((GcRoot*)languageSupport), null);
        }
    }

    /// <summary>
    /// The language-support object is treated as a GcRoot whose first 4 bytes hold a GCHandle. It
    /// must go through LanguageSupportDestroy once it is no longer needed so that the handle is
    /// released.
    /// </summary>
    internal static unsafe CrtImplementationDetails.LanguageSupport* LanguageSupportInit(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        GcRootInit((GcRoot*)languageSupport);
        return languageSupport;
    }

    internal static unsafe void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        GcRootFree((GcRoot*)languageSupport);
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a strong handle with no target. Its IntPtr value is stored as
    /// an int in the first 4 bytes of the root, and GcRootSet later gives it a target.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GcRoot* GcRootInit(GcRoot* root)
    {
        System.IntPtr handle;
        handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *(int*)root = handle.ToInt32();
        return root;
    }

    /// <summary>
    /// The handle is freed and the slot is then set to 0. A second call would pass IntPtr.Zero to
    /// GCHandle.FromIntPtr, which throws InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void GcRootFree(GcRoot* root)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle handle;
        pointer = new System.IntPtr(*(int*)root);
        handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// This replaces the target of the existing handle instead of allocating a new one, so the root
    /// keeps a single handle for its whole life. It returns the root so that calls can be chained.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GcRoot* GcRootSet(GcRoot* root, string text)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle handle;
        pointer = new System.IntPtr(*(int*)root);
        handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        handle.Target = text;
        return root;
    }

    /// <summary>
    /// The target is cast to string. It returns null when no text has been set, and a target of
    /// another type would raise InvalidCastException.
    /// </summary>
    internal static unsafe string GcRootGet(GcRoot* root)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle handle;
        pointer = new System.IntPtr(*(int*)root);
        handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        return (string)handle.Target;
    }

    /// <summary>
    /// The return type is ValueType so that it can be null when no handle is stored. Otherwise the
    /// result is the boxed GCHandle rebuilt from lockHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            System.IntPtr pointer;
            pointer = new System.IntPtr(lockHandle);
            return System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        }

        return null;
    }

    /// <summary>
    /// This is true whenever GetLockObject returns a non-null object. EnterLock and ExitLock both
    /// test it before they touch the Monitor.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasLock() => GetLockObject() is object;

    /// <summary>
    /// The lock object is created lazily on the first reference. Its count is set to 0 at creation
    /// and then incremented, so the first call leaves lockRefCount at 1 and every later call adds
    /// one more.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void AddLockRef()
    {
        object lockObject;
        if (!HasLock())
        {
            lockObject = new object();
            lockHandle = null;
            SetLockObject(lockObject);
            lockRefCount = 0;
        }

        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// This returns false without blocking when no lock object exists. Only a true result should be
    /// followed by ExitLock on the same thread, because Monitor.Exit throws
    /// SynchronizationLockException when the thread does not own the lock.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnterLock()
    {
        bool entered;
        entered = false;
        if (HasLock())
        {
            System.Threading.Monitor.Enter(GetLockObject());
            entered = true;
        }

        return entered;
    }

    /// <summary>
    /// This mirrors EnterLock. It releases the Monitor only when a lock object exists and reports
    /// whether it did.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ExitLock()
    {
        bool exited;
        exited = false;
        if (HasLock())
        {
            System.Threading.Monitor.Exit(GetLockObject());
            exited = true;
        }

        return exited;
    }

    /// <summary>
    /// Every call adds a reference, whatever the result, so each call needs a matching
    /// ReleaseLockRef. Both _initatexit functions depend on a true result.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockRef();
        return HasLock();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockRef()
    {
        // When the count reaches zero, FreeLockObject runs. Every AddLockRef therefore needs exactly
        // one matching release.
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            FreeLockObject();
        }
    }

    /// <summary>
    /// This returns 1 after it sets up the module exit list, and 0 when no lock could be made, in
    /// which case no memory is allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool expected;
        int result;
        expected = true;
        result = 0;
        if (InitializeLock() == expected)
        {
            System.IntPtr table;
            // Marshal.AllocHGlobal throws OutOfMemoryException instead of returning null. With
            // 4-byte entries, the 128 bytes hold 32 exit callbacks.
            table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            // The table address is kept only in encoded form. Every read of __onexitbegin_m has to
            // decode it first.
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(table.ToPointer());
            // An end equal to the begin marks an empty list. New entries would move the end
            // forward from there.
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            result = 1;
        }

        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool expected;
        expected = true;
        if (InitializeLock() == expected)
        {
            System.IntPtr table;
            table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(table.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }

        // Unlike _initatexit_m, this returns 1 in both cases, including when InitializeLock fails
        // and no table is allocated.
        return 1;
    }

    /// <summary>
    /// The message is the narrow string stored at byte offset 12 of the error object. The returned
    /// pointer belongs to that string, so it is valid only while the error object lives and the
    /// string is not changed.
    /// </summary>
    internal static unsafe sbyte* LogicErrorWhat(std.logic_error* error)
    {
        sbyte* message;
        message = NarrowStringCStr((std.@string*)((nint)error + 12));
        return message;
    }

    /// <summary>
    /// This resolves the module that contains the ThisModule type. ResolveFunctionPointer uses it
    /// to turn method tokens into entry points.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The argument is not called as a function. Its low 32 bits are read as a metadata method
    /// token, resolved against this module, and the runtime's native entry point for that method is
    /// returned as the pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        System.IntPtr pointer;
        System.RuntimeMethodHandle method;
        System.ModuleHandle module;
        module = GetThisModuleHandle();
        method = module.ResolveMethodHandle((int)methodToken);
        pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }

    /// <summary>
    /// The Win32 critical section starts 4 bytes into the object. Lock and Unlock must be paired on
    /// the same thread, and Unlock must come after a matching Lock.
    /// </summary>
    internal static unsafe void Lock(Oblelin.PatCfgrManaged.TCriticalSection* section)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)((nint)section + 4));
    }

    internal static unsafe void Unlock(Oblelin.PatCfgrManaged.TCriticalSection* section)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((nint)section + 4));
    }

    /// <summary>
    /// This only forwards to the base helper's destroy on the same address, so all of the teardown
    /// happens in that base.
    /// </summary>
    internal static unsafe void AboutHelperDestroy(Oblelin.PatCfgrManaged.TAboutHlp* helper)
    {
        AboutBaseHelperDestroy((Oblelin.PatCfgrManaged.TAboutBaseHlp*)helper);
    }

    /// <summary>
    /// The instance is not examined and the result is always true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsValid(Oblelin.PatCfgrManaged.ar* instance)
    {
        return true;
    }

    internal static unsafe void SdkHelperDestroy(Oblelin.PatCfgrManaged.TSDKHlp* helper)
    {
        SdkBaseHelperDestroy((Oblelin.PatCfgrManaged.TSDKBaseHlp*)helper);
    }

    /// <summary>
    /// This uses three fields of the loader: the library handle at offset 32, a reference count at
    /// offset 36, and a critical section at offset 40. The whole update runs while holding that
    /// section, so concurrent releases do not interleave.
    /// </summary>
    internal static unsafe void ReleaseLibrary(Oblelin.PatCfgrManaged.TModuleHlp* loader)
    {
        Lock((Oblelin.PatCfgrManaged.TCriticalSection*)((nint)loader + 40));
        // When the handle is already 0, the count is left as it is and nothing is freed.
        if (*(int*)((nint)loader + 32) != 0)
        {
            *(int*)((nint)loader + 36) = *(int*)((nint)loader + 36) - 1;
            // For example, a count of 2 drops to 1 and the library stays loaded, while a count of
            // 1 drops to 0 and the library is freed.
            if (*(int*)((nint)loader + 36) == 0)
            {
                // The handle is cleared after FreeLibrary, so a later release sees 0 and makes no
                // second call.
                FreeLibrary((HINSTANCE__*)*(int*)((nint)loader + 32));
                *(int*)((nint)loader + 32) = 0;
            }
        }

        Unlock((Oblelin.PatCfgrManaged.TCriticalSection*)((nint)loader + 40));
    }

    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint value;
        // A value that is 0 or negative as an int is returned unchanged; this covers success and
        // codes that already carry the top bit. Otherwise the low 16 bits are kept, 0x70000 is
        // added to mark the Win32 facility, and the top bit marks failure. For example, 5 becomes
        // 0x80070005.
        value = (int)x <= 0 ? x : x & 65535u | 458752u | 2147483648u;
        return (int)value;
    }

    /// <summary>
    /// This placement form allocates nothing. It returns the address it was given and ignores the
    /// size. The matching delete below does nothing.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// The auxiliary object's first 4 bytes hold the container pointer. AuxContGetContainer reads
    /// the same slot back.
    /// </summary>
    internal static unsafe std._Aux_cont* AuxContInit(std._Aux_cont* auxCont, std._Container_base_aux* _Pcont)
    {
        *(int*)auxCont = (int)_Pcont;
        return auxCont;
    }

    internal static unsafe std._Container_base_aux* AuxContGetContainer(std._Aux_cont* auxCont)
    {
        return (std._Container_base_aux*)*(int*)auxCont;
    }

    internal static unsafe std._Container_base_aux* ContainerBaseInit(std._Container_base_aux* container)
    {
        return container;
    }

    internal static unsafe void ContainerBaseDestroy(std._Container_base_aux* container)
    {
    }

    /// <summary>
    /// A first field of 0 means the iterator belongs to no container. The iterator checks treat
    /// that as an invalid iterator.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* IteratorBaseInit(std._Iterator_base_aux* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    /// <summary>
    /// This copies the container's first field, not the container's address. Iterators of one
    /// container therefore carry the same value, and IteratorSameContainer compares exactly that
    /// value.
    /// </summary>
    internal static unsafe void IteratorSetContainer(std._Iterator_base_aux* iterator, std._Container_base_aux* _Pcont)
    {
        *(int*)iterator = *(int*)_Pcont;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorSameContainer(std._Iterator_base_aux* iterator, std._Iterator_base_aux* _Other)
    {
        int same;
        same = *(int*)iterator == *(int*)_Other ? 1 : 0;
        return System.Convert.ToBoolean(same);
    }

    /// <summary>
    /// This is true when the iterator's first field is nonzero, which means a container was set.
    /// SecureIteratorHasContainer applies the same test to the other iterator layout.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorHasContainer(std._Iterator_base_aux* iterator)
    {
        int hasContainer;
        hasContainer = *(int*)iterator != 0 ? 1 : 0;
        return System.Convert.ToBoolean(hasContainer);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SecureIteratorHasContainer(std._Iterator_base_secure* iterator)
    {
        int hasContainer;
        hasContainer = *(int*)iterator != 0 ? 1 : 0;
        return System.Convert.ToBoolean(hasContainer);
    }

    /// <summary>
    /// wcstombs returns the number of bytes written without the terminator. It returns (uint)-1
    /// when a character cannot be converted in the current locale.
    /// </summary>
    internal static unsafe uint ConvertToMultiByte(sbyte* mbstr, char* wcstr, uint count)
    {
        return wcstombs(mbstr, wcstr, count);
    }

    /// <summary>
    /// With this CRT, _vsnwprintf returns a negative value when the output does not fit in count
    /// characters, and the buffer may then be left without a terminating zero.
    /// </summary>
    internal static unsafe int FormatWide(char* buffer, uint count, char* format, sbyte* argptr)
    {
        return _vsnwprintf(buffer, count, format, argptr);
    }

    /// <summary>
    /// The start of the TSDK object is treated as a wide string, and only that string is destroyed.
    /// The rest of the object is not touched here.
    /// </summary>
    internal static unsafe void SdkStringDestroy(Oblelin.PatCfgrManaged.TSDK* sdk)
    {
        WideStringDestroy((std.wstring*)sdk);
    }

    /// <summary>
    /// Bit 0 of flags decides whether the memory is freed after the vector is destroyed. With flags
    /// 1 the vector is destroyed and then deleted; with flags 0 it is only destroyed. The pointer
    /// is returned in both cases.
    /// </summary>
    internal static unsafe void* VectorDelete(std.vector* vector, uint flags)
    {
        VectorDestroy(vector);
        if ((flags & 1u) != 0u)
        {
            delete(vector);
        }

        return vector;
    }

    /// <summary>
    /// The vector keeps its allocator at offset 8, its first element at 12, the end of the used
    /// part at 16 and the end of storage at 20. This builds an iterator at the first element, and
    /// VectorEnd builds one at offset 16.
    /// </summary>
    internal static unsafe std._Vector_iterator* VectorBegin(std.vector* vector, std._Vector_iterator* iterator)
    {
        VectorIteratorInit(iterator, (IntPtrRoot*)*(int*)((nint)vector + 12), (std._Container_base_aux*)vector);
        return iterator;
    }

    internal static unsafe std._Vector_iterator* VectorEnd(std.vector* vector, std._Vector_iterator* iterator)
    {
        VectorIteratorInit(iterator, (IntPtrRoot*)*(int*)((nint)vector + 16), (std._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// The iterator keeps its container value at offset 0 and its element pointer at offset 4.
    /// Before the pointer is returned, the iterator must have a container and must lie before the
    /// container's end of the used part.
    /// </summary>
    internal static unsafe IntPtrRoot* IteratorDereference(std._Vector_const_iterator* iterator)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // The comparison is unsigned and uses a strict less-than. An end iterator, which equals
        // offset 16, is reported as invalid rather than dereferenced.
        if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)IteratorGetContainer((std._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }

        return (IntPtrRoot*)*(int*)((nint)iterator + 4);
    }

    /// <summary>
    /// This runs the same two checks as a dereference, so moving past the end is reported. It then
    /// moves forward by 4 bytes, which is one element.
    /// </summary>
    internal static unsafe std._Vector_const_iterator* IteratorIncrement(std._Vector_const_iterator* iterator)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)IteratorGetContainer((std._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 4;
        return iterator;
    }

    /// <summary>
    /// This is the negation of IteratorEqual. It makes the same container checks before it compares
    /// positions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std._Vector_const_iterator* iterator, std._Vector_const_iterator* _Right)
    {
        int notEqual;
        notEqual = IteratorEqual(iterator, _Right) ? 0 : 1;
        return System.Convert.ToBoolean(notEqual);
    }

    /// <summary>
    /// Each call boxes the value into a new strong GCHandle whose IntPtr is stored in the first 4
    /// bytes. Every root made here needs exactly one IntPtrRootFree.
    /// </summary>
    internal static unsafe IntPtrRoot* IntPtrRootInit(IntPtrRoot* root, nint value)
    {
        System.IntPtr handle;
        handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value));
        *(int*)root = handle.ToInt32();
        return root;
    }

    /// <summary>
    /// The new root gets its own handle that refers to the same boxed target as the other root.
    /// IntPtrRootAssign replaces targets instead of changing the box, so a later assignment to one
    /// root does not show up in the other.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe IntPtrRoot* IntPtrRootInit(IntPtrRoot* root, IntPtrRoot* other)
    {
        System.IntPtr otherPointer;
        System.IntPtr handlePointer;
        System.Runtime.InteropServices.GCHandle otherHandle;
        otherPointer = new System.IntPtr(*(int*)other);
        otherHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(otherPointer);
        handlePointer = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(otherHandle.Target));
        *(int*)root = handlePointer.ToInt32();
        return root;
    }

    /// <summary>
    /// The handle is freed and the slot is zeroed. A root must not be read or freed again after
    /// this.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void IntPtrRootFree(IntPtrRoot* root)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle handle;
        pointer = new System.IntPtr(*(int*)root);
        handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// The target is unboxed to nint. A root whose target is null throws NullReferenceException
    /// here.
    /// </summary>
    internal static unsafe nint IntPtrRootGet(IntPtrRoot* root)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle handle;
        pointer = new System.IntPtr(*(int*)root);
        handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        return (nint)handle.Target;
    }

    internal static unsafe void VectorValDestroy(std._Vector_val* value)
    {
        VectorValBaseDestroy((std._Container_base_aux_alloc*)value);
    }

    /// <summary>
    /// The capacity is the byte distance from the first element to the end of storage, divided by 4
    /// with a shift. For example, 0x1000 to 0x1010 is 16 bytes, so 4 elements. A vector with no
    /// buffer returns 0.
    /// </summary>
    internal static unsafe uint VectorCapacity(std.vector* vector)
    {
        int capacity;
        capacity = *(int*)((nint)vector + 12) != 0 ? (*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12) >> 2) : 0;
        return (uint)capacity;
    }

    /// <summary>
    /// There is no null test here because an empty vector has all three pointers at 0, which gives
    /// 0 - 0 = 0 elements.
    /// </summary>
    internal static unsafe uint VectorSize(std.vector* vector)
    {
        return (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 2);
    }

    /// <summary>
    /// This returns false for a capacity of 0. Otherwise it allocates the buffer and returns true,
    /// leaving a size of 0 and a capacity of _Capacity.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VectorBuy(std.vector* vector, uint _Capacity)
    {
        bool result;
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        // All three pointers are cleared before this test, so a zero request leaves the vector
        // empty and allocates nothing.
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // Requests above AllocatorMaxSize go to VectorLengthError instead of allocating. This
            // keeps _Capacity * 4 below the 32-bit limit.
            if (VectorMaxSize(vector) < _Capacity)
            {
                VectorLengthError();
            }
            else
            {
                *(int*)((nint)vector + 12) = (int)AllocatorAllocate((std.allocator*)((nint)vector + 8), _Capacity);
                *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
                *(int*)((nint)vector + 20) = *(int*)((nint)vector + 12) + (int)_Capacity * 4;
            }

            // After the allocation, the used end equals the first element and the storage end is
            // _Capacity * 4 bytes later. For example, a capacity of 8 places the storage end 32
            // bytes past the start.
            result = true;
        }

        return result;
    }

    /// <summary>
    /// This is safe to call on a vector that is already empty, because the buffer is touched only
    /// when the first pointer is nonzero. Afterwards all three pointers are 0 in every case.
    /// </summary>
    internal static unsafe void VectorTidy(std.vector* vector)
    {
        if (*(int*)((nint)vector + 12) != 0)
        {
            // Each live element, from the first to the used end, has its GC handle released before
            // the storage is freed. Without this, the handles would stay allocated.
            VectorDestroyRange(vector, (IntPtrRoot*)*(int*)((nint)vector + 12), (IntPtrRoot*)*(int*)((nint)vector + 16));
            // The count passed here is the full capacity, worked out the same way as in
            // VectorCapacity.
            AllocatorDeallocate((std.allocator*)((nint)vector + 8), (IntPtrRoot*)*(int*)((nint)vector + 12), (uint)(*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12) >> 2));
        }

        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }

    /// <summary>
    /// This returns the slot just past the filled run. For example, filling 3 elements returns _Ptr
    /// + 12 bytes.
    /// </summary>
    internal static unsafe IntPtrRoot* VectorUninitFill(std.vector* vector, IntPtrRoot* _Ptr, uint _Count, IntPtrRoot* _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, (std.allocator*)((nint)vector + 8));
        return (IntPtrRoot*)((nint)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// The allocator keeps no state, so both forms return the same address without touching it.
    /// </summary>
    internal static unsafe std.allocator* AllocatorInit(std.allocator* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.allocator* AllocatorInit(std.allocator* allocator, std.allocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// The first iterator must have a container, and both iterators must report the same container
    /// value. Only then are the element pointers at offset 4 compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std._Vector_const_iterator* iterator, std._Vector_const_iterator* _Right)
    {
        int equal;
        if (!IteratorHasContainer((std._Iterator_base_aux*)iterator) || !IteratorSameContainer((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        equal = *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4) ? 1 : 0;
        return System.Convert.ToBoolean(equal);
    }

    internal static unsafe std._Vector_iterator* VectorIteratorInit(std._Vector_iterator* iterator, IntPtrRoot* _Ptr, std._Container_base_aux* _Pvector)
    {
        ConstIteratorInit((std._Vector_const_iterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// This follows the same flags rule as VectorDelete: it always destroys, frees memory only when
    /// bit 0 is set, and returns the address. LoaderDelete works the same way for the loader.
    /// </summary>
    internal static unsafe void* LogToFileDelete(Oblelin.PatCfgrManaged.TLogToFile* logToFile, uint flags)
    {
        LogToFileDestroy(logToFile);
        if ((flags & 1u) != 0u)
        {
            delete(logToFile);
        }

        return logToFile;
    }

    internal static unsafe void* LoaderDelete(PatCfgr.TLoader* loader, uint flags)
    {
        LoaderDestroy(loader);
        if ((flags & 1u) != 0u)
        {
            delete(loader);
        }

        return loader;
    }

    /// <summary>
    /// The maximum comes from the allocator stored at offset 8, which VectorBuy checks before it
    /// allocates.
    /// </summary>
    internal static unsafe uint VectorMaxSize(std.vector* vector)
    {
        return AllocatorMaxSize((std.allocator*)((nint)vector + 8));
    }

    internal static unsafe void VectorDestroyRange(std.vector* vector, IntPtrRoot* _First, IntPtrRoot* _Last)
    {
        DestroyRange(_First, _Last, (std.allocator*)((nint)vector + 8));
    }

    /// <summary>
    /// The element count is not used. The whole block is returned through the imported delete.
    /// </summary>
    internal static unsafe void AllocatorDeallocate(std.allocator* allocator, IntPtrRoot* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe IntPtrRoot* AllocatorAllocate(std.allocator* allocator, uint _Count)
    {
        // The second argument of 0 is passed to AllocateRoots for every request, and the element
        // count is passed unchanged.
        return AllocateRoots(_Count, 0u);
    }

    internal static unsafe void AuxAllocatorDeallocate(std._Aux_allocator* allocator, std._Aux_cont* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// The pointer is accepted only if it lies within the vector's first-to-used-end range, with
    /// the used end included so that end iterators can be made. For example, with first 0x1000 and
    /// end 0x1008, 0x1008 passes and 0x100C is reported. A null vector is always reported.
    /// </summary>
    internal static unsafe std._Vector_const_iterator* ConstIteratorInit(std._Vector_const_iterator* iterator, IntPtrRoot* _Ptr, std._Container_base_aux* _Pvector)
    {
        IteratorBaseTypeInit((std._Iterator_base_type*)iterator);
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }

        IteratorSetContainer((std._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// The byte difference is shifted right by 2, and the shift keeps the sign. For example, 0x1010
    /// minus 0x1004 is 12 bytes, so 3. Swapping the two iterators gives -3.
    /// </summary>
    internal static unsafe int IteratorDifference(std._Vector_const_iterator* iterator, std._Vector_const_iterator* _Right)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)iterator) || !IteratorSameContainer((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
    }

    /// <summary>
    /// Both layers just initialize the shared base. As a result, a new iterator starts with a
    /// container value of 0.
    /// </summary>
    internal static unsafe std._Iterator_base_type* IteratorBaseTypeInit(std._Iterator_base_type* iterator)
    {
        IteratorAuxInit((std._Iterator_aux*)iterator);
        return iterator;
    }

    internal static unsafe std._Iterator_aux* IteratorAuxInit(std._Iterator_aux* iterator)
    {
        IteratorBaseInit((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// 0x3FFFFFFF elements of 4 bytes come to 0xFFFFFFFC bytes, the largest multiple of 4 that fits
    /// in 32 bits. The count is positive, so the conditional always returns it.
    /// </summary>
    internal static unsafe uint AllocatorMaxSize(std.allocator* allocator)
    {
        uint count;
        count = 1073741823u;
        return 0u < count ? count : 1u;
    }

    /// <summary>
    /// This forwards the requested count with a fixed second argument of 0, just as
    /// AllocatorAllocate does for element storage.
    /// </summary>
    internal static unsafe std._Aux_cont* AuxAllocatorAllocate(std._Aux_allocator* allocator, uint _Count)
    {
        return AllocateAuxConts(_Count, 0u);
    }

    internal static unsafe std._Vector_iterator* VectorIteratorAdvance(std._Vector_iterator* iterator, int _Off)
    {
        ConstIteratorAdvance((std._Vector_const_iterator*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// The new position is the current one plus _Off * 4. It must stay within the range from the
    /// first element up to and including the used end. For example, with end 0x1010 and position
    /// 0x1008, an offset of 2 reaches 0x1010 and passes, while 3 gives 0x1014 and is reported.
    /// </summary>
    internal static unsafe std._Vector_const_iterator* ConstIteratorAdvance(std._Vector_const_iterator* iterator, int _Off)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // The low bound is also checked, so a negative offset that would go before the first
        // element is reported. For example, -3 from 0x1004, with first at 0x1000, gives 0x0FF8.
        if ((uint)(*(int*)((nint)iterator + 4) + _Off * 4) > (uint)(*(int*)((nint)IteratorGetContainer((std._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((nint)iterator + 4) + _Off * 4) < (uint)(*(int*)((nint)IteratorGetContainer((std._Iterator_base_aux*)iterator) + 12)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + _Off * 4;
        return iterator;
    }

    /// <summary>
    /// This passes the vector's allocator at offset 8 along with the range.
    /// </summary>
    internal static unsafe IntPtrRoot* VectorUmove(std.vector* vector, IntPtrRoot* _First, IntPtrRoot* _Last, IntPtrRoot* _Ptr)
    {
        return UninitializedMove(_First, _Last, _Ptr, (std.allocator*)((nint)vector + 8));
    }

    internal static unsafe std._Aux_allocator* AuxAllocatorInit(std._Aux_allocator* allocator, std.allocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// The tag overload below reads the pointer stored at _It unchanged.
    /// </summary>
    internal static unsafe IntPtrRoot* CheckedBase(IntPtrRoot** _It)
    {
        return CheckedBase(_It, default(std._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// These tag helpers carry no data and only select an overload. A random-access iterator is
    /// reported by returning the given tag unchanged.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* tag, IntPtrRoot** first, IntPtrRoot** last)
    {
        return tag;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag PointerCategory(IntPtrRoot** first, IntPtrRoot** last)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// _Last must be _First plus a whole number of 4-byte steps, because the loop stops only when
    /// the two are exactly equal.
    /// </summary>
    internal static unsafe void DestroyRange(IntPtrRoot* _First, IntPtrRoot* _Last, std.allocator* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        for (; (nint)_First != (nint)_Last; _First = (IntPtrRoot*)((nint)_First + 4))
        {
            AllocatorDestroy(_Al, _First);
        }
    }

    /// <summary>
    /// Each slot must already hold a live root. Assignment replaces the target of the existing
    /// handle and allocates no new handle.
    /// </summary>
    internal static unsafe void FillRange(IntPtrRoot* _First, IntPtrRoot* _Last, IntPtrRoot* _Val)
    {
        for (; (nint)_First != (nint)_Last; _First = (IntPtrRoot*)((nint)_First + 4))
        {
            IntPtrRootAssign(_First, _Val);
        }
    }

    internal static unsafe std._Undefined_move_tag MoveCategory(IntPtrRoot** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// These forward to ConstructRoot and DestroyRoot. DestroyRoot frees the element's handle but
    /// keeps the slot's memory.
    /// </summary>
    internal static unsafe void AllocatorConstruct(std.allocator* allocator, IntPtrRoot* _Ptr, IntPtrRoot* _Val)
    {
        ConstructRoot(_Ptr, _Val);
    }

    internal static unsafe void AllocatorDestroy(std.allocator* allocator, IntPtrRoot* _Ptr)
    {
        DestroyRoot(_Ptr);
    }

    /// <summary>
    /// The value is read from the other root before anything is written, so assigning a root to
    /// itself leaves it unchanged. Both roots keep their own handles.
    /// </summary>
    internal static unsafe IntPtrRoot* IntPtrRootAssign(IntPtrRoot* root, IntPtrRoot* other)
    {
        System.IntPtr pointer;
        nint value;
        System.Runtime.InteropServices.GCHandle handle;
        value = IntPtrRootGet(other);
        pointer = new System.IntPtr(*(int*)root);
        handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        handle.Target = value;
        return root;
    }

    /// <summary>
    /// The string pointer sits at offset 0 and the character pointer at offset 4. When the first
    /// field equals -4, both checks are skipped; otherwise the iterator must have a string and must
    /// lie after its data start. It then moves back 2 bytes, which is one UTF-16 unit.
    /// </summary>
    internal static unsafe std._String_const_iterator* WideIteratorDecrement(std._String_const_iterator* iterator)
    {
        if (*(int*)iterator != -4)
        {
            if (!SecureIteratorHasContainer((std._Iterator_base_secure*)iterator))
            {
                _invalid_parameter_noinfo();
            }

            if (!((uint)(*(int*)((nint)iterator + 4)) > (nuint)(nint)WideStringData((std.wstring*)*(int*)iterator)))
            {
                _invalid_parameter_noinfo();
            }
        }

        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) - 2;
        return iterator;
    }

    /// <summary>
    /// The iterator is a plain pointer, so its base is the pointer value stored at _It.
    /// </summary>
    internal static unsafe IntPtrRoot* CheckedBase(IntPtrRoot** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return (IntPtrRoot*)*(int*)_It;
    }

    /// <summary>
    /// This copies forward, first to last, which suits destinations that do not overlap the source
    /// or that start before it. It returns the slot after the last one written. For example, 3
    /// elements give _Dest + 12.
    /// </summary>
    internal static unsafe IntPtrRoot* CopyRange(IntPtrRoot* _First, IntPtrRoot* _Last, IntPtrRoot* _Dest, std.forward_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        for (; (nint)_First != (nint)_Last; _Dest = (IntPtrRoot*)((nint)_Dest + 4), _First = (IntPtrRoot*)((nint)_First + 4))
        {
            IntPtrRootAssign(_Dest, _First);
        }

        return _Dest;
    }

    /// <summary>
    /// The tag arguments only select this overload; the actual move is done by UninitMove with the
    /// same range and allocator.
    /// </summary>
    internal static unsafe IntPtrRoot* UninitializedMove(IntPtrRoot* _First, IntPtrRoot* _Last, IntPtrRoot* _Dest, std.allocator* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return UninitMove(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Passing flags 0 frees the element's handle but not the slot itself, which belongs to the
    /// vector's storage.
    /// </summary>
    internal static unsafe void DestroyRoot(IntPtrRoot* _Ptr)
    {
        RootDelete(_Ptr, 0u);
    }

    /// <summary>
    /// This uses the same bit-0 rule as the other delete helpers: the handle is always freed, and
    /// the root's own memory only when the bit is set.
    /// </summary>
    internal static unsafe void* RootDelete(IntPtrRoot* root, uint flags)
    {
        IntPtrRootFree(root);
        if ((flags & 1u) != 0u)
        {
            delete(root);
        }

        return root;
    }

    /// <summary>
    /// This copies from the last element backward and returns the first slot written. For example,
    /// copying 2 elements to a destination end of 0x2008 writes 0x2004 and then 0x2000, and returns
    /// 0x2000. Working from the end suits destinations that overlap after the source.
    /// </summary>
    internal static unsafe IntPtrRoot* CopyBackward(IntPtrRoot* _First, IntPtrRoot* _Last, IntPtrRoot* _Dest, std.forward_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (IntPtrRoot*)((nint)_Last - 4);
            _Dest = (IntPtrRoot*)((nint)_Dest - 4);
            IntPtrRootAssign(_Dest, _Last);
        }

        return _Dest;
    }

    /// <summary>
    /// These two only forward to the module helper's destroy, so teardown for both helper types
    /// happens in that shared base.
    /// </summary>
    internal static unsafe void DscHelperDestroy(Oblelin.PatCfgrManaged.TDscHlp* helper)
    {
        DscModuleHelperDestroy((Oblelin.PatCfgrManaged.TDscModuleHlp*)helper);
    }

    /// <summary>
    /// This overwrites any earlier value in the static field; no earlier handle is touched.
    /// </summary>
    internal static unsafe void OblelinSetLibHandle(HINSTANCE__* libHandle)
    {
        oblelinLibHandle = libHandle;
    }

    internal static unsafe void LoggerHelperDestroy(Oblelin.PatCfgrManaged.TLoggerHlp* helper)
    {
        LoggerModuleHelperDestroy((Oblelin.PatCfgrManaged.TLoggerModuleHlp*)helper);
    }

    /// <summary>
    /// This does nothing but return 0. The application's work runs through managedMain and execute.
    /// </summary>
    internal static int main()
    {
        return 0;
    }

    /// <summary>
    /// The manager is disposed on every path out of the using block, including after the message
    /// loop ends. The result is 0 when the message loop ran, and -1 when initialization failed or
    /// threw.
    /// </summary>
    internal static int execute(string[] args)
    {
        using (PatCfgr.TManager manager = new PatCfgr.TManager())
        {
            try
            {
                string argument;
                // Only the first argument is used. With no arguments an empty string is passed, so
                // Initialize always receives a non-null value.
                if (args.Length > 0)
                {
                    argument = args[0];
                }
                else
                {
                    argument = string.Empty;
                }

                if (manager.Initialize(argument))
                {
                    // Application.Run with no form keeps the message loop going until
                    // Application.Exit or ExitThread is called. Only then does 0 come back.
                    System.Windows.Forms.Application.Run();
                    return 0;
                }

                // A false result from Initialize shows the manager's own error text with an error
                // icon. Control then falls through to return -1.
                System.Windows.Forms.MessageBox.Show(manager.ErrMsg, "PatCfgr.exe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            catch (System.Exception exception)
            {
                // A thrown exception is reported by its Message only, and the method still returns
                // -1 instead of passing the exception on.
                System.Windows.Forms.MessageBox.Show(exception.Message, "PatCfgr.exe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            return -1;
        }
    }

    /// <summary>
    /// STAThread is required because Windows Forms needs a single-threaded apartment. The native
    /// startup runs before any managed user-interface setup.
    /// </summary>
    [System.STAThread]
    internal static int managedMain(string[] args)
    {
        mainCRTStartup();
        System.Windows.Forms.Application.EnableVisualStyles();
        // This must run before the first window is created; Windows Forms throws
        // InvalidOperationException if it is called later.
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        return execute(args);
    }

    /// <summary>
    /// The scoped lock keeps the entered section's address in its first 4 bytes. Init enters the
    /// section and destroy leaves it. A cleared field means nothing is held.
    /// </summary>
    internal static unsafe Oblelin.PatCfgrManaged.AutoCS* AutoLockInit(Oblelin.PatCfgrManaged.AutoCS* autoLock, Oblelin.PatCfgrManaged.TCriticalSection* cs)
    {
        AutoLockEnter(autoLock, cs);
        return autoLock;
    }

    internal static unsafe void AutoLockDestroy(Oblelin.PatCfgrManaged.AutoCS* autoLock)
    {
        AutoLockRelease(autoLock);
    }

    internal static unsafe void AutoLockEnter(Oblelin.PatCfgrManaged.AutoCS* autoLock, Oblelin.PatCfgrManaged.TCriticalSection* cs)
    {
        AutoLockAcquire(autoLock, cs);
    }

    internal static unsafe void AutoLockAcquire(Oblelin.PatCfgrManaged.AutoCS* autoLock, Oblelin.PatCfgrManaged.TCriticalSection* cs)
    {
        // The section is entered before its address is recorded. If entering never returns, the
        // lock object does not claim a section it does not hold.
        Lock(cs);
        *(int*)autoLock = (int)cs;
    }

    internal static unsafe void AutoLockRelease(Oblelin.PatCfgrManaged.AutoCS* autoLock)
    {
        // The field is cleared after leaving, so a second release, or a destroy after a manual
        // release, does nothing.
        if (*(int*)autoLock != 0)
        {
            Unlock((Oblelin.PatCfgrManaged.TCriticalSection*)*(int*)autoLock);
            *(int*)autoLock = 0;
        }
    }

    /// <summary>
    /// The module path is the wide string at offset 104 of the helper, and its c_str pointer is
    /// passed on.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LoadFromPath(Oblelin.PatCfgrManaged.TDscModuleHlp* loader, uint* error, std.wstring* msg)
    {
        return LoadModule((Oblelin.PatCfgrManaged.TModuleHlp*)loader, WideStringCStr((std.wstring*)((nint)loader + 104)), error, msg);
    }

    /// <summary>
    /// The GUID at offset 132 and the 64-bit value at offset 152 of the helper are passed to the
    /// module's instance creation together with the logger. CreateLogger reads the same offsets
    /// from a logger helper.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CreateInstance(Oblelin.PatCfgrManaged.TDscModuleHlp* loader, Oblelin.ILogger* logger, uint* error)
    {
        return DscModuleCreateInstance(loader, (_GUID*)((nint)loader + 132), (ulong)(*(long*)((nint)loader + 152)), logger, error);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CreateLogger(Oblelin.PatCfgrManaged.TLoggerModuleHlp* loader, Oblelin.ILogger* logger, uint* error)
    {
        return LoggerModuleCreateInstance(loader, (_GUID*)((nint)loader + 132), (ulong)(*(long*)((nint)loader + 152)), logger, error);
    }

    /// <summary>
    /// The code is written to dst only when dst is not null. The result is true only for 0. For
    /// example, an error of 5 stores 5 and returns false, and 0 stores 0 and returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetError(Oblelin.PatCfgrManaged.ar* instance, uint* dst, uint error)
    {
        int success;
        bool result;
        if (dst != null)
        {
            *(int*)dst = (int)error;
        }

        success = error == 0u ? 1 : 0;
        result = System.Convert.ToBoolean(success);
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LoadModule(Oblelin.PatCfgrManaged.TModuleHlp* loader, char* fileName, uint* error, std.wstring* msg)
    {
        // A null name gives the handle of the running executable, which is passed to LoadModuleFrom
        // together with the file name.
        return LoadModuleFrom(loader, GetModuleHandleW(null), fileName, error, msg);
    }

    /// <summary>
    /// The instance is not used. The length comes from wcslen and counts UTF-16 units, not
    /// characters.
    /// </summary>
    internal static unsafe uint StringLength(Oblelin.PatCfgrManaged.ar* instance, char* psz)
    {
        return wcslen(psz);
    }

    /// <summary>
    /// Both wrappers treat the mutable iterator as the const one. Decrementing therefore runs the
    /// same checks as WideIteratorDecrement.
    /// </summary>
    internal static unsafe char* WideIteratorDereference(std._String_iterator* iterator)
    {
        return WideConstIteratorDereference((std._String_const_iterator*)iterator);
    }

    internal static unsafe std._String_iterator* WideIteratorPredecrement(std._String_iterator* iterator)
    {
        WideIteratorDecrement((std._String_const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// The loop reads one character, steps past it, and stops at the terminator. Otherwise it tests
    /// the next character and cuts the string there at the first CR or LF. The first character is
    /// never tested, so "A\r\n" becomes "A", while a string that starts with "\n" keeps that first
    /// break.
    /// </summary>
    internal static unsafe void TrimAtLineBreak(Oblelin.PatCfgrManaged.TModuleHlp* loader, char* str)
    {
        char* current;
        current = str;
        while (true)
        {
            ushort character;
            character = *(ushort*)current;
            current = (char*)((nint)current + 2);
            if (character == 0)
            {
                break;
            }

            if (*(ushort*)current == 10 || *(ushort*)current == 13)
            {
                *(short*)current = 0;
                break;
            }
        }
    }

    /// <summary>
    /// This returns the number of characters stored, or 0 on failure. With
    /// FORMAT_MESSAGE_ALLOCATE_BUFFER, lpBuffer receives the address of a buffer that the system
    /// allocated, and that buffer is released with LocalFree.
    /// </summary>
    internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
    {
        return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }

    /// <summary>
    /// The two GUIDs are compared byte by byte over all 16 bytes. The result is 1 when they match
    /// and 0 otherwise.
    /// </summary>
    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        int equal;
        int result;
        equal = memcmp(rguid1, rguid2, 16u) == 0 ? 1 : 0;
        result = equal;
        return result;
    }

    internal static unsafe int GuidEquals(_GUID* guidOne, _GUID* guidOther)
    {
        return IsEqualGUID(guidOne, guidOther);
    }

    /// <summary>
    /// This inverts GuidEquals, so it returns 1 for different GUIDs and 0 for identical ones.
    /// </summary>
    internal static unsafe int GuidNotEquals(_GUID* guidOne, _GUID* guidOther)
    {
        return GuidEquals(guidOne, guidOther) == 0 ? 1 : 0;
    }
}
