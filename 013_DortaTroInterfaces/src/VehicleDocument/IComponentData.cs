using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleDocument
{
	/// <summary>
	/// Component data as it relates to a Units Physical Property selection.
	/// </summary>
	public interface IComponentData
	{
		/// <summary>
		/// Component values from a units physical property selection.
		/// </summary>
		string ComponentName { get; set; }
		string AttributeName { get; set; }
		string SystemName { get; set; }
		/// <summary>
		/// Whether to show this on the vehicle record.
		/// </summary>
		bool DisplayOnVehicleRecord { get; set; }
		/// <summary>
		/// Setting this replaces the whole dictionary, AddValueRange merges into it.
		/// </summary>
		Dictionary<string, string> Values { get; set; }
		/// <summary>
		/// Time of the last change.
		/// </summary>
		DateTime Modified { get; set; }

		/// <summary>
		/// Adds Values if they do not exist within Values. Updates Values if the keys already 
		/// exist within Values.
		/// </summary>
		/// <param name="values"></param>
		void AddValueRange(IDictionary<string, string> values);
	}
}
