using System;
using System.Data;
using System.Linq;
using BLL;
using Model;
using Xunit;

public class EmployeeTests
{
    [Fact]
    public void EmployeeIsAddedListedReadUpdatedAndDeleted()
    {
        EmployeeLogic bll = new EmployeeLogic();
        string name = "职员" + Guid.NewGuid().ToString("N");
        bll.AddEmp(new EmployeeModel { 姓名 = name, 性别 = "男", 职务 = "销售代表", 出生日期 = new DateTime(1990, 5, 6), 邮编 = 100081, 照片 = @"\IMG\a.png", 备注 = "新职员" });
        try
        {
            Assert.Contains(bll.EmpShow().Rows.Cast<DataRow>(), r => r["姓名"].ToString() == name);
            EmployeeModel read = bll.GetEmpByName(name);
            Assert.Equal(100081, read.邮编);
            Assert.Equal(new DateTime(1990, 5, 6), read.出生日期);
            read.邮编 = 200000;
            read.备注 = "已调岗";
            bll.UpdateEmp(read);
            EmployeeModel updated = bll.GetEmpByName(name);
            Assert.Equal(200000, updated.邮编);
            Assert.Equal("已调岗", updated.备注);
        }
        finally
        {
            bll.DeleteEmp(name);
        }
        Assert.Null(bll.GetEmpByName(name));
    }
}
