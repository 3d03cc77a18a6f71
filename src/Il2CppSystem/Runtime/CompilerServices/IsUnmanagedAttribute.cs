/*
 * Wraps a native attribute type from the System.Runtime.CompilerServices namespace for use from
 * managed code. Creating one with no arguments allocates a native object from the class pointer
 * that the static constructor stored, wraps it, and runs the cached native constructor on it. The
 * pointer overload wraps an object that already exists and runs no constructor.
 */
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;

namespace Il2CppSystem.Runtime.CompilerServices;

public sealed class IsUnmanagedAttribute : Attribute
{
    [CallerCount(136)]
    [CachedScanResults(RefRangeStart = 22292, RefRangeEnd = 22428, XrefRangeStart = 22292, XrefRangeEnd = 22428, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe IsUnmanagedAttribute() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<IsUnmanagedAttribute>.NativeClassPtr))
    {
        System.IntPtr exception = default(System.IntPtr);
        IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
    }

    static IsUnmanagedAttribute()
    {
        Il2CppClassPointerStore<IsUnmanagedAttribute>.NativeClassPtr = (System.IntPtr)IL2CPP.GetIl2CppClass("NativeHeap.dll", "System.Runtime.CompilerServices", "IsUnmanagedAttribute");
        IL2CPP.il2cpp_runtime_class_init((System.IntPtr)Il2CppClassPointerStore<IsUnmanagedAttribute>.NativeClassPtr);
        // The constructor is found by metadata token on the class resolved above, so the class
        // pointer has to be stored first.
        NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken((System.IntPtr)Il2CppClassPointerStore<IsUnmanagedAttribute>.NativeClassPtr, 100663298);
    }

    public IsUnmanagedAttribute(System.IntPtr pointer) : base(pointer)
    {
    }

    private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;
}
