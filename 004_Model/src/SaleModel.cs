/*
 * Holds one sale summary as five properties over private fields; the setters store values
 * unchanged and no member is derived from another.
 */
using System;

namespace Model
{
  public  class SaleModel//销售日志表
    {
        private string _ID;
        /// <summary>
        /// 销售单编号
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _SCount;
        /// <summary>
        /// 销售数量
        /// </summary>
        public int SCount
        {
            get { return _SCount; }
            set { _SCount = value; }
        }
        /// <summary>
        /// Not calculated here from SCount or any line items; it holds only what a caller assigns
        /// and defaults to 0.
        /// </summary>
        private double _SumMoney;
        /// <summary>
        /// 销售总价格
        /// </summary>
        public double SumMoney
        {
            get { return _SumMoney; }
            set { _SumMoney = value; }
        }
        private string _SUser;
        /// <summary>
        /// 营业员
        /// </summary>
        public string SUser
        {
            get { return _SUser; }
            set { _SUser = value; }
        }
        /// <summary>
        /// Unset, this DateTime reads as DateTime.MinValue.
        /// </summary>
        private DateTime _SJoinTime;
        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime SJoinTime
        {
            get { return _SJoinTime; }
            set { _SJoinTime = value; }
        }
    }
}
