/*
 * Reads and writes the Sale table in a SQLite file named data.db that sits in the same folder as
 * the executing assembly, and also runs SQL text handed in by callers. Each method builds a new
 * connection, stores it in the shared conn field, opens it, runs one command and closes it, so no
 * connection stays open between calls and the methods can be called in any order. Queries fill a
 * DataTable through a SQLiteDataAdapter, and writes use ExecuteNonQuery.
 */
using System;
using System.Linq;
using Model;
using System.Data.SQLite;
using System.Data;
using System.IO;
using System.Reflection;

namespace DAL
{
    /// <summary>
    /// 销售管理
    /// </summary>
   public class SaleProvider
    {
       private SQLiteConnection conn = null;
       /// <summary>
       /// Computed once per instance from the assembly location, so the database path follows the
       /// DLL's folder rather than the process working directory.
       /// </summary>
       private string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

       /// <summary>
       /// 销售列表
       /// </summary>
       /// <returns></returns>
       public DataTable SaleList()
       {
           conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
           conn.Open();
           // Returns every column and row of Sale, with DataTable columns taken from the table
           // schema.
           string sql = "select * from Sale";
           SQLiteCommand command = new SQLiteCommand(sql, conn);
           SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
           DataTable dt = new DataTable();
           sda.Fill(dt);
           conn.Close();
           return dt;
       }

       //销售增加
       public void AddSale(SaleModel model)
       {
           // No column list is given, so the five values must match the Sale table's column count
           // and column order exactly.
           string sql = "insert into Sale values (@ID,@SCount,@SumMoney,@SUser,@SJoinTime)";
           conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
           conn.Open();
           SQLiteCommand command = conn.CreateCommand();
           command.CommandText = sql;
           // Every field is converted to a string before binding, so numeric values such as ID and
           // SumMoney reach SQLite as text, and the column affinity decides the stored type.
           command.Parameters.AddWithValue("@ID", Convert.ToString(model.ID));
           command.Parameters.AddWithValue("@SCount", Convert.ToString(model.SCount));
           command.Parameters.AddWithValue("@SumMoney", Convert.ToString(model.SumMoney));
           command.Parameters.AddWithValue("@SUser", Convert.ToString(model.SUser));
           command.Parameters.AddWithValue("@SJoinTime", Convert.ToString(model.SJoinTime));
           // The finally block closes the connection even when the insert throws, for example on a
           // constraint violation, and the exception still reaches the caller.
           try
           {
               command.ExecuteNonQuery();
           }
           finally
           {
               conn.Close();
           }
       
       
       
       
       }

       /// <summary>
       /// Executes the given text as a complete statement exactly as received, with no parameters
       /// added.
       /// </summary>
       public void insertSaleList(string salList)
       {
           conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
           conn.Open();
           SQLiteCommand command = conn.CreateCommand();
           command.CommandText = salList;
           try
           {
               command.ExecuteNonQuery();
           }
           finally
           {
               conn.Close();
           }
               
       
       }


       /// <summary>
       /// 修改商品表
       /// </summary>
       /// <param name="updateSql"></param>
       public void updateGoods(string updateSql)
       {
           conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
           conn.Open();
           SQLiteCommand command = conn.CreateCommand();
           command.CommandText = updateSql;
           command.ExecuteNonQuery();
           conn.Close();
       
       }

       /// <summary>
       /// 执行查询语句
       /// </summary>
       /// <param name="sqlText"></param>
       /// <returns></returns>
       public DataTable SaleListNumber(string sqlText)
       {
           conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
           conn.Open();
           // The shape of the returned table depends entirely on the query text the caller passes
           // in.
           SQLiteCommand command = new SQLiteCommand(sqlText, conn);
           SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
           DataTable dt = new DataTable();
           sda.Fill(dt);
           conn.Close();
           return dt;
       }
    
    }
}
