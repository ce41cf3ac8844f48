namespace DortaTro.Interfaces.VehicleAttributeSelection
{
	/// <summary>
	/// Decodes an image of a bitmap, and produces the scanned string value
	/// </summary>
	public interface IVinBarcodeDecodeService
	{
		/// <summary>
		/// Returns the text decoded from the bitmap.
		/// </summary>
		string DecodeBarcode(System.Drawing.Bitmap bitmap);
	}
}
