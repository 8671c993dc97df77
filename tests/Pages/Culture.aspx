<%@ Page Language="C#" Culture="de-DE" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        date.MinDate = formattedDate.MinDate = new DateTime(2024, 1, 31);
    }
</script>
<html>
<head runat="server"><title>Culture</title></head>
<body>
<form runat="server">
<jq:DatePicker ID="date" runat="server" />
<jq:DatePicker ID="formattedDate" DateFormat="dd/mm/yy" runat="server" />
<jq:Slider ID="slider" Value="2.5" Min="0.5" Max="10.5" runat="server" />
<jq:ProgressBar ID="progress" Value="40.5" runat="server" />
<extras:jQZoom ID="zoom" ThumbImgSrc="small.png" FullImgSrc="large.png" ImageOpacity="0.5" runat="server" />
</form>
</body>
</html>
