/*
 * Carries the outcome of an actions request: a success flag, error text, the returned actions and
 * a next-movement value, with counts derived from the action array.
 */
using WebServiceHelper.Wisdm.Parameters.Actions;

namespace WismdDesktopAppWF.DAL
{
    public class SltdGetActionsResults
    {
        public bool WasSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public actions Actions { get; set; }

        public int NextMovement { get; set; }

        /// <summary>
        /// Zero when Actions or its action array is null.
        /// </summary>
        public int NumberOfActions
        {
            get
            {
                if (Actions == null) return 0;
                if (Actions.action == null) return 0;

                return Actions.action.Length;
            }
        }

        public bool HasActions { get { return NumberOfActions > 0; } }

        
    }
}
