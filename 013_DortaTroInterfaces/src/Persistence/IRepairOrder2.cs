/*
 * Repair-order access keyed by component and attribute name. Single string values and string
 * dictionaries are read and written, vehicle attributes are read, and attachments are added or
 * removed by file path. IRepairOrder3 extends IRepairOrder2 and adds a SetComponentDataList
 * overload that also takes a system name. Neither interface carries an Obsolete attribute, so
 * callers get no compiler warning when they use them.
 */
using System.Collections.Generic;

namespace Dortatro.Interfaces.Persistence
{
	// May 2011: This interface is deprecated.  Please use IRepairOrder.
	public interface IRepairOrder2
	{
		string GetVehicleAttribute(string componentName, string attributeName);
		void SetComponentData(string componentName, string attributeName, string itemValue, bool displayOnRepairOrder, bool overwrite);
		string GetComponentData(string componentName, string attributeName);

		/// <summary>
		/// Accepts any IDictionary, while GetComponentDataList returns the concrete Dictionary
		/// type.
		/// </summary>
		void SetComponentDataList(string componentName, string attributeName, IDictionary<string, string> items,
			bool displayOnRepairOrder, bool overwrite);

		Dictionary<string, string> GetComponentDataList(string componentName, string attributeName);

		void AddAttachment(string filepath);
		void RemoveAttachment(string filepath);
	}

	// Feb 2012: Deprecated. Replaced by IAttachementManager2
	public interface IRepairOrder3 : IRepairOrder2
	{
		/// <summary>
		/// These members repeat IRepairOrder2's signatures, so one public method implemented
		/// implicitly satisfies both interfaces.
		/// </summary>
		string GetVehicleAttribute(string componentName, string attributeName);
		void SetComponentData(string componentName, string attributeName, string itemValue, bool displayOnRepairOrder, bool overwrite);
		string GetComponentData(string componentName, string attributeName);

		Dictionary<string, string> GetComponentDataList(string componentName, string attributeName);

		/// <summary>
		/// The added overload with systemName; the five-argument form is declared again below.
		/// </summary>
		void SetComponentDataList(string componentName,
			string attributeName, IDictionary<string, string> items,
			bool displayOnRepairOrder, bool overwrite, string systemName);

		void AddAttachment(string filepath);
		void RemoveAttachment(string filepath);

		void SetComponentDataList(string componentName,
			string attributeName, IDictionary<string, string> items,
			bool displayOnRepairOrder, bool overwrite);
	}
}
