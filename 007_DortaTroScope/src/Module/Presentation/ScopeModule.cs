using System.ComponentModel;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;
using DortaTro.Interfaces.Host;

namespace Dortatro.Scope.Module.Presentation
{
	/// <summary>
	/// The scope module as a host that adds IAtlasModule modules (ILegacyModuleHost) sees it. It
	/// wraps ScopeModuleControl and passes the host's module switches and closing on to it.
	/// </summary>
	public class ScopeModule : IAtlasModule
	{
		public const string ScopeModuleName = "Scope";

		private readonly ScopeModuleControl m_control;
		private ILegacyModuleHost m_moduleHost;
		private int m_contextKey;

		public ScopeModule(IScopeHardware scopeHardware)
		{
			m_control = new ScopeModuleControl(scopeHardware);
		}

		public Control Control
		{
			get { return m_control; }
		}

		public int ContextKey
		{
			get { return m_contextKey; }
		}

		public string ModuleName
		{
			get { return ScopeModuleName; }
		}

		/// <summary>
		/// Builds the preset and scope pages for the host's context key and follows the host's
		/// module switches and closing, when a module host is published through the broker.
		/// </summary>
		public void InitializeModule(int contextKey)
		{
			m_contextKey = contextKey;
			m_control.ContextKey = contextKey;
			MenuStrip menu = m_control.Menu;

			m_moduleHost = ServiceBroker.GetService(typeof(ILegacyModuleHost)) as ILegacyModuleHost;
			if (m_moduleHost != null)
			{
				m_moduleHost.ActiveModuleChanged += ModuleHost_ActiveModuleChanged;
				m_moduleHost.Closing += ModuleHost_Closing;
			}
		}

		private void ModuleHost_ActiveModuleChanged(object sender, ModuleChangingEventArgs e)
		{
			if (e.ChangingTo == this)
			{
				m_control.ModuleActivated(true);
			}
			else if (e.ChangingFrom == this)
			{
				m_control.ModuleActivated(false);
			}
		}

		private void ModuleHost_Closing(object sender, CancelEventArgs e)
		{
			m_moduleHost.ActiveModuleChanged -= ModuleHost_ActiveModuleChanged;
			m_moduleHost.Closing -= ModuleHost_Closing;
			m_control.HostClosing();
		}
	}
}
