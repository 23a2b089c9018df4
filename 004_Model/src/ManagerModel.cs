/*
 * Carries one administrator row as four independent properties over private fields, with plain get
 * and set and no validation.
 */
namespace Model
{
    public class ManagerModel//管理员表
    {
        private int _UID;
        /// <summary>
        /// 管理员ID
        /// </summary>
        public int UID
        {
            get { return _UID; }
            set { _UID = value; }
        }
        private string _UserName;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        /// <summary>
        /// Stored exactly as assigned; this class does no encoding or comparison of it.
        /// </summary>
        private string _PassWord;
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value; }
        }
        /// <summary>
        /// Kept as a string, so any permission value is whatever text callers assign.
        /// </summary>
        private string _URight;
        /// <summary>
        /// 用户权限
        /// </summary>
        public string URight
        {
            get { return _URight; }
            set { _URight = value; }
        }
    }
}
