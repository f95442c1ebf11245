/*
 * Copies the web service URL, user id, password and user-info user name from a SettingsRecord into
 * a new IpsgServiceSettings; GetIpsgServiceSettings does this for Settings.CurrentSettings. A null
 * record throws NullReferenceException.
 */
using WisdmDesktopAppShared.DAL;
using WebServiceHelper.Wisdm;

namespace WisdmDesktopAppShared.Utilities
{
	public static class HelperFunctions
	{
		public static IpsgServiceSettings GetIpsgServiceSettings()
		{
      return BuildIpsgServiceSettings(Settings.CurrentSettings);
		}

    public static IpsgServiceSettings BuildIpsgServiceSettings(SettingsRecord settings)
    {
      var result = new IpsgServiceSettings()
      {
        Url = settings.WebServiceUrl,
        UserId = settings.WebServiceUserId,
        Password = settings.WebServicePassword,
        UserInfoUserName = settings.WebServiceUserInfoUserName
      };
      return result;
    }

	}
}
