<%@ Page Language="C#" CodeFile="Default.aspx.cs" Inherits="Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>jQueryDotNet</title>
  <link rel="icon" href="data:," />
  <link type="text/css" href="js/jquery.qtip.css" rel="Stylesheet" />
  <style type="text/css">.box { width: 100px; height: 60px; background: #f6a828; margin: 10px 0; } #list .ui-selected { background: #f39814; } .qtip { pointer-events: none; }</style>
</head>
<body>
<form runat="server">
<jq:ScriptManager runat="server">
  <jq:Script name="maskedinput" reference="~/js/jquery.maskedinput.js" runat="server" />
  <jq:Script name="qtip" reference="~/js/jquery.qtip.js" runat="server" />
  <jq:Script name="jqzoom" reference="~/js/jquery.jqzoom.js" runat="server" />
</jq:ScriptManager>

<h3>DatePicker</h3>
<jq:DatePicker ID="date" NextText="Later" PrevText="Earlier" runat="server" />

<h3>Slider</h3>
<jq:Slider ID="slider" Max="10" Value="3" OnClientChange="jQuery('#sliderValue').text(ui.value);" runat="server" />
<span id="sliderValue">3</span>

<h3>ProgressBar</h3>
<jq:ProgressBar ID="progress" Value="40" runat="server" />

<h3>TabControl</h3>
<jq:TabControl ID="tabs" runat="server">
  <jq:Tab TabName="tabOne" Text="One" runat="server" />
  <jq:Tab TabName="tabTwo" Text="Two" runat="server" />
  <jq:TabPage TabName="tabOne" runat="server">First tab page</jq:TabPage>
  <jq:TabPage TabName="tabTwo" runat="server">Second tab page</jq:TabPage>
</jq:TabControl>

<h3>jQueryPanel</h3>
<jq:jQueryPanel ID="panelTabs" Tabs="true" runat="server">
  <jq:Tab TabName="panelOne" Text="Panel one" runat="server" />
  <jq:Tab TabName="panelTwo" Text="Panel two" runat="server" />
  <jq:TabPage TabName="panelOne" runat="server">First panel</jq:TabPage>
  <jq:TabPage TabName="panelTwo" runat="server">Second panel</jq:TabPage>
</jq:jQueryPanel>
<jq:jQueryPanel ID="panelAccordion" Accordian="true" runat="server">
  <jq:AccordianPanel Text="AccordianPanel" runat="server">First section</jq:AccordianPanel>
  <jq:AccordionPanel Text="AccordionPanel" runat="server">Second section</jq:AccordionPanel>
</jq:jQueryPanel>

<h3>Draggable</h3>
<asp:Panel ID="dragBox" CssClass="box" runat="server">Drag me</asp:Panel>
<ext:Draggable AssociatedControl="dragBox" runat="server" />

<h3>Selectable</h3>
<asp:BulletedList ID="list" runat="server">
  <asp:ListItem>Item one</asp:ListItem>
  <asp:ListItem>Item two</asp:ListItem>
  <asp:ListItem>Item three</asp:ListItem>
</asp:BulletedList>
<ext:Selectable AssociatedControl="list" ClientListStyle="none" ClientItemStyle="padding: 4px; border: 1px solid #ccc; width: 200px;" ClientSelectingStyle="background: #fecA40;" ClientSelectedStyle="background: #f39814;" runat="server" />

<h3>Dialog</h3>
<input type="button" id="openDialog" value="Open dialog" runat="server" />
<input type="button" id="closeDialog" value="Close dialog" runat="server" />
<asp:Label ID="posted" runat="server" />
<asp:Panel ID="dialog" runat="server">
  A dialog. <asp:Button ID="postBack" Text="Post back" OnClick="PostBack_Click" runat="server" />
</asp:Panel>
<ext:Dialog AssociatedControl="dialog" Title="Dialog" OpenTriggerControl="openDialog" CloseTriggerControl="closeDialog" runat="server" />

<h3>Effect</h3>
<input type="button" id="shake" value="Shake" runat="server" />
<asp:Panel ID="effectBox" CssClass="box" runat="server" />
<ext:Effect TriggerControl="shake" AssociatedControl="effectBox" EffectType="shake" Speed="500" runat="server" />

<h3>Animate</h3>
<input type="button" id="animate" value="Animate the box" runat="server" />
<asp:Panel ID="animateBox" CssClass="box" runat="server" />
<ext:Animate TriggerControl="animate" AssociatedControl="animateBox" From="width: '300px'" To="width: '100px'" runat="server" />

<h3>AjaxExtender</h3>
<input type="button" id="ask" value="Ask the server" runat="server" />
<span id="answer"></span>
<ext:AjaxExtender TriggerControl="ask" MethodName="ServerTime" Callback="function(data) { jQuery('#answer').text(data); }" runat="server" />

<h3>QTip</h3>
<asp:Label ID="tipOne" Text="Extenders.QTip" runat="server" />
<ext:QTip AssociatedControl="tipOne" Content="Tooltip of Extenders.QTip" Position="top center" runat="server" />
<asp:Label ID="tipTwo" Text="Plugins.Extenders.QTip" runat="server" />
<plugins:QTip AssociatedControl="tipTwo" Content="Tooltip of Plugins.Extenders.QTip" Position="top center" runat="server" />
<asp:Label ID="tipThree" Text="Extras.Extenders.QTip" runat="server" />
<extras:QTip AssociatedControl="tipThree" Content="Tooltip of Extras.Extenders.QTip" Position="top center" WrapperCSS=".qtip { font-size: 14px; }" runat="server" />

<h3>MaskedInput</h3>
<asp:TextBox ID="phone" runat="server" />
<asp:TextBox ID="fax" runat="server" />
<extras:MaskedInput Selector="#{phone}, #{fax}" Mask="(999) 999-9999" runat="server" />

<h3>jQZoom</h3>
<extras:jQZoom ID="zoom" ThumbImgSrc="images/small.png" FullImgSrc="images/large.png" Text="Rings" ZoomWidth="200" ZoomHeight="150" runat="server" />
</form>
</body>
</html>
