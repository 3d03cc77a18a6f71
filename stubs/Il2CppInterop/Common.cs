// Stand-in for Il2CppInterop.Common's attributes (no registry serves Il2CppInterop): the markers that
// generated proxies carry. They hold the values the proxies set and do nothing else.
using System;

namespace Il2CppInterop.Common.Attributes;

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
public sealed class CallerCountAttribute : Attribute
{
	public readonly int Count;

	public CallerCountAttribute(int count)
	{
		Count = count;
	}
}

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
public sealed class CachedScanResultsAttribute : Attribute
{
	public int RefRangeStart;
	public int RefRangeEnd;
	public int XrefRangeStart;
	public int XrefRangeEnd;
	public long MetadataInitTokenRva;
	public long MetadataInitFlagRva;
}
