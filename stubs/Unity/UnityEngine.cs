// Engine stand-in: the game's UnityEngine.Object proxy (generated from the game, never published).
using System;

namespace UnityEngine;

public class Object : Il2CppSystem.Object
{
	public Object(IntPtr pointer)
		: base(pointer)
	{
	}
}
