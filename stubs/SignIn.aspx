<%@ Page Language="C#" %>
<%-- Stand-in for the program's dealer sign-in, which is not in this code: puts the dealer named in the query string into the session. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        LORVETRO.LoggedinUser user = new LORVETRO.LoggedinUser();
        user.UserId = Request.QueryString["UserId"];
        user.GroupId = Request.QueryString["GroupId"];
        user.UserInfo.OMConString = System.Configuration.ConfigurationManager.ConnectionStrings["OM"].ConnectionString;
        Session["LoggedinUser"] = user;
        Response.Write("Signed in " + HttpUtility.HtmlEncode(user.UserId));
    }
</script>
