namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Represents a notification control
	/// </summary>
	public interface INotificationControl
	{
		/// <summary>
		/// Gets or sets the imagekey for this control
		/// </summary>
		string ImageKey { get; set; }
	}
}
