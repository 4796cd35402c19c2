<%@ Page Language="C#" CodeFile="showCzt.cs" Inherits="showCzt" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>操作题</title></head>
<body><asp:Literal ID="lit1" runat="server" /></body>
</html>
