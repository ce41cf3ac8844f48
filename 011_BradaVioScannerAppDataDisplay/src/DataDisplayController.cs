/*
 * Coordinates a DisplayData source and a DataDisplaySystem. Initialise builds both through
 * overridable factories, data source first so the display-system setter can pass it on, and sets
 * up a 250 ms playback timer. The display system's recording or playback state starts or stops
 * that timer and resumes or pauses data reading; while recording, the current sample follows the
 * newest one, and during playback it advances and wraps. Zooming steps the graph interval through
 * a 1-2-5 series, a dialog edits the visible data items, the view switches between that custom
 * list and the complete list, and exiting runs a cancellable sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay.Dialogs;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay
{
    public class DataDisplayController : IDisposable 
    {
        public event CancelEventHandler ExitingDataDisplay;
        public event EventHandler ExitedDataDisplay;
        public event EventHandler BufferCleared;

        /// <summary>
        /// The dialogs are reached through replaceable delegates; EditDataItemList does nothing if
        /// ShowItemSelectionDialog is null.
        /// </summary>
        public ShowItemSelectionDialogDelegate ShowItemSelectionDialog = 
            new ShowItemSelectionDialogDelegate(ItemSelectionDialog.ShowItemSelectionDialog);
        public ShowPropertiesDialogDelegate ShowPropertiesDialog =
            new ShowPropertiesDialogDelegate(PropertiesDialog.ShowPropertiesDialog);

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread; SetRecordingOrPlaybackState lets
        /// it run only in the PlaybackData state.
        /// </summary>
        private Timer m_dataPlaybackTimer = new Timer();
        private DataDisplaySystem m_displaySystem;
        private DisplayData m_dataSource;
        /// <summary>
        /// True after SwitchToCompleteList, false once a custom list is set or restored; decides
        /// whether SwitchToCompleteList saves the visible items first.
        /// </summary>
        private bool m_showingCompleteList;

        public DisplayData DataSource
        {
            get
            {
                return m_dataSource;
            }

            protected set
            {
                this.m_dataSource = value;
                this.m_dataSource.SampleCountChanged += new EventHandler(m_dataSource_SampleCountChanged);
                this.m_dataSource.DataListItemsChanged += new EventHandler(m_dataSource_DataListItemsChanged);

                // During Initialise the display system doesn't exist yet, so its setter passes
                // this source on when it is assigned.
                if(m_displaySystem != null)
                {
                    m_displaySystem.DataSource = m_dataSource;
                }
            }
        }

        public DataDisplaySystem DataDisplaySystem
        { 
            get
            {
                return m_displaySystem;
            }

            protected set
            {
                // A null value is ignored and the current display system is kept.
                if(value != null)
                {
                    this.m_displaySystem = value;
                    m_displaySystem.PropertyChanged += new PropertyChangedEventHandler(m_displaySystem_PropertyChanged);
                    // Passes on the data source assigned earlier, which is why Initialise sets
                    // DataSource first.
                    m_displaySystem.DataSource = m_dataSource;
                }
            }
        }

        protected virtual DisplayData CreateDisplayData()
        {
            return new StaticDisplayData();
        }

        protected virtual DataDisplaySystem CreateDisplaySystem()
        {
            return new DataDisplaySystem();
        }

        public virtual void Initialise()
        {
            this.DataSource = CreateDisplayData();
            this.DataDisplaySystem = CreateDisplaySystem();

            m_dataPlaybackTimer.Enabled = false;
            // A 250 ms tick advances playback by four samples per second.
            m_dataPlaybackTimer.Interval = 250;
            m_dataPlaybackTimer.Tick += new EventHandler(m_dataPlaybackTimer_Elapsed);
        }

        void m_displaySystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "RecordOrPlaybackState")
            {
                SetRecordingOrPlaybackState();
            }
        }

        void m_dataSource_SampleCountChanged(object sender, EventArgs e)
        {
            // Only while recording does the current sample follow the newest one, SampleCount - 1;
            // during playback the timer moves it instead.
            if(m_displaySystem.RecordOrPlaybackState == RecordOrPlaybackState.RecordingData)
            {
                SetCurrentSampleNumber(m_dataSource.SampleCount - 1);
            }
        }

        void m_dataPlaybackTimer_Elapsed(object sender, EventArgs e)
        {
                int next = m_displaySystem.CurrentSampleNumber + 1;
                // At or past the last sample, playback pauses and wraps to the first: with 10
                // samples, a tick at sample 9 pauses and moves to 0, while a tick at 5 moves to 6.
                if(m_displaySystem.CurrentSampleNumber >= m_displaySystem.DataSource.SampleCount - 1)
                {
                    m_displaySystem.RecordOrPlaybackState = RecordOrPlaybackState.PlaybackDataPaused;
                    next = 0;
                }

                SetCurrentSampleNumber(next);
        }

        public void ClearBuffer()
        {
            m_dataSource.ClearCollectedSamples();
            OnBufferCleared();
        }

        protected void OnBufferCleared()
        {
            if(this.BufferCleared != null)
            {
                BufferCleared.Invoke(this, EventArgs.Empty);
            }
        }

        private void SetRecordingOrPlaybackState()
        {
            if(m_displaySystem.RecordOrPlaybackState == RecordOrPlaybackState.PlaybackData)
            {
                m_dataPlaybackTimer.Start();
            }
            else
            {
                m_dataPlaybackTimer.Stop();
            }

            // Only the two recording states change data reading; the playback states leave the
            // source as it is.
            switch(m_displaySystem.RecordOrPlaybackState)
            {
                case RecordOrPlaybackState.RecordingData:
                    m_displaySystem.DataSource.ResumeReadingData();
                    break;

                case RecordOrPlaybackState.RecordingDataPaused:
                    m_displaySystem.DataSource.PauseReadingData();
                    break;
            }                
        }

        public void ExitDataItemsDisplay()
        {
            CancelEventArgs e = new CancelEventArgs();
            FireExitingDataItemDisplay(e);

            // Any ExitingDataDisplay handler can set Cancel to stop the exit before anything
            // changes.
            if(e.Cancel) return;

            if(m_dataSource.DataType == DisplayDataType.Live)
            {
                m_dataSource.StopReadingData();
            }

            // The state is reset to RecordingData before the settings are saved and the filter
            // cleared; ExitedDataDisplay is raised only after all of this.
            m_displaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingData;
            m_displaySystem.SaveUserSettings();
            m_displaySystem.DataListFilter.Clear();

            FireExitedDataItemDisplay();
        }

        protected virtual void FireExitingDataItemDisplay(CancelEventArgs e)
        {
            if(ExitingDataDisplay != null)
            {
                ExitingDataDisplay(this, e);
            }
        }

        protected virtual void FireExitedDataItemDisplay()
        {
            if(ExitedDataDisplay != null)
            {
                ExitedDataDisplay(this, EventArgs.Empty);
            }
        }

        public void ZoomIn()
        {
            // The interval is truncated to an integer, then split into a leading digit and a power
            // of ten: 500 gives number 5 and scale 100.
            int number = (int)m_displaySystem.SharedGraphProperties.DisplayRange.Interval;
            int scale = 1;

            while(number >= 10)
            {
                number /= 10;
                scale *= 10;
            }

            // Steps down the 1-2-5 series: 500 becomes 200, 200 becomes 100, 100 becomes 50
            // through scale / 2, and 7 becomes 5.
            if(number < 2)
            {
                number = Math.Max(1, scale / 2);
            }
            else if(number == 2)
            {
                number = scale;
            }
            else if(number <= 5)
            {
                number = 2 * scale;
            }
            else
            {
                number = 5 * scale;
            }

            // Never below 5: an interval of 5 would step to 2 and is held at 5, and 10 steps to 5.
            m_displaySystem.DataDisplayInterval = Math.Max(5, number);
        }

        public void ZoomOut()
        {
            int number = (int)m_displaySystem.SharedGraphProperties.DisplayRange.Interval;
            int scale = 1;

            while(number >= 10)
            {
                number /= 10;
                scale *= 10;
            }

            // Steps up the 1-2-5 series with no upper limit: 1 becomes 2, 3 becomes 5, 5 becomes
            // 10, 20 becomes 50; an interval below 1 truncates to 0 and becomes 2.
            if(number < 2)
            {
                number = scale * 2;
            }
            else if(number < 5)
            {
                number = scale * 5;
            }
            else
            {
                number = scale * 10;
            }

            m_displaySystem.DataDisplayInterval = number;
        }

        private void SetCurrentSampleNumber(int sampleNumber)
        {
            m_displaySystem.CurrentSampleNumber = sampleNumber;
        }

        public void EditDataItemList(IWin32Window parentForm)
        {
            List<CheckedDataItem> checkedDataItems = new List<CheckedDataItem>();
            // Offers every known item, with its current visibility as the check state and its
            // always-retrieved flag.
            foreach(int dataItemId in m_displaySystem.DataListFilter.AllKnownDataItemIds)
            {
                CheckedDataItem cdi = new CheckedDataItem(dataItemId,
                    m_dataSource.GetDataItemName(dataItemId), 
                    m_displaySystem.DataListFilter.IsDataItemVisible(dataItemId), 
                    m_displaySystem.DataListFilter.IsAlwaysRetrieved(dataItemId));
                checkedDataItems.Add(cdi);

            }

            if(ShowItemSelectionDialog != null)
            {
                DialogResult result = ShowItemSelectionDialog(parentForm, "Visible Data Items", 
                    Properties.Resources.EditListIcon, checkedDataItems, true);

                // After OK, the Checked values of these same CheckedDataItem objects decide the
                // new list; any other result leaves the filter unchanged.
                if(result == DialogResult.OK)
                {
                    List<int> newDataItems = new List<int>();
                    foreach(CheckedDataItem cdi in checkedDataItems)
                    {
                        if(cdi.Checked)
                        {
                            newDataItems.Add(cdi.DataItemId);
                        }
                    }

                    // The checked ids become both the visible items and the saved custom list, and
                    // then the filter is told to apply them.
                    m_displaySystem.DataListFilter.VisibleDataItems = newDataItems;
                    m_displaySystem.CustomDataListItems = newDataItems;
                    m_displaySystem.DataListFilter.CustomiseListItems();
                    m_showingCompleteList = false;
                }
            }
        }

        public void SwitchToCompleteList()
        {
            if(m_displaySystem.CustomDataListItems != null)
            {
                // When the custom list is showing, saves the current visible items as the custom
                // list first, so SwitchToCustomList can restore them.
                if(!m_showingCompleteList)
                {
                    m_displaySystem.CustomDataListItems = m_displaySystem.DataListFilter.VisibleDataItems;
                }
                // Shows every known item; does nothing until a custom list exists, which
                // EditDataItemList creates.
                m_displaySystem.DataListFilter.VisibleDataItems = m_displaySystem.DataListFilter.AllKnownDataItemIds;
                m_displaySystem.DataListFilter.CustomiseListItems();
                m_showingCompleteList = true;
            }
        }

        public void SwitchToCustomList()
        {
            // Restores the saved custom list; without one, the current list stays as it is.
            if(m_displaySystem.CustomDataListItems != null)
            {
                m_displaySystem.DataListFilter.VisibleDataItems = m_displaySystem.CustomDataListItems;
                m_displaySystem.DataListFilter.CustomiseListItems();
                m_showingCompleteList = false;
            }
        }

        void m_dataSource_DataListItemsChanged(object sender, EventArgs e)
        {
        }

        public void Dispose()
        {
            m_dataPlaybackTimer.Dispose();
        }

    }
}
