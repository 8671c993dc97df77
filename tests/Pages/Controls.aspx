<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        date.MinDate = formattedDate.MinDate = new DateTime(2024, 1, 31);
        formattedDate.MaxDate = new DateTime(2024, 12, 25);
        formattedDate.DefaultDate = new DateTime(2024, 6, 15);
    }
</script>
<html>
<head runat="server"><title>Controls</title></head>
<body>
<form runat="server">
<jq:DatePicker ID="date" NextText="Later" CurrentText="It's now" runat="server" />
<jq:DatePicker ID="plainDate" runat="server" />
<jq:DatePicker ID="formattedDate" ChangeMonth="true" DateFormat="dd/mm/yy" runat="server" />

<jq:Slider ID="slider" OnClientSlide="slid();" OnClientStop="stopped();" Value="5" Max="10" Step="1" Orientation="vertical" runat="server" />
<jq:Slider ID="plainSlider" runat="server" />
<jq:ProgressBar ID="progress" Options="max: 200" Value="40" runat="server" />
<jq:ProgressBar ID="changingProgress" OnClientChange="changed();" Value="40" runat="server" />

<jq:TabControl ID="tabs" Collapsible="true" Event="mouseover" runat="server">
  <jq:TabPage TabName="one" runat="server">Page one</jq:TabPage>
  <jq:Tab TabName="one" Text="One" runat="server" />
  <jq:Tab TabName="two" Text="Two" runat="server" />
  <jq:TabPage TabName="two" runat="server">Page two</jq:TabPage>
</jq:TabControl>
<jq:jQueryPanel ID="panelTabs" Tabs="true" runat="server"><jq:TabPage TabName="first" runat="server">First</jq:TabPage><jq:Tab TabName="first" Text="First" runat="server" /></jq:jQueryPanel>
<jq:jQueryPanel ID="panelAccordion" Accordian="true" runat="server"><jq:AccordianPanel Text="&lt;A&gt;" runat="server">Section A</jq:AccordianPanel><jq:AccordionPanel Text="B &amp; C" runat="server">Section B</jq:AccordionPanel></jq:jQueryPanel>
</form>
</body>
</html>
