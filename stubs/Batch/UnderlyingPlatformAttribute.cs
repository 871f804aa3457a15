// Stand-in for the Batch plugin's UnderlyingPlatformAttribute: marks an enum value with the platform it occurs on.
using System;

namespace Batch
{
	public class UnderlyingPlatformAttribute : Attribute
	{
		public UnderlyingPlatformAttribute(UnderlyingPlatform platform)
		{
		}
	}
}
