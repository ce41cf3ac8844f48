namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Event arguments.
	/// </summary>
    public class CurrentModuleChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Event parameters for Current Module Changing
        /// 
        /// This class is used as the event parameter, when needing to be notified 
        /// that the IAddress object is changing.
        /// </summary>
        /// <param name="moduleNameFrom">the name of the module that is the current module</param>
        /// <param name="moduleNameTo">the name of the module that is to become the current module</param>
        /// <param name="isAtHome">if true, then the change is moving the IAddress stack back to the root</param>
        public CurrentModuleChangingEventArgs(string moduleNameFrom, string moduleNameTo, bool isAtHome)
        {
            // All three values are fixed at construction; handlers may set Cancel, which comes
            // from CancelEventArgs, but cannot redirect the change.
            this.FromModuleName = moduleNameFrom;
            this.ToModuleName = moduleNameTo;
            // IsAtHome is taken from the caller as given and is not derived from ToModuleName.
            this.IsAtHome = isAtHome;
        }

        /// <summary>
        /// Module that is current before the change.
        /// </summary>
        public string FromModuleName { get; private set; }
        /// <summary>
        /// Module that is current after the change.
        /// </summary>
        public string ToModuleName { get; private set; }
        /// <summary>
        /// Returns true if the module change is back to home.
        /// </summary>
        public bool IsAtHome { get; private set; }
    }
}
