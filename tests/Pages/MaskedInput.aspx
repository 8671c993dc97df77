<%@ Page Language="C#" %>
<html>
<head runat="server"><title>MaskedInput</title></head>
<body>
<form runat="server">
<asp:TextBox ID="txtDate" runat="server" />
<extras:MaskedInput AssociatedControl="txtDate" Mask="99/99/9999" Placeholder="_" OnClientCompleted="alert('done');" runat="server" />
</form>
</body>
</html>
