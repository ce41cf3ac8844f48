/*
 * Registers a view type for a named module with an after-navigation callback, and returns the
 * registration.
 */
using System;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface IRegisterModuleView
	{
		IViewRegistration RegisterView(string moduleName, Type viewType, Action<object> afterNavigation);
	}
}
