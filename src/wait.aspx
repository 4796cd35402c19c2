<%@ Page Language="C#" CodeFile="wait.cs" Inherits="wait" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>等待开考</title></head>
<body>
<form id="form1" runat="server">
<p>开考时间：<%=stInfo%>　距开考还有：<span id="left"></span></p>
<div><%=ksSmInfo%></div>
<asp:ImageButton ID="ibtnStart" runat="server" AlternateText="开始考试" OnClick="ibtnStart_Click" />
</form>
<script type="text/javascript">
var left = new Date("<%=fstInfo%>".replace(/-/g, "/")) - new Date("<%=fnowInfo%>".replace(/-/g, "/")), t0 = new Date();
function tick() {
    var s = Math.max(0, Math.round((left - (new Date() - t0)) / 1000));
    document.getElementById("left").innerHTML = Math.floor(s / 3600) + "时" + Math.floor(s / 60) % 60 + "分" + s % 60 + "秒";
}
tick(); setInterval(tick, 1000);
</script>
</body>
</html>
