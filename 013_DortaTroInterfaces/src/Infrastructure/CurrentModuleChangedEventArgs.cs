using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// This object contains options for the CurrentModuleChanged Event.  This occurs after a property has been updated.  For two phase
	/// events see <see cref="CurrentModuleChangingEventArgs"/>
	/// </summary>
    public class CurrentModuleChangedEventArgs : EventArgs
    {
		/// <summary>
		/// Gets the module name before the change
		/// </summary>
        public string FromModuleName { get; set; }
		/// <summary>
		/// Gets the module name after the change
		/// </summary>
        public string ToModuleName { get;  set; }
		/// <summary>
		/// Gets a value indicating if the module changed is actually the Root module, a.k.a. Home
		/// </summary>
        public bool IsAtHome { get; set; }
    }
}
