/*
 * Lists, looks up, adds, updates and deletes rows of the Supplier table in the data.db file beside
 * the executing assembly. Each method opens its own connection, keeps it in the conn field, runs
 * one command and closes it. Lookup, update and delete all match rows on SCompany, so the company
 * name serves as the record's identity. UpdateSup only changes the other nine columns, which means
 * a company cannot be renamed through it. GetSupByName maps a result row onto a SupplierModel, and
 * AddSup and UpdateSup bind the model's fields as parameters.
 */
using System.Linq;
using Model;
using System.Data.SQLite;
using System.Data;
using System.IO;
using System.Reflection;

namespace DAL
{
    public class SupplierProvider
    {
        private SQLiteConnection conn=null;
		private string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Returns every row and column of Supplier, with no filtering or ordering.
        /// </summary>
        public DataTable SupShow()
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            string sql = "select * from Supplier";
            SQLiteCommand command = new SQLiteCommand(sql, conn);
            SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
            DataTable dt = new DataTable();
            sda.Fill(dt);
            conn.Close();
            return dt;
        }
        //GetSupByName(string name) 供应商详情
        public SupplierModel GetSupByName(string eName)
        {
            // Stays null when no row matches, so callers get null for an unknown company name
            // instead of an empty model.
            SupplierModel supModel = null;
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            string sql = "select * from Supplier where SCompany=@SCompany";
            SQLiteCommand command = new SQLiteCommand(sql, conn);
            command.Parameters.AddWithValue("@SCompany", eName);
            SQLiteDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                supModel = new SupplierModel();
                // When several rows share the same SCompany, each pass overwrites the fields, so
                // the returned model holds the last row read.
                while (reader.Read())
                {
                    supModel.SCompany= reader["SCompany"].ToString();
                    supModel.SName = reader["SName"].ToString();
                    supModel.SJob = reader["SJob"].ToString();
                    supModel.SAddress = reader["SAddress"].ToString();
                    supModel.SCity = reader["SCity"].ToString();
                    supModel.SArea = reader["SArea"].ToString();


                    // A NULL SPost reads as an empty string, because DBNull.ToString returns
                    // empty, and int.Parse then throws a FormatException; non-numeric text throws
                    // the same way.
                    supModel.SPost = int.Parse(reader["SPost"].ToString());

                    supModel.SCountry = reader["SCountry"].ToString();
                    supModel.SPhone= reader["SPhone"].ToString();
                    supModel.SFax= reader["SFax"].ToString();
                }


            }
            // The reader is closed before the connection that it reads from.
            reader.Close();
            conn.Close();
            return supModel;
        }
        //DeleteSup(string eName) 删除供应商
        public void DeleteSup( string eName)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //只能用参数形式执行SQL语句
            string sql = "delete from Supplier where SCompany=@SCompany";

            SQLiteCommand command = conn.CreateCommand();
            command.CommandText = sql;
            // Deletes every row whose SCompany equals eName; when none match, nothing is removed
            // and no error is raised.
            command.Parameters.AddWithValue("@SCompany", eName);
            command.ExecuteNonQuery();
            conn.Close();

        }
        //UpdateSup(SupplierModel model) 修改供应商方法
        public void UpdateSup(SupplierModel model)
        {

            // SCompany appears only in the WHERE clause, so it selects the row but is never
            // changed; when no row matches, the statement updates nothing and still returns
            // without error.
            string sql = "update Supplier set SName=@SName,SJob=@SJob,SAddress=@SAddress,SCity=@SCity,SArea=@SArea" +
              ",SPost=@SPost,SCountry=@SCountry,SPhone=@SPhone,SFax=@SFax where SCompany=@SCompany";

            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();

            SQLiteCommand command = conn.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@SName", model.SName);
            command.Parameters.AddWithValue("@SJob", model.SJob);
            command.Parameters.AddWithValue("@SAddress", model.SAddress);
            command.Parameters.AddWithValue("@SCity", model.SCity);
            command.Parameters.AddWithValue("@SArea", model.SArea);
            // SPost is bound as an integer, matching the int.Parse used when it is read back.
            command.Parameters.AddWithValue("@SPost", model.SPost);
            command.Parameters.AddWithValue("@SCountry", model.SCountry);
            command.Parameters.AddWithValue("@SPhone", model.SPhone);
            command.Parameters.AddWithValue("@SFax", model.SFax);
            command.Parameters.AddWithValue("@SCompany", model.SCompany);

            command.ExecuteNonQuery();
            conn.Close();
        }
        public void AddSup(SupplierModel model)
        {
            // Columns are named explicitly, so the insert does not depend on the table's column
            // order.
            string sql = "insert into Supplier(SCompany,SName,SJob,SAddress,SCity,SArea,SPost,SCountry,SPhone,SFax) values (@SCompany,@SName,@SJob,@SAddress,@SCity,@SArea,@SPost,@SCountry,@SPhone,@SFax)";

            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();

            SQLiteCommand command = conn.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@SCompany", model.SCompany);
            command.Parameters.AddWithValue("@SName", model.SName);
            command.Parameters.AddWithValue("@SJob", model.SJob);
            command.Parameters.AddWithValue("@SAddress", model.SAddress);
            command.Parameters.AddWithValue("@SCity", model.SCity);
            command.Parameters.AddWithValue("@SArea", model.SArea);
            command.Parameters.AddWithValue("@SPost", model.SPost);
            command.Parameters.AddWithValue("@SCountry", model.SCountry);
            command.Parameters.AddWithValue("@SPhone",model.SPhone);
            command.Parameters.AddWithValue("@SFax",model.SFax);
            // The connection is closed in finally even when the insert throws, for example on a
            // duplicate or constraint error.
            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        
        
        }
    }
}
