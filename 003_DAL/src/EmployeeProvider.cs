/*
 * Reads and writes the Employees table in the SQLite file data.db, which sits in the running
 * assembly's folder. Each method opens its own connection, runs one statement with named
 * parameters, and closes the connection before returning, so no call depends on another having run
 * first. Rows are keyed by the 姓名 column: the single-row lookup, the delete and the update all
 * match on it, and the lookup copies columns onto an EmployeeModel.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using Model;
using System.Data;
using System.IO;
using System.Reflection;

namespace DAL
{
    public class EmployeeProvider
    {
        /// <summary>
        /// Every method replaces this with a new connection and only uses it between its own Open
        /// and Close.
        /// </summary>
        private SQLiteConnection conn = null;
        //绝对路径
        string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// 查询Employees表返回DataTable
        /// </summary>
        public DataTable EmpShow()
        {
            // The path is built from directoryName, so the database is found next to the assembly
            // whatever the process's working directory is.
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //查询sql语句
            string sql = "select * from Employees";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象
            DataTable dt = new DataTable();
            // Fill brings back every column under the table's own column names, so callers index
            // the result by those names.
            adapter.Fill(dt);
            conn.Close();
            return dt;
        }
        /// <summary>
        /// 通过姓名查询返回EmployeeModel值
        /// </summary>
        public EmployeeModel GetEmpByName(string eName)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //查询sql语句
            string sql = "select * from Employees where 姓名=@姓名";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@姓名", eName);
            SQLiteDataReader reader = cmd.ExecuteReader();
            // Stays null when no row has this name, and callers see a miss that way. It is created
            // only when HasRows is true, so the loop below has an object to fill.
            EmployeeModel model = null;
            if (reader.HasRows)
            {
                model = new EmployeeModel();
            }
            //遍历reader给model赋值
            while (reader.Read())
            {
                // If several rows share the name, each pass overwrites these fields and the last
                // row read wins.
                model.姓名 = reader["姓名"].ToString();
                model.性别 = reader["性别"].ToString();
                model.职务 = reader["职务"].ToString();
                // The value goes through text, so the stored date must be a string that
                // Convert.ToDateTime parses under the current culture.
                model.出生日期 = Convert.ToDateTime(reader["出生日期"].ToString());
                // This is a direct unbox, unlike the Convert calls around it. It throws
                // InvalidCastException unless the column value arrives as a boxed Int32.
                model.邮编 = (Int32)reader["邮编"];
                model.地址 = reader["地址"].ToString();
                model.手机 = reader["手机"].ToString();
                model.家庭电话 = reader["家庭电话"].ToString();
                model.电子邮箱 = reader["电子邮箱"].ToString();
                model.照片 = reader["照片"].ToString();
                model.备注 = reader["备注"].ToString();
               
            }
            conn.Close();
            return model;
        }

        /// <summary>
        /// 删除Employees表一条记录
        /// </summary>
        /// <param name="eName">姓名</param>
        public void DeleteEmp(string eName)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            // Removes every row with this name. A name with no match deletes nothing and raises no
            // error.
            cmd.CommandText = "delete from Employees where 姓名=@姓名";
            cmd.Parameters.AddWithValue("@姓名", eName);
            cmd.ExecuteNonQuery();
            conn.Close();
        }
        /// <summary>
        /// 修改数据库
        /// </summary>
        /// <param name="model"></param>
        public void UpdateEmp(EmployeeModel model)
        {
            //修改sql语句
            string st = "update Employees set 性别=@性别,职务=@职务,出生日期=@出生日期,邮编=@邮编,地址=@地址,手机=@手机,家庭电话=@家庭电话,电子邮箱=@电子邮箱,备注=@备注 where 姓名=@姓名";
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = st;
            cmd.Parameters.AddWithValue("@性别", model.性别);
            cmd.Parameters.AddWithValue("@职务", model.职务);
            cmd.Parameters.AddWithValue("@出生日期", model.出生日期);
            cmd.Parameters.AddWithValue("@邮编", model.邮编);
            cmd.Parameters.AddWithValue("@地址", model.地址);
            cmd.Parameters.AddWithValue("@手机", model.手机);
            cmd.Parameters.AddWithValue("@家庭电话", model.家庭电话);
            cmd.Parameters.AddWithValue("@电子邮箱", model.电子邮箱);
            cmd.Parameters.AddWithValue("@备注", model.备注);
            // 姓名 only selects the row, so a name cannot be changed here. 照片 is not in the SET
            // list, so the stored photo is kept.
            cmd.Parameters.AddWithValue("@姓名", model.姓名);
            cmd.ExecuteNonQuery();
            conn.Close();
        }
        /// <summary>
        /// 往员工表添加记录
        /// </summary>
        /// <param name="model"></param>
        public void AddEmp(EmployeeModel model)
        {
            //修改sql语句
            string st = "insert into Employees(姓名,性别,职务,出生日期,邮编,地址,手机,家庭电话,电子邮箱,照片,备注) values (@姓名,@性别,@职务,@出生日期,@邮编,@地址,@手机,@家庭电话,@电子邮箱,@照片,@备注)";
            // The columns are named in the insert, so it does not depend on the table's column
            // order. Nothing here checks whether the name already exists.
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = st;
            cmd.Parameters.AddWithValue("@姓名", model.姓名);
            cmd.Parameters.AddWithValue("@性别", model.性别);
            cmd.Parameters.AddWithValue("@职务", model.职务);
            cmd.Parameters.AddWithValue("@出生日期", model.出生日期);
            cmd.Parameters.AddWithValue("@邮编", model.邮编);
            cmd.Parameters.AddWithValue("@地址", model.地址);
            cmd.Parameters.AddWithValue("@手机", model.手机);
            cmd.Parameters.AddWithValue("@家庭电话", model.家庭电话);
            cmd.Parameters.AddWithValue("@电子邮箱", model.电子邮箱);
            cmd.Parameters.AddWithValue("@照片", model.照片);
            cmd.Parameters.AddWithValue("@备注", model.备注);
            cmd.ExecuteNonQuery();
            conn.Close();
        }

    }
}
