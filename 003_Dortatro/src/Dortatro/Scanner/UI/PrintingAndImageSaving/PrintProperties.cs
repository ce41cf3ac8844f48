using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.PrintingAndImageSaving
{
  partial class PrintProperties : InterruptableModalDialog
  {
    #region Constructor

    public PrintProperties(string defaultPrinter)
    {
      InitializeComponent();

      // With no printers, Print is disabled and SelectedPrinter returns null.
      if (PrinterSettings.InstalledPrinters.Count == 0)
      {
        this.m_printButton.Enabled = false;
      }
      else
      {
        foreach (string printerName in PrinterSettings.InstalledPrinters)
        {
          this.m_installedPrintersComboBox.Items.Add(printerName);

          // Exact, case-sensitive match. A null or unknown default leaves nothing selected.
          if (defaultPrinter == printerName)
          {
            this.m_installedPrintersComboBox.SelectedIndex = this.m_installedPrintersComboBox.Items.IndexOf(defaultPrinter);
          }
        }
      }
    }

    #endregion Constructor - End

    #region FitToPage

    /// <summary>
    /// This is the property that tells whether the
    /// printing results should fit in the page or not
    /// </summary>
    public Boolean FitToPage
    {
      get { return this.m_fitToPageCheckBox.Checked; }
    }

    #endregion FitToPage - End

    #region PrinterName
    /// <summary>
    /// This is the property that gets the
    /// printer name
    /// </summary>
    public String SelectedPrinter
    {
      // Null when no printer is selected.
      get { return this.m_installedPrintersComboBox.SelectedItem as string; }
    }
    #endregion PrinterName - End
  }
}
