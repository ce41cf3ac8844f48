using System;
using System.Windows.Forms;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
  /// <summary>
  /// Main window: loads the configured service providers and modules, shows the active module with its menu and
  /// tool strip, and switches modules on the module bar as the switching restrictors allow.
  /// </summary>
  public partial class Shell : Form, IXtModuleHost
  {
    private readonly XtServiceBroker m_broker;
    private readonly ModuleManager m_moduleManager;

    private IXtModule m_activeModule;
    private MenuStrip m_moduleMenuStrip;
    private ToolStrip m_moduleToolStrip;

    public Shell()
    {
      InitializeComponent();

      m_broker = new XtServiceBroker();
      // Providers and modules ask the broker for their host while they initialize.
      m_broker.AddService(typeof(IXtModuleHost), this);
      m_broker.Initialize(null);

      m_moduleManager = new ModuleManager();
      m_moduleManager.Initialize(m_broker);

      foreach (IXtModule module in m_moduleManager)
      {
        ToolStripButton button = new ToolStripButton(module.Title ?? module.GetType().Name);
        button.Tag = module;
        button.Click += new EventHandler(moduleButton_Click);
        tsModules.Items.Add(button);
      }
    }

    #region IXtModuleHost Members

    public IXtModule ActiveModule
    {
      get { return m_activeModule; }
    }

    public bool ActivateModule(IXtModule theModule)
    {
      if (theModule == m_activeModule)
      {
        return true;
      }

      if (m_activeModule != null)
      {
        // Every module that restricts switching may keep the active one.
        foreach (IXtModule module in m_moduleManager)
        {
          IXtSwitchingRestrictor restrictor = module as IXtSwitchingRestrictor;
          if (restrictor != null && !restrictor.CanAllowActivation(m_activeModule, theModule))
          {
            return false;
          }
        }

        m_activeModule.Deactivate();
        pnlModule.Controls.Remove(m_activeModule.Control);
      }

      // ActiveModule is set before the module's menu is read: a module offers its menu only while it is active.
      m_activeModule = theModule;
      theModule.Control.Dock = DockStyle.Fill;
      pnlModule.Controls.Add(theModule.Control);
      theModule.Activate();

      ShowModuleStrips();

      foreach (ToolStripItem item in tsModules.Items)
      {
        ((ToolStripButton)item).Checked = item.Tag == m_activeModule;
      }

      return true;
    }

    #endregion

    #region private methods

    private void ShowModuleStrips()
    {
      if (m_moduleMenuStrip != null)
      {
        Controls.Remove(m_moduleMenuStrip);
      }

      if (m_moduleToolStrip != null)
      {
        Controls.Remove(m_moduleToolStrip);
      }

      IXtMenuProvider menuProvider = m_activeModule as IXtMenuProvider;
      m_moduleMenuStrip = menuProvider != null ? menuProvider.MenuStrip : null;

      IXtToolbarProvider toolbarProvider = m_activeModule as IXtToolbarProvider;
      m_moduleToolStrip = toolbarProvider != null ? toolbarProvider.ToolStrip : null;

      // The control added last is docked first, so the tool strip goes in before the menu to sit below it.
      if (m_moduleToolStrip != null)
      {
        m_moduleToolStrip.Dock = DockStyle.Top;
        m_moduleToolStrip.Visible = true;
        Controls.Add(m_moduleToolStrip);
      }

      if (m_moduleMenuStrip != null)
      {
        m_moduleMenuStrip.Dock = DockStyle.Top;
        // A module may have hidden the strip while it was one of its own children.
        m_moduleMenuStrip.Visible = true;
        Controls.Add(m_moduleMenuStrip);
        MainMenuStrip = m_moduleMenuStrip;
      }
    }

    private void moduleButton_Click(object sender, EventArgs e)
    {
      ActivateModule((IXtModule)((ToolStripItem)sender).Tag);
    }

    private void Shell_Load(object sender, EventArgs e)
    {
      if (m_moduleManager.Count > 0)
      {
        ActivateModule(m_moduleManager[0]);
      }
    }

    private void Shell_FormClosing(object sender, FormClosingEventArgs e)
    {
      foreach (IXtModule module in m_moduleManager)
      {
        IXtSwitchingRestrictor restrictor = module as IXtSwitchingRestrictor;
        if (restrictor != null && !restrictor.CanClose)
        {
          e.Cancel = true;
          return;
        }
      }
    }

    private void Shell_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Disposing the broker disposes every service provider it loaded.
      m_broker.Dispose();
    }

    #endregion //private methods
  }
}
