using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using DortaTro.Scanner.Bridge.Pids;
using BradaVio.ScannerApp.DataDisplay;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    /// <summary>
    /// Implementation of a PIDs DataListFilter
    /// </summary>
    internal partial class PidsDataListFilter : DataListFilter
    {
        /// <summary>
        /// Reference to the custom PID list adaptor
        /// </summary>
        private CustomPidListAdaptor customPidsListAdaptor;

        /// <summary>
        /// Initializes a new instance of the PidsDataListFilter class.
        /// </summary>
        /// <param name="dataItemsData">
        /// Reference to the adaptor that provides an implementation of a data items data
        /// </param>
        /// <param name="customPidsListAdaptor">
        /// Reference to the custom PID list adaptor
        /// </param>
        public PidsDataListFilter(
            DisplayData dataItemsData,
            CustomPidListAdaptor customPidsListAdaptor)
            : base(dataItemsData)
        {
            // Both subscriptions are made once here and last as long as the adaptor keeps raising
            // events.
            this.customPidsListAdaptor = customPidsListAdaptor;

            // Hook up the events from the list handler
            this.customPidsListAdaptor.CustomPidListChanged +=
                new EventHandler<EventArgs>(this.HandleCustomPidListChanged);

            this.customPidsListAdaptor.CustomPidListAvailable += 
                new EventHandler<CustomPidListAvailableEventArgs>(
            this.CustomPidListAvailable);
        }

        /// <summary>
        /// Handler for when Custom PID list becomes available
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event arguments</param>
        private void CustomPidListAvailable(object sender, CustomPidListAvailableEventArgs e)
        {
            // A null list means no dialog is shown.
            if (e.CheckedPidList != null)
            {
                this.DisplayCustomPidsDialog(e.CheckedPidList);
            }
        }

        /// <summary>
        /// Tell the custom pid list adaptor to build a new custom pids list
        /// </summary>
        /// <param name="selectedPids">
        /// The pids to include in the new list
        /// </param>
        public void ChangeCustomPidList(List<SelectablePid> selectedPids)
        {
            this.customPidsListAdaptor.ChangeCustomPidList(selectedPids);
        }

        /// <summary>
        /// Handler for when the custom PIDs list has changed
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event arguments</param>
        private void HandleCustomPidListChanged(object sender, EventArgs e)
        {
            // Create an array of the check states
            int i = 0;
            // There is one entry per known id, in the order the ids are enumerated, and it is true
            // where the id is visible. For example, known ids {12, 13, 5} with only 5 visible give
            // [false, false, true].
            bool[] checkStates = new bool[AllKnownDataItemIds.Count];
            foreach (int pid in AllKnownDataItemIds)
            {
                checkStates[i++] = VisibleDataItems.Contains(pid);
            }

            // This calls the bool[] overload, unlike the SelectablePid list overload used when the
            // user picks PIDs.
            this.customPidsListAdaptor.ChangeCustomPidList(checkStates);
        }

        /// <summary>
        /// Determines if the data item is always retrieved
        /// </summary>
        /// <param name="dataItem">
        /// Data Item to check if always retrieved
        /// </param>
        /// <returns>
        /// Return true if the data item is always retrieved, false otherwise.
        /// </returns>
        public override bool IsAlwaysRetrieved(int dataItem)
        {
            // DataItemsData must be a PidsDataAdaptor; otherwise this call throws.
            PidsDataAdaptor dataAdaptor = this.m_dataItemsData as PidsDataAdaptor;
            return dataAdaptor.IsAlwaysRetrieved(dataItem);
        }

        /// <summary>
        /// Resets the change custom list interrupt.
        /// </summary>
        public void ResetChangeCustomListInterrupt()
        {
            this.customPidsListAdaptor.ResetChangeCustomListInterrupt();
        }

        /// <summary>
        /// Ask the DataItemData to customise its contents - override
        /// default sorting behaviour
        /// </summary>
        public override void CustomiseListItems()
        {
            // DataItemsData must be a PidsDataAdaptor here as well.
            PidsDataAdaptor dataAdaptor = this.m_dataItemsData as PidsDataAdaptor;
            dataAdaptor.CustomiseDataListItems();
        }
    }
}
