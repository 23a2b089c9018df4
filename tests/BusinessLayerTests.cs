/*
 * Exercises the business-logic classes for goods, sales, suppliers and managers against the shared
 * data.db. Each test makes its own keys from a fresh GUID, so rows left by other runs don't match.
 * Each test removes what it added in a finally block, so a failed assertion still cleans up.
 * DeleteGoods clears one goods number from both the stock table and the goods list, and other test
 * classes use it too.
 */
using System;
using System.Data;
using System.Linq;
using BLL;
using Model;
using Xunit;

// All tests share data.db, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GoodsTests
{
    /// <summary>Removes a goods number from stock and from the goods list.</summary>
    internal static void DeleteGoods(string num)
    {
        GoodsLogic bll = new GoodsLogic();
        // Stock rows are looked up by goods number and deleted by their GID.
        foreach (DataRow stock in bll.getKucunById(num).Rows)
        {
            bll.DeleteKucunGoods(stock["GID"].ToString());
        }
        // The full goods list is filtered in memory with DataTable.Select; the number sits inside
        // quotes, which holds for the hex-only numbers these tests use.
        foreach (DataRow goods in bll.GoodsList().Select("GNum='" + num + "'"))
        {
            bll.DeleteGoods(goods["GID"].ToString());
        }
    }

    static PosModel Goods(string num, int count)
    {
        // The name is 商品 followed by the number, so the name search in the first test can find
        // this row by a prefix of the number.
        return new PosModel { GNum = num, GName = "商品" + num, GBuyPrice = 1.5, GSalePrice = 2.5, GCount = count, GSpec = "1kg", GUnit = "袋", GJoinTime = new DateTime(2026, 3, 4) };
    }

    [Fact]
    public void GoodsAreAddedFoundChangedAndDeleted()
    {
        GoodsLogic bll = new GoodsLogic();
        // Format N gives 32 hex digits without dashes.
        string num = Guid.NewGuid().ToString("N");
        bll.AddGoods(Goods(num, 5));
        try
        {
            Assert.Contains(bll.GoodsList().Rows.Cast<DataRow>(), r => r["GNum"].ToString() == num);
            Assert.Contains(bll.GoodsKucun().Rows.Cast<DataRow>(), r => r["GNum"].ToString() == num);
            // A number added once is expected to yield exactly one row from GetgoodsCode.
            Assert.Single(bll.GetgoodsCode(num).Rows);
            Assert.True(bll.Exists(num));
            // The stock row's GID is the key for reading, updating and deleting that stock entry.
            string stockId = bll.getKucunById(num).Rows[0]["GID"].ToString();
            Assert.Equal(5, bll.getModelKucunById(stockId).GCount);
            // The search text is 商品 plus the first 8 hex digits; Single fails if any other row
            // also matches that prefix.
            DataRow found = bll.GoodsSelect("商品" + num.Substring(0, 8)).Rows.Cast<DataRow>().Single();
            Assert.Equal("商品" + num, bll.GetGoodsById(found["GID"].ToString()).GName);

            PosModel changed = Goods(num, 9);
            // Update is given the stock GID in ID, and the new count 9 and the new name must both
            // be read back from that stock row.
            changed.ID = stockId;
            changed.GName = "改名" + num;
            bll.Update(changed);
            PosModel read = bll.getModelKucunById(stockId);
            Assert.Equal(9, read.GCount);
            Assert.Equal("改名" + num, read.GName);

            // Both rows are deleted here so the asserts below can check that they are gone; the
            // finally call then finds nothing left.
            bll.DeleteKucunGoods(stockId);
            bll.DeleteGoods(found["GID"].ToString());
            Assert.False(bll.Exists(num));
            Assert.Empty(bll.getKucunById(num).Rows);
        }
        finally
        {
            DeleteGoods(num);
        }
    }

    [Fact]
    public void AddingAKnownNumberRaisesItsStockAndAddsAGoodsRow()
    {
        GoodsLogic bll = new GoodsLogic();
        string num = Guid.NewGuid().ToString("N");
        bll.AddGoods(Goods(num, 5));
        bll.AddGoods(Goods(num, 3));
        try
        {
            // Adding the same number with counts 5 and then 3 is expected to give one stock row of
            // 8 but two rows in the goods list.
            Assert.Equal(8, Convert.ToInt32(bll.getKucunById(num).Rows.Cast<DataRow>().Single()["GCount"]));
            Assert.Equal(2, bll.GoodsList().Rows.Cast<DataRow>().Count(r => r["GNum"].ToString() == num));
        }
        finally
        {
            DeleteGoods(num);
        }
    }
}

public class SaleTests
{
    [Fact]
    public void SaleIsRecordedAndListed()
    {
        string id = Guid.NewGuid().ToString("N");
        SaleLogic bll = new SaleLogic();
        bll.AddSale(new SaleModel { ID = id, SCount = 3, SumMoney = 7.5, SUser = "收银员", SJoinTime = new DateTime(2026, 1, 2, 3, 4, 5) });
        try
        {
            DataRow row = bll.SaleList().Rows.Cast<DataRow>().Single(r => r["ID"].ToString() == id);
            Assert.Equal(3, Convert.ToInt32(row["SCount"]));
            Assert.Equal(7.5, Convert.ToDouble(row["SumMoney"]));
            Assert.Equal("收银员", row["SUser"]);
        }
        finally
        {
            // insertSale runs whatever statement text it gets, as the next test relies on, so here
            // it removes the sale row.
            new GoodsLogic().insertSale("delete from Sale where ID='" + id + "'");
        }
    }

    [Fact]
    public void SaleStatementsRunAsTheCallerBuildsThem()
    {
        GoodsLogic bll = new GoodsLogic();
        string id = Guid.NewGuid().ToString("N");
        string num = Guid.NewGuid().ToString("N");
        // Only the number, name and a stock of 10 are set, enough for the stock update below.
        bll.AddGoods(new PosModel { GNum = num, GName = "商品", GCount = 10 });
        try
        {
            // The caller writes the full SQL: a sale of 2 is inserted and 2 is taken from the
            // stock of 10. The joined read back must then show 2 and 8.
            bll.insertSale("insert into Sale values ('" + id + "', 2, 5.0, '收银员', '2026-01-02 03:04:05')");
            bll.updateGoods("update kucun set GCount=GCount-2 where GNum='" + num + "'");
            DataRow print = bll.selectSaleList("select s.SCount, k.GCount from Sale s, kucun k where s.ID='" + id + "' and k.GNum='" + num + "'").Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(print["SCount"]));
            Assert.Equal(8, Convert.ToInt32(print["GCount"]));
        }
        finally
        {
            bll.insertSale("delete from Sale where ID='" + id + "'");
            GoodsTests.DeleteGoods(num);
        }
    }
}

public class SupplierTests
{
    [Fact]
    public void SupplierIsAddedListedReadUpdatedAndDeleted()
    {
        SupplierLogic bll = new SupplierLogic();
        string company = "公司" + Guid.NewGuid().ToString("N");
        // SPost is an integer, so the postcode is written without quotes.
        bll.AddSup(new SupplierModel { SCompany = company, SName = "王五", SJob = "经理", SAddress = "长安街1号", SCity = "北京", SArea = "华北", SPost = 100010, SCountry = "中国", SPhone = "010-12345678", SFax = "010-87654321" });
        try
        {
            Assert.Contains(bll.SupShow().Rows.Cast<DataRow>(), r => r["SCompany"].ToString() == company);
            SupplierModel read = bll.GetSupByName(company);
            Assert.Equal(100010, read.SPost);
            Assert.Equal("010-12345678", read.SPhone);
            read.SName = "赵六";
            read.SPost = 200020;
            bll.UpdateSup(read);
            SupplierModel updated = bll.GetSupByName(company);
            Assert.Equal("赵六", updated.SName);
            Assert.Equal(200020, updated.SPost);
        }
        finally
        {
            bll.DeleteSup(company);
        }
        // This check runs only when the try body passed, and expects the deleted supplier to read
        // back as null.
        Assert.Null(bll.GetSupByName(company));
    }
}

public class ManagerTests
{
    [Fact]
    public void ManagerIsAddedListedReadUpdatedAndDeleted()
    {
        ManagerLogic bll = new ManagerLogic();
        string name = "管理员" + Guid.NewGuid().ToString("N");
        bll.AddManager(new ManagerModel { UserName = name, PassWord = "pw1", URight = "超级管理员" });
        try
        {
            Assert.Contains(bll.ManagerShow().Rows.Cast<DataRow>(), r => r["UserName"].ToString() == name);
            Assert.Equal("超级管理员", bll.GetManagerByName(name).URight);
            // A new model with the same UserName is passed, so the row to change is found by name
            // and gets the new password and role.
            bll.UpdateMnanger(new ManagerModel { UserName = name, PassWord = "pw2", URight = "后台管理员" });
            ManagerModel updated = bll.GetManagerByName(name);
            Assert.Equal("pw2", updated.PassWord);
            Assert.Equal("后台管理员", updated.URight);
        }
        finally
        {
            bll.DeleteManager(name);
        }
        Assert.Null(bll.GetManagerByName(name));
    }

    [Fact]
    public void LoginIsCheckedAgainstNamePasswordAndRole()
    {
        ManagerLogic bll = new ManagerLogic();
        string super = "超级" + Guid.NewGuid().ToString("N");
        string back = "后台" + Guid.NewGuid().ToString("N");
        bll.AddManager(new ManagerModel { UserName = super, PassWord = "pw", URight = "超级管理员" });
        bll.AddManager(new ManagerModel { UserName = back, PassWord = "pw", URight = "后台管理员" });
        try
        {
            // Login needs name, password and role all to match; each of the four failing cases
            // below changes exactly one of them.
            Assert.True(bll.IsValidUser(super, "pw", "超级管理员"));
            Assert.True(bll.IsValidUser(back, "pw", "后台管理员"));
            Assert.False(bll.IsValidUser(back, "pw", "超级管理员"));
            Assert.False(bll.IsValidUser(super, "pw", "后台管理员"));
            Assert.False(bll.IsValidUser(super, "wrong", "超级管理员"));
            Assert.False(bll.IsValidUser("无此人" + super, "pw", "超级管理员"));
        }
        finally
        {
            bll.DeleteManager(super);
            bll.DeleteManager(back);
        }
    }
}
