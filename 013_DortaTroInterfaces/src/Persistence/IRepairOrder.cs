/*
 * Declares a repair order's contract: reading vehicle attributes, reading and writing
 * per-component data as single values or key/value lists, and adding or removing attachments by
 * file path, alongside a tech-view wrapper.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.Persistence;

namespace Dortatro.Interfaces.Persistence
{
    public interface IRepairOrder
    {
        IVDocTechViewWrapper VDocTechView { get; }

        string GetVehicleAttribute(string componentName, string attributeName);

		/// <summary>
		/// Both overloads take the same flags; the second adds a trailing systemName.
		/// </summary>
		void SetComponentData(string componentName, string attributeName, string itemValue, bool displayOnRepairOrder, bool overwrite);
		void SetComponentData(string componentName, string attributeName, string itemValue, bool displayOnRepairOrder, bool overwrite, string systemName);

		string GetComponentData(string componentName, string attributeName);

        Dictionary<string, string> GetComponentDataList(string componentName, string attributeName);

        /// <summary>
        /// List counterpart of SetComponentData, writing several key/value items under one
        /// component and attribute.
        /// </summary>
        void SetComponentDataList(string componentName, string attributeName, IDictionary<string, string> items, bool displayOnRepairOrder, bool overwrite, string systemName);
		
        void SetComponentDataList(string componentName, string attributeName, IDictionary<string, string> items, bool displayOnRepairOrder, bool overwrite);

        void AddAttachment(string filepath);

        void RemoveAttachment(string filepath);
    }
}
