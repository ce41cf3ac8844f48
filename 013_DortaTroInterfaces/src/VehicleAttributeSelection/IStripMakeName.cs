namespace DortaTro.Interfaces.VehicleAttributeSelection
{
	/// <summary>
	/// Interface defining requirement to determine if the passed in string contains a Scanner continuation command string.
	/// </summary>
	public interface IStripMakeName
	{
		/// <summary>
		/// Determines the string is the last item command on the first line (which will then require continuation to the subsequent lines).
		/// </summary>
		/// <param name="make">make</param>
		/// <returns>The string without continuation command string on the first line.</returns>
		string GetStrippedMakeName(string make);
	}
}
