<%@ Page Language="C#" AutoEventWireup="true" Inherits="Setting_system_setting" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>System Setting</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbcompanycode" runat="server" Text="Company Code" />
        <asp:TextBox ID="tbcompanycode" runat="server" /><br />
        <asp:Label ID="lbcompanyname" runat="server" Text="Company Name" />
        <asp:TextBox ID="tbcompanyname" runat="server" /><br />
        <asp:Label ID="lbsystemcode" runat="server" Text="System Code For Text File" />
        <asp:TextBox ID="tbsystemcode" runat="server" /><br />
        <asp:Button ID="btnsubmit" runat="server" OnClick="btnsubmit_Click" />
    </form>
</body>
</html>
