<%@ Page Language="C#" %>
<html>
<head runat="server"><title>Extenders</title></head>
<body>
<form runat="server">
<asp:Panel ID="box" runat="server" />
<ext:Draggable AssociatedControl="box" runat="server" />
<ext:Draggable AssociatedControl="box" Axis="x" SnapMode="inner" Revert="yes" IFrameFix="True" Snap="True" ScrollSpeed="40" runat="server" />
<ext:Draggable AssociatedControl="box" Revert="invalid" IFrameFix="iframe" Snap=".grid" runat="server" />

<asp:BulletedList ID="list" runat="server"><asp:ListItem>One</asp:ListItem></asp:BulletedList>
<ext:Selectable AssociatedControl="list" Tolerance="fit" ClientListStyle="none" ClientItemStyle="float: left;" ClientSelectingStyle="color: red;" ClientSelectedStyle="color: blue;"
  OnClientSelected="a();" OnClientSelecting="b();" OnClientSelectStart="c();" OnClientSelectStop="d();" OnClientUnselected="e();" OnClientUnselecting="f();" runat="server" />

<input type="button" id="open" runat="server" /><input type="button" id="close" runat="server" />
<asp:Panel ID="dialog" runat="server"><asp:Panel ID="inner" runat="server"><asp:Button ID="save" runat="server" /></asp:Panel></asp:Panel>
<ext:Dialog AssociatedControl="dialog" OpenTriggerControl="open" CloseTriggerControl="close" Height="200" Position="center" Title="It's" Buttons="Ok: function() {done();}" OnClientResizeStop="h();" OnClientDragStop="g();" MinWidth="150" MaxWidth="50%" runat="server" />
<asp:Panel ID="ajaxDialog" runat="server"><asp:Button ID="send" runat="server" /></asp:Panel>
<ext:Dialog AssociatedControl="ajaxDialog" AjaxOnly="true" runat="server" />

<input type="button" id="shake" runat="server" />
<ext:Effect AssociatedControl="shake" EffectType="shake" Speed="500" runat="server" />
<ext:Effect TriggerControl="shake" EffectType="blind" Toggle="true" Options="direction: 'up'" Speed="slow" Callback="done" runat="server" />
<ext:Animate AssociatedControl="box" TriggerControl="shake" From="width: '300px'" To="width: '100px'" ToSpeed="200" runat="server" />
<ext:Animate TriggerControl="box" From="left: 0" To="left: 10" runat="server" />
<i>a</i><ext:Effect AssociatedControl="missing" runat="server" /><i>b</i><ext:Animate TriggerControl="missing" runat="server" /><i>c</i>
</form>
</body>
</html>
