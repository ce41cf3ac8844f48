/*
 * A start menu entry of one home item type, with an enabled flag and an Executed event.
 */
using System;

namespace DortaTro.Interfaces.Host
{
	public interface IStartMenuItem
	{
		event EventHandler Executed;

		Boolean Enabled { get; set; }

		HomeItemTypes Type { get; }
	}
}
