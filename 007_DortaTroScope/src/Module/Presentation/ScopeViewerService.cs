using System.Windows.Forms;
using Dortatro.Scope.Hardware.Interface;
using DortaTro.Interfaces.DaqDisplay;

namespace Dortatro.Scope.Module.Presentation
{
	/// <summary>
	/// Creates the component-test scope window (ScopeViewer), on the shared scope hardware or, when
	/// asked without hardware, with none.
	/// </summary>
	public class ScopeViewerService : IScopeViewerService
	{
		private readonly IScopeHardware m_scopeHardware;

		public ScopeViewerService(IScopeHardware scopeHardware)
		{
			m_scopeHardware = scopeHardware;
		}

		public IScopeViewerForm CreateScopeViewerForm(Control parent, bool withHardware)
		{
			return new ScopeViewer(parent, withHardware ? m_scopeHardware : null);
		}
	}
}
