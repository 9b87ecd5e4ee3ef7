/*
 * Code-behind for an admin page that lists, searches, adds, edits and deletes student records
 * through the generated StudentTableAdapter. Access depends on a session value, and the college,
 * major and class dropdowns are made async postback triggers so each selection rebinds the next
 * list in the chain and then the student grid. Add and edit read form fields into the adapter's
 * Insert and Update calls, then report the outcome by calling the client-side msg function.
 * Editing takes two round trips: a row command fills the client edit form and stores the row's id
 * on hbtnEdit, and hbtnEdit then writes the changes back under that id.
 */
using System;
using System.Web;
using System.Web.Security;  //调用表单身份验证控制类
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Admin_StudentManager : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The client function aa() is registered on every request, both full and partial
        // postbacks.
        ScriptManager.RegisterClientScriptBlock(this, GetType(), "aa", "aa()", true);
        // If no session value exists the user is sent to the login page. Response.Redirect(string)
        // ends the response there, so the lines below run only for logged-in users.
        if (Session["type"] == null)
        {
            Response.Redirect("/login.aspx");
        }
        // These dropdowns post back asynchronously, so their SelectedIndexChanged handlers refresh
        // only the update panel instead of reloading the whole page.
        ScriptManager.RegisterAsyncPostBackControl(ddlCollege);
        ScriptManager.RegisterAsyncPostBackControl(ddlMajor);
        ScriptManager.RegisterAsyncPostBackControl(ddlClass);
        ScriptManager.RegisterAsyncPostBackControl(ddlStudentCollege);
        ScriptManager.RegisterAsyncPostBackControl(ddlStudentMajor);
        ScriptManager.RegisterAsyncPostBackControl(ddlEditCollege);
        ScriptManager.RegisterAsyncPostBackControl(ddlMajor);
    }

    //gv上船DropDownList索引值变化

    protected void gvStudent_SelectedIndexChanged(object sender, EventArgs e)
    {
        gvStudent.DataSource = ObjectDataStudent;
        ddlMajor.DataBind();
    }
    /// <summary>
    /// The filters cascade: a new college rebinds the majors, a new major rebinds the classes, and
    /// ddlClass_DataBound then rebinds the grid.
    /// </summary>
    protected void ddlCollege_SelectedIndexChanged(object sender, EventArgs e)
    {
        gvStudent.DataSource = ObjectDataStudent;
        ddlMajor.DataBind();
    }
    protected void ddlMajor_SelectedIndexChanged(object sender, EventArgs e)
    {
        gvStudent.DataSource = ObjectDataStudent;
        ddlClass.DataBind();
    }
    protected void ddlClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        gvStudent.DataSource = ObjectDataStudent;
        gvStudent.DataBind();
    }

    /// <summary>
    /// CommandArgument carries the id of the grid row; after deleting it the grid is bound again
    /// from ObjectDataStudent.
    /// </summary>
    protected void btnDelete_Command(object sender, CommandEventArgs e)
    {

        string id=e.CommandArgument.ToString();
        
        DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
        adapter.Delete(id);
        gvStudent.DataSource = ObjectDataStudent;
        gvStudent.DataBind();
    }

    protected void hbtnNewStudent_Click(object sender, EventArgs e)
    {
 
        DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
        
        try
        {
            // HashPasswordForStoringInConfigFile returns uppercase hex; it is lowercased so stored
            // hashes use a single case.
            String pswmd = FormsAuthentication.HashPasswordForStoringInConfigFile(txtS_password.Text, "MD5");
            pswmd = pswmd.ToLower();
            // The arguments are positional and must follow the adapter's Insert column order. Each
            // dropdown's value and display text are stored together. A non-numeric age, credit or
            // fail count makes Convert throw; the catch then shows the failure message and returns
            // before the success message is sent.
            adapter.Insert(txtS_id.Text, pswmd, txtS_name.Text,
                ddlsex.SelectedItem.Text, Convert.ToInt32(txtage.Text), ddlnation.SelectedItem.Text, ddlStudentCollege.SelectedItem.Value, ddlStudentCollege.SelectedItem.Text, ddlStudentMajor.SelectedItem.Value, ddlStudentMajor.SelectedItem.Text, ddlStudentClass.SelectedItem.Value, ddlStudentClass.SelectedItem.Text, 
                txtStudentAdmission.Text, txtAddress.Text, ddlStudentPs.SelectedItem.Value, ddlStudentPs.SelectedItem.Text,
                txtID_number.Text,
                Convert.ToDouble(cerdit.Text),
                Convert.ToInt32(txtFail_number.Text),
                null,
                null);
            }
        catch (Exception) {
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "msg", "msg('添加失败！')", true);
            return;
        }


        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "msg", "msg('添加成功！')", true);
        

    }



    protected void btnEdit_Command(object sender, CommandEventArgs e)
    {
         
        string id = e.CommandArgument.ToString();
        // Keeping the id on hbtnEdit is how hbtnEdit_Command later knows which record to update.
        hbtnEdit.CommandArgument = id;

        DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
        // Only the first row of the result is used. The id is expected to match exactly one
        // student.
        DataRow row = adapter.GetDataByID(id).Rows[0];
         
        // Passes twelve column values, in a fixed order, to the client showEdit function, which
        // fills the edit form. Each value is escaped by JsArg first.
        ScriptManager.RegisterClientScriptBlock(this,GetType(), "showEdit", "showEdit('"+ JsArg(row["S_id"]) + "' , '"+ JsArg(row["S_name"]) + "' , '"+ JsArg(row["S_age"]) + "' , '" + JsArg(row["Admission"]) + "' , '" + JsArg(row["Address"]) + "' , '" + JsArg(row["ID_number"]) + "' , '" + JsArg(row["Has_cerdit"]) + "' , '" + JsArg(row["Fail_number"]) + "'  , '" + JsArg(row["C_id"])
            + "' , '" + JsArg(row["M_id"]) + "' , '" + JsArg(row["Class_id"]) + "' , '" + JsArg(row["Ps_id"]) + "')", true);
    }

    private static string JsArg(object value)
    {
        // Escapes quotes, backslashes and control characters, so a value such as O'Brien cannot
        // close the single-quoted JavaScript literal it is placed in. A DBNull column becomes an
        // empty string.
        return HttpUtility.JavaScriptStringEncode(value.ToString());
    }

    protected void btnNewStudent_Click(object sender, EventArgs e)
    {
        
    }

    //添加学生DropDownList索引值变化
    protected void ddlStudentCollege_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlStudentMajor.DataBind();
    }

    protected void ddlStudentMajor_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlStudentClass.DataBind();
    }

    protected void ddlEditCollege_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlEditMajor.DataBind();
    }


    /// <summary>
    /// Fills the edit form the same way btnEdit_Command does, but leaves hbtnEdit's stored id
    /// unchanged.
    /// </summary>
    protected void hbtnEditStudent_Command(object sender, CommandEventArgs e)
    {
        string id = e.CommandArgument.ToString();

        DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
        DataRow row = adapter.GetDataByID(id).Rows[0];

        ScriptManager.RegisterClientScriptBlock(this, GetType(), "showEdit", "showEdit('" + JsArg(row["S_id"]) + "' , '" + JsArg(row["S_name"]) + "' , '" + JsArg(row["S_age"])  + "' , '" + JsArg(row["Admission"]) + "' , '"  + JsArg(row["Address"]) + "' , '" + JsArg(row["ID_number"]) + "' , '" + JsArg(row["Has_cerdit"]) + "' , '" + JsArg(row["Fail_number"]) + "'  , '" + JsArg(row["C_id"])
            + "' , '" + JsArg(row["M_id"]) + "' , '" + JsArg(row["Class_id"]) + "' , '" + JsArg(row["Ps_id"]) + "')", true);

    }

    protected void Button_search_Click(object sender, EventArgs e)
    {

        // Both values are read straight from the posted form. Only the two recognized classid
        // texts run a query; any other value leaves the grid as it was.
        string keyboard = Request.Form["keyboard"];
        string classid = Request.Form["classid"];
        if (classid.Equals("学号"))
        {
            DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
            gvStudent.DataSource = adapter.GetDataByS_id(keyboard);
            gvStudent.DataBind();
        }
        else if (classid.Equals("姓名"))
        {
            DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
            gvStudent.DataSource = adapter.GetDataByStudentName(keyboard);
            gvStudent.DataBind();
        }

    }

    protected void ddlStudentClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        
    }

    protected void hbtnEdit_Command(object sender, CommandEventArgs e)
    {
        DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();

        try
        {
            String pswmd = FormsAuthentication.HashPasswordForStoringInConfigFile(txtEditS_password.Text, "MD5");
            pswmd = pswmd.ToLower();
            // The record key is the last argument. It comes from the CommandArgument that
            // btnEdit_Command set. The password is always rehashed from the edit box, in the same
            // way as when adding a student.
            adapter.Update(pswmd, txtEditS_name.Text,
                ddlEditS_sex.SelectedItem.Text, Convert.ToInt32(txtEditS_age.Text), ddlEditNation.SelectedItem.Text, ddlEditCollege.SelectedItem.Value, ddlEditCollege.SelectedItem.Text, ddlEditMajor.SelectedItem.Value, ddlEditMajor.SelectedItem.Text,
                ddlEditClass.SelectedItem.Value, ddlEditClass.SelectedItem.Text, txtEditAdmission.Text,
                txtEditAddress.Text, ddlEditPs.SelectedItem.Value, ddlEditPs.SelectedItem.Text,
                txtEditID_number.Text,
                Convert.ToDouble(txtEditHas_cerdit.Text),
                Convert.ToInt32(txtEditFail_number.Text)
                ,null,
                null,
                e.CommandArgument.ToString());
        }
        catch (Exception)
        {
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "msg", "msg('修改失败！')", true);
            return;
        }


        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "msg", "msg('修改成功！')", true);

    }

    /// <summary>
    /// Runs the same search as Button_search_Click.
    /// </summary>
    protected void Button_search_Click1(object sender, EventArgs e)
    {
        string keyboard = Request.Form["keyboard"];
        string classid = Request.Form["classid"];
        if (classid.Equals("学号"))
        {
            DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
            gvStudent.DataSource = adapter.GetDataByS_id(keyboard);
            gvStudent.DataBind();
        }
        else if (classid.Equals("姓名"))
        {
            DataSetTableAdapters.StudentTableAdapter adapter = new DataSetTableAdapters.StudentTableAdapter();
            gvStudent.DataSource = adapter.GetDataByStudentName(keyboard);
            gvStudent.DataBind();
        }

    }

    /// <summary>
    /// Runs each time the class list is rebound, so the grid follows every step of the college,
    /// major and class cascade.
    /// </summary>
    protected void ddlClass_DataBound(object sender, EventArgs e)
    {
        gvStudent.DataSource = ObjectDataStudent;
        gvStudent.DataBind();
    }
}
