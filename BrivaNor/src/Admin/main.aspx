<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理</title>
</head>
<frameset cols="200,*">
    <frame name="left" src="Admin_Index_Left.aspx" />
    <frame name="main" src="Admin_Index_Right.aspx" />
</frameset>
</html>
