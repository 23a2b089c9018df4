/*
 * Handles the Manager table in data.db next to the assembly, which holds UserName, PassWord and
 * URight. The login lookup matches both UserName and PassWord in SQL and returns a ManagerModel,
 * or null when nothing matches. The other lookup, the update and the delete are keyed by UserName
 * alone. Each method opens its own connection and closes it before returning.
 */
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using Model;
using System.Data;
using System.IO;
using System.Reflection;

namespace DAL
{
    public class ManagerProvider
    {
        /// <summary>
        /// Every method replaces this with a fresh connection, and it is not kept open between
        /// calls.
        /// </summary>
        private SQLiteConnection conn = null;
        //绝对路径
        string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// 根据登录id和密码得到管理员信息
        /// </summary>
        public ManagerModel GetManagerByLogin(string loginId,string loginPwd)
        {
            conn = new SQLiteConnection("Data Source ="+directoryName+"/data.db");
            // The connection string puts data.db in the assembly's folder, so the same file is
            // used whatever the working directory is.
            conn.Open();
            //根据输入的用户id和密码查询管理员表是否存在
            string sql = "select * from Manager where UserName=@loginId and PassWord=@loginPwd";
            // Both values must equal the stored text. A null result means no row matched the pair.
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@loginId", loginId);
            cmd.Parameters.AddWithValue("@loginPwd", loginPwd);
            //读取查询结果
            SQLiteDataReader reader = cmd.ExecuteReader();
            //创建ManagerModel类对象
            ManagerModel model = null;
            // The model exists only when a row matched, so the loop below can fill it. With
            // duplicate rows, the last one wins.
            if (reader.HasRows)
            {
                model = new ManagerModel();
            }
            //获得用户名密码权限赋值给model
            while (reader.Read())
            {
                model.UserName = reader["UserName"].ToString();
                model.PassWord = reader["PassWord"].ToString();
                model.URight = reader["URight"].ToString();
            }
            reader.Close();
            conn.Close();
            //返回model
            return model;
        }
        /// <summary>
        /// 查询Manager表返回DataTable
        /// </summary>
        public DataTable ManagerShow()
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //查询sql语句
            string sql = "select * from Manager";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象
            DataTable dt = new DataTable();
            // Returns every row, PassWord column included.
            adapter.Fill(dt);
            conn.Close();
            return dt;
        }
        /// <summary>
        /// 通过用户名查询返回ManagerModel值
        /// </summary>
        public ManagerModel GetManagerByName(string mName)
        {
            // Null when no account has this user name.
            ManagerModel model = null;
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //查询sql语句
            string sql = "select * from Manager where UserName=@mName";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@mName", mName);
            SQLiteDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                model = new ManagerModel();
            }
            //遍历reader给model赋值
            while(reader.Read())
            {
                model.UserName = reader["UserName"].ToString();
                model.URight = reader["URight"].ToString();
                model.PassWord = reader["PassWord"].ToString();
            }
            reader.Close();
            conn.Close();
            return model;
        }
        /// <summary>
        /// 删除Manager表一条记录
        /// </summary>
        /// <param name="mName">用户名</param>
        public void DeleteManager(string mName)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            // Deletes every row with this user name. No match is not an error.
            cmd.CommandText = "delete from Manager where UserName=@mName";
            cmd.Parameters.AddWithValue("@mName", mName);
            cmd.ExecuteNonQuery();
            conn.Close();
        }
        /// <summary>
        /// 修改数据库
        /// </summary>
        /// <param name="model"></param>
        public void UpdateManager(ManagerModel model)
        {
            //修改sql语句
            string st = "update Manager set [PassWord]=@PassWord,[URight]=@URight where [UserName]=@UserName";
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = st;
            // PassWord and URight are both overwritten with the model's values, so a caller must
            // send the current password to keep it.
            cmd.Parameters.AddWithValue("@PassWord", model.PassWord);
            cmd.Parameters.AddWithValue("@URight", model.URight);
            // UserName only selects the row, so this cannot rename an account. The brackets are
            // SQLite identifier quoting.
            cmd.Parameters.AddWithValue("@UserName", model.UserName);
            cmd.ExecuteNonQuery();
            conn.Close();
        }


        /// <summary>
        /// 往管理员表添加记录
        /// </summary>
        /// <param name="model"></param>
        public void AddManager(ManagerModel model)
        {
            //修改sql语句
            string st = "insert into Manager([UserName],[URight],[PassWord]) values (@UserName,@URight,@PassWord)";
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = st;
            // The three named columns are bound by name, so the table's column order does not
            // matter.
            cmd.Parameters.AddWithValue("@UserName", model.UserName);
            cmd.Parameters.AddWithValue("@URight", model.URight);
            cmd.Parameters.AddWithValue("@PassWord", model.PassWord);
            // The finally block closes the connection even when the insert throws, and the
            // exception still reaches the caller.
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
