using System;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Represents an INotificationMessage
	/// </summary>
	public interface INotificationMessage
	{
		/// <summary>
		/// Gets or sets the message text
		/// </summary>
		string Message { get; set; }

		/// <summary>
		/// How long the message stays on screen. It is read-only, so the implementation fixes it.
		/// </summary>
		int DisplayDuration { get; }

		/// <summary>
		/// The image key shown with the message.
		/// </summary>
		string Imagekey { get; set; }

		/// <summary>
		/// Gets or sets a user supplied object
		/// </summary>
		object Tag { get; set; }

		/// <summary>
		/// Fires when this message is selected
		/// </summary>
		event EventHandler Selected;
	}
}
