// Stand-in for Il2CppInterop's class injection (no registry serves Il2CppInterop): registers a value
// type that the game brings, such as a heap's comparer, as a native class of the stand-in host.
using Il2CppInterop.Runtime.Runtime;
using System;

namespace Il2CppInterop.Runtime.Injection;

public static class ClassInjector
{
	/// <summary>
	/// The native class is named after T's assembly, namespace and name, and laid out as T is.
	/// </summary>
	public static void RegisterTypeInIl2Cpp<T>()
	{
		Type type = typeof(T);
		Il2CppClassPointerStore<T>.NativeClassPtr = NativeClass.Define(type, type.Assembly.GetName().Name + ".dll", type.Namespace ?? "", type.Name).Pointer;
	}
}
