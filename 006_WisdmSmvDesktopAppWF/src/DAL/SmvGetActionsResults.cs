/*
 * Wraps the result of an actions request and counts its actions without null checks.
 */
using WebServiceHelper.Wisdm.SMV.Parameters.Actions;

namespace WisdmSmvDesktopAppWF.DAL
{
  public class SmvGetActionsResults
  {
    public bool WasSuccess { get; set; }
    public string ErrorMessage { get; set; }
    public actions Actions { get; set; }
    public int NextMovement { get; set; }

    #region Helper properties
    /// <summary>
    /// Returns 0 when either Actions or its action array is null, so HasActions is false in both
    /// cases.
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

    public bool HasActions
    {
      get { return NumberOfActions > 0; }
    }
    #endregion Helper properties

  }
}
