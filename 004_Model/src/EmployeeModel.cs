/*
 * Holds one employee record as plain state: each private field is reached only through its
 * matching property, with no checks or links between fields, so a value assigned is returned
 * unchanged.
 */
using System;

namespace Model
{
    public class EmployeeModel//雇员表
    {
        private int _雇员ID;

        public int 雇员ID
        {
            get { return _雇员ID; }
            set { _雇员ID = value; }
        }
        private string _姓名;

        public string 姓名
        {
            get { return _姓名; }
            set { _姓名 = value; }
        }
        private string _性别;

        public string 性别
        {
            get { return _性别; }
            set { _性别 = value; }
        }
        private string _职务;

        public string 职务
        {
            get { return _职务; }
            set { _职务 = value; }
        }
        /// <summary>
        /// As a DateTime value type it cannot be null; unset, it reads as DateTime.MinValue.
        /// </summary>
        private DateTime _出生日期;

        public DateTime 出生日期
        {
            get { return _出生日期; }
            set { _出生日期 = value; }
        }
        /// <summary>
        /// Held as an int, so an unset value reads as 0, and the digits 0123 parsed into it read
        /// back as 123.
        /// </summary>
        private int _邮编;

        public int 邮编
        {
            get { return _邮编; }
            set { _邮编 = value; }
        }
        private string _地址;

        public string 地址
        {
            get { return _地址; }
            set { _地址 = value; }
        }
        private string _手机;

        public string 手机
        {
            get { return _手机; }
            set { _手机 = value; }
        }
        private string _家庭电话;

        public string 家庭电话
        {
            get { return _家庭电话; }
            set { _家庭电话 = value; }
        }
        private string _电子邮箱;

        public string 电子邮箱
        {
            get { return _电子邮箱; }
            set { _电子邮箱 = value; }
        }
        /// <summary>
        /// Only a string; this class neither reads nor checks what it holds.
        /// </summary>
        private string _照片;

        public string 照片
        {
            get { return _照片; }
            set { _照片 = value; }
        }
        private string _备注;

        public string 备注
        {
            get { return _备注; }
            set { _备注 = value; }
        }
    }
}
