<%@ Page Language="C#" AutoEventWireup="true" Inherits="EjournalReport_ViewReceiptNumber" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Receipt Number &amp; E-Journal</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbResult" runat="server" />
        <asp:Label ID="lbError" runat="server" />
    </form>
</body>
</html>
