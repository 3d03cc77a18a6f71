/*
 * Mirrors a native struct holding a single int, TableIndex, placed at offset 0 so the managed and
 * native layouts match. The static constructor resolves the native class and caches the field's
 * handle.
 */
using Il2CppInterop.Runtime;
using System;
using System.Runtime.InteropServices;

namespace Unity.Collections;

[StructLayout(LayoutKind.Explicit)]
public struct NativeHeapIndex
{
	private static readonly IntPtr NativeFieldInfoPtr_TableIndex;

	[FieldOffset(0)]
	public int TableIndex;

	static NativeHeapIndex()
	{
		Il2CppClassPointerStore<NativeHeapIndex>.NativeClassPtr = IL2CPP.GetIl2CppClass("NativeHeap.dll", "Unity.Collections", "NativeHeapIndex");
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<NativeHeapIndex>.NativeClassPtr);
		NativeFieldInfoPtr_TableIndex = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NativeHeapIndex>.NativeClassPtr, "TableIndex");
	}
}
