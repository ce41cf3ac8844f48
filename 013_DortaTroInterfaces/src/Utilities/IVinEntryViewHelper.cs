using System;
using DortaTro.Interfaces.VehicleAttributeSelection;

namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// Defines what a VinEntrtViewHelper class should provide
	/// </summary>
	public interface IVinEntryViewHelper
	{
		/// <summary>
		/// When a bitmap has been captured (from scanning), this event fires.
		/// </summary>
		event EventHandler BitmapAvailable;

		/// <summary>
		/// The captured bitmap (usually from a scan of camera)
		/// </summary>
		System.Drawing.Bitmap CapturedBitmap { get; }

		/// <summary>
		/// Starts up the webcam and allows for decoding of barcode scanned by webcam.
		/// </summary>
		void StartScanning();

		/// <summary>
		/// Stops the scanning of barcodes through the webcam.
		/// </summary>
		void StopScanning();
	}
}
