using System.Xml.Linq;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Provides access to resources in the Resources folder.
	/// </summary>
	public interface IResourceData
	{
		/// <summary>
		/// Reads an image from the Resources folder and returns it Base64-encoded.
		/// </summary>
		string ConvertResourceImageToBase64String(string fileName);

		XDocument LoadResourceData(string fileName);

		/// <summary>
		/// The result tells whether the demo slides loaded.
		/// </summary>
		bool LoadDemoSlides();
	}
}
