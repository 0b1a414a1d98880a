<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UserControl1.ascx.cs" Inherits="WebApplication1.Addresses" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<script>
    function rcbCountries_OnClientItemsRequesting(sender, eventArgs) {
        eventArgs.get_context()["continentID"] = $find("<%= rcbContinents.ClientID %>").get_value();
    }
    function rcbCities_OnClientItemsRequesting(sender, eventArgs) {
        eventArgs.get_context()["countryID"] = $find("<%= rcbCountries.ClientID %>").get_value();
    }
</script>
<asp:Table ID="Table1" runat="server">
    <asp:TableRow>
        <asp:TableCell><telerik:RadComboBox ID="rcbContinents" runat="server" OnItemsRequested="rcbContinents_OnItemsRequested" /></asp:TableCell>
        <asp:TableCell><telerik:RadComboBox ID="rcbCountries" runat="server" OnItemsRequested="rcbCountries_OnItemsRequested" OnClientItemsRequesting="rcbCountries_OnClientItemsRequesting" /></asp:TableCell>
        <asp:TableCell><telerik:RadComboBox ID="rcbCities" runat="server" OnItemsRequested="rcbCities_OnItemsRequested" OnClientItemsRequesting="rcbCities_OnClientItemsRequesting" /></asp:TableCell>
    </asp:TableRow>
</asp:Table>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:World %>" />
