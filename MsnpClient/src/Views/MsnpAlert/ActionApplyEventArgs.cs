/*
 * Carries one Activities value meant as allowed and one meant as blocked from whoever raises the
 * event to its handlers; both are fixed by the constructor and exposed read-only.
 */
using System;

namespace MsnpClient.Views.MsnpAlert
{
    public class ActionApplyEventArgs : EventArgs
    {
        public ActionApplyEventArgs(Activities allowed, Activities blocked)
        {
            myAllowed = allowed;
            myBlocked = blocked;
        }
        #region Properties
        public Activities Allowed
        {
            get { return myAllowed; }
        }
        public Activities Blocked
        {
            get { return myBlocked; }
        }

        #endregion Properties
        #region Fields

        private Activities myAllowed;
        private Activities myBlocked;

        #endregion Fields
    }
}
