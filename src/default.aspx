<%@ Page Language="C#" CodeFile="_Default.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考生登录</title></head>
<body>
<form id="form1" runat="server">
准考证号：<asp:TextBox ID="txtStuNo" runat="server" /><br />
考生姓名：<asp:TextBox ID="txtStuName" runat="server" /><br />
<asp:HiddenField ID="hidCName" runat="server" />
<asp:ImageButton ID="ibtnLg" runat="server" AlternateText="登录" OnClick="ibtnLg_Click" />
</form>
<script type="text/javascript"><%=jsInfo%></script>
</body>
</html>
