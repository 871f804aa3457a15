using System;

namespace Batch
{
	/// <summary>
	/// Represents the "interruption" settings for a notification displayed by Batch.
	/// </summary>
	[Flags]
	public enum IOSNotificationType
	{
		/// <summary>
		/// Bit flags: Badge is 1, Sound is 2, Alert is 4, and all three together are 7.
		/// </summary>
		None	= 0,
		Badge	= 1 << 0,
		Sound	= 1 << 1,
		Alert	= 1 << 2,
	}
}
