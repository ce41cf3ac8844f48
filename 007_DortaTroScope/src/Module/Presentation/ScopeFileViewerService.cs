/*
 * Opens supported scope data files in their own viewer window. GetScopeForm builds a
 * ScopeFileViewerForm around a data-viewer ScopeController and shows a modeless notice while the
 * controller loads the file, then closes the notice. If loading fails, it shows an error, closes
 * the controller and returns null. ShowFile displays the form only when one came back. Extension
 * checks ignore case.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using TALTANOR.Viewer.Interface;
using Dortatro.Scope.Hardware.Interface;
using System.IO;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Module.Presentation
{
	public class ScopeFileViewerService : IFileViewerService
	{
		/// <summary>
		/// Matching lowers both sides, so ".vss" and ".VSS" both count as supported.
		/// </summary>
		public static readonly String[] supportedFileExtensions = { ".VSS",
                                                                    ".VSM",
                                                                    ".LSS",
                                                                    ".LSM",
                                                                    ".LSP",
                                                                    ".ISS",
                                                                    ".ISM",
                                                                    ".ISP",
                                                                    ".MMS",
                                                                    ".MMM",
                                                                    ".MMP" };

        public ReadOnlyCollection<String> SupportedFileExtensions
        {
            // Each call builds a new list, so callers get a read-only wrapper over a copy rather
            // than over this array.
            get { return supportedFileExtensions.ToList().AsReadOnly(); }
		}
		public void ShowFile(string filePath)
		{
			ScopeFileViewerForm scopeForm = GetScopeForm(filePath);
			if (scopeForm != null)
			{
				scopeForm.Show();
			}
		}
		public ScopeFileViewerForm GetScopeForm(string filePath)
		{
			ScopeFileViewerForm scopeForm = null;

			// A null or empty path returns null without creating a controller or form.
			if (!String.IsNullOrEmpty(filePath))
			{

				string fileName = GetFileName(filePath);

				ScopeController scopeController = new ScopeController(ScopeInstanceType.ScopeInstanceType_ScopeDataViewer, null, null);
				scopeForm = new ScopeFileViewerForm(scopeController);
				scopeForm.Text += " - " + fileName;
				scopeForm.Controls.Add(scopeController.Control);
				scopeController.Control.Dock = System.Windows.Forms.DockStyle.Fill;
				scopeController.Initialize();

				ScopeMessageBox scopeMesssageBox = new ScopeMessageBox();

				scopeMesssageBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				// The notice is modeless, so OpenFile runs while it is on screen. It is closed on
				// both the success and the failure path.
				scopeMesssageBox.ShowModeless(scopeForm, Dortatro.Scope.Module.Presentation.Properties.Resource.OpeningDataMessage, Dortatro.Scope.Module.Presentation.Properties.Resource.OpeningDataTitle, System.Windows.Forms.MessageBoxIcon.Information);


				if (!scopeController.OpenFile(filePath))
				{
					ScopeMessageBox scopeErrorMesssageBox = new ScopeMessageBox();

					// The error box is shown with a null owner, not the form that is being
					// dropped.
					scopeErrorMesssageBox.Show(null, Dortatro.Scope.Module.Presentation.Properties.Resource.OpenFileErrorMessage, Dortatro.Scope.Module.Presentation.Properties.Resource.ErrorMessageTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					scopeMesssageBox.Close();
					scopeMesssageBox = null;
					scopeController.Close();
					scopeForm.Controls.Remove(scopeController.Control);
					scopeController = null;
					return null;
				}
				scopeMesssageBox.Close();
			}
			return scopeForm;
		}

		private string GetFileName(string filePath)
		{
			string fileName = String.Empty;
			FileInfo file = new FileInfo(filePath);
			if (file != null)
			{
				string name = file.Name;
				if (IsFileExtensionSupported(file))
				{
                    // Example: "C:\logs\Run1.VSS" gives "Run1.vss", so the title reads
                    // "ScopeFileViewer - Run1.vss". An unsupported extension leaves the name
                    // empty, and the title ends in " - ".
                    fileName = Path.GetFileNameWithoutExtension(name) + file.Extension.ToLower();
				}
			}
			return fileName;
		}
		public static bool IsFileExtensionSupported(FileInfo fileInfo)
		{
			if (fileInfo != null)
			{
				return supportedFileExtensions.Any(x => x.ToLower() == fileInfo.Extension.ToLower());
			}
			// Null input throws ArgumentNullException rather than returning false.
			throw new ArgumentNullException();
		}
	}
}
