/*
 * A view registration names its region and can create a unique view in it. The generic form also
 * builds the view and wraps it through a supplied function.
 */
using System;
using System.Windows;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface IViewRegistration
	{
		string RegionName { get; }
		void CreateUniqueViewInRegion();
	}

	public interface IViewRegistration<out TView> : IViewRegistration where TView : UIElement
	{
		void CreateViewAndBuildUpWrapper<TWrapper>(Func<TView, TWrapper> getWpfWrapperObject);
	}
}
