/*
 * Checks the game's heap proxies against the native heap that the host runs. Each test makes a
 * native heap with Game.MakeHeap, wraps its pointer in a proxy, then compares what the proxy reads
 * or writes with the native memory read directly through GameHost's struct layouts. Both comparers
 * are registered once, before any test, so each has a native class before a heap is made over it.
 * One test changes a static switch and restores it afterwards.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Injection;
using Il2CppMicrosoft.CodeAnalysis;
using Il2CppSystem.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using Unity.Collections;
using Xunit;

namespace Tests;

public struct Ordered : IComparer<int>
{
	/// <summary>
	/// Scales the comparison: 1 gives ascending order and -1 gives descending order, while 0 makes
	/// all items equal.
	/// </summary>
	public int Sign;

	/// <summary>
	/// With Sign -1, Compare(9, 3) is -1 * 1 = -1, so 9 counts as the smaller item and rises to the
	/// top.
	/// </summary>
	public int Compare(int x, int y) => Sign * x.CompareTo(y);
}

public struct Longs : IComparer<long>
{
	public int Compare(long x, long y) => x.CompareTo(y);
}

public unsafe class HeapTests
{
	static HeapTests()
	{
		ClassInjector.RegisterTypeInIl2Cpp<Ordered>();
		ClassInjector.RegisterTypeInIl2Cpp<Longs>();
	}

	/// <summary>
	/// Skips the proxy and views the boxed heap's bytes after the object header as the host's own
	/// struct.
	/// </summary>
	private static GameHost.NativeHeap<int, Ordered>* Native(IntPtr heap) => (GameHost.NativeHeap<int, Ordered>*)IL2CPP.il2cpp_object_unbox(heap);

	[Fact]
	public void AttributesAllocateNativeObjectsOfTheirClasses()
	{
		EmbeddedAttribute embedded = new EmbeddedAttribute();
		IsUnmanagedAttribute isUnmanaged = new IsUnmanagedAttribute();
		// A native object's first word is its class pointer, so this shows which class each
		// attribute object was allocated as.
		Assert.Equal(IL2CPP.GetIl2CppClass("NativeHeap.dll", "Microsoft.CodeAnalysis", "EmbeddedAttribute"), *(IntPtr*)embedded.Pointer);
		Assert.Equal(IL2CPP.GetIl2CppClass("NativeHeap.dll", "System.Runtime.CompilerServices", "IsUnmanagedAttribute"), *(IntPtr*)isUnmanaged.Pointer);
		Assert.NotEqual(*(IntPtr*)embedded.Pointer, *(IntPtr*)isUnmanaged.Pointer);
	}

	[Fact]
	public void InspectReadsCountCapacityAndStatics()
	{
		NativeHeap<int, Ordered> heap = new NativeHeap<int, Ordered>(Game.MakeHeap(new Ordered { Sign = 1 }, 4, 3, 1, 2));
		Assert.Equal(3, heap.Count);
		Assert.Equal(4, heap.Capacity);
		Assert.Equal(GameHost.NativeHeap<int, Ordered>.DEFAULT_CAPACITY, NativeHeap<int, Ordered>.DEFAULT_CAPACITY);
		Assert.False(NativeHeap<int, Ordered>.IsUsingSafetyChecks);
		// SafetyChecks is static and shared by every test, so the finally block puts it back to
		// false.
		GameHost.NativeHeapDll.SafetyChecks = true;
		try
		{
			Assert.True(NativeHeap<int, Ordered>.IsUsingSafetyChecks);
		}
		finally
		{
			GameHost.NativeHeapDll.SafetyChecks = false;
		}
	}

	[Fact]
	public void PeekAndPopTakeItemsInTheComparatorsOrder()
	{
		// A capacity of 2 with six items makes Insert grow the heap twice, from 2 to 4 and then
		// from 4 to 8.
		NativeHeap<int, Ordered> heap = new NativeHeap<int, Ordered>(Game.MakeHeap(new Ordered { Sign = -1 }, 2, 3, 7, 3, 1, 9, 1));
		List<int> popped = new List<int>();
		while (heap.Count > 0)
		{
			int top = heap.Peek();
			Assert.Equal(top, heap.Pop());
			popped.Add(top);
		}
		Assert.Equal(new[] { 9, 7, 3, 3, 1, 1 }, popped);
	}

	[Fact]
	public void PeekAndPopOnAnEmptyHeapRaiseIl2CppException()
	{
		// With no items passed, the heap starts empty and Top throws.
		NativeHeap<int, Ordered> heap = new NativeHeap<int, Ordered>(Game.MakeHeap<int, Ordered>(new Ordered { Sign = 1 }, 1));
		Assert.Contains("InvalidOperationException", Assert.Throws<Il2CppException>(() => heap.Peek()).Message);
		Assert.Contains("InvalidOperationException", Assert.Throws<Il2CppException>(() => heap.Pop()).Message);
	}

	[Fact]
	public void ClearEmptiesTheHeapAndDisposeFreesIt()
	{
		IntPtr pointer = Game.MakeHeap(new Ordered { Sign = 1 }, 4, 5, 6);
		NativeHeap<int, Ordered> heap = new NativeHeap<int, Ordered>(pointer);
		heap.Clear();
		Assert.Equal(0, heap.Count);
		// Clear only marks the table free and keeps the storage, so Capacity stays at 4.
		Assert.Equal(4, heap.Capacity);
		heap.Dispose();
		Assert.True(Native(pointer)->_data == null);
	}

	[Fact]
	public void AllocatorIsReadAndWrittenInNativeMemoryAndComparatorIsRead()
	{
		IntPtr pointer = Game.MakeHeap<int, Ordered>(new Ordered { Sign = -1 }, 4);
		NativeHeap<int, Ordered> heap = new NativeHeap<int, Ordered>(pointer);
		Assert.Equal(Allocator.Persistent, heap._allocator);
		heap._allocator = Allocator.TempJob;
		Assert.Equal(Allocator.TempJob, Native(pointer)->_allocator);
		Assert.Equal(-1, heap._comparator.Sign);
	}

	[Fact]
	public void HeapNodeReadsItsItemAndWritesItsTableIndexInPlace()
	{
		IntPtr pointer = Game.MakeHeap(new Ordered { Sign = 1 }, 4, 8, 6);
		// Inserting 8 and then 6 ascending moves 6 up to node 0, which carries table index 1.
		GameHost.NativeHeap<int, Ordered>.HeapNode top = ((GameHost.NativeHeap<int, Ordered>.HeapNode*)Native(pointer)->_data->Heap)[0];
		// The proxy node wraps a boxed object, so the raw node is copied into a fresh box of its
		// class.
		IntPtr boxed = IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<NativeHeap<int, Ordered>.HeapNode>.NativeClassPtr);
		GameHost.NativeHeap<int, Ordered>.HeapNode* native = (GameHost.NativeHeap<int, Ordered>.HeapNode*)IL2CPP.il2cpp_object_unbox(boxed);
		*native = top;
		NativeHeap<int, Ordered>.HeapNode node = new NativeHeap<int, Ordered>.HeapNode(boxed);
		Assert.Equal(6, node.Item);
		Assert.Equal(top.TableIndex, node.TableIndex);
		node.TableIndex = 5;
		Assert.Equal(5, native->TableIndex);
	}

	[Fact]
	public void RecordsReadTheHeapsDataNodeTableAndIndexTable()
	{
		IntPtr pointer = Game.MakeHeap(new Ordered { Sign = 1 }, 4, 8, 6);
		// 8 and 6 hold table entries 0 and 1, so 5 takes entry 2. It is placed at heap index 2,
		// then moves above its parent 6 to index 0.
		IntPtr inserted = Game.Insert<int, Ordered>(pointer, 5);
		Assert.Equal(Il2CppClassPointerStore<NativeHeapIndex>.NativeClassPtr, *(IntPtr*)inserted);
		Assert.NotEqual(IntPtr.Zero, Il2CppClassPointerStore<HeapData>.NativeClassPtr);
		Assert.NotEqual(IntPtr.Zero, Il2CppClassPointerStore<TableValue>.NativeClassPtr);
		NativeHeapIndex index = *(NativeHeapIndex*)IL2CPP.il2cpp_object_unbox(inserted);
		HeapData data = *(HeapData*)Native(pointer)->_data;
		Assert.Equal((3, 4), (data.Count, data.Capacity));
		// 5 has bubbled up to the top, and its table entry has followed it there.
		TableValue entry = ((TableValue*)data.Table)[index.TableIndex];
		Assert.Equal(0, entry.HeapIndex);
		Assert.Equal(5, ((GameHost.NativeHeap<int, Ordered>.HeapNode*)data.Heap)[entry.HeapIndex].Item);
	}

	[Fact]
	public void EachItemAndComparatorPairHasItsOwnNativeClass()
	{
		NativeHeap<int, Ordered> ints = new NativeHeap<int, Ordered>(Game.MakeHeap(new Ordered { Sign = 1 }, 4, 2, 1));
		// 5_000_000_000 is beyond int's range, so popping it back intact shows the long items were
		// not cut down.
		NativeHeap<long, Longs> longs = new NativeHeap<long, Longs>(Game.MakeHeap(default(Longs), 4, 5_000_000_000L, 4L));
		Assert.NotEqual(Il2CppClassPointerStore<NativeHeap<int, Ordered>>.NativeClassPtr, Il2CppClassPointerStore<NativeHeap<long, Longs>>.NativeClassPtr);
		Assert.Equal(1, ints.Pop());
		Assert.Equal(4L, longs.Pop());
		Assert.Equal(5_000_000_000L, longs.Pop());
	}
}
