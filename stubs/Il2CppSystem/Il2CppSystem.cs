// Stand-in for the game's mscorlib proxies (generated from the game, never published): the handles
// that src/ derives from or calls. A Type's pointer is the host's type handle (see Runtime.cs).
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using System;

namespace Il2CppSystem;

public class Object : Il2CppObjectBase
{
	public Object(IntPtr pointer)
		: base(pointer)
	{
	}
}

public class ValueType : Object
{
	public ValueType(IntPtr pointer)
		: base(pointer)
	{
	}
}

public class Attribute : Object
{
	public Attribute(IntPtr pointer)
		: base(pointer)
	{
	}
}

public sealed class Type : Object
{
	public Type(IntPtr pointer)
		: base(pointer)
	{
	}

	public RuntimeTypeHandle TypeHandle => new RuntimeTypeHandle { value = Pointer };

	public static Type internal_from_handle(IntPtr handle) => new Type(handle);

	/// <summary>Closes this generic class over the classes of typeArguments.</summary>
	public Type MakeGenericType(Il2CppReferenceArray<Type> typeArguments)
	{
		NativeClass[] arguments = new NativeClass[typeArguments.Length];
		for (int i = 0; i < arguments.Length; i++)
			arguments[i] = NativeClass.From(typeArguments[i].Pointer);
		return new Type(NativeClass.From(Pointer).MakeGeneric(arguments).Pointer);
	}
}

public struct RuntimeTypeHandle
{
	public IntPtr value;
}
