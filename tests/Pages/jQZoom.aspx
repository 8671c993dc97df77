<%@ Page Language="C#" %>
<html>
<head runat="server"><title>jQZoom</title></head>
<body>
<form runat="server">
<extras:jQZoom ID="zoom" ThumbImgSrc="small.png" FullImgSrc="large.png?a=1&b=2" CssClass="zoom" Text='Say "hi"' Alt="a<b" Width="80" ZoomWidth="300" Position="left" Lens="false" PreloadText="It's loading" runat="server" />
<extras:jQZoom ID="plainZoom" ThumbImgSrc="small.png" FullImgSrc="large.png" runat="server" />
</form>
</body>
</html>
