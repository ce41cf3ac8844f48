/*
 * Collects VIN summary data pushed through the event sink and puts it to the user.
 * CreateVINSummaryInfo must create the summary before the sink adds labels, the make or
 * question-and-answer items. ShowVINSummary raises VINSummaryAvailable through the base class's
 * InterrogateUser, then reads the response field, which SetResponse sets before calling
 * SetResponseComplete, and returns it as an integer. A Yes answer also raises VehicleConfirmed
 * with the given vehicle details.
 */
using System;

namespace DortaTro.Scanner.Bridge.VinSummary
{
    public class VINSummaryAdaptor : UserInterrogator
    {
        public event EventHandler<VINSummaryAvailableEventArgs> VINSummaryAvailable;

        public event EventHandler<VehicleConfirmedEventArgs> VehicleConfirmed;

        internal void SetupEventSinkHandlers(ref BradaVio.Interfaces.ActionSelectionSMK.IAssmkEventSink eventSink)
        {
            eventSink.AddDataToVINSummary = this.AddDataToVINSummary;
            eventSink.ShowVINSummary = this.ShowVINSummary;
            eventSink.AddDataToVINSummaryItem = this.AddDataToVINSummaryItem;
            eventSink.RemoveDataFromVINSummaryItem = RemoveDataFromVINSummaryItem;
        }

        public void CreateVINSummaryInfo()
        {
            vinSummary = new VINSummary();
        }

        private void OnVehicleConfirmed(string vehicleDetails)
        {
            if (VehicleConfirmed != null)
                VehicleConfirmed(this, new VehicleConfirmedEventArgs(vehicleDetails));
        }
        
        protected void OnVINSummaryAvailable(object sender, VINSummaryAvailableEventArgs e)
        {
            InterrogateUser(VINSummaryAvailable, e);
            if (e.Interrupted)
            {
                // An interrupted interrogation overrides any stored answer with Shutdown, which
                // ShowVINSummary returns as 2.
                response = VINSummaryResponse.Shutdown;
            }
        }

        public void SetResponse(VINSummaryResponse response, string vehicleDetails)
        {
            if (response == VINSummaryResponse.Yes)
            {
                // VehicleConfirmed fires before the response is stored and completion is
                // signalled.
                OnVehicleConfirmed(vehicleDetails);
            }

            this.response = response;
            SetResponseComplete();
        }

        private void AddDataToVINSummary(string vinLabels, string make)
        {
            vinSummary.VINLabels = vinLabels;
            vinSummary.Make = make;
        }

        private int ShowVINSummary(int summaryType)
        {
            vinSummary.SummaryType = summaryType;
            OnVINSummaryAvailable(this, new VINSummaryAvailableEventArgs(vinSummary));
            if (response == VINSummaryResponse.No)
            {
                // this item has to be removed because when any other key was pressed, it says no.
                vinSummary.PopSummaryItem(); 
            }

            // With No as 0, Yes as 1 and Shutdown as 2, the returned integer matches
            // VINSummaryResponse.
            return (int)response;
        }

        private void AddDataToVINSummaryItem(string question, string answer, string vinLetters, string vinInfo)
        {
            VINSummaryItem eachItem = new VINSummaryItem(question, answer, vinLetters, vinInfo);
            vinSummary.VINSummaryItems.Add(eachItem);
        }

        private void RemoveDataFromVINSummaryItem()
        {
            vinSummary.PopSummaryItem();
        }

        VINSummaryResponse response;
        VINSummary vinSummary;
    }
}
