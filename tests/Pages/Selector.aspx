<%@ Page Language="C#" %>
<html>
<head runat="server"><title>Selector</title></head>
<body>
<form runat="server">
<asp:TextBox ID="txtPhone" runat="server" />
<asp:TextBox ID="txtFax" runat="server" />
<extras:MaskedInput Selector="#{txtPhone}, #{txtFax}" Mask="999-9999" runat="server" />
<ext:Draggable Selector="#{txtPhone}, #{missing}" runat="server" />
</form>
</body>
</html>
