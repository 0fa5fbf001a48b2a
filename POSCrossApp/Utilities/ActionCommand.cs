using System;
using System.Windows.Input;

namespace POSCrossApp.Utilities
{
    /// <summary>
    /// Class ActionCommand.
    /// </summary>
    /// <seealso cref="System.Windows.Input.ICommand" />
    public sealed class ActionCommand : ICommand
    {
        /// <summary>
        /// The action
        /// </summary>
        private readonly Action<object> action;

        /// <summary>
        /// The predicate
        /// </summary>
        private readonly Predicate<object> predicate;

        /// <summary>
        /// The perform action
        /// </summary>
        private Action performAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionCommand"/> class.
        /// </summary>
        /// <param name="action">The action.</param>
        public ActionCommand(Action<object> action) : this(action, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionCommand"/> class.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="predicate">The predicate.</param>
        /// <exception cref="System.ArgumentNullException">Action;You must specify an Action&lt;T&gt;.</exception>
        public ActionCommand(Action<object> action, Predicate<object> predicate)
        {
            // Only this constructor rejects a null action. Execute uses a non-null action to
            // choose it over performAction, so this check decides which path a command takes.
            if (action == null)
            {
                throw new ArgumentNullException("action", "You must specify an Action<T>.");
            }

            this.action = action;
            this.predicate = predicate;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionCommand"/> class.
        /// </summary>
        /// <param name="performAction">The perform action.</param>
        public ActionCommand(Action performAction)
        {
            this.performAction = performAction;
        }

        /// <summary>
        /// Determines whether this instance can execute the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns><c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.</returns>
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled. Commands built from a parameterless
            // Action never have one.
            if (this.predicate == null)
            {
                return true;
            }

            return this.predicate(parameter);
        }

        /// <summary>
        /// Occurs when [can execute changed].
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can
        /// be set to null.</param>
        public void Execute(object parameter)
        {
            // A command built from an Action<object> never reaches performAction. One built from a
            // parameterless Action drops the parameter, and a null performAction does nothing.
            if (this.action != null)
            {
                this.action(parameter);
            }
            else
            {
                this.performAction?.Invoke();
            }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // Passes null, so an Action<object> used here must accept a null parameter.
            Execute(null);
        }
    }
}
