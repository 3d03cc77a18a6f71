// The game's part: its comparer registered as a native class, and a native heap made through IL2CPP,
// its native constructor and Insert called by token. Then the heap is used through src/'s classes only,
// as code inside the game would.
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Injection;
using System;
using System.Collections.Generic;
using Unity.Collections;

ClassInjector.RegisterTypeInIl2Cpp<Ascending>();
NativeHeap<int, Ascending> heap = new NativeHeap<int, Ascending>(Game.MakeHeap(default(Ascending), 8, 5, 1, 4, 2, 3));
Console.WriteLine($"Count {heap.Count}, Capacity {heap.Capacity}");
while (heap.Count > 0)
	Console.WriteLine($"Peek {heap.Peek()}, Pop {heap.Pop()}");
try
{
	heap.Pop();
}
catch (Il2CppException exception)
{
	Console.WriteLine($"Pop on the empty heap: {exception.Message}");
}

public struct Ascending : IComparer<int>
{
	public int Compare(int x, int y) => x.CompareTo(y);
}

/// <summary>The game's part: it makes native heaps and inserts into them, calling native methods by token.</summary>
public static unsafe class Game
{
	public static IntPtr MakeHeap<T, U>(U comparator, int capacity, params T[] items) where T : unmanaged where U : unmanaged
	{
		IntPtr klass = Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr;
		IntPtr heap = IL2CPP.il2cpp_object_new(klass);
		IntPtr exception = IntPtr.Zero;
		Allocator allocator = Allocator.Persistent;
		void** args = stackalloc void*[] { &allocator, &capacity, &comparator };
		IL2CPP.il2cpp_runtime_invoke(IL2CPP.GetIl2CppMethodByToken(klass, 100663303), IL2CPP.il2cpp_object_unbox(heap), args, ref exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
		foreach (T item in items)
			Insert<T, U>(heap, item);
		return heap;
	}

	/// <summary>Answers the boxed NativeHeapIndex of the item's table entry.</summary>
	public static IntPtr Insert<T, U>(IntPtr heap, T item) where T : unmanaged where U : unmanaged
	{
		IntPtr exception = IntPtr.Zero;
		void* args = &item;
		IntPtr index = IL2CPP.il2cpp_runtime_invoke(IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NativeHeap<T, U>>.NativeClassPtr, 100663312), IL2CPP.il2cpp_object_unbox(heap), &args, ref exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
		return index;
	}
}
