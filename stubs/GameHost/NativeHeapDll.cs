// Stand-in for NativeHeap.dll's native code inside the game (the game can't be had here): its classes
// as the stand-in runtime (Il2CppInterop/Runtime.cs) lays them out, and the native methods that a job
// or the game's part calls, each under its metadata token. Native methods that nothing calls are not
// written.
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.Runtime;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Unity.Collections;

namespace GameHost;

public static class NativeHeapDll
{
	/// <summary>What NativeHeap`2.IsUsingSafetyChecks answers: off unless a caller turns it on.</summary>
	public static bool SafetyChecks;

	internal static void Load()
	{
		NativeClass.Define(typeof(EmbeddedAttribute), "NativeHeap.dll", "Microsoft.CodeAnalysis", nameof(EmbeddedAttribute));
		NativeClass.Define(typeof(IsUnmanagedAttribute), "NativeHeap.dll", "System.Runtime.CompilerServices", nameof(IsUnmanagedAttribute));
		foreach (Type type in new[] { typeof(HeapData), typeof(NativeHeapIndex), typeof(TableValue), typeof(NativeHeap<,>) })
			NativeClass.Define(type, "NativeHeap.dll", "Unity.Collections", type.Name);
	}
}

public sealed unsafe class EmbeddedAttribute
{
	[MetadataToken(100663297)]
	private static IntPtr _ctor(IntPtr self, void** args) => IntPtr.Zero;
}

public sealed unsafe class IsUnmanagedAttribute
{
	[MetadataToken(100663298)]
	private static IntPtr _ctor(IntPtr self, void** args) => IntPtr.Zero;
}

public unsafe struct HeapData
{
	public int Count;
	public int Capacity;
	public void* Heap;
	public TableValue* Table;
}

public struct NativeHeapIndex
{
	public int TableIndex;
}

/// <summary>A table entry: where its node stands in the heap, or -1 while the entry is free.</summary>
public struct TableValue
{
	public int HeapIndex;
}

/// <summary>A binary heap whose top is the smallest item by U; Insert answers the item's table entry.</summary>
public unsafe struct NativeHeap<T, U> where T : unmanaged where U : unmanaged, IComparer<T>
{
	public static readonly int DEFAULT_CAPACITY = 128;

	public HeapData* _data;
	public Allocator _allocator;
	public U _comparator;

	public struct HeapNode
	{
		public T Item;
		public int TableIndex;
	}

	[MetadataToken(100663299)]
	private static IntPtr get_IsUsingSafetyChecks(IntPtr self, void** args) => NativeClass.Box(NativeHeapDll.SafetyChecks);

	[MetadataToken(100663300)]
	private static IntPtr get_Capacity(IntPtr self, void** args) => NativeClass.Box(((NativeHeap<T, U>*)self)->_data->Capacity);

	[MetadataToken(100663302)]
	private static IntPtr get_Count(IntPtr self, void** args) => NativeClass.Box(((NativeHeap<T, U>*)self)->_data->Count);

	/// <summary>.ctor(Allocator allocator, int capacity, U comparator)</summary>
	[MetadataToken(100663303)]
	private static IntPtr _ctor(IntPtr self, void** args)
	{
		NativeHeap<T, U>* heap = (NativeHeap<T, U>*)self;
		heap->_allocator = *(Allocator*)args[0];
		heap->_comparator = *(U*)args[2];
		heap->_data = (HeapData*)NativeMemory.AllocZeroed((nuint)sizeof(HeapData));
		heap->Grow(*(int*)args[1]);
		return IntPtr.Zero;
	}

	[MetadataToken(100663304)]
	private static IntPtr Dispose(IntPtr self, void** args)
	{
		NativeHeap<T, U>* heap = (NativeHeap<T, U>*)self;
		NativeMemory.Free(heap->_data->Heap);
		NativeMemory.Free(heap->_data->Table);
		NativeMemory.Free(heap->_data);
		heap->_data = null;
		return IntPtr.Zero;
	}

	[MetadataToken(100663305)]
	private static IntPtr Clear(IntPtr self, void** args)
	{
		NativeHeap<T, U>* heap = (NativeHeap<T, U>*)self;
		heap->_data->Count = 0;
		heap->FreeTable(0);
		return IntPtr.Zero;
	}

	[MetadataToken(100663308)]
	private static IntPtr Peek(IntPtr self, void** args) => NativeClass.Box(((NativeHeap<T, U>*)self)->Top().Item);

	[MetadataToken(100663310)]
	private static IntPtr Pop(IntPtr self, void** args)
	{
		NativeHeap<T, U>* heap = (NativeHeap<T, U>*)self;
		HeapNode top = heap->Top();
		heap->_data->Table[top.TableIndex].HeapIndex = -1;
		if (--heap->_data->Count > 0)
			heap->BubbleDown(heap->Nodes[heap->_data->Count], 0);
		return NativeClass.Box(top.Item);
	}

	/// <summary>Insert(ref T item), answering the NativeHeapIndex of the item's table entry.</summary>
	[MetadataToken(100663312)]
	private static IntPtr Insert(IntPtr self, void** args)
	{
		NativeHeap<T, U>* heap = (NativeHeap<T, U>*)self;
		if (heap->_data->Count == heap->_data->Capacity)
			heap->Grow(Math.Max(1, heap->_data->Capacity * 2));
		int tableIndex = 0;
		while (heap->_data->Table[tableIndex].HeapIndex != -1)
			tableIndex++;
		heap->BubbleUp(new HeapNode { Item = *(T*)args[0], TableIndex = tableIndex }, heap->_data->Count++);
		return NativeClass.Box(new NativeHeapIndex { TableIndex = tableIndex });
	}

	private HeapNode* Nodes => (HeapNode*)_data->Heap;

	private HeapNode Top() => _data->Count > 0 ? Nodes[0] : throw new InvalidOperationException("The heap is empty.");

	private void Grow(int capacity)
	{
		int free = _data->Capacity;
		_data->Heap = NativeMemory.Realloc(_data->Heap, (nuint)(capacity * sizeof(HeapNode)));
		_data->Table = (TableValue*)NativeMemory.Realloc(_data->Table, (nuint)(capacity * sizeof(TableValue)));
		_data->Capacity = capacity;
		FreeTable(free);
	}

	private void FreeTable(int from) => new Span<TableValue>(_data->Table + from, _data->Capacity - from).Fill(new TableValue { HeapIndex = -1 });

	/// <summary>Puts node at index and points its table entry there, so the two stay in step.</summary>
	private void Place(HeapNode node, int index)
	{
		Nodes[index] = node;
		_data->Table[node.TableIndex].HeapIndex = index;
	}

	private void BubbleUp(HeapNode node, int index)
	{
		while (index > 0 && _comparator.Compare(node.Item, Nodes[(index - 1) / 2].Item) < 0)
		{
			Place(Nodes[(index - 1) / 2], index);
			index = (index - 1) / 2;
		}
		Place(node, index);
	}

	private void BubbleDown(HeapNode node, int index)
	{
		for (int child; (child = 2 * index + 1) < _data->Count; index = child)
		{
			if (child + 1 < _data->Count && _comparator.Compare(Nodes[child + 1].Item, Nodes[child].Item) < 0)
				child++;
			if (_comparator.Compare(node.Item, Nodes[child].Item) <= 0)
				break;
			Place(Nodes[child], index);
		}
		Place(node, index);
	}
}
