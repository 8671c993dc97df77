<%@ Page Language="C#" %>
<html>
<head runat="server"><title>Ajax</title></head>
<body>
<form runat="server">
<input type="button" id="ask" runat="server" />
<ext:AjaxExtender TriggerControl="ask" MethodName="Answer" Callback="show" runat="server" />
<ext:AjaxExtender TriggerControl="ask" ServerType="Other.Type; Other" MethodName="Answer" Callback="show" CallMethod="post" Type="json" Event="dblclick" runat="server" />
<ext:AjaxExtender TriggerControl="ask" MethodName="Answer" Event="focus" runat="server" />
</form>
</body>
</html>
