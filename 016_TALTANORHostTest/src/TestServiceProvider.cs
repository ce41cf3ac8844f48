using System.Linq;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
    /// <summary>
    /// TestServiceProvider inherits from XtServiceProviderBase()
    /// use AddService to add your custom service implementation
    /// </summary>
    public class TestServiceProvider : XtServiceProviderBase, IXtServiceProvider
    {
        /// <summary>
        /// The provider name is fixed; subclasses that need another name must derive from
        /// XtServiceProviderBase directly.
        /// </summary>
        public TestServiceProvider() : base("TestServiceProvider") { }
    }
}
