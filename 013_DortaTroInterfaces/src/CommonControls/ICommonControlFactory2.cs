using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaTro.Interfaces.CommonControls
{
	/// <summary>
	/// Marks how the graphics are displayed on the control if the
	/// MenuPanel/MenuGroupBoxControl is used
	/// </summary>
	[Flags]
	public enum Options
	{
		/// <summary>
		/// Only None exists, so every Options value other than zero is undefined; because it is a
		/// Flags enum, members would be combined bitwise.
		/// </summary>
		None = 0,
	}

	/// <summary>
	/// The <see cref="ICommonControlFactory">ControlFactory</see> is the means of
	/// creating any controls
	/// </summary>
	public interface ICommonControlFactory2
	{
		/// <summary>
		/// Create a control
		/// </summary>
		/// <typeparam name="T"><see cref="ICommonControl"/> type to create</typeparam>
		/// <param name="container"><see cref="Panel"/> to add the controls to</param>
		/// <returns><see cref="ICommonControl"/> instance</returns>
		T Create<T>(Panel container) where T : ICommonControl2;

		/// <summary>
		/// Create a control
		/// </summary>
		/// <typeparam name="T"><see cref="ICommonControl"/> type to create</typeparam>
		/// <param name="container"><see cref="Panel"/> to add the controls to</param>
		/// <param name="background"><see cref="Image"/> to set as the background</param>
		/// <returns><see cref="ICommonControl"/> instance</returns>
		T Create<T>(Panel container, Image background) where T : ICommonControl2;

		/// <summary>
		/// Create a control
		/// </summary>
		/// <typeparam name="T"><see cref="ICommonControl"/> type to create</typeparam>
		/// <param name="container"><see cref="Panel"/> to add the controls to</param>
		/// <param name="options"><see cref="Options"/> to specify the drawn background</param>
		/// <returns><see cref="ICommonControl"/> instance</returns>
		T Create<T>(Panel container, Options options) where T : ICommonControl2;

		/// <summary>
		/// Create a control
		/// </summary>
		/// <typeparam name="T"><see cref="ICommonControl"/> type to create</typeparam>
		/// <param name="container"><see cref="Panel"/> to add the controls to</param>
		/// <param name="background"><see cref="Image"/> to set as the background</param>
		/// <param name="options"><see cref="Options"/> to specify the drawn background</param>
		/// <returns><see cref="ICommonControl"/> instance</returns>
		T Create<T>(Panel container, Image background, Options options) where T : ICommonControl2;
	}
}
