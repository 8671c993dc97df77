<%@ Page Language="C#" %>
<html>
<head runat="server"><title>ScriptManager</title></head>
<body>
<form runat="server">
<jq:ScriptManager runat="server">
  <jq:Script name="maskedinput" reference="~/js/jquery.maskedinput.js" runat="server" />
  <jq:Script name="qtip" reference="~/js/jquery.qtip.js" runat="server" />
</jq:ScriptManager>
</form>
</body>
</html>
