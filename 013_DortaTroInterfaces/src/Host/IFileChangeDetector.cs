namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Defining this interface allow us to argue in terms of abstraction
	/// especially for the being otherwise AutoData-pigbacked left pane.
	/// It must decide whether to update the other content panes
	/// which it does based on a changed source file path not on modules.
	/// Therefore testability dives allong with it existence.
	/// </summary>
	public interface IFileChangeDetector
	{
		/// <summary>
		/// Lets the left pane refresh the other panes only when the source file path changes, and
		/// lets tests replace that check.
		/// </summary>
		bool CheckFileHasChanged(string filePath);
	}
}
