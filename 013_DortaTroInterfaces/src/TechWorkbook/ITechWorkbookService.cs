using System;

namespace DortaTro.Interfaces.TechWorkbook
{
	/// <summary>
	/// This interface defines the functionality that should be provided by 
	/// any TechWorkbook service implementation.
	/// </summary>
	public interface ITechWorkbookService
	{
		/// <summary>
		/// The event that will signify to consumers of the service that a new
		/// LiveFile had been received.
		/// </summary>
		event EventHandler<LiveFileStatusEventArgs> LiveFileStatusUpdateEvent;

		/// <summary>
		/// Initiates the Get Status process for a file.
		/// </summary>
		void GetFileStatus(string fullFileName);
	}
}
