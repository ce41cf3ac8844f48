using System.Windows.Forms;
using System.Xml;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
    /// <summary>
    /// The module named in config files/app.config: a plain panel, with a menu when one is given, that can refuse a
    /// switch away from it or the close.
    /// </summary>
    public class TestModule : IXtModule, IXtSwitchingRestrictor, IXtMenuProvider
    {
        private readonly Control m_control = new Panel();
        private readonly string m_title;

        public bool AllowSwitch = true;
        public bool AllowClose = true;
        public MenuStrip MenuStrip { get; set; }

        public TestModule()
        {
        }

        public TestModule(IXtServiceBroker broker, XmlElement config)
        {
            Broker = broker;
            m_title = config.GetAttribute("Title");
        }

        public IXtServiceBroker Broker { get; private set; }

        public void InitializeModule() { }
        public void Activate() { }
        public void Deactivate() { }

        public Control Control
        {
            get { return m_control; }
        }

        public string Title
        {
            get { return m_title; }
        }

        public bool CanAllowActivation(IXtModule sourceModule, IXtModule targetModule)
        {
            return sourceModule != this || AllowSwitch;
        }

        public bool CanClose
        {
            get { return AllowClose; }
        }
    }

    /// <summary>
    /// A service provider whose Initialize fails (named in failing_provider.config).
    /// </summary>
    public class FailingServiceProvider : XtServiceProviderBase, IXtServiceProvider
    {
        public FailingServiceProvider() : base("FailingServiceProvider") { }

        public override void Initialize(IXtServiceBroker broker)
        {
            throw new System.InvalidOperationException("no device");
        }
    }
}
