// Stands in for the Prism library's Prism.Events.DataEventArgs<TData> (Prism is not served by NuGet here).
using System;

namespace Prism.Events
{
	/// <summary>EventArgs that carry one value.</summary>
	public class DataEventArgs<TData> : EventArgs
	{
		public DataEventArgs(TData value)
		{
			Value = value;
		}

		public TData Value { get; }
	}
}
