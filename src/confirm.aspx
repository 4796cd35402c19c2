<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>确认考生信息</title></head>
<body>
<iframe src="showPhoto.aspx" width="240" height="260" frameborder="0"></iframe>
<p>请确认以上是您本人的信息。<a href="wait.aspx">确认，进入候考</a></p>
</body>
</html>
