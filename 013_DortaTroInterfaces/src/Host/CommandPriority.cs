namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Specify the priority of the command.
	/// </summary>
	public enum CommandPriority
	{
		/// <summary>
		/// PriorityNormal is zero, so a command with no priority set counts as normal. The numbers
		/// do not follow the order of importance.
		/// </summary>
		PriorityNormal = 0,
		PriorityLow = 1,
		PriorityHigh = 2
	}
}
