/*
 * Attaches handlers to the scanner's events and to the events of its adaptors. Each handler writes
 * a line to a text log and most also pass readable text to an optional breadcrumb recorder. The
 * log file is opened on the first write, in a "log" folder beside the executable. Close only
 * closes the file; the handlers stay attached. If an event arrives after Close, the next write
 * opens a new file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Codes;
using DortaTro.Scanner.Bridge.LegacyDisplay;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.Bridge.Messages;
using DortaTro.Scanner.Bridge.VinSummary;
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Module;

namespace DortaTro.Scanner.UI
{
	/// <summary>
	/// Writes a raw dump of all state machine events to a log file.
	/// </summary>
	internal class BreadcrumbListener
	{
		/// <summary>
		/// Null until the first write succeeds in opening a file, and null again after Close or
		/// after a failed open.
		/// </summary>
		private StreamWriter logFile;
		/// <summary>
		/// May be null; every use checks it first.
		/// </summary>
		private IBreadcrumbRecorder breadcrumbRecorder;

		/// <summary>
		/// Connects this log file to the stream of events coming from the state machine.
		/// </summary>
		internal BreadcrumbListener(ScannerBridgeAdaptor scanner, IBreadcrumbRecorder breadcrumbRecorder)
		{
			this.breadcrumbRecorder = breadcrumbRecorder;

			// Handlers are attached only here, and no method of this class removes them.
			scanner.EnteringStateMachine += Scanner_EnteringStateMachine;
			scanner.InitialiseTroubleshooterUI += Scanner_InitialiseTroubleshooterUI;
			scanner.LeavingStateMachine += Scanner_LeavingStateMachine;
			scanner.LoadingDatabaseFinished += Scanner_LoadingDatabaseFinished;
			scanner.LoadingDatabaseStarted += Scanner_LoadingDatabaseStarted;
			scanner.MenuAdaptor.MenuAvailable += MenuAdaptor_MenuAvailable;
			scanner.MenuAdaptor.MenuSelected += MenuAdaptor_MenuSelected;
			scanner.MessageAdaptor.MessageAvailable += MessageAdaptor_MessageAvailable;
			scanner.ProgressAdaptor.Started += ProgressAdaptor_Started;
			scanner.ProgressAdaptor.Updated += ProgressAdaptor_Updated;
			scanner.ProgressAdaptor.Ended += ProgressAdaptor_Ended;
			scanner.ScannerHardwareDisconnected += Scanner_ScannerHardwareDisconnected;
			scanner.BusyNotificationAdaptor.Started += BusyNotificationAdaptor_Started;
			scanner.BusyNotificationAdaptor.Updated += BusyNotificationAdaptor_Updated;
			scanner.BusyNotificationAdaptor.Ended += BusyNotificationAdaptor_Ended;
			scanner.CodeListAdaptor.CodeListAvailable += CodeListAdaptor_CodeListAvailable;
			scanner.LCDAdaptor.LCDChanged += LCDAdaptor_LCDChanged;
			scanner.VINSummaryAdaptor.VINSummaryAvailable += VINSummaryAdaptor_VINSummaryAvailable;
			scanner.VINSummaryAdaptor.VehicleConfirmed += VINSummaryAdaptor_VehicleConfirmed;
		}

		/// <summary>
		/// Does nothing without a recorder. Handlers call it next to Log so the recorder gets
		/// descriptive text while the file gets the handler-named line.
		/// </summary>
		internal void AddTrace(string trace)
		{
			if (this.breadcrumbRecorder != null)
				this.breadcrumbRecorder.AddBreadcrumbInformation(trace);
		}

		private void VINSummaryAdaptor_VehicleConfirmed(object sender, VehicleConfirmedEventArgs e)
		{
			Log(e.VehicleDetails);
			AddTrace("Vehicle confirmed: " + e.VehicleDetails);
		}

		private void VINSummaryAdaptor_VINSummaryAvailable(object sender, VINSummaryAvailableEventArgs e)
		{
			Log(e.VINSummary.Make + " " + e.VINSummary.SummaryType + " " + e.VINSummary.VIN + " " + e.VINSummary.VINLabels);
		}

		private void LCDAdaptor_LCDChanged(object sender, LCDChangedEventArgs e)
		{
		}

		private void CodeListAdaptor_CodeListAvailable(object sender, CodeListAvailableEventArgs e)
		{
			// Only new lists with at least one item are recorded. That keeps StartNewCodeBatch to
			// one call per new non-empty list, and a repeated or empty list leaves no trace.
			if (e.IsNewList)
			{
				if (e.CodeList.CodeListItems.Count > 0)
				{
					Log(e.CodeList.Title);
					if (this.breadcrumbRecorder != null)
						this.breadcrumbRecorder.StartNewCodeBatch(e.CodeList.Title);
					AddTrace("Code List begin for: " + e.CodeList.Title);
					foreach (Bridge.Codes.CodeListItem codeListItem in e.CodeList.CodeListItems)
					{
						string s = "Code: " + codeListItem.CodeNumber;
						string description = string.Empty;
						// Example: for code 301 with attribute values "Random misfire", "" and
						// "Detected", the empty value is skipped. s becomes "Code: 301 Desc:
						// Random misfire Desc: Detected" and description becomes "Random misfire
						// Detected " with a trailing space.
						foreach (Bridge.Codes.CodeListAttribute codeListAttribData in codeListItem.CodeListAttributeList)
						{
							if (codeListAttribData.AttributeValue != null && codeListAttribData.AttributeValue.Length > 0)
							{
								s += " Desc: " + codeListAttribData.AttributeValue;
								description += codeListAttribData.AttributeValue + " ";
							}
						}
						Log("\t" + s);
						if (this.breadcrumbRecorder != null)
							this.breadcrumbRecorder.AddCode(codeListItem.CodeNumber.ToString(), description);
						AddTrace(s);
					}
					AddTrace("Code List end");
				}
			}
		}

		private void BusyNotificationAdaptor_Ended(object sender, EventArgs e)
		{
			Log();
			AddTrace("Busy Notifier ended");
		}

		private void BusyNotificationAdaptor_Updated(object sender, BusyNotificationUpdatedEventArgs e)
		{
			Log(e.SupplementalInformation);
		}

		private void BusyNotificationAdaptor_Started(object sender, Bridge.Messages.TaskStartedEventArgs e)
		{
			// Enum.GetName returns null for a value the enum does not define, and string
			// concatenation treats that null as empty.
			Log(e.Task.Title + " " + e.Task.WaitMessage + " " + Enum.GetName(typeof(TaskType), e.Task.TaskType) + " Continue? " + e.Task.CanContinue + " Abort? " + e.Task.CanAbort);
			AddTrace("Busy Notifier started. Title: " + e.Task.Title + ". "
					+ "Message: " + e.Task.WaitMessage + " Type: " + Enum.GetName(typeof(TaskType), e.Task.TaskType) + ". "
					+ "Actions Available: Continue? " + e.Task.CanContinue + " - Abort? " + e.Task.CanAbort);
		}

		private void Scanner_ScannerHardwareDisconnected(object sender, EventArgs e)
		{
			Log("Scan Tool Disconnnected");
			AddTrace("Scan Tool Disconnnected");
		}

		private void ProgressAdaptor_Ended(object sender, EventArgs e)
		{
			Log();
			AddTrace("Progress Notifier ended");
		}

		private void ProgressAdaptor_Updated(object sender, ProgressUpdatedEventArgs e)
		{
			Log(e.SupplementalInformation + " " + e.PercentComplete);
		}

		private void ProgressAdaptor_Started(object sender, Bridge.Messages.TaskStartedEventArgs e)
		{
			Log(e.Task.Title + " " + e.Task.WaitMessage + " " + Enum.GetName(typeof(TaskType), e.Task.TaskType)
				+ " Continue? " + e.Task.CanContinue + " Abort? " + e.Task.CanAbort);
			AddTrace("Progess Notifier started. Title: " + e.Task.Title + ". "
				+ "Message: " + e.Task.WaitMessage + " Type: " + Enum.GetName(typeof(TaskType), e.Task.TaskType) + ". "
				+ "Actions Available: Continue? " + e.Task.CanContinue + " - Abort? " + e.Task.CanAbort);
		}

		private void MessageAdaptor_MessageAvailable(object sender, MessageAvailableEventArgs e)
		{
			Log(e.Message.Title + " " + e.Message.Text);
			AddTrace("Display message: " + e.Message.Title + " - " + e.Message.Text);
		}

		private void MenuAdaptor_MenuSelected(object sender, MenuSelectedEventArgs e)
		{
			Log(e.SelectedItem.OptionDescription + " " + e.SelectedItem.VINMask);
			AddTrace("Menu selected item: " + e.SelectedItem.OptionDescription + " " + e.SelectedItem.VINMask);
		}

		private void MenuAdaptor_MenuAvailable(object sender, MenuAvailableEventArgs e)
		{
			Log(e.Menu.Title);
			string items = "[";
			foreach (Bridge.Menus.MenuItem item in e.Menu.MenuItems)
			{
				Log("\t" + item.OptionDescription + " " + item.VINMask);
				// Example: item "A" with mask "1G" and item "B" with no mask give "[A (1G), B, ]";
				// the final separator stays before the closing bracket.
				items += item.OptionDescription + (item.VINMask != null && item.VINMask.Length > 0 ? " (" + item.VINMask + "), " : ", ");
			}
			items += "]";
			AddTrace("Menu available: " + e.Menu.Title + " " + items);
		}

		private void Scanner_LoadingDatabaseStarted(object sender, DatabaseLoadingEventArgs e)
		{
			Log();
			AddTrace("Loading database started: " + e.DatabaseFilename);
		}

		private void Scanner_LoadingDatabaseFinished(object sender, EventArgs e)
		{
			Log();
			AddTrace("Loading database finished");
		}

		private void Scanner_InitialiseTroubleshooterUI(object sender, EventArgs e)
		{
			Log();
			AddTrace("Initialise troubleshooter");
		}

		private void Scanner_LeavingStateMachine(object sender, StateMachineEntryExitEventArgs e)
		{
			Log(e.StateMachineName);
			AddTrace("Leaving state machince: " + e.StateMachineName);
		}

		private void Scanner_EnteringStateMachine(object sender, StateMachineEntryExitEventArgs e)
		{
			Log(e.StateMachineName);
			AddTrace("Entering state machince: " + e.StateMachineName);
		}


		private void Log()
		{
            // Frame 1 is the method that called this overload, the event handler, so its name
            // becomes the bracketed tag. These overloads must be called directly from the handler,
            // or the tag names the intermediate method instead.
            StackTrace st = new StackTrace();
			string callingMethod = st.GetFrame(1).GetMethod().Name;
			Log(callingMethod, string.Empty);
		}

		private void Log(string text)
		{
            StackTrace st = new StackTrace();
			string callingMethod = st.GetFrame(1).GetMethod().Name;
			Log(callingMethod, text);
		}

		/// <summary>
		/// Takes the tag explicitly, so both stack-trace overloads end here and the file handling
		/// lives in one place.
		/// </summary>
		private void Log(string callingMethod, string text)
		{
			if (!Enabled)
				return;

			// A failed open leaves logFile null, so the next call tries again, and this line is
			// not written.
			if (logFile == null)
			{
				string assemblyLocation = Path.GetDirectoryName(Application.ExecutablePath);
				string dirName = Path.Combine(assemblyLocation, "log");
				try
				{
					Directory.CreateDirectory(dirName);
					// "hh" is the 12-hour hour and the pattern has no AM/PM marker, so the name
					// holds the year, month, day, 12-hour hour and minute.
					logFile = new StreamWriter(dirName + @"\log" + DateTime.Now.ToString("yyyyMMdd_hhmm") + ".txt");
				}
				catch (Exception)
				{
					logFile = null;
				}
			}

			if (logFile != null)
			{
				try
				{
					logFile.WriteLine(DateTime.Now + " [" + callingMethod + "] " + text);
					// Flushing after every line puts each entry on disk even if Close is never
					// called.
					logFile.Flush();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Constant true, so every call writes whenever a file could be opened.
		/// </summary>
		private bool Enabled
		{
			get { return true; }
		}

		/// <summary>
		/// Resetting logFile to null means a later event opens a new file with a new timestamp
		/// instead of writing to the closed writer.
		/// </summary>
		internal void Close()
		{
			if (logFile != null)
			{
				logFile.Close();
				logFile = null;
			}
		}
	}
}
