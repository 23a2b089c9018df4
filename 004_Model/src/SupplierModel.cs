/*
 * Holds one supplier's contact details as properties over private fields. Each getter returns its
 * field and each setter overwrites it without checks, so empty or null strings pass through, and
 * no property depends on another.
 */
namespace Model
{
    public class SupplierModel//供货商表
    {
        /// <summary>
        /// An int key with default 0, which an object keeps until a caller sets it explicitly.
        /// </summary>
        private int _SID;
        /// <summary>
        /// 供货商ID
        /// </summary>
        public int SID
        {
            get { return _SID; }
            set { _SID = value; }
        }
        private string _SCompany;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string SCompany
        {
            get { return _SCompany; }
            set { _SCompany = value; }
        }
        private string _SName;
        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string SName
        {
            get { return _SName; }
            set { _SName = value; }
        }
        private string _SJob;
        /// <summary>
        /// 联系人职务
        /// </summary>
        public string SJob
        {
            get { return _SJob; }
            set { _SJob = value; }
        }
        /// <summary>
        /// SAddress, SCity, SArea and SCountry are separate strings; nothing here combines them
        /// into one address.
        /// </summary>
        private string _SAddress;
        /// <summary>
        /// 联系地址
        /// </summary>
        public string SAddress
        {
            get { return _SAddress; }
            set { _SAddress = value; }
        }
        private string _SCity;
        /// <summary>
        /// 所属城市
        /// </summary>
        public string SCity
        {
            get { return _SCity; }
            set { _SCity = value; }
        }
        private string _SArea;
        /// <summary>
        /// 所属地区
        /// </summary>
        public string SArea
        {
            get { return _SArea; }
            set { _SArea = value; }
        }
        /// <summary>
        /// Held as an int like the employee postcode, so the digits 0123 parsed into it read back
        /// as 123, and an unset value reads as 0.
        /// </summary>
        private int _SPost;
        /// <summary>
        /// 邮政编码
        /// </summary>
        public int SPost
        {
            get { return _SPost; }
            set { _SPost = value; }
        }
        private string _SCountry;
        /// <summary>
        /// 国家或地区
        /// </summary>
        public string SCountry
        {
            get { return _SCountry; }
            set { _SCountry = value; }
        }
        /// <summary>
        /// SPhone and SFax are strings, so their format, spaces and symbols are kept exactly as
        /// assigned.
        /// </summary>
        private string _SPhone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string SPhone
        {
            get { return _SPhone; }
            set { _SPhone = value; }
        }
        private string _SFax;
        /// <summary>
        /// 联系传真
        /// </summary>
        public string SFax
        {
            get { return _SFax; }
            set { _SFax = value; }
        }
    }
}
