/*
 * Manages goods records in data.db beside the assembly: a kucun table with one running row per
 * GNum, and a Goods table that gets a row for each AddGoods call. AddGoods first counts kucun rows
 * for the GNum. It then either adds to the existing GCount or inserts a new kucun row, and in both
 * cases it appends to Goods. GetGoodsByWebService looks the code up in kucun and, only when
 * nothing is found, asks the remote Service for a goodsDetails row. Each public method opens its
 * own connection and closes it on normal return.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using Model;
using System.IO;
using System.Reflection;
using System.Data;
using DAL.zaltevex;

namespace DAL
{
    public class GoodsProvider
    {
        /// <summary>
        /// Created with the provider and used only by the fallback lookup in GetGoodsByWebService.
        /// </summary>
        Service service = new Service();
        public PosModel GetGoodsByWebService(string gId)
        {
            // Remains null when neither kucun nor the remote goodsDetails table has the code.
            PosModel posModel = null;
            
             conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
             conn.Open();
             string sql = "select * from kucun where GNum=@GNum";
             SQLiteCommand cmd = new SQLiteCommand(sql,conn);
             cmd.Parameters.AddWithValue("@GNum", gId);
             SQLiteDataReader reader = cmd.ExecuteReader();
             if (reader.HasRows)
             {
                 // Created only when rows exist, so the loop below always has an object to fill.
                 // With several matches, the last row read wins.
                 posModel = new PosModel();
             }
             while(reader.Read())
             {
                 posModel.GNum = reader["GNum"].ToString();
                 posModel.GName = reader["GName"].ToString();
                 posModel.GBuyPrice = Convert.ToDouble(reader["GBuyPrice"]);
                 posModel.GSalePrice = Convert.ToDouble(reader["GSalePrice"]);
                 // The stored stock quantity is not copied, so the model comes back with a count
                 // of zero whatever kucun holds.
                 posModel.GCount = 0;
                 posModel.GSpec = reader["GSpec"].ToString();
                 posModel.GUnit = reader["GUnit"].ToString();
             }
             // Closed before the remote call, so the local file is not held open during the web
             // round trip.
             conn.Close();
            if (posModel == null)
            {
                // Built as text. A null gId becomes an empty string, and each quote is doubled to
                // stay inside the literal, so O'Brien is sent as barcode='O''Brien'.
                string websql = "select * from goodsDetails where barcode='" + (gId ?? "").Replace("'", "''") + "'";
                // Only the first table of the returned DataSet is read, and only its first row is
                // used below.
                DataTable webTable = service.IosGetSelect(websql, "goodsDetails").Tables[0];
                if (webTable.Rows.Count>0)
                {
                    posModel = new PosModel();
                    // Columns are read by position (4 code, 0 name, 3 spec, 2 unit, 5 sale price),
                    // so this mapping depends on the column order the service returns.
                    posModel.GNum = webTable.Rows[0][4].ToString();
                    posModel.GName = webTable.Rows[0][0].ToString();
                    // No buy price is mapped from the remote row, so it is set to zero.
                    posModel.GBuyPrice = 0;
                    posModel.GSalePrice = Convert.ToDouble(webTable.Rows[0][5].ToString());
                    posModel.GCount = 0;
                    posModel.GSpec = webTable.Rows[0][3].ToString();
                    posModel.GUnit =webTable.Rows[0][2].ToString();
                }
            }
            return posModel;
        }
        /// <summary>
        /// Replaced by a fresh connection in every public method, including GetGoodsByWebService
        /// above. That method can use it because field order does not matter in C#.
        /// </summary>
        private SQLiteConnection conn = null;
        //绝对路径
        string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// 库存显示
        /// </summary>
        /// <returns></returns>
        public DataTable GoodsList()
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //开始查询
            string sql = "select * from Goods";
            SQLiteCommand cmd = new SQLiteCommand(sql,conn);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            conn.Close();
            
            return dt;
        }
        /// <summary>
        /// 库存显示
        /// </summary>
        /// <returns></returns>
        public DataTable getKucunById(string GNum)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //开始查询
            string sql = "select * from kucun where GNum=@GNum";
            // Despite the method name, the filter is on GNum, not GID. This is the same query as
            // GetgoodsCode.
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@GNum", GNum);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            conn.Close();

            return dt;
        }
        public PosModel getModelKucunById(string gId)
        {
            PosModel posModel = null;
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            // Filters kucun by GID and, unlike GetGoodsByWebService, copies the stored GCount into
            // the model.
            string sql = "select * from kucun where GID=@GID";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@GID", gId);
            SQLiteDataReader reader = cmd.ExecuteReader();
            // Null is returned when no kucun row has this GID. Otherwise the values of the last
            // matching row are returned.
            if (reader.HasRows)
            {
                posModel = new PosModel();
            }
            while (reader.Read())
            {
                posModel.GNum = reader["GNum"].ToString();
                posModel.GName = reader["GName"].ToString();
                posModel.GBuyPrice = Convert.ToDouble(reader["GBuyPrice"]);
                posModel.GSalePrice = Convert.ToDouble(reader["GSalePrice"]);
                posModel.GCount = Convert.ToInt32(reader["GCount"]);
                posModel.GSpec = reader["GSpec"].ToString();
                posModel.GUnit = reader["GUnit"].ToString();
            }
            
            conn.Close();
          
            return posModel;
        }
        /// <summary>
        /// 查询库存
        /// </summary>
        public DataTable GoodsKucunList()
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //开始查询
            string sql = "select * from kucun";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            conn.Close();

            return dt;
        }
        /// <summary>
        /// 根据ID删除一条记录
        /// </summary>
        public void Delete(string gId)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            // Removes only the Goods row. The kucun stock row is left alone, and DeleteKucun
            // removes that one separately.
            cmd.CommandText = "delete from Goods where GID=@GID";
            cmd.Parameters.AddWithValue("@GID", gId);
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        public void DeleteKucun(string gId)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            // Deletes the stock row by GID. Goods is not touched.
            cmd.CommandText = "delete from kucun where GID=@GID";
            cmd.Parameters.AddWithValue("@GID", gId);
            cmd.ExecuteNonQuery();
            conn.Close();
        }
        /// <summary>
        /// 根据ID得到一条记录
        /// </summary>
        public PosModel GetGoodsById(string gId)
        {
            PosModel posModel = null;
            // Reads Goods, not kucun, so the GCount returned is the one stored on that Goods row
            // rather than the running stock.
            string sql = "select * from Goods where GID=@GID";
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@GID", gId);
            SQLiteDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                posModel = new PosModel();
            }
            while (reader.Read())
            {
                posModel.GNum = reader["GNum"].ToString();
                posModel.GName = reader["GName"].ToString();
                posModel.GBuyPrice = Convert.ToDouble(reader["GBuyPrice"]);
                posModel.GSalePrice = Convert.ToDouble(reader["GSalePrice"]);
                posModel.GCount = Convert.ToInt32(reader["GCount"]);
                posModel.GSpec = reader["GSpec"].ToString();
                posModel.GUnit = reader["GUnit"].ToString();
            }
            conn.Close();
            return posModel;
        }

        /// <summary>
        /// Binds the nine values used by both insert statements. Those inserts list no columns, so
        /// values land by table column position, and this order must match the table.
        /// </summary>
        private void AddGoodsParameters(SQLiteCommand cmd, PosModel model)
        {
            // Uses model.Gid, whereas Update matches on model.ID.
            cmd.Parameters.AddWithValue("@Gid", model.Gid);
            cmd.Parameters.AddWithValue("@GNum", model.GNum);
            cmd.Parameters.AddWithValue("@GName", model.GName);
            cmd.Parameters.AddWithValue("@GBuyPrice", model.GBuyPrice);
            cmd.Parameters.AddWithValue("@GSalePrice", model.GSalePrice);
            cmd.Parameters.AddWithValue("@GCount", model.GCount);
            cmd.Parameters.AddWithValue("@GSpec", model.GSpec);
            cmd.Parameters.AddWithValue("@GUnit", model.GUnit);
            cmd.Parameters.AddWithValue("@GJoinTime", model.GJoinTime);
        }

        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="model"></param>
        public void AddGoods(PosModel model)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            string sql = "select count(*) from kucun where GNum=@GNum";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@GNum", model.GNum);
            // The number of kucun rows already carrying this GNum. Any value above zero selects
            // the update branch.
            int i = Convert.ToInt32(cmd.ExecuteScalar());
            //添加sql语句
            string addSql = null;
            if (i > 0)
            {
                // Adds to the stock instead of replacing it: a stored GCount of 10 plus a
                // model.GCount of 5 leaves 15.
                addSql = "update kucun set GCount=GCount+@GCount"
                             + " where GNum=@GNum";
                cmd = conn.CreateCommand();
                cmd.CommandText = addSql;
                cmd.Parameters.AddWithValue("@GCount", model.GCount);
                cmd.Parameters.AddWithValue("@GNum", model.GNum);
                cmd.ExecuteNonQuery();

                //生成sql语句
                string goodsSql = "insert into Goods values (@Gid,@GNum,@GName,@GBuyPrice,@GSalePrice,@GCount,@GSpec,@GUnit,@GJoinTime)";

                // The Goods row is appended even when kucun only gained quantity, so Goods keeps a
                // row for each call.
                cmd = conn.CreateCommand();
                cmd.CommandText = goodsSql;
                AddGoodsParameters(cmd, model);
                cmd.ExecuteNonQuery();


            }
            else
            {
                //生成sql语句
                string kucunSql = "insert into kucun values (@Gid,@GNum,@GName,@GBuyPrice,@GSalePrice,@GCount,@GSpec,@GUnit,@GJoinTime)";

                // This is the first time for this GNum, so the kucun row starts with the model's
                // own count.
                cmd = conn.CreateCommand();
                cmd.CommandText = kucunSql;
                AddGoodsParameters(cmd, model);
                //执行sql语句
                cmd.ExecuteNonQuery();
                //生成sql语句
                string goodsSql = "insert into Goods values (@Gid,@GNum,@GName,@GBuyPrice,@GSalePrice,@GCount,@GSpec,@GUnit,@GJoinTime)";

                cmd = conn.CreateCommand();
                cmd.CommandText = goodsSql;
                AddGoodsParameters(cmd, model);
                cmd.ExecuteNonQuery();
            }
            // The statements run one after another without a transaction, so each change is stored
            // as soon as its statement completes.
            conn.Close();

        }



        
        /// <summary>
        /// 根据ID修改一条记录
        /// </summary>
        /// <param name="model"></param>
        public void Update(PosModel model)
        {
            //修改sql语句
            string st = "update kucun set GNum=@GNum,GName=@GName,GBuyPrice=@GBuyPrice,GSalePrice=@GSalePrice"
                +",GCount=@GCount,GSpec=@GSpec,GUnit=@GUnit,GJoinTime=@GJoinTime where GID=@ID";
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = st;
            cmd.Parameters.AddWithValue("@GNum", model.GNum);
            cmd.Parameters.AddWithValue("@GName", model.GName);
            cmd.Parameters.AddWithValue("@GBuyPrice", model.GBuyPrice);
            cmd.Parameters.AddWithValue("@GSalePrice", model.GSalePrice);
            cmd.Parameters.AddWithValue("@GCount", model.GCount);
            cmd.Parameters.AddWithValue("@GSpec", model.GSpec);
            cmd.Parameters.AddWithValue("@GUnit", model.GUnit);
            cmd.Parameters.AddWithValue("@GJoinTime", model.GJoinTime);
            // Matches on model.ID and sets GCount outright, unlike AddGoods, which adds to it.
            // Goods rows are untouched.
            cmd.Parameters.AddWithValue("@ID", model.ID);
            cmd.ExecuteNonQuery();
            conn.Close();
        }
        /// <summary>
        /// 检查是否有此记录
        /// </summary>
        public bool Exists(string gnum)
        {
            //默认没找到此记录
            bool rl = false;
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //检查sql语句
            string sql = "select count(1) from Goods where GNum=@GNum";
            // Checks Goods, not kucun, so a GNum present only in kucun returns false.
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@GNum", gnum);
            //得到第一行第一列查询结果,避免创建读取器
            int i = Convert.ToInt32(cmd.ExecuteScalar());
            
            conn.Close();
            // Any count of one or more gives true.
            if(i>0)
            {
                rl = true;
            }
            return rl;
        }
        /// <summary>
        /// 商品根据名字查找
        /// </summary>
        /// <param name="gname"></param>
        /// <returns></returns>
        public DataTable GoodsSelect(string gname)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //开始查询
            string sql = "select * from Goods where GName like @GName";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // Prefix match: "Co" becomes "Co%" and matches Cola or Coffee. A % or _ typed in gname
            // acts as a wildcard, and a null gname concatenates to "%", which matches every
            // non-null name.
            cmd.Parameters.AddWithValue("@GName", gname + "%");
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            conn.Close();
            return dt;
        }
        /// <summary>
        /// 根据PosList的编号查询代码
        /// </summary>
        public DataTable GetgoodsCode(string code)
        {
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //开始查询
            string sql = "select * from kucun where GNum=@GNum";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // Same kucun lookup by GNum as getKucunById, returning the matching rows as a table.
            cmd.Parameters.AddWithValue("@GNum", code);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            conn.Close();
            return dt;
        }
        /// <summary>
        /// 使用任意有效Sql语句查询数据库
        /// </summary>
        public DataTable selectSql(string sqlText)
        {
            ///连接数据库
            conn = new SQLiteConnection("Data Source =" + directoryName + "/data.db");
            conn.Open();
            //使用sql语句查询
            SQLiteCommand cmd = new SQLiteCommand(sqlText, conn);
            // Runs whatever text the caller passes, unchanged and without parameters, and fills
            // the table from that statement's result set.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            //创建DataTable对象    
            DataTable dt = new DataTable();
            //关键点，使用适配器把查询结果赋给dt
            adapter.Fill(dt);
            conn.Close();
            //返回查询结果
            return dt;
        }  
    }
}
