/*
 * Reads a pipe-delimited instrument description from the request, builds an encrypted query
 * carrying the logged-in user, group, product and a back-office session id, and redirects the
 * browser to the configured content URL. Page_Load parses the request and passes every value to
 * redirect, which picks the segment and token by exchange and instrument. CallUrl then appends
 * those two values and redirects. Combinations outside these branches get an alert and a
 * window-closing script instead of a redirect.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI.HtmlControls;

public class Trading_DetailsInfo : LORVETRO.BasePageUI, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    private string sDealerId = string.Empty;
    private string sGroupID = string.Empty;
    private string sProduct = string.Empty;
    private string strMktSegmentId = string.Empty;
    private string strToken = string.Empty;
    private string strSymbol = string.Empty;
    private string strInst = string.Empty;
    private string strExchName = string.Empty;
    private string surl = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        sDealerId = LORVETRO.SessionManager.GetLoggedinUser.UserId.ToString();
        sGroupID = LORVETRO.SessionManager.GetLoggedinUser.GroupId.ToString();
        sProduct = "NetNet";
        surl = LORVETRO.GenericBL.ConfigManager.CONST_NETNET_CONTENT_URL.Trim();

        string[] parts = null;
        // Only the first query-string value is read, whatever its key, and it is split into five
        // fields: segment, token, symbol, instrument and exchange, for example
        // "2|1234|ABC|EQUITIES|NSE".
        string query = Request.QueryString[0];
        parts = query.Split('|');

        strMktSegmentId = parts[0];
        strToken = parts[1];
        strSymbol = parts[2];
        strInst = parts[3];
        strExchName = parts[4];

        redirect(sDealerId, sGroupID, surl, sProduct, strToken, strMktSegmentId, strSymbol, strInst, strExchName);
    }

    private void redirect(string sDealerId, string sGroupID, string surl, string sProduct, string strToken, string strMktSegmentId, string strSymbol, string strInst, string strExchName)
    {
        string details = string.Empty;
        string title = LORVETRO.GenericBL.ConfigManager.CONST_NETNET_CONTENT_TITLE;

        NameValueCollection values = new NameValueCollection();
        values.Add("UserID", sDealerId);
        values.Add("GroupId", sGroupID);
        values.Add("Product", sProduct);
        // The session id uses the incoming token, so it is fetched before any branch replaces
        // strToken.
        values.Add("SessionID", LORVETRO.iNetNet.CommonMethods.GetOCBackOfficeSessionId(sDealerId, sGroupID, strToken));
        // The leading "?" starts the query string, so CallUrl can append its parameters with "&".
        details = "?" + LORVETRO.TradingBL.CryptoQueryStringHandler.EncryptQueryStrings(values, "QUERY_STRING_KEY_PLACEHOLDER", "Id");

        if (strExchName == "NSE")
        {
            if (strInst == "EQUITIES")
            {
                // NSE equities send the symbol as TokenNo and keep the segment from the request.
                CallUrl(surl, details, strMktSegmentId, strSymbol);
                return;
            }
            if (strInst == "FUTSTK" || strInst == "OPTSTK")
            {
                // NSE stock futures and options are sent under segment "1" with the symbol,
                // whatever segment came in.
                strMktSegmentId = "1";
                CallUrl(surl, details, strMktSegmentId, strSymbol);
                return;
            }
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "alert1", "<script>alert('" + title + " available only for NSE and BSE Equity, Futures Stocks and Options Stocks.')</script>");
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "alert2", "<script>window.close();</script>");
            return;
        }

        if (strExchName == "BSE")
        {
            if (strInst == "EQUITIES")
            {
                // BSE equities send the token itself rather than the symbol.
                CallUrl(surl, details, strMktSegmentId, strToken);
                return;
            }
            if (strInst == "FUTSTK" || strInst == "OPTSTK")
            {
                string connectionString = LORVETRO.SessionManager.GetLoggedinUser.UserInfo.OMConString;
                // The lookup needs the original token and segment, so it runs before
                // strMktSegmentId is set to "8".
                strToken = LORVETRO.TradingBL.ExchangeManager.GetUnderlyingTokenForNetNet(connectionString, strToken, strMktSegmentId);
                strMktSegmentId = "8";
                CallUrl(surl, details, strMktSegmentId, strToken);
                return;
            }
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "alert1", "<script>alert('" + title + " available only for NSE and BSE Equity, Futures Stocks and Options Stocks.')</script>");
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "alert2", "<script>window.close();</script>");
            return;
        }

        Page.ClientScript.RegisterClientScriptBlock(GetType(), "alert1", "<script>alert('" + title + " available only for NSE and BSE Equity, Futures Stocks and Options Stocks.')</script>");
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "alert2", "<script>window.close();</script>");
    }

    private void CallUrl(string surl, string strDetails, string strMktSegmentId, string strToken)
    {
        // Only the segment and token are URL-encoded, and the encrypted details are appended
        // exactly as built.
        string url = string.Concat(surl, strDetails, "&MarketSegmentId=", HttpUtility.UrlEncode(strMktSegmentId), "&TokenNo=", HttpUtility.UrlEncode(strToken));
        Response.Redirect(url);
    }
}
