/*
 * Passes supplier listing, lookup by name, delete, update and insert through to one
 * SupplierProvider, adding no checks.
 */
using System.Data;
using Model;
using DAL;


namespace BLL
{
    public class SupplierLogic
    {
        /// <summary>
        /// Created per SupplierLogic instance and used by every method.
        /// </summary>
        SupplierProvider dal = new SupplierProvider();

        //得到供应商表
        public DataTable SupShow()
        {
            return dal.SupShow();

        }
        //根据名称查找供应商信息
        public SupplierModel GetSupByName(string eName)
        {
            return dal.GetSupByName(eName);
        }
        //删除供应商
        public void DeleteSup(string eName)
        {
            dal.DeleteSup(eName);

        }
        //更新供应商
        public void UpdateSup(SupplierModel model)
        {
            dal.UpdateSup(model);
        }
        //增加供应商
        public void AddSup(SupplierModel model)
        {
            dal.AddSup(model);
        }


    }
}
