using System;
using System.Windows.Input;

namespace Valdavia.Common.Communication.ScanExport.ViewModel
{
    /// <summary>
    /// A command that runs an action and can always execute.
    /// </summary>
    internal class RelayCommand : ICommand
    {
        private readonly Action _execute;

        public RelayCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute();
    }
}
