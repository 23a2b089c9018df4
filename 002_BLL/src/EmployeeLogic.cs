/*
 * Passes employee listing, lookup by name, delete, update and insert straight through to one
 * EmployeeProvider, adding no checks of its own.
 */
using System.Data;
using Model;
using DAL;

namespace BLL
{
    public class EmployeeLogic
    {
        /// <summary>
        /// Created with each EmployeeLogic and shared by all of its methods.
        /// </summary>
        EmployeeProvider dal = new EmployeeProvider();

        //得到员工表
        public DataTable EmpShow()
        {
            return dal.EmpShow();

        }
        //根据用户名查找员工信息
        public EmployeeModel GetEmpByName(string eName)
        {
            return dal.GetEmpByName(eName);
        }
        //删除员工
        public void DeleteEmp(string eName)
        {
            dal.DeleteEmp(eName);

        }
        //更新员工
        public void UpdateEmp(EmployeeModel model)
        {
            dal.UpdateEmp(model);
        }
        //增加员工
        public void AddEmp(EmployeeModel model)
        {
            dal.AddEmp(model);
        }
    }
}
