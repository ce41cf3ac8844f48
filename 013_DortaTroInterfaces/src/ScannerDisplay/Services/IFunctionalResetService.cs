using System;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface IFunctionalResetService
	{
		 /// <summary>
		 /// Opens the reset menu for the given type. modalMessageConfirmed runs once the modal
		 /// message is confirmed.
		 /// </summary>
		 void GotoFunctionalResetMenu(FunctionalResetType functionalResetType, Action modalMessageConfirmed);

		 /// <summary>
		 /// Executes the functional reset command as configured for this service
		 /// </summary>
		 /// <param name="displayFunctionalResetMenu">
		 /// The action to be executed by the service if the functional reset command
		 /// does not get executed
		 /// </param>
		 void ExecuteFunctionalReset(Action displayFunctionalResetMenu);
	}
}
