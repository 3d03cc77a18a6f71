/*
 * Mirrors a native struct whose only field, the int HeapIndex, sits at offset 0. The static
 * constructor looks up the native class, initializes it and caches the field handle.
 */
using Il2CppInterop.Runtime;
using System;
using System.Runtime.InteropServices;

namespace Unity.Collections;

[StructLayout(LayoutKind.Explicit)]
public struct TableValue
{
	private static readonly IntPtr NativeFieldInfoPtr_HeapIndex;

	[FieldOffset(0)]
	public int HeapIndex;

	static TableValue()
	{
		Il2CppClassPointerStore<TableValue>.NativeClassPtr = IL2CPP.GetIl2CppClass("NativeHeap.dll", "Unity.Collections", "TableValue");
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<TableValue>.NativeClassPtr);
		NativeFieldInfoPtr_HeapIndex = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<TableValue>.NativeClassPtr, "HeapIndex");
	}
}
