namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// The interface designed to support the flicker free update of pid values.
	/// The concept relies on the found values, that they change not very often in
	/// the normal scanner usecases. Thus a property "DisplayValue" is created
	/// that lands in a target that uses the same indirection to blank out a
	/// to values change by supressing the notification event till
	/// all PIDs are updated.
	/// The concept realies on the fact that data caching prevents a PropertyChanged
	/// event to be fired if the value remains unchanged (default).
	/// </summary>
	public interface IPidValueRenderTarget
	{
		/// <summary>
		/// Holds the value the value to be displayed instead
		/// of the potential to be updated value. Intended to hide the
		/// update procesing from the user as the update is done in less
		/// than a tenth of a second and the repainging gets hidden in the
		/// rendering procesing for data refresh cycle. both values are displayed
		/// in the wpf gui with help of a trigger to hide the inner hidden changes
		/// on screen
		/// </summary>
		string DisplayValue
		{
			// This setter raises no change notice when the value stays the same, so unchanged PIDs
			// cause no repaint.
			get;
			// Values are written for every PID first and the notices fire afterwards, so the
			// screen is updated in one pass.
			set;
		}

		/// <summary>
		/// replaces the ToStackPanel/dataTrigger code previously requried
		/// for each possible PidValueRenderTarget backed Control to display
		/// values in an abbriated form.
		/// </summary>
		bool Highlight
		{
			// Bound in place of per-control triggers to show the value in its short form.
			get;
			// Setting this only restyles the value. The text stays as it is.
			set;
		}
	}
}
