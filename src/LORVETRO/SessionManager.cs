using System.Web;

namespace LORVETRO
{
    /// <summary>
    /// Reads the signed-in dealer from the ASP.NET session.
    /// </summary>
    public static class SessionManager
    {
        public static LoggedinUser GetLoggedinUser
        {
            get { return (LoggedinUser)HttpContext.Current.Session["LoggedinUser"]; }
        }
    }

    /// <summary>
    /// A signed-in dealer.
    /// </summary>
    public class LoggedinUser
    {
        public string UserId = string.Empty;
        public string GroupId = string.Empty;
        public UserInfo UserInfo = new UserInfo();
    }

    /// <summary>
    /// The dealer's details: the connection string of the dealer's OM database.
    /// </summary>
    public class UserInfo
    {
        public string OMConString = string.Empty;
    }
}
