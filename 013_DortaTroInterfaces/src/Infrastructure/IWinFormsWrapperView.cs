/*
 * A wrapper view whose WPF Visibility can be read and set.
 */
using System.Windows;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface IWinFormsWrapperView
	{
		Visibility Visibility { get; set; }
	}
}
