using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleDocument
{
	/// <summary>
	/// Contains 'batch' of OBDII standard P-Code information. This interface is not used by IVehicleDocument as it manages its own collection.
	/// </summary>
	public interface IPCodeBatch
	{
		/// <summary>
		/// Defines the description to be recorded for this particular batch - typically where the batch is generated from.
		/// </summary>
		string BatchDescription { get; set; }

		/// <summary>
		/// Readonly indicator of the time stamp this batch is created at.
		/// </summary>
		DateTime Timestamp { get; } 

		/// <summary>
		/// The container/collection of P-Code and its descriptions.
		/// </summary>
		List<IPCode> PCodes { get; set; } 

		/// <summary>
		/// Called to add a new P-Code to this particular batch .
		/// </summary>
		/// <param name="isnew">Defines whether the P-Code is new or already existing in the batch. In the case IVehicleDocument, this is an indicator
		/// of whether or not the P-Code has been added as a custom DTC in the vehicle document.
		/// In othe cases, this can indicate whether or not the P-Code was in memory previously, or if it is completely new / updated from the interpreter.</param>
		/// <param name="code">The P-Code represented in 5-character (P-DDDD) OBD-II code format.</param>
		/// <param name="description">The description of the P-Code. 
		/// This can be NULL or empty when an IVehicleDocument is cleaning up duplicate P-Codes before adding one, 
		/// which would have cleared its description, and 
		/// this P-Code is then set to isnew == true mentioning in the code that this P-Code had bee added as a customDTC in the VD.</param>
		void AddPCode(bool isnew, string code, string description);
	}
}
