// Stands in for the Prism library's Prism.Commands.DelegateCommand (Prism is not served by NuGet here).
using System;
using System.Windows.Input;

namespace Prism.Commands
{
	/// <summary>An ICommand that calls the delegates it is given.</summary>
	public class DelegateCommand : ICommand
	{
		private readonly Action executeMethod;
		private readonly Func<bool> canExecuteMethod;

		public DelegateCommand(Action executeMethod) : this(executeMethod, () => true) { }

		public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
		{
			this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
			this.canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute() => canExecuteMethod();

		public void Execute() => executeMethod();

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

		bool ICommand.CanExecute(object parameter) => CanExecute();

		void ICommand.Execute(object parameter) => Execute();
	}
}
