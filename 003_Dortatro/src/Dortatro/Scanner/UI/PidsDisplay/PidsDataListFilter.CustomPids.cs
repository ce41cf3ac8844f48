using System.Collections.Generic;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay;
using DortaTro.Scanner.Bridge.Pids;
using DortaTro.Scanner.Properties;
using DortaTro.Scanner.UI.PidsDisplay.Dialogs;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    internal partial class PidsDataListFilter
    {
        /// <summary>
        /// Lets the user choose which of the engine's Pids to read; the choice goes back to the
        /// engine. Cancel leaves the engine's list as it was.
        /// </summary>
        private void DisplayCustomPidsDialog(List<SelectablePid> customPidList)
        {
            List<CheckedDataItem> items = new List<CheckedDataItem>();
            foreach (SelectablePid pid in customPidList)
            {
                items.Add(new CheckedDataItem(pid.PidId, pid.Name, pid.Selected, false));
            }
            CheckedDataItemListDialog dialog = new CheckedDataItemListDialog(items, true);
            dialog.Text = Resources.EditList;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < customPidList.Count; i++)
                {
                    customPidList[i].Selected = items[i].Checked;
                }
                ChangeCustomPidList(customPidList);
            }
        }
    }
}
