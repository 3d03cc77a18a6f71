// Stand-in for Il2CppInterop's object base (no registry serves Il2CppInterop): the managed handle
// that holds a native object's pointer.
using System;

namespace Il2CppInterop.Runtime.InteropTypes;

public class Il2CppObjectBase
{
	public Il2CppObjectBase(IntPtr pointer)
	{
		Pointer = pointer;
	}

	public IntPtr Pointer { get; }
}
