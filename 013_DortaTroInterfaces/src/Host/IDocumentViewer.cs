/*
 * Opens a file, optionally with a search string, and returns a bool success result; also lists the
 * file types it supports.
 */
using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.Host
{
	public interface IDocumentViewer
	{
		ReadOnlyCollection<string> SupportedFileTypes { get; }

		bool OpenFile(string filepath, string searchstring);

		bool OpenFile(string filepath);
	}
}
