// Stand-in for the game's IL2CPP runtime (the game can't be had here): its tables of classes, fields
// and methods, with mscorlib.dll's System classes and NativeHeap.dll (GameHost/) loaded. A native
// class is a managed type of the host laid out by the CLR behind an object header; class, field and
// method pointers are handles to their table entries, and a class's type handle is its class pointer.
using GameHost;
using Il2CppInterop.Runtime.Attributes;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Il2CppInterop.Runtime.Runtime;

/// <summary>
/// A native method: self is the receiver (the unboxed data for a value type's instance method, zero
/// for a static one), args point at the arguments; it answers its result boxed, or zero for void.
/// </summary>
public unsafe delegate IntPtr NativeMethod(IntPtr self, void** args);

/// <summary>A native field; an instance field's offset counts from the start of the boxed object.</summary>
public sealed record NativeField(FieldInfo Info, int Offset)
{
	public static NativeField From(IntPtr field) => (NativeField)GCHandle.FromIntPtr(field).Target;
}

/// <summary>mscorlib's System.Exception as the host raises it: its message is a native UTF-16 string.</summary>
public struct NativeException
{
	public IntPtr _message;
}

public sealed unsafe class NativeClass
{
	/// <summary>An object starts with its class pointer and a monitor word; the value's bytes follow.</summary>
	public const int HeaderSize = 16;

	private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	private static readonly Dictionary<Type, NativeClass> classes = new Dictionary<Type, NativeClass>();

	public readonly Type Type;
	public readonly string Assembly;
	public readonly string Namespace;
	public readonly string Name;
	public readonly IntPtr Pointer;
	private readonly Dictionary<string, IntPtr> fields = new Dictionary<string, IntPtr>();
	private readonly Dictionary<int, IntPtr> methods = new Dictionary<int, IntPtr>();

	static NativeClass()
	{
		foreach (Type type in new[] { typeof(bool), typeof(char), typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(IntPtr), typeof(UIntPtr) })
			Define(type, "mscorlib.dll", "System", type.Name);
		Define(typeof(NativeException), "mscorlib.dll", "System", "Exception");
		NativeHeapDll.Load();
	}

	private NativeClass(Type type, string assembly, string namespaceName, string name)
	{
		Type = type;
		Assembly = assembly;
		Namespace = namespaceName;
		Name = name;
		Pointer = Handle(this);
	}

	public int Size => Type.IsValueType ? RuntimeHelpers.SizeOf(Type.TypeHandle) : 0;

	public static NativeClass Define(Type type, string assembly, string namespaceName, string name)
	{
		if (!classes.TryGetValue(type, out NativeClass klass))
			classes[type] = klass = new NativeClass(type, assembly, namespaceName, name);
		return klass;
	}

	/// <summary>
	/// A closed generic class, or a nested one, is made on first use, in the assembly and namespace of
	/// its definition or of the class it is nested in.
	/// </summary>
	public static NativeClass Of(Type type)
	{
		if (classes.TryGetValue(type, out NativeClass klass))
			return klass;
		NativeClass from = Of(type.IsConstructedGenericType ? type.GetGenericTypeDefinition() : type.DeclaringType);
		return Define(type, from.Assembly, from.Namespace, type.Name);
	}

	public static NativeClass From(IntPtr klass) => (NativeClass)GCHandle.FromIntPtr(klass).Target;

	public static IntPtr Find(string assembly, string namespaceName, string name)
	{
		foreach (NativeClass klass in classes.Values)
			if (klass.Assembly == assembly && klass.Namespace == namespaceName && klass.Name == name && !klass.Type.IsConstructedGenericType && !klass.Type.IsNested)
				return klass.Pointer;
		return IntPtr.Zero;
	}

	public static IntPtr Box<T>(T value) where T : unmanaged
	{
		IntPtr obj = Of(typeof(T)).New();
		*(T*)(obj + HeaderSize) = value;
		return obj;
	}

	public IntPtr New()
	{
		IntPtr obj = (IntPtr)NativeMemory.AllocZeroed((nuint)(HeaderSize + Size));
		*(IntPtr*)obj = Pointer;
		return obj;
	}

	public NativeClass MakeGeneric(NativeClass[] arguments) => Of(Type.MakeGenericType(Array.ConvertAll(arguments, argument => argument.Type)));

	/// <summary>The nested class as declared, not closed over this class's arguments.</summary>
	public IntPtr Nested(string name)
	{
		Type nested = Type.GetNestedType(name, All);
		return nested == null ? IntPtr.Zero : Of(nested).Pointer;
	}

	public IntPtr Field(string name)
	{
		if (!fields.TryGetValue(name, out IntPtr field))
		{
			FieldInfo info = Type.GetField(name, All);
			if (info == null)
				return IntPtr.Zero;
			fields[name] = field = Handle(new NativeField(info, info.IsStatic ? 0 : HeaderSize + (int)Marshal.OffsetOf(Type, name)));
		}
		return field;
	}

	public IntPtr Method(int token)
	{
		if (!methods.TryGetValue(token, out IntPtr method))
		{
			MethodInfo info = Array.Find(Type.GetMethods(All), candidate => candidate.GetCustomAttribute<MetadataTokenAttribute>()?.Token == token);
			if (info == null)
				return IntPtr.Zero;
			methods[token] = method = Handle(info.CreateDelegate<NativeMethod>());
		}
		return method;
	}

	private static IntPtr Handle(object entry) => GCHandle.ToIntPtr(GCHandle.Alloc(entry));
}
