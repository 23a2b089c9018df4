/*
 * Checks administrator logins and forwards administrator listing, lookup, delete, update and
 * insert to one ManagerProvider. A login succeeds only when the provider returns a record, the
 * password comparison passes and the requested role equals the stored one.
 */
using System.Data;
using Model;
using DAL;

using System.Security.Cryptography;
namespace BLL
{
    public class ManagerLogic
    {
        ManagerProvider dal = new ManagerProvider();

        //管理员验证
        public bool IsValidUser(string loginId, string loginPwd, string quanxian)
        {
            bool flag = false; //登录状态

            ManagerModel man = dal.GetManagerByLogin(loginId, loginPwd);

            if (man != null)//说明该用户名存在
            {
                // Compares the typed password with the stored PassWord ordinally, ignoring case.
                // The result counts only when the roles match.
                bool pwdMatched = DataSecurity.VerifyMd5Hash(loginPwd, man.PassWord);

                // For example, quanxian "后台管理员" against a stored "后台管理员" returns pwdMatched, while
                // any other stored role leaves flag false.
                if (quanxian == man.URight)//用户在超级管理员页面故选中超级管理员权限
                {
                    flag = pwdMatched;
                }
                else if (man.URight == "后台管理员")
                {
                    flag = false;//后台管理员权限,但是用户在超级管理员页面中登录的
                }
                else
                {
                    flag = false;
                    //超级管理员权限,但是用户在后台管理员页面中登录的
                }
            }
            return flag;
        }


        //得到管理员表
        public DataTable ManagerShow()
        {
            return dal.ManagerShow();


        }
        //根据用户名查找管理员信息
        public ManagerModel GetManagerByName(string mName)
        {
            return dal.GetManagerByName(mName);
        }
        //删除管理员
        public void DeleteManager(string mName)
        {
            dal.DeleteManager(mName);

        }
        //更新管理员
        public void UpdateMnanger(ManagerModel model)
        {
            dal.UpdateManager(model);
        }
        //增加管理员
        public void AddManager(ManagerModel model)
        {
            dal.AddManager(model);
        }
    }
}
