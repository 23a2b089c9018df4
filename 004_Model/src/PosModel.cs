/*
 * Describes one sale line in two overlapping ways: properties over private fields for the stored
 * columns, and five public fields for a working list entry. The two sets share no storage, so
 * Gname and GName, or Gnum and GNum, are independent members that differ only in letter case.
 * Callers must fill whichever set they later read.
 */
using System;

namespace Model
{
   public class PosModel//销售表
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
       private string _GNum;
       /// <summary>
       /// 商品编号
       /// </summary>
       public string GNum
       {
           get { return _GNum; }
           set { _GNum = value; }
       }
       private string _GName;
       /// <summary>
       /// 商品名称
       /// </summary>
       public string GName
       {
           get { return _GName; }
           set { _GName = value; }
       }
       /// <summary>
       /// Prices are double, and nothing here rounds them or relates GBuyPrice to GSalePrice.
       /// </summary>
       private double _GBuyPrice;
       /// <summary>
       /// 进价
       /// </summary>
       public double GBuyPrice
       {
           get { return _GBuyPrice; }
           set { _GBuyPrice = value; }
       }
       private double _GSalePrice;
       /// <summary>
       /// 售价
       /// </summary>
       public double GSalePrice
       {
           get { return _GSalePrice; }
           set { _GSalePrice = value; }
       }
       private int _GCount;
       /// <summary>
       /// 数量
       /// </summary>
       public int GCount
       {
           get { return _GCount; }
           set { _GCount = value; }
       }
       private string _GSpec;
       /// <summary>
       /// 规格
       /// </summary>
       public string GSpec
       {
           get { return _GSpec; }
           set { _GSpec = value; }
       }
       private string _GUnit;
       /// <summary>
       /// 计量单位
       /// </summary>
       public string GUnit
       {
           get { return _GUnit; }
           set { _GUnit = value; }
       }
       private DateTime _GJoinTime;
       /// <summary>
       /// 销售时间
       /// </summary>
       public DateTime GJoinTime
       {
           get { return _GJoinTime; }
           set { _GJoinTime = value; }
       }

       public string Gid;//存储商品条码
       public string Gname;//存储商品名称
       public int Gnum;//存储商品数量
       public double Gprice;//存储商品销售价格
       /// <summary>
       /// Not computed from Gnum and Gprice: with Gnum 3 and Gprice 2.5 it stays 0 until a caller
       /// assigns 7.5.
       /// </summary>
       public double Gtotal;//存储商品总计
   }
}
