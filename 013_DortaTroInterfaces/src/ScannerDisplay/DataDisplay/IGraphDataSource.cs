using System;

namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	/// <summary>
	/// Interface defining a single pid available on the Graph view
	/// </summary>
	public interface IGraphDataSource
	{
		/// <summary>
		/// Raised when the samples or settings behind this source change, so a graph showing it can
		/// redraw.
		/// </summary>
		event EventHandler DataChanged;

		/// <summary>
		/// Returns true if it has been populated with graph data
		/// </summary>
		bool IsValidDataSource { get; }

		/// <summary>
		/// The name of the data source
		/// </summary>
		string DataSourceName { get; }

		/// <summary>
		/// The minimum value of the graph that should be displayed, may not
		/// apply to specific renderers, although they may utilize them
		/// </summary>
		double MinimumValue { get; set; }

		/// <summary>
		/// The maximum value of the graph that should be displayed, many not
		/// apply to specific renderers, although they may utilize them
		/// </summary>
		double MaximumValue { get; set; }

		/// <summary>
		/// The sample count of the data available in the data source
		/// </summary>
		int SampleCount { get; }

		/// <summary>
		/// The PIDs annotation
		/// </summary>
		string Annotation { get; }

		/// <summary>
		/// The identifier of the data source
		/// </summary>
		int DataSourceId { get; }

		/// <summary>
		/// Turns a raw axis value into the text shown on the graph axis, such as a label with
		/// units.
		/// </summary>
		string GetFormattedAxisValue(double numericValue);

		/// <summary>
		/// Copies samples from startSampleNumber to endSampleNumber into buffer, beginning at
		/// bufferOffset. The buffer must have room from bufferOffset for the whole range.
		/// </summary>
		void FillBufferWithSampleRange(int startSampleNumber, int endSampleNumber, double[] buffer,
									   int bufferOffset);
	}
}
