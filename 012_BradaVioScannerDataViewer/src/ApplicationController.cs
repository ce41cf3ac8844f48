/*
 * Drives a file viewer on top of the inherited display controller. Initialise tries to register
 * the viewer's file extensions, runs the base setup and then limits the display system to
 * log-file-viewer functions. Run (for the first command-line argument) and OpenFile (for a chosen
 * file) both go through LoadDataFile. LoadDataFile resets the display state, picks a loader by
 * extension and hands its result to the shared StaticDisplayData. It then moves to the last sample
 * and raises DataFileLoaded. The rest prints a control or chosen graphs, and copies graph colours
 * and view options to and from the application settings.
 */
using System;
using System.Windows.Forms;
using System.IO;

using BradaVio.ScannerApp.DataDisplay.Graphing;
using BradaVio.ScannerApp.DataDisplay.SimpleClient;
using BradaVio.Interfaces;
using BradaVio.Interfaces.Module;
using BradaVio.ScannerApp;
using BradaVio.ScannerApp.DataDisplay;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;
using BradaVio.ScannerDataViewer.DataLoaders;
using BradaVio.ScannerDataViewer.Printing;

namespace BradaVio.ScannerDataViewer
{
    class ApplicationController : DataDisplayController
    {
        /// <summary>
        /// Raised after a file of a recognised type has been read and the display moved to it; not
        /// raised when the file is missing or its extension is unknown.
        /// </summary>
        public event EventHandler DataFileLoaded;

        #region DataDisplayController Overrides

        /// <summary>
        /// Associations are tried before the base initialisation; afterwards the display system is
        /// limited to the log-file-viewer functionality set.
        /// </summary>
        public override void Initialise()
        {
            MakeFileAssociations();
            base.Initialise();

            DataDisplaySystem.AvailableFunctionality = AvailableFunctionality.LogFileViewer;
        }

        private static void MakeFileAssociations()
        {
            try
            {
                // If any Register call throws UnauthorizedAccessException, the extensions after it
                // are not tried; other exception types still propagate to the caller.
                FileTypeAssociator.Register(".spm");
                FileTypeAssociator.Register(".spp");
                FileTypeAssociator.Register(".scm");
                FileTypeAssociator.Register(".scs");
                FileTypeAssociator.Register(".scp");
                FileTypeAssociator.Register(".pids");
            }
            catch (UnauthorizedAccessException)
            {
                // The application has been installed in a location that regular users
                // can't update the registry.  Create associations during installation
                // instead.
            }
        }

        protected override DataDisplaySystem CreateDisplaySystem()
        {
            // Every cast to ViewerDataDisplaySystem in this class depends on the display system
            // being created here.
            return new ViewerDataDisplaySystem();
        }
        #endregion // DataDisplayController Overrides

        public void Run()
        {
            // GetCommandLineArgs puts the program path at index 0, so args[1] is the first real
            // argument; later arguments are ignored, and with none the viewer starts empty.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                LoadDataFile(args[1]);
            }
        }

        private void LoadDataFile(string fileName)
        {
            // A missing file gets a message from CheckFileExists and leaves the current data and
            // display as they were.
            if (!CheckFileExists(fileName))
                return;

            // The finally block restores the normal cursor on every path, including the
            // unknown-extension return and any exception from a loader.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Graph properties, playback position and markers from the previous file are reset
                // before loading, so break markers added by LoadScmFile do not build up across
                // files.
                DataDisplaySystem.ClearGraphsProperties();
                DataDisplaySystem.ResetPlaybackOnLoad();
                (DataDisplaySystem as ViewerDataDisplaySystem).ClearAllMarkers();

                // Matching ignores case because of ToUpper: "DATA.Spm" yields ".SPM" and reaches
                // LoadSpmFile.
                switch (Path.GetExtension(fileName).ToUpper())
                {
                    case ".SPP":
                    case ".SPM":
                        LoadSpmFile(fileName);
                        break;

                    case ".SCM":
                    case ".SCS":
                    case ".SCP":
                        LoadScmFile(fileName);
                        break;

                    case ".PIDS":
                        LoadPidsFile(fileName);
                        break;

                    // An unknown extension shows an error and returns before the display is
                    // repositioned or DataFileLoaded is raised.
                    default:
                        UIBase.MessageBoxProvider.ShowMessageBox("The " + Application.ProductName.ToString() + " cannot read \"" + Path.GetExtension(fileName) + "\" files.", Application.ProductName.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                }

                // Moves to the last sample: with 500 samples the current sample becomes 499 and
                // the display interval is set to 499 too; with one sample or none the interval
                // keeps its old value.
                DataDisplaySystem.CurrentSampleNumber = DataSource.SampleCount - 1;
                if (DataSource.SampleCount > 1)
                {
                    DataDisplaySystem.DataDisplayInterval = DataSource.SampleCount - 1;
                }

                OnDataFileLoaded();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private static bool CheckFileExists(string fileName)
        {
            bool exists = File.Exists(fileName);
            if (!exists)
                UIBase.MessageBoxProvider.ShowMessageBox("The application cannot find the file \"" + fileName + "\".",
                    "Error Opening File",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            return exists;
        }

        /// <summary>
        /// Each Load helper builds a new loader for the file and passes its result to AssignDataTo
        /// on the existing StaticDisplayData rather than replacing DataSource.
        /// </summary>
        private void LoadPidsFile(string fileName)
        {
            PidsDataLoader loader = new PidsDataLoader();
            (DataSource as StaticDisplayData).AssignDataTo(loader.Load(fileName));
        }

        /// <summary>
        /// Besides the samples, this format can carry a trigger position and break positions, which
        /// become markers on the display system.
        /// </summary>
        private void LoadScmFile(string fileName)
        {
            ScmDataLoader loader = new ScmDataLoader();
            (DataSource as StaticDisplayData).AssignDataTo(loader.Load(fileName));

            // The trigger and break positions are known only once the file has been read.
            if (loader.TriggerIsValid)
            {
                (DataDisplaySystem as ViewerDataDisplaySystem).SetTriggerFiredPosition(loader.TriggerSampleNumber);
            }

            // One break marker is added for each index the loader reports; an empty list adds
            // none.
            foreach (int sampleIndex in loader.BreakLineSampleIndexes)
                (DataDisplaySystem as ViewerDataDisplaySystem).AddBreakInDataMarker(sampleIndex);
        }

        private void LoadSpmFile(string fileName)
        {
            SpmDataLoader loader = new SpmDataLoader();
            (DataSource as StaticDisplayData).AssignDataTo(loader.Load(fileName));
        }

        /// <summary>
        /// The null check skips raising the event when nothing has subscribed.
        /// </summary>
        protected virtual void OnDataFileLoaded()
        {
            if (DataFileLoaded != null) DataFileLoaded(this, EventArgs.Empty);
        }

        public void OpenFile()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Open File - " + Application.ProductName.ToString();
            // The filter patterns must stay in step with the switch in LoadDataFile; the last
            // entry allows any file, and an unsupported extension is then rejected there with a
            // message.
            dlg.Filter = "All viewable files (*.SPM,*.SPP,*.SCM,*.SCS,*.SCP,*.pids)|*.SPM;*.SPP;*.SCM;*.SCS;*.SCP;*.pids|Ethos data files (*.SPM,*.SPP)|*.SPM;*.SPP|Modis/Solus Scanner data files (*.SCM,*.SCS,*.SCP)|*.SCM;*.SCS;*.SCP|BradaVio Scanner data files (*.pids)|*.pids|All files (*.*)|*.*";
            // Cancelling the dialog loads nothing.
            if (dlg.ShowDialog() == DialogResult.OK)
                LoadDataFile(dlg.FileName);
        }

        public void PrintControl(Control control)
        {
            // The finally block turns printing colours off again even if printing throws, so the
            // screen goes back to its normal colours.
            try
            {
                (DataDisplaySystem as ViewerDataDisplaySystem).UsePrintingColors = true;
                // Update makes the control handle pending paint requests now, before the page
                // renderer is built from it.
                control.Update();
                ControlPageRenderer ctrl = new ControlPageRenderer(control);
                PrintController printer = new PrintController();
                printer.AddPageRenderer(ctrl);
                printer.Print();
            }
            finally
            {
                (DataDisplaySystem as ViewerDataDisplaySystem).UsePrintingColors = false;
            }
        }

        /// <summary>
        /// Shows the graph chooser, then fills pages with the chosen graphs in list order and
        /// either previews or prints them.
        /// </summary>
        public void PrintGraphs(Control parentControl, bool printPreview)
        {
            Printing.DataItemChooserDialog dlg = new DataItemChooserDialog();
            dlg.Initialise(DataDisplaySystem);
            dlg.GraphsPerPage = Properties.Settings.Default.GraphsPerPage;

            if (dlg.ShowDialog(parentControl) == DialogResult.OK)
            {
                // Graphs per page is stored only when the user confirms; a font change is saved
                // separately by the dialog itself.
                Properties.Settings.Default.GraphsPerPage = dlg.GraphsPerPage;
                Properties.Settings.Default.Save();

                string title = DataDisplaySystem.DataSource.GetDataSetAttribute("Title");
                PrintController printer = new PrintController();
                GraphPageRenderer currentPage = new GraphPageRenderer(dlg.GraphsPerPage, DataDisplaySystem as ViewerDataDisplaySystem);
                foreach (IGraphDataSource dataSource in dlg.SelectedItems)
                {
                    string graphTitle = dataSource.DataSourceName + " - " + title;
                    // Each chosen item is cast to GraphDataSourceAdaptor to get the id under which
                    // its graph properties are kept.
                    int graphId = (dataSource as GraphDataSourceAdaptor).DataSourceId;
                    GraphRenderer graphRenderer = new GraphRenderer(DataDisplaySystem.GetGraphPropertiesFor(graphId), dataSource, Properties.Settings.Default.GraphPrintingFont);
                    currentPage.AddGraph(graphTitle, graphRenderer);

                    // A full page is queued and a fresh one started: with 5 graphs at 2 per page,
                    // pages are queued after the 2nd and 4th graph.
                    if (currentPage.GraphsOnPage == dlg.GraphsPerPage)
                    {
                        printer.AddPageRenderer(currentPage);
                        currentPage = new GraphPageRenderer(dlg.GraphsPerPage, DataDisplaySystem as ViewerDataDisplaySystem);
                    }
                }

                // Queues the last, partly filled page; in the 5-graph example this third page
                // holds one graph.
                if (currentPage.GraphsOnPage > 0)
                    printer.AddPageRenderer(currentPage);

                if (printPreview)
                    printer.PrintPreview();
                else
                    printer.Print();
            }
        }

        /// <summary>
        /// The six colour keys here must match those in SaveSettings so that a saved colour comes
        /// back to the same graph element.
        /// </summary>
        public void LoadSettings()
        {
            DataDisplaySystem.SharedGraphProperties.SetColor("Cursor", Properties.Settings.Default.GraphCursorColor);
            DataDisplaySystem.SharedGraphProperties.SetColor("Graph Background", Properties.Settings.Default.GraphBackgroundColor);
            DataDisplaySystem.SharedGraphProperties.SetColor("Plot", Properties.Settings.Default.GraphPlotColor);
            DataDisplaySystem.SharedGraphProperties.SetColor("Axes", Properties.Settings.Default.GraphAxesColor);
            DataDisplaySystem.SharedGraphProperties.SetColor("Grid Lines", Properties.Settings.Default.GraphGridLinesColor);
            DataDisplaySystem.SharedGraphProperties.SetColor("Trigger Fired Marker", Properties.Settings.Default.GraphTriggerFiredMarkerColor);
            DataDisplaySystem.DataViewMode = Properties.Settings.Default.ViewMode;
            DataDisplaySystem.NumberOfGraphs = Properties.Settings.Default.NumberOfGraphs;
            DataDisplaySystem.SharedGraphProperties.DisplayGrid = Properties.Settings.Default.GraphsShowGrid;
        }

        public void SaveSettings()
        {
            Properties.Settings.Default.GraphCursorColor = DataDisplaySystem.SharedGraphProperties.GetColor("Cursor");
            Properties.Settings.Default.GraphBackgroundColor = DataDisplaySystem.SharedGraphProperties.GetColor("Graph Background");
            Properties.Settings.Default.GraphPlotColor = DataDisplaySystem.SharedGraphProperties.GetColor("Plot");
            Properties.Settings.Default.GraphAxesColor = DataDisplaySystem.SharedGraphProperties.GetColor("Axes");
            Properties.Settings.Default.GraphGridLinesColor = DataDisplaySystem.SharedGraphProperties.GetColor("Grid Lines");
            Properties.Settings.Default.GraphTriggerFiredMarkerColor = DataDisplaySystem.SharedGraphProperties.GetColor("Trigger Fired Marker");
            Properties.Settings.Default.ViewMode = DataDisplaySystem.DataViewMode;
            Properties.Settings.Default.NumberOfGraphs = DataDisplaySystem.NumberOfGraphs;
            Properties.Settings.Default.GraphsShowGrid = DataDisplaySystem.SharedGraphProperties.DisplayGrid;

            // Save writes the user-scoped settings out; without it the values set above would last
            // only for this run.
            Properties.Settings.Default.Save();
        }
    }
}
