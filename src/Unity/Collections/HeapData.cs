/*
 * Mirrors a native IL2CPP value type so managed code can read and write its fields in place; the
 * static constructor resolves the class and its field handles once, before first use.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Injection;
using Object = UnityEngine.Object;

namespace Unity.Collections;

/// <summary>
/// Explicit layout pins each field at the given byte offset so this struct matches the native
/// memory layout.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit)]
public struct HeapData
{
	/// <summary>
	/// IL2CPP field handle for Count, set by the static constructor.
	/// </summary>
	private static readonly IntPtr NativeFieldInfoPtr_Count;

	private static readonly IntPtr NativeFieldInfoPtr_Capacity;

	private static readonly IntPtr NativeFieldInfoPtr_Heap;

	private static readonly IntPtr NativeFieldInfoPtr_Table;

	[FieldOffset(0)]
	public int Count;

	[FieldOffset(4)]
	public int Capacity;

	/// <summary>
	/// Heap follows the two 4-byte ints at offset 8; Table at 16 assumes an 8-byte pointer, as in a
	/// 64-bit process.
	/// </summary>
	[FieldOffset(8)]
	public IntPtr Heap;

	[FieldOffset(16)]
	public IntPtr Table;

	static HeapData()
	{
		Il2CppClassPointerStore<HeapData>.NativeClassPtr = IL2CPP.GetIl2CppClass("NativeHeap.dll", "Unity.Collections", "HeapData");
		// Runs the class's IL2CPP initialization before its field handles are looked up.
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<HeapData>.NativeClassPtr);
		NativeFieldInfoPtr_Count = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<HeapData>.NativeClassPtr, "Count");
		NativeFieldInfoPtr_Capacity = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<HeapData>.NativeClassPtr, "Capacity");
		NativeFieldInfoPtr_Heap = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<HeapData>.NativeClassPtr, "Heap");
		NativeFieldInfoPtr_Table = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<HeapData>.NativeClassPtr, "Table");
	}
}
