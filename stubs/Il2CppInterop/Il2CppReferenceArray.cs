// Stand-in for Il2CppInterop's array of object handles (no registry serves Il2CppInterop): it holds
// the handles it is given, for Il2CppSystem.Type.MakeGenericType to read.
namespace Il2CppInterop.Runtime.InteropTypes.Arrays;

public sealed class Il2CppReferenceArray<T>
{
	private readonly T[] items;

	public Il2CppReferenceArray(T[] items)
	{
		this.items = items;
	}

	public int Length => items.Length;

	public T this[int index] => items[index];
}
