<%@ Page Language="C#" %>
<html>
<head runat="server"><title>jQZoom</title></head>
<body>
<form runat="server">
<extras:jQZoom ID="zoom" ThumbImgSrc="small.png" FullImgSrc="large.png" runat="server" />
</form>
</body>
</html>
