<%@ Page Language="C#" %>
<html>
<head runat="server"><title>QTip</title></head>
<body>
<form runat="server">
<asp:Label ID="label" Text="Label" runat="server" />
<plugins:QTip AssociatedControl="label" Content="Plugins" WrapperCSS="div.plugins { color: red; }" runat="server" />
<extras:QTip AssociatedControl="label" Content="Extras" WrapperCSS="div.extras { color: red; }" runat="server" />
<ext:QTip AssociatedControl="label" Content="It's &quot;one&quot;" runat="server" />
<plugins:QTip AssociatedControl="label" Content='Say "two"' Position="bottom" Width="300" runat="server" />
<extras:QTip AssociatedControl="label" Content="It's &quot;three&quot;" Width="400" runat="server" />
</form>
</body>
</html>
