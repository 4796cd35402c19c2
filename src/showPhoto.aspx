<%@ Page Language="C#" CodeFile="showPhoto.cs" Inherits="showPhoto" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考生信息</title></head>
<body>
<asp:Image ID="imgStu" runat="server" Width="120" Height="160" /><br />
准考证号：<asp:Label ID="labStuNo" runat="server" /><br />
考生姓名：<asp:Label ID="labStuName" runat="server" />
</body>
</html>
