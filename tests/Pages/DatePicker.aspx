<%@ Page Language="C#" %>
<html>
<head runat="server"><title>DatePicker</title></head>
<body>
<form runat="server">
<jq:DatePicker ID="date" NextText="Later" runat="server" />
</form>
</body>
</html>
