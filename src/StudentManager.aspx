<%@ Page Language="C#" CodeFile="StudentManager.aspx.cs" Inherits="Admin_StudentManager" %>
<html><head><meta charset="utf-8"><title>学生管理</title>
<script>
function aa() {}
function msg(text) { alert(text); }
var edit = [''];
function showEdit(id) {
    var f = 'S_name S_age Admission Address ID_number Has_cerdit Fail_number'.split(' ');
    for (var i = 0; i < 7; i++) document.getElementById('txtEdit' + f[i]).value = arguments[i + 1];
    edit = [].slice.call(arguments);
}
//回发取回下一级列表后再选
function pageLoad() {
    document.getElementById('editId').innerHTML = edit[0];
    while (edit.length > 8) {
        var s = document.getElementById('ddlEdit' + 'Ps Class Major College'.split(' ')[edit.length - 9]), v = edit.splice(8, 1)[0];
        if (s.value != v) { s.value = v; if (s.onchange) return s.onchange(); }
    }
}
</script></head>
<body><form runat="server">
<asp:ScriptManager ID="ScriptManager" runat="server"/>
<asp:ObjectDataSource ID="odsCollege" runat="server" TypeName="DataSetTableAdapters.CollegeTableAdapter" SelectMethod="GetData"/>
<select name="classid"><option>学号</option><option>姓名</option></select><input name="keyboard"/>
<asp:UpdatePanel runat="server"><ContentTemplate>
<asp:Button ID="Button_search" runat="server" Text="查询" OnClick="Button_search_Click"/>
<asp:DropDownList ID="ddlCollege" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCollege_SelectedIndexChanged" DataSourceID="odsCollege" DataTextField="C_name" DataValueField="C_id"/>
<asp:DropDownList ID="ddlMajor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMajor_SelectedIndexChanged" DataSourceID="odsMajor" DataTextField="M_name" DataValueField="M_id"/>
<asp:DropDownList ID="ddlClass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlClass_SelectedIndexChanged" OnDataBound="ddlClass_DataBound" DataSourceID="odsClass" DataTextField="Class_name" DataValueField="Class_id"/>
<asp:ObjectDataSource ID="odsMajor" runat="server" TypeName="DataSetTableAdapters.MajorTableAdapter" SelectMethod="GetData"><SelectParameters><asp:ControlParameter Name="C_id" ControlID="ddlCollege"/></SelectParameters></asp:ObjectDataSource>
<asp:ObjectDataSource ID="odsClass" runat="server" TypeName="DataSetTableAdapters.ClassTableAdapter" SelectMethod="GetData"><SelectParameters><asp:ControlParameter Name="M_id" ControlID="ddlMajor"/></SelectParameters></asp:ObjectDataSource>
<asp:ObjectDataSource ID="ObjectDataStudent" runat="server" TypeName="DataSetTableAdapters.StudentTableAdapter" SelectMethod="GetDataByClass_id"><SelectParameters><asp:ControlParameter Name="Class_id" ControlID="ddlClass"/></SelectParameters></asp:ObjectDataSource>
<asp:GridView ID="gvStudent" runat="server"><Columns><asp:TemplateField><ItemTemplate>
<asp:Button ID="btnEdit" runat="server" Text="修改" CommandArgument='<%# Eval("S_id") %>' OnCommand="btnEdit_Command"/>
<asp:Button ID="btnDelete" runat="server" Text="删除" CommandArgument='<%# Eval("S_id") %>' OnCommand="btnDelete_Command"/>
</ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<p>添加 学号<asp:TextBox ID="txtS_id" runat="server"/> 密码<asp:TextBox ID="txtS_password" runat="server"/> 姓名<asp:TextBox ID="txtS_name" runat="server"/>
<asp:DropDownList ID="ddlsex" runat="server"><asp:ListItem Text="男"/><asp:ListItem Text="女"/></asp:DropDownList>
年龄<asp:TextBox ID="txtage" runat="server"/>
<asp:DropDownList ID="ddlnation" runat="server"><asp:ListItem Text="汉族"/><asp:ListItem Text="回族"/></asp:DropDownList>
<asp:DropDownList ID="ddlStudentCollege" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStudentCollege_SelectedIndexChanged" DataSourceID="odsCollege" DataTextField="C_name" DataValueField="C_id"/>
<asp:DropDownList ID="ddlStudentMajor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStudentMajor_SelectedIndexChanged" DataSourceID="odsAddMajor" DataTextField="M_name" DataValueField="M_id"/>
<asp:DropDownList ID="ddlStudentClass" runat="server" DataSourceID="odsAddClass" DataTextField="Class_name" DataValueField="Class_id"/>
<asp:ObjectDataSource ID="odsAddMajor" runat="server" TypeName="DataSetTableAdapters.MajorTableAdapter" SelectMethod="GetData"><SelectParameters><asp:ControlParameter Name="C_id" ControlID="ddlStudentCollege"/></SelectParameters></asp:ObjectDataSource>
<asp:ObjectDataSource ID="odsAddClass" runat="server" TypeName="DataSetTableAdapters.ClassTableAdapter" SelectMethod="GetData"><SelectParameters><asp:ControlParameter Name="M_id" ControlID="ddlStudentMajor"/></SelectParameters></asp:ObjectDataSource>
入学<asp:TextBox ID="txtStudentAdmission" runat="server"/> 地址<asp:TextBox ID="txtAddress" runat="server"/>
<asp:DropDownList ID="ddlStudentPs" runat="server"><asp:ListItem Value="01" Text="群众"/><asp:ListItem Value="02" Text="团员"/></asp:DropDownList>
身份证<asp:TextBox ID="txtID_number" runat="server"/> 学分<asp:TextBox ID="cerdit" runat="server"/> 挂科<asp:TextBox ID="txtFail_number" runat="server"/>
<asp:Button ID="hbtnNewStudent" runat="server" Text="添加" OnClick="hbtnNewStudent_Click"/>
<p>修改<b id="editId"></b> 密码<asp:TextBox ID="txtEditS_password" runat="server"/> 姓名<asp:TextBox ID="txtEditS_name" runat="server"/>
<asp:DropDownList ID="ddlEditS_sex" runat="server"><asp:ListItem Text="男"/><asp:ListItem Text="女"/></asp:DropDownList>
年龄<asp:TextBox ID="txtEditS_age" runat="server"/>
<asp:DropDownList ID="ddlEditNation" runat="server"><asp:ListItem Text="汉族"/><asp:ListItem Text="回族"/></asp:DropDownList>
<asp:DropDownList ID="ddlEditCollege" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEditCollege_SelectedIndexChanged" DataSourceID="odsCollege" DataTextField="C_name" DataValueField="C_id"/>
<asp:DropDownList ID="ddlEditMajor" runat="server" AutoPostBack="true" DataSourceID="odsEditMajor" DataTextField="M_name" DataValueField="M_id"/>
<asp:DropDownList ID="ddlEditClass" runat="server" DataSourceID="odsEditClass" DataTextField="Class_name" DataValueField="Class_id"/>
<asp:ObjectDataSource ID="odsEditMajor" runat="server" TypeName="DataSetTableAdapters.MajorTableAdapter" SelectMethod="GetData"><SelectParameters><asp:ControlParameter Name="C_id" ControlID="ddlEditCollege"/></SelectParameters></asp:ObjectDataSource>
<asp:ObjectDataSource ID="odsEditClass" runat="server" TypeName="DataSetTableAdapters.ClassTableAdapter" SelectMethod="GetData"><SelectParameters><asp:ControlParameter Name="M_id" ControlID="ddlEditMajor"/></SelectParameters></asp:ObjectDataSource>
入学<asp:TextBox ID="txtEditAdmission" runat="server"/> 地址<asp:TextBox ID="txtEditAddress" runat="server"/>
<asp:DropDownList ID="ddlEditPs" runat="server"><asp:ListItem Value="01" Text="群众"/><asp:ListItem Value="02" Text="团员"/></asp:DropDownList>
身份证<asp:TextBox ID="txtEditID_number" runat="server"/> 学分<asp:TextBox ID="txtEditHas_cerdit" runat="server"/> 挂科<asp:TextBox ID="txtEditFail_number" runat="server"/>
<asp:Button ID="hbtnEdit" runat="server" Text="保存" OnCommand="hbtnEdit_Command"/>
</ContentTemplate></asp:UpdatePanel>
</form></body></html>
