/*
 * Tests the web-service paths of the business logic against a local HTTP service started by a
 * class fixture. The fixture launches ServiceStub.exe on port 8732 and points the DAL's service
 * address setting there before any test creates a client. Dispose kills the process once the
 * class's tests are done. The barcode test writes into catalogue.db in the test directory, the
 * file the service reads from.
 */
using System;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using BLL;
using Model;
using Xunit;

/// <summary>Runs the web service stand-in on this machine and points the DAL's setting at it.</summary>
public class ServiceStubFixture : IDisposable
{
    readonly Process stub;

    public ServiceStubFixture()
    {
        stub = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceStub.exe"), "http://127.0.0.1:8732/xulie/") { UseShellExecute = false, RedirectStandardOutput = true });
        // ReadLine blocks until the process prints its first line, which it does only after its
        // listener has started, so later calls find it listening.
        stub.StandardOutput.ReadLine();
        // Mono reads application settings from the entry assembly's .config, and xunit's test
        // domain has no entry assembly, so the setting is given here instead of in a .config.
        ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(DAL.RegisterProvider).Assembly.GetType("DAL.Properties.Settings").GetProperty("Default").GetValue(null);
        settings["DAL_cn_zaltevex_www_Service"] = "http://127.0.0.1:8732/xulie/Service.asmx";
    }

    public void Dispose()
    {
        stub.Kill();
    }
}

public class WebServiceTests : IClassFixture<ServiceStubFixture>
{
    [Fact]
    public void SerialIsRefusedOnline()
    {
        RegisterLogic bll = new RegisterLogic();
        // The service answers every serial query with an empty table and every update with 0 rows,
        // so all five calls are expected to return 0.
        Assert.Equal(0, bll.GetXulieByWebService("ABCD-1234-EFGH"));
        Assert.Equal(0, bll.GetXulieCountByWebService("ABCD-1234-EFGH"));
        Assert.Equal(0, bll.GetMachineCodeByWebService("MY201018E2B6"));
        Assert.Equal(0, bll.UpdateXulieByWebService("MY201018E2B6", "ABCD-1234-EFGH"));
        Assert.Equal(0, bll.UpdateXulieCountByWebService("ABCD-1234-EFGH"));
    }

    [Fact]
    public void BarcodeIsLookedUpInStockThenInTheCatalogue()
    {
        GoodsLogic bll = new GoodsLogic();
        string inStock = "S" + Guid.NewGuid().ToString("N").Substring(0, 12);
        string inCatalogue = "C" + Guid.NewGuid().ToString("N").Substring(0, 12);
        bll.AddGoods(new PosModel { GNum = inStock, GName = "库存商品", GBuyPrice = 1.5, GSalePrice = 2.5, GCount = 7, GSpec = "500g", GUnit = "袋" });
        // The barcode goes in as an SQL parameter, and only this one catalogue row is added and
        // later deleted.
        CatalogueSql("insert into goodsDetails values ('目录商品', '品牌', '瓶', '550ml', @barcode, 3.5)", inCatalogue);
        try
        {
            // A number found in stock is answered from stock, including its buy price; a number
            // only in the catalogue is answered from the catalogue row.
            PosModel stock = bll.GetGoodsByWebService(inStock);
            Assert.Equal("库存商品", stock.GName);
            Assert.Equal(1.5, stock.GBuyPrice);

            PosModel catalogue = bll.GetGoodsByWebService(inCatalogue);
            Assert.Equal(inCatalogue, catalogue.GNum);
            Assert.Equal("目录商品", catalogue.GName);
            Assert.Equal("瓶", catalogue.GUnit);
            Assert.Equal("550ml", catalogue.GSpec);
            Assert.Equal(3.5, catalogue.GSalePrice);

            // The N prefix makes a barcode that is in neither stock nor the catalogue, which is
            // expected to give null.
            Assert.Null(bll.GetGoodsByWebService("N" + inCatalogue));
        }
        finally
        {
            GoodsTests.DeleteGoods(inStock);
            CatalogueSql("delete from goodsDetails where barcode=@barcode", inCatalogue);
        }
    }

    static void CatalogueSql(string sql, string barcode)
    {
        using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.db")))
        {
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@barcode", barcode);
            cmd.ExecuteNonQuery();
        }
    }
}
