// Engine stand-in: Unity.Collections.Allocator, with Unity's documented allocator names.
namespace Unity.Collections;

public enum Allocator
{
	Invalid = 0,
	None = 0,
	Temp = 2,
	TempJob = 3,
	Persistent = 4,
	AudioKernel = 5,
	Domain = 6,
	FirstUserIndex = 64
}
