/*
 * Exposes a current Font plus a FontChanged event for subscribers.
 */
using System.Drawing;

namespace BradaVio.Interfaces.Module
{
	public interface IFontProvider
	{
		Font Font { get; }

		event System.EventHandler FontChanged;
	}
}
