using System;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views {
    /// <summary>
    /// Carries an action name that may be null, and can only be set through the constructor.
    /// </summary>
    public class ActionEventArgs : EventArgs {
        private string myAction;

        /// <summary>
        /// Creates a new instance of <see cref="ActionEventArgs"/>.
        /// </summary>
        public ActionEventArgs() {
            // The parameterless constructor leaves the action null. ActionName returns null in
            // that case.
            myAction = null;
        }

        /// <summary>
        /// Creates a new instance of <see cref="ActionEventArgs"/> with the given action name.
        /// </summary>
        /// <param name="actionName">Name of the action.</param>
        public ActionEventArgs(string actionName)
            : this() {
            myAction = actionName;
        }

        public string ActionName {
            get { return myAction; }
        }
    }
}
