/*
 * Exposes a native generic value type over T and U to managed code by calling into the IL2CPP
 * runtime. The static constructor must run first: it closes the native open generic over the
 * native classes of T and U, stores that class pointer, and fetches field handles by name and
 * method handles by token from it. Instance members unbox the wrapped object, invoke a cached
 * handle, rethrow any native exception and unbox or convert the result, while field properties
 * read at the native offset from the object's address. HeapNode repeats the setup for a nested
 * native type.
 */
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using System;

namespace Unity.Collections;

public sealed class NativeHeap<T, U> : Il2CppSystem.ValueType where T : new() where U : new()
{
	/// <summary>
	/// Native handle for a static field; DEFAULT_CAPACITY reads its value through this handle on
	/// every access instead of caching the number.
	/// </summary>
	private static readonly IntPtr NativeFieldInfoPtr_DEFAULT_CAPACITY;
	private static readonly IntPtr NativeFieldInfoPtr__data;
	private static readonly IntPtr NativeFieldInfoPtr__allocator;
	private static readonly IntPtr NativeFieldInfoPtr__comparator;
	/// <summary>
	/// Method handles are resolved once per closed T, U pair in the static constructor, and each
	/// invoke-based member passes one of them to il2cpp_runtime_invoke, so they must be set before
	/// any such member runs.
	/// </summary>
	private static readonly IntPtr NativeMethodInfoPtr_get_IsUsingSafetyChecks_Public_Static_get_Boolean_0;
	private static readonly IntPtr NativeMethodInfoPtr_get_Capacity_Public_get_Int32_0;
	private static readonly IntPtr NativeMethodInfoPtr_set_Capacity_Public_set_Void_Int32_0;
	private static readonly IntPtr NativeMethodInfoPtr_get_Count_Public_get_Int32_0;
	private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_Allocator_Int32_U_0;
	private static readonly IntPtr NativeMethodInfoPtr_Dispose_Public_Virtual_Final_New_Void_0;
	private static readonly IntPtr NativeMethodInfoPtr_Clear_Public_Void_0;
	private static readonly IntPtr NativeMethodInfoPtr_IsValidIndex_Public_Boolean_NativeHeapIndex_0;
	private static readonly IntPtr NativeMethodInfoPtr_IsValidIndex_Public_Boolean_NativeHeapIndex_byref_String_0;
	private static readonly IntPtr NativeMethodInfoPtr_Peek_Public_T_0;
	private static readonly IntPtr NativeMethodInfoPtr_TryPeek_Public_Boolean_byref_T_0;
	private static readonly IntPtr NativeMethodInfoPtr_Pop_Public_T_0;
	private static readonly IntPtr NativeMethodInfoPtr_TryPop_Public_Boolean_byref_T_0;
	private static readonly IntPtr NativeMethodInfoPtr_Insert_Public_NativeHeapIndex_byref_T_0;
	private static readonly IntPtr NativeMethodInfoPtr_Remove_Public_T_NativeHeapIndex_0;
	private static readonly IntPtr NativeMethodInfoPtr__ctor_Internal_Void_Int32_U_Allocator_Int32_0;
	private static readonly IntPtr NativeMethodInfoPtr_InsertAndBubbleDown_Private_Void_HeapNode_T_U_Int32_0;
	private static readonly IntPtr NativeMethodInfoPtr_InsertAndBubbleUp_Private_Void_HeapNode_T_U_Int32_0;

	/// <summary>
	/// Static, so the native getter is invoked with a zero instance pointer; the bool comes back
	/// boxed and is read through the unboxed pointer.
	/// </summary>
	public unsafe static bool IsUsingSafetyChecks
	{
		[CallerCount(55)]
		[CachedScanResults(RefRangeStart = 25506, RefRangeEnd = 25561, XrefRangeStart = 25506, XrefRangeEnd = 25561, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		get
		{
			IntPtr exception = default(IntPtr);
			IntPtr result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_get_IsUsingSafetyChecks_Public_Static_get_Boolean_0, IntPtr.Zero, null, ref exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
			return *(bool*)IL2CPP.il2cpp_object_unbox(result);
		}
	}

	/// <summary>
	/// Forwards to the native getter on the struct's own data; a native exception surfaces as a
	/// managed throw before the result is touched.
	/// </summary>
	public unsafe int Capacity
	{
		[CallerCount(0)]
		get
		{
			IntPtr exception = default(IntPtr);
			// IL2CPP value-type methods receive a pointer to the struct's fields rather than to
			// the boxed object, so the wrapped object is unboxed before the call.
			IntPtr result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_get_Capacity_Public_get_Int32_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), null, ref exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
			return *(int*)IL2CPP.il2cpp_object_unbox(result);
		}
	}

	/// <summary>
	/// Same pattern as Capacity: the int comes back boxed and is copied out of the unboxed result.
	/// </summary>
	public unsafe int Count
	{
		[CallerCount(2)]
		[CachedScanResults(RefRangeStart = 486100, RefRangeEnd = 486102, XrefRangeStart = 486100, XrefRangeEnd = 486100, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		get
		{
			IntPtr exception = default(IntPtr);
			IntPtr result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_get_Count_Public_get_Int32_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), null, ref exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
			return *(int*)IL2CPP.il2cpp_object_unbox(result);
		}
	}

	/// <summary>
	/// Runs the native Dispose on the data inside this box, so any state the native method changes
	/// is written into that box rather than into a copy.
	/// </summary>
	[CallerCount(0)]
	[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 486105, XrefRangeEnd = 486109, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
	public unsafe void Dispose()
	{
		IntPtr exception = default(IntPtr);
		IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Dispose_Public_Virtual_Final_New_Void_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), null, ref exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	[CallerCount(0)]
	public unsafe void Clear()
	{
		IntPtr exception = default(IntPtr);
		IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Clear_Public_Void_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), null, ref exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	/// <summary>
	/// Returns the native Peek result converted to T; if the native call throws, the exception is
	/// raised here and no conversion happens.
	/// </summary>
	[CallerCount(0)]
	[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 486112, XrefRangeEnd = 486116, MetadataInitTokenRva = 41795488L, MetadataInitFlagRva = 53663567L)]
	public unsafe T Peek()
	{
		IntPtr exception = default(IntPtr);
		IntPtr result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Peek_Public_T_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), null, ref exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
		// The false flag says result is an object pointer rather than a field address, and the
		// true flag lets a value-type T arrive boxed, which matches what the runtime invoke
		// returns.
		return IL2CPP.PointerToValueGeneric<T>(result, false, true);
	}

	/// <summary>
	/// Same call shape as Peek but through the Pop handle; any change the native method makes lands
	/// in the unboxed data of this box.
	/// </summary>
	[CallerCount(1)]
	[CachedScanResults(RefRangeStart = 486121, RefRangeEnd = 486122, XrefRangeStart = 486118, XrefRangeEnd = 486121, MetadataInitTokenRva = 41795520L, MetadataInitFlagRva = 53663568L)]
	public unsafe T Pop()
	{
		IntPtr exception = default(IntPtr);
		IntPtr result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Pop_Public_T_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), null, ref exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
		return IL2CPP.PointerToValueGeneric<T>(result, false, true);
	}

	/// <summary>
	/// Resolves the native class for this exact T, U pair. C# keeps separate static fields for each
	/// closed generic type, so each pair caches its own handles.
	/// </summary>
	static NativeHeap()
	{
		Il2CppSystem.Type type = Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(IL2CPP.GetIl2CppClass("NativeHeap.dll", "Unity.Collections", "NativeHeap`2")));
		// Requires T and U to already have native class pointers in their stores, since their
		// native types are needed to close the generic.
		Il2CppSystem.Type type2 = Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr));
		Il2CppSystem.Type type3 = Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<U>.NativeClassPtr));
		Il2CppReferenceArray<Il2CppSystem.Type> arg = new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[] { type2, type3 });
		// Closing the open definition, whose name carries the generic arity, over T and U yields
		// the native type that this wrapper stands for.
		Il2CppSystem.Type type4 = type.MakeGenericType(arg);
		// The class pointer must be stored before the lookups below, because every field and
		// method handle is fetched from it.
		Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr = IL2CPP.il2cpp_class_from_type(type4.TypeHandle.value);
		// Runs the native class's static initialization, so static fields such as DEFAULT_CAPACITY
		// hold their values before they are read.
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr);
		NativeFieldInfoPtr_DEFAULT_CAPACITY = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, "DEFAULT_CAPACITY");
		NativeFieldInfoPtr__data = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, "_data");
		NativeFieldInfoPtr__allocator = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, "_allocator");
		NativeFieldInfoPtr__comparator = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, "_comparator");
		NativeMethodInfoPtr_get_IsUsingSafetyChecks_Public_Static_get_Boolean_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663299);
		NativeMethodInfoPtr_get_Capacity_Public_get_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663300);
		NativeMethodInfoPtr_set_Capacity_Public_set_Void_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663301);
		NativeMethodInfoPtr_get_Count_Public_get_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663302);
		NativeMethodInfoPtr__ctor_Public_Void_Allocator_Int32_U_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663303);
		NativeMethodInfoPtr_Dispose_Public_Virtual_Final_New_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663304);
		NativeMethodInfoPtr_Clear_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663305);
		NativeMethodInfoPtr_IsValidIndex_Public_Boolean_NativeHeapIndex_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663306);
		NativeMethodInfoPtr_IsValidIndex_Public_Boolean_NativeHeapIndex_byref_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663307);
		NativeMethodInfoPtr_Peek_Public_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663308);
		NativeMethodInfoPtr_TryPeek_Public_Boolean_byref_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663309);
		NativeMethodInfoPtr_Pop_Public_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663310);
		NativeMethodInfoPtr_TryPop_Public_Boolean_byref_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663311);
		NativeMethodInfoPtr_Insert_Public_NativeHeapIndex_byref_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663312);
		NativeMethodInfoPtr_Remove_Public_T_NativeHeapIndex_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663313);
		NativeMethodInfoPtr__ctor_Internal_Void_Int32_U_Allocator_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663314);
		NativeMethodInfoPtr_InsertAndBubbleDown_Private_Void_HeapNode_T_U_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663315);
		NativeMethodInfoPtr_InsertAndBubbleUp_Private_Void_HeapNode_T_U_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663316);
	}

	public NativeHeap(IntPtr pointer)
		: base(pointer)
	{
	}

	/// <summary>
	/// Copies the static field's int into a local on each read, so a later change on the native
	/// side is seen on the next access.
	/// </summary>
	public static unsafe int DEFAULT_CAPACITY
	{
		get
		{
			int value;
			IL2CPP.il2cpp_field_static_get_value(NativeFieldInfoPtr_DEFAULT_CAPACITY, &value);
			return value;
		}
	}

	/// <summary>
	/// Read and written in place at the native field offset added to the object's address, so a set
	/// changes the native object directly rather than a copy.
	/// </summary>
	public unsafe Allocator _allocator
	{
		get
		{
			IntPtr fieldPointer = (IntPtr)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__allocator));
			return *(Allocator*)fieldPointer;
		}
		set
		{
			*(Allocator*)((byte*)(IntPtr)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__allocator)) = value;
		}
	}

	/// <summary>
	/// Getter only. The value is converted from the field's own address: the first flag marks it as
	/// a field slot, and the second says a value-type U is stored inline rather than boxed.
	/// </summary>
	public unsafe U _comparator
	{
		get
		{
			IntPtr fieldPointer = (IntPtr)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__comparator));
			return IL2CPP.PointerToValueGeneric<U>(fieldPointer, true, false);
		}
	}

	/// <summary>
	/// Nested native value type holding an item and a table index; its static constructor closes
	/// the nested native generic over T and U in the same way as the outer class.
	/// </summary>
	public sealed class HeapNode : Il2CppSystem.ValueType
	{
		private static readonly IntPtr NativeFieldInfoPtr_Item;
		private static readonly IntPtr NativeFieldInfoPtr_TableIndex;

		static HeapNode()
		{
			// The nested type is looked up on the outer closed class, so the class pointer for
			// NativeHeap<T, U> must already be set.
			Il2CppSystem.Type type = Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(IL2CPP.GetIl2CppNestedType(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, "HeapNode")));
			Il2CppSystem.Type type2 = Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr));
			Il2CppSystem.Type type3 = Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<U>.NativeClassPtr));
			Il2CppReferenceArray<Il2CppSystem.Type> arg = new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[] { type2, type3 });
			// The nested native type still carries both generic parameters, so it is closed over T
			// and U again.
			Il2CppSystem.Type type4 = type.MakeGenericType(arg);
			Il2CppClassPointerStore<NativeHeap<T, U>.HeapNode>.NativeClassPtr = IL2CPP.il2cpp_class_from_type(type4.TypeHandle.value);
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<NativeHeap<T, U>.HeapNode>.NativeClassPtr);
			NativeFieldInfoPtr_Item = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NativeHeap<T, U>.HeapNode>.NativeClassPtr, "Item");
			NativeFieldInfoPtr_TableIndex = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NativeHeap<T, U>.HeapNode>.NativeClassPtr, "TableIndex");
		}

		public HeapNode(IntPtr pointer)
			: base(pointer)
		{
		}

		/// <summary>
		/// Read-only view of the node's item, converted from its field slot in the same way as
		/// _comparator.
		/// </summary>
		public unsafe T Item
		{
			get
			{
				IntPtr fieldPointer = (IntPtr)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_Item));
				return IL2CPP.PointerToValueGeneric<T>(fieldPointer, true, false);
			}
		}

		/// <summary>
		/// Raw int at the native offset; setting it writes straight into the boxed native node.
		/// </summary>
		public unsafe int TableIndex
		{
			get
			{
				IntPtr fieldPointer = (IntPtr)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TableIndex));
				return *(int*)fieldPointer;
			}
			set
			{
				*(int*)((byte*)(IntPtr)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_TableIndex)) = value;
			}
		}
	}
}
