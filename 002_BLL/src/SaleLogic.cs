/*
 * Lists sales and adds a sale record by forwarding to its own SaleProvider, without changes.
 */
using System.Data;
using Model;
using DAL;

namespace BLL
{
    public class SaleLogic
    {
        SaleProvider dal = new SaleProvider();


        public DataTable SaleList()
        {
            return dal.SaleList();
        }
        //增加销售记录
        public void AddSale(SaleModel model)
        {
            dal.AddSale(model);

        }
    }
}
