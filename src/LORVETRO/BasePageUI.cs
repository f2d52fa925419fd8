namespace LORVETRO
{
    /// <summary>
    /// The base class of the program's pages.
    /// </summary>
    public class BasePageUI : System.Web.UI.Page
    {
    }
}
