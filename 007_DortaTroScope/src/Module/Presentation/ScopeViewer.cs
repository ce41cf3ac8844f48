/*
 * Shows a component-test scope in its own form, sized like a parent control, with the
 * ScopeController's control filling it. The host drives it through IScopeViewerForm. LoadSettings
 * activates the controller, applies the settings and starts the viewer, and activation and
 * meter-state changes are passed to the presentation. Closing deactivates and closes the
 * controller. On Win32NT with a major version below 6, the frame of a non-top-level window with a
 * control box is painted over by hand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Presentation;
using DortaTro.Interfaces.DaqDisplay;
using Dortatro.Scope.Module.Presentation.Properties;
using System.Runtime.InteropServices;

namespace Dortatro.Scope.Module.Presentation
{
	public class ScopeViewer : Form, IScopeViewerForm
	{
		#region Private data
		[DllImport("User32.dll")]
		static extern IntPtr GetWindowDC(IntPtr hwnd);

		[DllImport("user32.dll")]
		static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
		private ScopeController m_controller;
		private bool m_withHardware;
		private System.ComponentModel.IContainer components;
		#endregion Private data

		#region Constructors

		public ScopeViewer(Control parent, IScopeHardware scopeHardware) 
		{
			InitializeComponent();
			this.Icon = Resource.TitleBar_LabScope;
			m_controller = new ScopeController(ScopeInstanceType.ScopeInstanceType_ComponentTestScope, null, scopeHardware);
			// Without hardware, LoadSettings does nothing.
			m_withHardware = (scopeHardware != null);

			this.Controls.Add(m_controller.Control);
			m_controller.Control.Dock = System.Windows.Forms.DockStyle.Fill;
			m_controller.Initialize();

			FormClosing += new FormClosingEventHandler(ScopeViewer_FormClosing);
			
			// parent must not be null, and its Tag must hold a boxed int, or the cast below
			// throws.
			this.Size = new Size(parent.Size.Width, parent.Size.Height);
			
			int theContextKey =(int)parent.Tag;
			m_controller.SetContextKey(theContextKey);
		}

		#endregion Constructors

		#region IScopeViewerForm Members

		public Form Form
		{
			get { return this; }
		}

		public void LoadSettings(Dictionary<string, string> settings)
		{
			if(m_withHardware && m_controller != null && m_controller.ScopeBusinessViewer != null)
			{
				// Any failure in activation, loading or starting is logged and not rethrown.
				try
				{
					m_controller.ModuleActivated(true);
					m_controller.ScopeBusinessViewer.LoadSettings(settings);
					m_controller.ScopeBusinessViewer.Start();
				}
				catch(Exception ex)
				{
					Logging.Error("Error Message: ", ex);
				}
			}
		}

		protected void ScopeViewer_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				m_controller.ModuleActivated(false);
				
				m_controller.Close();
				
				// A new delegate for the same method and instance compares equal, so this removes
				// the handler added in the constructor. An exception from Close skips this step,
				// and closing is never cancelled.
				FormClosing -= new FormClosingEventHandler(ScopeViewer_FormClosing);
			}
			catch (Exception ex)
			{
			   Logging.Error("Error Message: ", ex);
			}
		}

		#endregion IScopeViewerForm Members

		#region Protected methods

		protected override void WndProc(ref Message m)
		{
			// The base handler runs first, so the custom painting for message 0x85 lands on top of
			// what the system drew.
			base.WndProc(ref m);
			bool checkIt = ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major < 6));
			if (m.Msg == 0x85 & checkIt)
			{
				IntPtr dc = GetWindowDC(m.HWnd);
				try
				{
				if (((int)dc != 0) && this.ControlBox && (!this.TopLevel))
				{
					Graphics g = Graphics.FromHdc(dc);
					
					using (SolidBrush textBrush = new SolidBrush(SystemColors.ActiveCaption))
					{
						using (Pen textPen = new Pen(SystemColors.ActiveCaption, 5))
						{
							using (var textFont = new Font("Arial", 13, FontStyle.Bold, GraphicsUnit.Pixel))
							{
								int width = this.Width;
								int height = this.Height;

								int currentWidth = ClientSize.Width;
								int currentHeight = ClientSize.Height;

								int rMargin = (width - currentWidth) / 2;
								int lMargin = 75;

								// Example: an 816x500 window with an 800x461 client area gives
								// rMargin (816-800)/2 = 8 and botMargin 39-8-2 = 29. The bar then
								// fills (2,2,741,29), and the text box starts at (8,16).
								int botMargin = (height - currentHeight) - rMargin - 2;

								g.FillRectangle(textBrush, new Rectangle(2, 2, width - lMargin, botMargin));
								g.DrawString(this.Text, textFont, Brushes.White, new Rectangle(rMargin, rMargin * 2, width - lMargin, botMargin));
								g.DrawRectangle(textPen, new Rectangle(0, 2, width, height));
								g.Flush();
							}
						}
					}
				}
				}
				finally
				{
					// The window DC is released in finally, even when drawing throws.
					if (dc != IntPtr.Zero)
					{
						ReleaseDC(m.HWnd, dc);
					}
				}
			}
		}

		#endregion Protected methods

		#region Public overrides

		public void ActiveModuleChanged(bool activate)
		{
			m_controller.ScopePresentation.ScopeController_OnActivationStatusChange(activate);
		}

		public void MeterStateChanged(MeterState meterState)
		{
			m_controller.ScopePresentation.MeterStateChanged(meterState);
		}

		#endregion Public overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Scope Viewer";
        }
        #endregion Windows Form Designer generated code
    }
}
