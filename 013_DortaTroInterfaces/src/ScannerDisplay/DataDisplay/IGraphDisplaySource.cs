/*
 * Extends ISampleSource with events and methods to pause or clear the graphed data, plus lists
 * recording the breaks and breaches in that data.
 */
using System;
using System.Collections.Generic;
using Prism.Events;

namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public interface IGraphDisplaySource : ISampleSource
	{
		event EventHandler<DataEventArgs<int>> PauseData;
		event EventHandler ClearBufferData;
		List<int> BreaksInData { get; }
		List<KeyValuePair<int, int>> BreachesInData { get; }

		void PausePidData();
		void ClearData();
		void ClearDataAndRaiseClearBufferDataEvent();
	}
}
