<%@ Page Language="C#" %>
<html>
<head runat="server"><title>NoConflict</title></head>
<body>
<form runat="server">
<jq:ScriptManager EnableNoConflict="true" jQueryTheme="~/mytheme.css" runat="server" />
</form>
</body>
</html>
