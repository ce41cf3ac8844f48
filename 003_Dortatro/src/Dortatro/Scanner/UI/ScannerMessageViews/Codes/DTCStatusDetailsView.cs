/*
 * Shows the status details of one diagnostic trouble code as a two-column list of status type and
 * state, under a group header made from the code and its description. Initialise must run before
 * anything else: it stores the adaptor, subscribes to its details event and builds the two lookup
 * tables that turn enum values into display strings. Each DTCStatusDetailsAvailable event clears
 * and rebuilds the list. The No toolbar button asks the adaptor to close the details, and column
 * widths follow the list view's size.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using DortaTro.Scanner.Bridge.DTCs;
using DortaTro.Scanner.Properties;
using DortaTro.Scanner.Bridge;
using Microsoft.Win32;

namespace DortaTro.Scanner.UI.ScannerMessageViews.Codes
{
  partial class DTCStatusDetailsView : BaseWorkspaceControl
  {
    /// <summary>
    /// Set only in Initialise; OnNoButtonClicked dereferences it, so clicking No before Initialise
    /// throws.
    /// </summary>
    private DTCStatusAdaptor dtcStatusAdaptor;
    /// <summary>
    /// Maps each status type to its row label; a type missing here makes the event handler throw
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<DTCStatusType, string> dtcStatusTypeStringsDictionary;
    private Dictionary<DTCStatusState, string> dtcStatusStateStringsDictionary;

    #region Constructor

    public DTCStatusDetailsView()
    {
      InitializeComponent();

      // No is the only active button here; Yes is blanked and disabled below.
      NoToolStripButton.Click += OnNoButtonClicked;
      YesToolStripButton.Text = string.Empty;
      YesToolStripButton.Enabled = false;
    }

    #endregion ConstructorEnd

    #region Initialise

    /// <summary>
    /// This method initialises the dtcStatusdatailsview and its relevant adaptors
    /// </summary>
    /// <param name="dtcStatusAdaptor"></param>
    public void Initialise(DTCStatusAdaptor dtcStatusAdaptor)
    {
      this.dtcStatusAdaptor = dtcStatusAdaptor;
      this.dtcStatusAdaptor.DTCStatusDetailsAvailable += OnDTCStatusDetailsAvailable;
      // The tables are built after subscribing, but both happen before this method returns.
      SetupDisplayStrings();
    }

    /// <summary>
    /// This method stores the corresponding code definition for each enum type. The enum type or 
    /// the actual code is available from the input DTCStatusTypes & DTCStatusStates.
    /// This definition is later used in filling the list view
    /// </summary>
    private void SetupDisplayStrings()
    {
      // Dictionary.Add throws on a duplicate key, so each enum value may appear only once per
      // table.
      dtcStatusTypeStringsDictionary = new Dictionary<DTCStatusType, string>();
      dtcStatusTypeStringsDictionary.Add(DTCStatusType.History, Resources.History);
      dtcStatusTypeStringsDictionary.Add(DTCStatusType.LastTest, Resources.LastTest);
      dtcStatusTypeStringsDictionary.Add(DTCStatusType.MIL, Resources.MILOrServiceRequired);
      dtcStatusTypeStringsDictionary.Add(DTCStatusType.SinceClear, Resources.SinceClear);
      dtcStatusTypeStringsDictionary.Add(DTCStatusType.ThisIgnitionCycle, Resources.ThisIgnitionCycle);

      dtcStatusStateStringsDictionary = new Dictionary<DTCStatusState, string>();
      dtcStatusStateStringsDictionary.Add(DTCStatusState.NotRun, Resources.NotRun);
      dtcStatusStateStringsDictionary.Add(DTCStatusState.Failed, Resources.Failed);
      dtcStatusStateStringsDictionary.Add(DTCStatusState.Interupted, Resources.Interupted);
      dtcStatusStateStringsDictionary.Add(DTCStatusState.Passed, Resources.Passed);
      dtcStatusStateStringsDictionary.Add(DTCStatusState.RanAndFailed, Resources.RanAndFailed);
      dtcStatusStateStringsDictionary.Add(DTCStatusState.Yes, Resources.Yes);
      dtcStatusStateStringsDictionary.Add(DTCStatusState.No, Resources.No);
    }
    #endregion InitialiseEnd

    #region OnDTCStatusDetailsAvailable

    void OnDTCStatusDetailsAvailable(object sender, DTCStatusDetailsAvailableEventArgs e)
    {
      // For example, code text "P0300" and description "Misfire" give the header "P0300   -
      // Misfire".
      string DTCStatusHeaderString = e.DTCStatusDetails.DTCText + "   -   " + e.DTCStatusDetails.DTCDescription;
      // Groups[0] is the single group created in InitializeComponent.
      m_dtcStatusDetailsListView.Groups[0].Header = DTCStatusHeaderString;

      // Items and columns are both cleared so that repeated events don't accumulate rows or extra
      // columns.
      m_dtcStatusDetailsListView.Items.Clear();
      m_dtcStatusDetailsListView.Columns.Clear();
      m_dtcStatusDetailsListView.View = View.Details;
      ColumnHeader columnHeader = new ColumnHeader();
      // Two columns each take half the client width; the SizeChanged handler keeps that split.
      columnHeader.Width = m_dtcStatusDetailsListView.ClientRectangle.Width / 2;
      m_dtcStatusDetailsListView.Columns.Add(columnHeader);
      columnHeader = new ColumnHeader();
      columnHeader.Width = m_dtcStatusDetailsListView.ClientRectangle.Width / 2;
      m_dtcStatusDetailsListView.Columns.Add(columnHeader);

      // Only good for versions below 5.1
      // XP OS version is 5.1
      if ((Environment.OSVersion.Version.Major < 5) ||
         ((Environment.OSVersion.Version.Major == 5) && (Environment.OSVersion.Version.Minor < 1)))
      {
        // On these older systems the header and a blank spacer row are also added as ordinary
        // items, ahead of the grouped rows.
        ListViewItem newTitleItem = new ListViewItem(DTCStatusHeaderString);
        m_dtcStatusDetailsListView.Items.Add(newTitleItem);
        newTitleItem = new ListViewItem(string.Empty);
        m_dtcStatusDetailsListView.Items.Add(newTitleItem);
      }

      // Rows appear in the enumeration order of the details dictionary's keys.
      foreach (DTCStatusType dtcStatusType in e.DTCStatusDetails.DTCStatusDictionary.Keys)
      {
        ListViewItem newItem =
          new ListViewItem(dtcStatusTypeStringsDictionary[dtcStatusType]);

        // The state is looked up through the details dictionary and then turned into text; a state
        // missing from the string table throws.
        newItem.SubItems.Add(dtcStatusStateStringsDictionary[e.DTCStatusDetails.DTCStatusDictionary[dtcStatusType]]);
        // Putting each row in the group places it under the code header.
        newItem.Group = m_dtcStatusDetailsListView.Groups[0];
        m_dtcStatusDetailsListView.Items.Add(newItem);
      }// foreach - End
    }

    #endregion OnDTCStatusDetailsAvailableEnd

    #region OnNoButtonClicked

    private void OnNoButtonClicked(object sender, EventArgs e)
    {
      dtcStatusAdaptor.CloseShowDTCDetails();
    }

    #endregion OnNoButtonClickedEnd

    #region DTCStatusDetailsListViewOnSizeChanged

    private void DTCStatusDetailsListViewOnSizeChanged(object sender, EventArgs e)
    {
      foreach (ColumnHeader columnHeader in m_dtcStatusDetailsListView.Columns)
      {
        // Integer division drops any odd pixel; a width of 305 gives two columns of 152.
        columnHeader.Width = m_dtcStatusDetailsListView.ClientRectangle.Width / 2;
      }
    }
    #endregion

  }// class DTCStatusDetailsView  - End
}
