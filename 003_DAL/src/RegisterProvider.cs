/*
 * Checks and updates serial numbers in the remote ruku table through the Service object. Each SQL
 * text is built by hand with Escape, and each method returns either the number of rows found or
 * what service.update returns.
 */
using System;
using System.Linq;
using System.Data;
using DAL.zaltevex;

namespace DAL
{
    public class RegisterProvider
    {
        Service service = new Service();
        /// <summary>
        /// Overwritten by each query, so it only holds the latest result.
        /// </summary>
        DataTable dt = new DataTable();

        private static string Escape(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, e.g. a'b
            // becomes a''b. Null stays null and concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 使用Web服务查询order中是否有这个序列号
        /// </summary>
        public int GetXulieByWebService(string xulie)
        {
            //序列号
            string sql = "select * from ruku where xulie='" + Escape(xulie) + "'";
            dt = service.GetSelect(sql, "ruku").Tables[0];
            return dt.Rows.Count;
        }
        /// <summary>
        /// 使用Web服务查询order中是否有这个序列号有次数
        /// </summary>
        /// <param name="xulie"></param>
        public int GetXulieCountByWebService(string xulie)
        {
            //序列号
            string sql = "select * from ruku where xulie='" + Escape(xulie) + "' and xulieCount<maxCount";
            // Counts only rows still under their limit: xulieCount 2 with maxCount 3 is included,
            // but 3 with 3 is not.
            dt = service.GetSelect(sql, "ruku").Tables[0];
            return dt.Rows.Count;
        }
        /// <summary>
        /// 使用WebService修改序列号次数
        /// </summary>
        public int UpdateXulieByWebService(string machineCode, string xulie)
        {
            //序列号
            string sql = "update ruku set xulieCount=xulieCount+1,machineCode='" + Escape(machineCode) + "' where xulie='" + Escape(xulie) + "'";
            // Raises the use count and records machineCode on every row with this serial.
            int i = service.update(sql);
            return i;
        }
        /// <summary>
        /// 使用WebService修改序列号次数
        /// </summary>
        public int UpdateXulieCountByWebService(string xulie)
        {
            //序列号
            string sql = "update ruku set xulieCount=xulieCount+1 where xulie='" + Escape(xulie) + "'";
            int i = service.update(sql);
            return i;
        }

        /// <summary>
        /// 检查机器码对应的序列号是否已经被注册
        /// </summary>
        public int GetMachineCodeByWebService(string machineCode)
        {
            //检查机器码是否存在
            string sql = "select * from ruku where machineCode='" + Escape(machineCode) + "'";
            dt = service.GetSelect(sql, "ruku").Tables[0];
            return dt.Rows.Count;
        }
    }
}
