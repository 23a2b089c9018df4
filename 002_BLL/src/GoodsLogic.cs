/*
 * Forwards goods, stock and sale operations to the data layer. Catalog and stock queries, edits
 * and existence checks go to GoodsProvider. The sales-page methods pass SQL text built by the
 * caller to SaleProvider. Each instance holds its own pair of providers, and no method validates
 * or changes its arguments or results.
 */
using System.Data;
using Model;
using DAL;


namespace BLL
{
    public class GoodsLogic
    {
        GoodsProvider dal = new GoodsProvider();
        /// <summary>
        /// Used only by the sales-page region; all other methods go through dal.
        /// </summary>
        SaleProvider sal = new SaleProvider();

        //读取商品清单
        public DataTable GoodsList()
        {
            return dal.GoodsList();
        }


        //根据商品条码查找商品库存信息
        public DataTable getKucunById(string bNum)
        {
            return dal.getKucunById(bNum);
        }

        //根据商品条码查找商品库存信息
        public PosModel getModelKucunById(string bNum)
        {
            return dal.getModelKucunById(bNum);
        }
        //返回库存商品list
        public DataTable GoodsKucun()
        {
            return dal.GoodsKucunList();
        }

        //删除商品
        public void DeleteGoods(string gId)
        {
            dal.Delete(gId);
        }

        //删除库存
        public void DeleteKucunGoods(string gNum)
        {
            dal.DeleteKucun(gNum);
        }
        //根据编号查找商品
        public PosModel GetGoodsById(string gId)
        {
            return dal.GetGoodsById(gId);

        }

        //根据ID查询商品信息-webservice
        public PosModel GetGoodsByWebService(string gId)
        {
            return dal.GetGoodsByWebService(gId);

        }
        //更新商品
        public void Update(PosModel model)
        {
            dal.Update(model);

        }
        //增加商品
        public void AddGoods(PosModel model)
        {
            dal.AddGoods(model);

        }
        //查询商品是否存在
        public bool Exists(string gnum)
        {
            return dal.Exists(gnum);

        }

        //根据商品名称搜索商品列表
        public DataTable GoodsSelect(string gname)
        {
            return dal.GoodsSelect(gname);
        }

        //根据商品条形码查询商品信息
        public DataTable GetgoodsCode(string code)
        {
            return dal.GetgoodsCode(code);

        }



        #region 销售页

        /// <summary>
        /// 插入销售表
        /// </summary>
        /// <param name="saleListSql"></param>
        public void insertSale(string saleListSql)
        {
            // The argument is a complete SQL statement rather than data, and it is forwarded as it
            // stands.
            sal.insertSaleList(saleListSql);
        }

        /// <summary>
        /// 更新库存
        /// </summary>
        /// <param name="updateSql"></param>
        public void updateGoods(string updateSql)
        {
            // Also takes ready-made SQL text. No transaction is opened here, so the caller decides
            // how this relates to insertSale.
            sal.updateGoods(updateSql);
        }

        /// <summary>
        /// 执行相关SQL语句，实现按销售单号获取打印数据信息
        /// </summary>
        /// <param name="sqlSaleNumber">SQL语句</param>
        /// <returns>datatable</returns>
        public DataTable selectSaleList(string sqlSaleNumber)
        {
            // The caller builds the query that picks out one sale number's rows, and the resulting
            // table comes back unchanged.
            return sal.SaleListNumber(sqlSaleNumber);
        }

        #endregion
    }
}
