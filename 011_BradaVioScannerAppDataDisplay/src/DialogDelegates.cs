/*
 * Delegate signatures matching the static ShowItemSelectionDialog and ShowPropertiesDialog
 * methods, so either dialog can be passed as a delegate value.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BradaVio.ScannerApp.DataDisplay
{
    public delegate DialogResult ShowItemSelectionDialogDelegate(IWin32Window parentForm, string dialogTitle,
        Icon dialogIcon, List<CheckedDataItem> items, bool forceSelectAtLeastOne);

    public delegate DialogResult ShowPropertiesDialogDelegate(IWin32Window parentForm,
        DataDisplaySystem displaySystem, int dataItemId);
}
