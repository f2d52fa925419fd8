using System.Web;

namespace LORVETRO.iNetNet
{
    /// <summary>
    /// Helpers for the research site's sign-on.
    /// </summary>
    public static class CommonMethods
    {
        public static string GetOCBackOfficeSessionId(string dealerId, string groupId, string token)
        {
            return HttpContext.Current.Session.SessionID;
        }
    }
}
