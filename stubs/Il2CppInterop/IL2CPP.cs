// Stand-in for Il2CppInterop.Runtime (no registry serves Il2CppInterop): the runtime functions and
// stores that the proxies call, worked on the stand-in host's tables in Runtime.cs.
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.Runtime;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Il2CppInterop.Runtime;

public static unsafe class IL2CPP
{
	public static IntPtr GetIl2CppClass(string assemblyName, string namespaceName, string className) => NativeClass.Find(assemblyName, namespaceName, className);

	public static IntPtr GetIl2CppNestedType(IntPtr enclosingType, string nestedTypeName) => NativeClass.From(enclosingType).Nested(nestedTypeName);

	public static IntPtr GetIl2CppField(IntPtr clazz, string fieldName) => NativeClass.From(clazz).Field(fieldName);

	public static IntPtr GetIl2CppMethodByToken(IntPtr clazz, int token) => NativeClass.From(clazz).Method(token);

	public static IntPtr il2cpp_class_get_type(IntPtr klass) => klass;

	public static IntPtr il2cpp_class_from_type(IntPtr type) => type;

	public static void il2cpp_runtime_class_init(IntPtr klass) => RuntimeHelpers.RunClassConstructor(NativeClass.From(klass).Type.TypeHandle);

	public static IntPtr il2cpp_object_new(IntPtr klass) => NativeClass.From(klass).New();

	public static IntPtr il2cpp_object_unbox(IntPtr obj) => obj + NativeClass.HeaderSize;

	public static uint il2cpp_field_get_offset(IntPtr field) => (uint)NativeField.From(field).Offset;

	public static void il2cpp_field_static_get_value(IntPtr field, void* value) => Marshal.StructureToPtr(NativeField.From(field).Info.GetValue(null), (IntPtr)value, false);

	/// <summary>
	/// Runs the native method; an exception it throws comes back as a native exception object in exc.
	/// </summary>
	public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, ref IntPtr exc)
	{
		NativeMethod native = (NativeMethod)GCHandle.FromIntPtr(method).Target;
		try
		{
			return native(obj, param);
		}
		catch (Exception exception)
		{
			exc = NativeClass.Box(new NativeException { _message = Marshal.StringToHGlobalUni($"{exception.GetType().FullName}: {exception.Message}") });
			return IntPtr.Zero;
		}
	}

	public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj) => obj?.Pointer ?? throw new NullReferenceException();

	/// <summary>
	/// Reads a value-type T at a field's address, or out of a boxed result when valueTypeWouldBeBoxed.
	/// </summary>
	public static T PointerToValueGeneric<T>(IntPtr objectPointer, bool isFieldPointer, bool valueTypeWouldBeBoxed)
		=> Unsafe.Read<T>((void*)(valueTypeWouldBeBoxed ? il2cpp_object_unbox(objectPointer) : objectPointer));
}

/// <summary>
/// T's native class: a primitive's from mscorlib.dll's System namespace; any other type's static
/// constructor sets it, as every proxy's does.
/// </summary>
public static class Il2CppClassPointerStore<T>
{
	public static IntPtr NativeClassPtr;

	static Il2CppClassPointerStore()
	{
		if (typeof(T).IsPrimitive)
			NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System", typeof(T).Name);
		else
			RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
	}
}

public class Il2CppException : Exception
{
	public unsafe Il2CppException(IntPtr exception)
		: base(Marshal.PtrToStringUni(((NativeException*)IL2CPP.il2cpp_object_unbox(exception))->_message))
	{
	}

	public static void RaiseExceptionIfNecessary(IntPtr returnedException)
	{
		if (returnedException != IntPtr.Zero)
			throw new Il2CppException(returnedException);
	}
}
