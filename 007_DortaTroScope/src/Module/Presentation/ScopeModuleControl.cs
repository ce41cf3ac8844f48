/*
 * Hosts a presets page and a Labscope scope page stacked in one docked container, and switches
 * which one is in front. Initialize builds both lazily on the first Menu read or ModuleActivated
 * call. It wires the preset controller to the scope controller's viewer, file and presentation
 * commands, and hooks the preset control's event that swaps the pages. ContextKey must be set
 * before that first call, because it is copied in then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Presentation;
using DortaTro.Interfaces.PeripheralManager;
using Dortatro.Scope.Presentation.Interfaces;


namespace Dortatro.Scope.Module.Presentation
{
	public class ScopeModuleControl : UserControl
	{
		#region Private data
		private ScopeController m_scopeController;
		private IPresetPresentation m_presetController;
		private IScopeHardware scopeHardware = null;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Constructors

		public ScopeModuleControl(IScopeHardware theScopeHardware)
		{
			scopeHardware = theScopeHardware;
			InitializeComponent();
			// This controller is dropped on the first Initialize call, which rebuilds it together
			// with the preset controller.
			m_scopeController = new ScopeController(scopeHardware);
			this.CreateControl();
		}
		#endregion

		#region Properties

		public MenuStrip Menu
		{
			get
			{
				Initialize(ContextKey);
				MenuStrip retVal = null;
				if (m_scopeController != null)
				{
					retVal = m_scopeController.Menu;
				}
				return retVal;
			}
		}

		#endregion
		#region Public methods

		public void HostClosing()
		{
			// ModuleActivated also runs Initialize, so closing a host that never showed the module
			// still builds both controllers before closing them.
			ModuleActivated(false);
			if (m_scopeController != null)
			{
				m_scopeController.Close();
			}
		}
		public void ModuleActivated(bool isActivated)
		{
			Initialize(ContextKey);
			if (m_scopeController != null)
			{
				m_scopeController.ModuleActivated(isActivated);
			}
		}

		#endregion
		#region Protected methods

		protected void PresetsPage_ChangeToScope(bool goneToScopeControl, string displayValue)
        {
			if ((m_presetController != null) && (m_scopeController != null))
			{
				if (goneToScopeControl)
				{
					m_presetController.Control.SendToBack();
					m_scopeController.Control.BringToFront();
					// An empty displayValue keeps the current breadcrumb trail. Null is not equal
					// to String.Empty, so a null value is assigned.
					if (displayValue != String.Empty)
					{
						m_scopeController.ScopePresentation.CurrentBreadcrumbTrail = displayValue;
					}
				}
				else
				{
					m_scopeController.Control.SendToBack();
					m_presetController.Control.BringToFront();
				}
			}
			// Refresh runs even when either controller is missing.
			Refresh();
        }

		protected void Initialize(int contextKey)
		{
			// With no preset controller yet, any existing scope controller, such as the
			// constructor's, is dropped so both are created as a matching pair. Once both exist,
			// later calls do nothing.
			if (m_presetController == null && m_scopeController != null)
				m_scopeController = null;

			
			if (m_presetController == null && m_scopeController == null)
			{
				m_presetController = new PresetControl();
				m_scopeController = new ScopeController(ScopeInstanceType.ScopeInstanceType_Labscope, m_presetController, scopeHardware);
				m_presetController.ScopeBusinessViewer = m_scopeController.ScopeBusinessViewer;
				m_presetController.ScopeBusinessFileCommands = m_scopeController.ScopeBusinessFileCommands;
				m_presetController.ScopePresentationCommands = m_scopeController.ScopePresentation.ScopePresentationCommands;
				// The preset controller takes this.ContextKey while the scope controller takes the
				// argument; every call in this class passes ContextKey, so the two match.
				m_presetController.CommandBarContextKey = this.ContextKey;

				m_scopeController.SetContextKey(contextKey);

				m_scopeController.BreadcrumbTrailManager = m_presetController.BreadcrumbTrailManager;

				// Both controls fill the same container, so z-order alone decides which page
				// shows. The fixed Location and Size are replaced by the Fill docking.
				m_pageControl.Controls.Add(m_presetController.Control);
				m_presetController.Control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
				m_presetController.Control.Dock = System.Windows.Forms.DockStyle.Fill;
				m_presetController.Control.Location = new System.Drawing.Point(0, 0);
				m_presetController.Control.Size = new System.Drawing.Size(799, 464);

				m_presetController.OnChangeToScopeEvent += new ChangeToScopeEvent(this.PresetsPage_ChangeToScope);

				m_pageControl.Controls.Add(m_scopeController.Control);
				m_scopeController.Control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
				m_scopeController.Control.Dock = System.Windows.Forms.DockStyle.Fill;
				m_scopeController.Control.Location = new System.Drawing.Point(0, 0);
				m_scopeController.Control.Size = new System.Drawing.Size(799, 464);
				m_scopeController.Initialize();
				// Sending the scope control back leaves the presets page in front at start.
				m_scopeController.Control.SendToBack();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		public void StartAtPresets()
		{
			// m_presetController is null until Initialize has run, so Menu or ModuleActivated must
			// have been called first.
			m_presetController.StartAtBeginning();
		}

		public String WhoCalledScope
		{
			set 
			{
				// A value set before Initialize has run is ignored.
				if (m_presetController != null)
				{
					m_presetController.WhoCalledScope = value;
				}
				
			}
			
		}

		public int ContextKey { get; set; }

		public IPeripheralReprogramming PeripheralReprogramming
		{
			get
			{
				IPeripheralReprogramming preP = null;
				if (m_scopeController != null)
				{
					preP = m_scopeController.PeripheralReprogramming;
				}
				return preP;
			}
		}

		public IPeripheralCommunication PeripheralCommunication
		{
			get
			{
				IPeripheralCommunication pCom = null;
				if (m_scopeController != null)
				{
					pCom = m_scopeController.PeripheralCommunication;
				}
				return pCom;
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_pageControl = new System.Windows.Forms.ContainerControl();
			this.m_pageControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_pageControl
			// 
			this.m_pageControl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.m_pageControl.Location = new System.Drawing.Point(0, 0);
			this.m_pageControl.Name = "m_pageControl";
			this.m_pageControl.Size = new System.Drawing.Size(799, 464);
			this.m_pageControl.TabIndex = 0;
			this.m_pageControl.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// ScopeModulePresentationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_pageControl);
			this.Name = "ScopeModulePresentationControl";
			this.Size = new System.Drawing.Size(799, 464);
			this.m_pageControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ContainerControl m_pageControl;
	}
}
