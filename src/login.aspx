<%-- 替身：代替大程序的登录页，不查账号。 --%>
<%@ Page Language="C#" %>
<script runat="server">
    void btnLogin_Click(object sender, EventArgs e) { Session["type"] = "admin"; Response.Redirect("StudentManager.aspx"); }
</script>
<meta charset="utf-8"><form runat="server"><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click"/></form>
