/*
 * A plain settings holder for a URL and three credential strings, with no defaults or validation.
 */
namespace WebServiceHelper.Wisdm
{
    public class IpsgServiceSettings
    {
        public string Url { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string UserInfoUserName { get; set; }
    }
}
