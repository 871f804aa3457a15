using System;

namespace Batch
{
	/// <summary>
	/// Represents the "interruption" settings for a notification displayed by Batch.
	/// </summary>
	[Flags]
	public enum AndroidNotificationType
	{
		/// <summary>
		/// Notifications won't be forwarded to the system
		/// </summary>
		None		= 0,
		/// <summary>
		/// Notifications will bring a sound
		/// </summary>
		Sound		= 1 << 0,
		/// <summary>
		/// Notifications will bring a vibration
		/// </summary>
		Vibrate		= 1 << 1,
		/// <summary>
		/// Flags combine with bitwise OR, so Sound with Vibrate is 3; Lights is the third bit,
		/// value 4.
		/// </summary>
		Lights		= 1 << 2,
		/// <summary>
		/// Notifications will be considered important, the toast won't disappear from the status bar, and return after a few seconds.
		/// If possible the toast will provide other methods of alerting the user (blinkenlights, LEDs).
		/// </summary>
		Alert		= 1 << 3,
	}	
}
