// Stands in for SOD.Common.EventEntities (SOD.Common library, not in the repository): the
// progress and failure events of a device programming run.
namespace SOD.Common.EventEntities
{
	public delegate void ProgrammingCallbackDelegate(int percent, string message);

	public delegate void ProgrammingFailureDelegate(string message);

	public interface IProgrammingProgressChanged
	{
		event ProgrammingCallbackDelegate ProgrammingProgressChanged;
	}

	public interface IProgrammingFailure
	{
		event ProgrammingFailureDelegate ProgrammingFailed;
	}
}
