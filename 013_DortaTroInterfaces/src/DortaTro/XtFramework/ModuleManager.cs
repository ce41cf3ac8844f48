using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using ShopStreamXt.ElbeDorServiceInterfaces.Exceptions;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// Creates and initializes the modules named in configuration/XtFramework/XtModules of the running program's
	/// configuration and lists them in configuration order.
	/// </summary>
	/// <example>
	/// &lt;XtModules&gt;
	///   &lt;XtModule Type="Namespace.Module, Assembly" Name="Module" Title="My Module" /&gt;
	/// &lt;/XtModules&gt;
	/// </example>
	public class ModuleManager : ReadOnlyCollection<IXtModule>
	{
		private const string MODULES_PATH = "configuration/XtFramework/XtModules";

		public ModuleManager()
			: base(new List<IXtModule>())
		{
		}

		/// <summary>
		/// Loads the configured modules. Comments are skipped; an entry whose type cannot be found, is no module or
		/// fails to initialize is logged and left out.
		/// </summary>
		/// <param name="broker">Handed to modules that have a (IXtServiceBroker, XmlElement) constructor.</param>
		public void Initialize(IXtServiceBroker broker)
		{
			foreach (XmlElement element in XtConfiguration.SelectElements(MODULES_PATH))
			{
				try
				{
					IXtModule module = CreateModule(XtConfiguration.ResolveType(element), broker, element);
					module.InitializeModule();
					Items.Add(module);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(string.Format("ModuleManager: module {0} not loaded: {1}",
						element.GetAttribute("Type"), ex));
				}
			}
		}

		private static IXtModule CreateModule(Type type, IXtServiceBroker broker, XmlElement config)
		{
			if (!typeof(IXtModule).IsAssignableFrom(type))
			{
				throw new ModuleInterfaceException(type);
			}

			ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(IXtServiceBroker), typeof(XmlElement) });
			if (ctor != null)
			{
				return (IXtModule)ctor.Invoke(new object[] { broker, config });
			}

			return (IXtModule)Activator.CreateInstance(type);
		}
	}
}
