// Part of the stand-in host (see Runtime.cs): marks a host method as the native method with this
// metadata token, which IL2CPP.GetIl2CppMethodByToken finds.
using System;

namespace Il2CppInterop.Runtime.Attributes;

[AttributeUsage(AttributeTargets.Method)]
public sealed class MetadataTokenAttribute : Attribute
{
	public readonly int Token;

	public MetadataTokenAttribute(int token)
	{
		Token = token;
	}
}
