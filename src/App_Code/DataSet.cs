/*
 * Reads, adds, changes and deletes rows of a student database for the web pages. Every adapter
 * class passes its SQL text and values to the shared Run method. Run opens a connection from the
 * "Student" connection string, binds the values in order, and returns the rows in a DataTable.
 * Update and delete calls go through the same reader path, and their returned table is ignored.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace DataSetTableAdapters
{
    public class TableAdapter
    {
        /// <summary>
        /// Each call opens and closes its own connection, so no state is kept between calls. If the
        /// config has no "Student" entry, setting is null and the next line throws.
        /// </summary>
        protected static DataTable Run(string sql, params object[] values)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["Student"];
            using (DbConnection con = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection())
            {
                con.ConnectionString = setting.ConnectionString;
                con.Open();
                DbCommand cmd = con.CreateCommand();
                cmd.CommandText = sql;
                // The parameters have no names and are added in order, so each value binds to the
                // ? in the same position. Callers must pass exactly as many values as the SQL has
                // markers.
                foreach (object value in values)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.Value = value;
                    cmd.Parameters.Add(p);
                }
                DataTable table = new DataTable();
                // A DELETE, INSERT or UPDATE gives no result set, so the loaded table comes back
                // empty.
                table.Load(cmd.ExecuteReader());
                return table;
            }
        }
    }

    public class CollegeTableAdapter : TableAdapter { public DataTable GetData() { return Run("SELECT * FROM College"); } }
    public class MajorTableAdapter : TableAdapter { public DataTable GetData(string C_id) { return Run("SELECT * FROM Major WHERE C_id=?", C_id); } }
    public class ClassTableAdapter : TableAdapter { public DataTable GetData(string M_id) { return Run("SELECT * FROM Class WHERE M_id=?", M_id); } }

    public class StudentTableAdapter : TableAdapter
    {
        //列表不含密码
        const string List = "SELECT S_id,S_name,S_sex,S_age,Nation,C_name,M_name,Class_name,Admission,Address,Ps_name,ID_number,Has_cerdit,Fail_number FROM Student WHERE ";

        public DataTable GetDataByClass_id(string Class_id) { return Run(List + "Class_id=?", Class_id); }
        public DataTable GetDataByS_id(string S_id) { return Run(List + "S_id=?", S_id); }
        /// <summary>
        /// The SQL || operator joins the wildcards around the value, so this is a substring match.
        /// For example, "明" matches any name that contains it.
        /// </summary>
        public DataTable GetDataByStudentName(string S_name) { return Run(List + "S_name LIKE '%'||?||'%'", S_name); }
        /// <summary>
        /// Unlike the List queries, this selects every column, so the password is included.
        /// </summary>
        public DataTable GetDataByID(string S_id) { return Run("SELECT * FROM Student WHERE S_id=?", S_id); }
        public void Delete(string S_id) { Run("DELETE FROM Student WHERE S_id=?", S_id); }

        public void Insert(params object[] values) { Run("INSERT INTO Student VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", values); }

        /// <summary>
        /// Values go in SET order, 20 columns from S_password to Remark, and the 21st value is the
        /// S_id of the row to change.
        /// </summary>
        public void Update(params object[] values) { Run("UPDATE Student SET S_password=?,S_name=?,S_sex=?,S_age=?,Nation=?,C_id=?,C_name=?,M_id=?,M_name=?,Class_id=?,Class_name=?,Admission=?,Address=?,Ps_id=?,Ps_name=?,ID_number=?,Has_cerdit=?,Fail_number=?,Phone=?,Remark=? WHERE S_id=?", values); }
    }
}
