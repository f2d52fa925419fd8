<%@ Page Language="C#" AutoEventWireup="true" Inherits="Trading_DetailsInfo" %>
<form id="form1" runat="server"></form>
