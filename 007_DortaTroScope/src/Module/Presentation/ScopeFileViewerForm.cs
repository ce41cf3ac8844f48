/*
 * Restores the window from Settings1 when it is built and saves the window state back when it
 * closes, around a ScopeController whose control the caller adds. On close, the controller is
 * closed and its control removed before the window state is saved. The handler then unhooks
 * itself, so it runs only once.
 */
using System.Windows.Forms;
using Dortatro.TALTANOR.Scope;

namespace Dortatro.Scope.Module.Presentation
{
    public class ScopeFileViewerForm : Form
    {
        #region Private data

        /// <summary>
        /// Set by the constructor and cleared on close, so a later closing pass skips the
        /// controller shutdown.
        /// </summary>
        private ScopeController m_controller;
        private System.ComponentModel.IContainer components;

        #endregion Private data

        #region Constructors

        public ScopeFileViewerForm(ScopeController controller)
        {
            m_controller = controller;

            InitializeComponent();
            // Manual placement lets the saved Location set in SetFormState take effect instead of
            // a default position.
            StartPosition = FormStartPosition.Manual;

            SetFormState();

            MinimumSize = new System.Drawing.Size(640, 480);
            Icon = Dortatro.Scope.Module.Presentation.Properties.Resource.TitleBar_LabScope;

            FormClosing += ScopeViewer_FormClosing;
        }

        private void SetFormState()
        {
            // When maximized, the saved bounds are skipped, so the form opens maximized over its
            // default size.
            if (Settings1.Default.IsMaximized)
            {
                WindowState = FormWindowState.Maximized;
                return;
            }

            this.Size = Settings1.Default.LastFormState.Size;
            this.Location = Settings1.Default.LastFormState.Location;
        }


        protected void ScopeViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form f = sender as Form;
            FormClosing -= this.ScopeViewer_FormClosing;

            if (m_controller != null)
            {
                m_controller.Close();
                this.Controls.Remove(m_controller.Control);
                this.m_controller = null;
            }

            if (f != null)
            {
                Settings1.Default.IsMaximized = f.WindowState == FormWindowState.Maximized;

                // For a minimized window, RestoreBounds keeps the size and position it had before
                // minimizing, so those are stored rather than the minimized placement.
                Settings1.Default.LastFormState = f.WindowState == FormWindowState.Minimized ? f.RestoreBounds : f.DesktopBounds;
                Settings1.Default.Save();
            }
        }

        #endregion Constructors

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Protected methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ScopeFileViewer";
        }

        #endregion Windows Form Designer generated code
    }
}
