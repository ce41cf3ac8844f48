using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using DortaTro.Scanner.Graphs.SimpleClient;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    /// <summary>
    /// Pids graph properties
    /// </summary>
    internal class PidsGraphProperties : DataItemGraphProperties
    {
        /// <summary>
        /// This is the data source adaptor for the item. Markers follow its positions, and dragging
        /// a marker writes back into it, so the two stay linked in both directions.
        /// </summary>
        private ITrigger trigger;

        /// <summary>
        /// For the high trigger value.
        /// </summary>
        private SimpleGraphMarker highTriggerMarker;

        /// <summary>
        /// For the low trigger value.
        /// </summary>
        private SimpleGraphMarker lowTriggerMarker;

        /// <summary>
        /// Initializes a new instance of the PidsGraphProperties class.
        /// </summary>
        /// <param name="displaySystem">Display system.</param>
        /// <param name="dataItemId">Data item identifier.</param>
        public PidsGraphProperties(PidsDataDisplaySystem displaySystem, int dataItemId)
            : base(displaySystem, dataItemId)
        {
            PidsGraphDataSourceAdaptor dataSource = 
                displaySystem.GetDataSourceFor(dataItemId);
            this.trigger = dataSource;
            this.trigger.PropertyChanged +=
                new PropertyChangedEventHandler(Trigger_PropertyChanged);

            // Creating the markers reads the trigger positions, so the trigger must be assigned
            // first.
            this.CreateTriggerMarkers();
        }

        /// <summary>
        /// Special handling for high and low trigger properties.
        /// </summary>
        /// <param name="sender">Trigger instance.</param>
        /// <param name="e">Event args describing property that changed.</param>
        private void Trigger_PropertyChanged(
            object sender, 
            PropertyChangedEventArgs e)
        {
            // Handle three cases:
            // 1. Trigger active changed.
            // 2. Low trigger changed.
            // 3. High trigger changed.
            switch (e.PropertyName)
            {
                case "IsTriggerActive":
                    this.OnIsTriggerActiveChanged();
                    break;
                case "LowTriggerPosition":
                    // Other property names are ignored. Only a change to the active flag affects
                    // visibility.
                    this.lowTriggerMarker.Position = this.trigger.LowTriggerPosition;
                    break;
                case "HighTriggerPosition":
                    this.highTriggerMarker.Position = this.trigger.HighTriggerPosition;
                    break;
            }
        }

        /// <summary>
        /// Special handling for IsActive property change.
        /// </summary>
        private void OnIsTriggerActiveChanged()
        {
            if (this.trigger.IsTriggerActive)
            {
                // Trigger has just become active.
                // 1. Reveal the markers.
                this.ShowTriggerMarkers();
            }
            else
            {
                // Trigger has been set not active.
                this.HideTriggerMarkers();
            }
        }

        /// <summary>
        /// Creates the trigger high and low markers.
        /// </summary>
        private void CreateTriggerMarkers()
        {
            // High and low markers
            this.highTriggerMarker = new SimpleGraphMarker(
                GraphPropertiesOptions.TriggerHighSetting,
                MarkerOrientation.Horizontal,
                this.trigger.HighTriggerPosition,
                Color.Red);
            // Only dragging moves a marker; a click on the plot leaves it where it is.
            this.highTriggerMarker.MovesOnClick = false;
            this.highTriggerMarker.Draggable = true;
            this.highTriggerMarker.PropertyChanged += 
                new PropertyChangedEventHandler(HighTriggerMarker_PropertyChanged);

            this.lowTriggerMarker = new SimpleGraphMarker(
                GraphPropertiesOptions.TriggerLowSetting,
                MarkerOrientation.Horizontal,
                this.trigger.LowTriggerPosition,
                Color.Blue);
            this.lowTriggerMarker.MovesOnClick = false;
            this.lowTriggerMarker.Draggable = true;
            this.lowTriggerMarker.PropertyChanged += 
                new PropertyChangedEventHandler(LowTriggerMarker_PropertyChanged);

            // Markers start visible only if the trigger is already active; otherwise they stay
            // hidden and appear when IsTriggerActive next changes to true.
            this.OnIsTriggerActiveChanged();

            // Add markers to the list. The UI will internally watch that list
            // for changes and display or hide its internal markers as required.
            this.PlotMarkers.Add(this.highTriggerMarker);
            // Markers are added to PlotMarkers after being hidden, so they are never shown before
            // the trigger is active.
            this.PlotMarkers.Add(this.lowTriggerMarker);
        }

        /// <summary>
        /// Remove trigger markers if trigger position has been set
        /// </summary>
        public void RemoveTriggerMarkers()
        {
            // Hide current trigger markers
            if (this.trigger.IsTriggerPositionSet)
            {
                // Nothing happens when no position has been set.
                this.HideTriggerMarkers();

                // Reset the trigger position and active status
                this.trigger.IsTriggerPositionSet = false;
                // The position flag is cleared first, so the next activation reseeds both markers
                // from the axis limits.
                this.trigger.IsTriggerActive = false;
            }
        }

        /// <summary>
        /// Called when the high trigger marker changes position on the graph display
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void HighTriggerMarker_PropertyChanged(object sender,
                PropertyChangedEventArgs e)
        {
            // Has the position changed?
            if (e.PropertyName == "Position")
            {
                // Tell the trigger
                this.trigger.HighTriggerPosition = this.highTriggerMarker.Position;
            }
        }

        /// <summary>
        /// Called when the low trigger marker changes position on the graph display
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void LowTriggerMarker_PropertyChanged(object sender,
                PropertyChangedEventArgs e)
        {
            // Has the position changed?
            if (e.PropertyName == "Position")
            {
                // Tell the trigger
                this.trigger.LowTriggerPosition = this.lowTriggerMarker.Position;
            }
        }

        /// <summary>
        /// Displays the trigger markers.
        /// </summary>
        private void ShowTriggerMarkers()
        {
            // Positions are seeded only on the first activation. Later activations keep the
            // positions the user dragged.
            if (!this.trigger.IsTriggerPositionSet)
            {
                this.trigger.IsTriggerPositionSet = true;

                // Set the high/low positions to the limits of the current axis range
                this.trigger.HighTriggerPosition = this.YAxisRange.Maximum;
                this.trigger.LowTriggerPosition = this.YAxisRange.Minimum;
            }

            // Make trigger markers visible
            this.highTriggerMarker.Visible = true;
            this.lowTriggerMarker.Visible = true;
        }

        /// <summary>
        /// Hides the trigger markers.
        /// </summary>
        private void HideTriggerMarkers()
        {
            this.highTriggerMarker.Visible = false;
            this.lowTriggerMarker.Visible = false;
        }

        /// <summary>
        /// The axis scale must be made large enough to fit the trigger markers.
        /// </summary>
        public override AxisRange YAxisRange
        {
            get
            {
                // The range only ever grows to fit the markers and is changed only while the
                // trigger is active. For example, with a base of 0–100, a low of -20 gives
                // -20–100, and a high of 150 gives 0–150.
                AxisRange baseRange = base.YAxisRange;
                if (this.trigger.IsTriggerActive)
                {
                    if(this.trigger.LowTriggerPosition < baseRange.Minimum)
                    {
                        baseRange = new AxisRange(
                                            this.trigger.LowTriggerPosition, 
                                            baseRange.Maximum);
                    }

                    // Enlarge base range to fit trigger markers.
                    if (this.trigger.HighTriggerPosition > baseRange.Maximum)
                    {
                        baseRange = new AxisRange(
                                            baseRange.Minimum,
                                            this.trigger.HighTriggerPosition);
                    }
                }

                return baseRange;
            }
        }
    }
}
