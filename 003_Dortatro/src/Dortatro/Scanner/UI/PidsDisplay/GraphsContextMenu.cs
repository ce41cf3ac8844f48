/*
 * Builds the right-click menu for graphs and routes each entry to the controller: one opens the
 * properties of the graph the menu was opened on, the other the properties all graphs share.
 */
using System;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    /// <summary>
    /// The context menu of a Pid graph: the graph's own properties and the shared graph
    /// properties.
    /// </summary>
    internal class GraphsContextMenu : ContextMenuStrip
    {
        private readonly PidsDataDisplayController controller;

        public GraphsContextMenu(PidsDataDisplayController controller)
        {
            this.controller = controller;
            Items.Add(Resources.Properties, Resources.DataItemPropertiesImage, OnGraphPropertiesClick);
            Items.Add(Resources.GeneralGraphProperties, null, OnSharedGraphPropertiesClick);
        }

        private void OnGraphPropertiesClick(object sender, EventArgs e)
        {
            // SourceControl is the control that opened the menu; anything other than a graph with
            // a data source is ignored.
            ScannerAppGraph graph = SourceControl as ScannerAppGraph;
            if (graph != null && graph.DataSource != null)
            {
                controller.ShowGraphPropertiesDialog(graph.DataSource.DataSourceId);
            }
        }

        private void OnSharedGraphPropertiesClick(object sender, EventArgs e)
        {
            controller.ShowSharedGraphPropertiesDialog();
        }
    }
}
