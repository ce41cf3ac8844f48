using System.Drawing;
using BradaVio.ScannerApp.DataDisplay.Controls;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    /// <summary>
    /// A row of the Pid list: shows in the alarm colour while its alarm is enabled and the value
    /// is not the first of its options (for example "On").
    /// </summary>
    internal class PidsDataListViewItem : DataListViewItem
    {
        private PidsDataDisplaySystem displaySystem;

        public override void Initialise(BradaVio.ScannerApp.DataDisplay.DataDisplaySystem displaySystem, int dataItemId)
        {
            this.displaySystem = displaySystem as PidsDataDisplaySystem;
            base.Initialise(displaySystem, dataItemId);
        }

        public override void UpdateValue()
        {
            base.UpdateValue();
            if (displaySystem == null)
            {
                return;
            }
            PidsGraphDataSourceAdaptor dataSource = displaySystem.GetDataSourceFor(DataItemId);
            bool alarm = false;
            if (dataSource != null && dataSource.AlarmEnabled && displaySystem.DataSource.SampleCount > 0)
            {
                double value = displaySystem.DataSource.GetSampleValue(DataItemId, displaySystem.CurrentSampleNumber);
                alarm = !double.IsNaN(value) && value != 0;
            }
            ForeColor = alarm ? Color.Red : Color.Empty;
        }
    }
}
