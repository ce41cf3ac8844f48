namespace DortaTro.Interfaces.ExpertInformation
{
	/// <summary>
	/// This interface defines methods to send information from diagnostics to the ExpertInformation module.
	/// </summary>
	public interface IExpertInformationController
	{
		/// <summary>
		/// Empties the current data set.
		/// </summary>
		void ClearDataInModel();

		/// <summary>
		/// Signals to the ExpertInformation module that the Pid data being prepared for transmission is to be sent out to the server and UI.
		/// </summary>
		void CommitPidData(int frameNumber);

		/// <summary>
		/// Signals to the ExpertInformation module that the Pid data being prepared for transmission is no-longer valid and should be discarded.
		/// </summary>
		void RollbackPidData();
	}
}
