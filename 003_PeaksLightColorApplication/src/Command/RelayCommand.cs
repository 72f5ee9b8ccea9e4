/*
 * Implements ICommand by sending Execute to a supplied delegate and CanExecute to an optional
 * predicate; without a predicate the command is always enabled.
 */
using System;
using System.Windows.Input;

namespace Peaks_LightColorApplication.Command
{
    public class RelayCommand : ICommand
    {
        Action<object> execute;
        Predicate<object> canExecute;
        public RelayCommand(Action<object> execute)
            : this(execute, null)
        { }
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }
        public event EventHandler CanExecuteChanged
        {
            // Handlers are attached to CommandManager.RequerySuggested, so WPF re-queries
            // CanExecute on its own schedule.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        public bool CanExecute(object parameter)
        {
            return (canExecute == null) || canExecute(parameter);
        }
        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
