/*
 * Sets a busy mouse cursor and returns an IDisposable handle, suiting a using block.
 */
using System;

namespace DortaTro.Interfaces.Utilities
{
	public interface IMouseOverrideCursorService
	{
		IDisposable SetMouseCursorBusy();
	}
}
