/*
 * Checks the employee logic and the EmployeeForm screen against the database. The first test adds,
 * reads, updates and deletes an employee by name. The screen tests show the form, set its named
 * controls through Find and press its buttons; a timer closes every message box titled 提示 and
 * counts them, so modal boxes don't block the test.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Model;
using POS.Win;
using Xunit;

public class EmployeeTests
{
    [Fact]
    public void EmployeeIsAddedListedReadUpdatedAndDeleted()
    {
        EmployeeLogic bll = new EmployeeLogic();
        string name = "职员" + Guid.NewGuid().ToString("N");
        // The model's properties carry Chinese column names; 照片 holds a path that starts with
        // \IMG\.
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

    static T Find<T>(Form form, string name) where T : Control
    {
        // Passing true searches nested containers too; indexing [0] throws if no control has that
        // name.
        return (T)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void EmployeeScreenReportsAnEmptyPostcodeAndStaysOpen()
    {
        EmployeeLogic bll = new EmployeeLogic();
        string name = "职员" + Guid.NewGuid().ToString("N");
        bll.AddEmp(new EmployeeModel { 姓名 = name, 出生日期 = new DateTime(1990, 5, 6), 邮编 = 100081, 备注 = "原备注" });
        EmployeeForm form = new EmployeeForm();
        int boxes = 0;
        // This is a Windows Forms timer, so its ticks run on the test thread inside the message
        // loop of an open message box; that lets it close a box while PerformClick is still
        // waiting for it.
        Timer closer = new Timer { Interval = 50 };
        closer.Tick += delegate
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Text == "提示").ToList())
            {
                boxes++;
                open.Close();
            }
        };
        try
        {
            form.Show();
            closer.Start();
            Find<TextBox>(form, "txtEName").Text = name + "新";
            // The postcode box stays empty for both clicks, so Add and Update are each expected to
            // show one message box and write nothing.
            Find<TextBox>(form, "txtPostNum").Text = "";
            Find<Button>(form, "btnAdd").PerformClick();
            Find<TextBox>(form, "txtEName").Text = name;
            Find<TextBox>(form, "txtRemarks").Text = "新备注";
            Find<Button>(form, "btnUpdate").PerformClick();
            Assert.Equal(2, boxes);
            Assert.False(form.IsDisposed);
            // Neither the add nor the update may reach the database: the new name is absent and
            // the old remark is unchanged.
            Assert.Null(bll.GetEmpByName(name + "新"));
            Assert.Equal("原备注", bll.GetEmpByName(name).备注);
        }
        finally
        {
            closer.Stop();
            form.Dispose();
            bll.DeleteEmp(name);
        }
    }

    [Fact]
    public void EmployeeWithoutPhotoShowsAnEmptyPhotoBox()
    {
        EmployeeLogic bll = new EmployeeLogic();
        string withPhoto = "职员" + Guid.NewGuid().ToString("N");
        string withoutPhoto = "职员" + Guid.NewGuid().ToString("N");
        // The picture is written under IMG in the base directory, matching the \IMG\ path stored
        // for the first employee.
        string photo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IMG", withPhoto + ".png");
        Directory.CreateDirectory(Path.GetDirectoryName(photo));
        using (Bitmap image = new Bitmap(4, 4)) image.Save(photo);
        bll.AddEmp(new EmployeeModel { 姓名 = withPhoto, 出生日期 = new DateTime(1990, 5, 6), 照片 = @"\IMG\" + withPhoto + ".png", 备注 = "有照片" });
        // This photo path names only the folder, so there is no file to load.
        bll.AddEmp(new EmployeeModel { 姓名 = withoutPhoto, 出生日期 = new DateTime(1991, 5, 6), 照片 = @"\IMG\", 备注 = "无照片" });
        EmployeeForm form = new EmployeeForm();
        try
        {
            form.Show();
            TreeView tree = Find<TreeView>(form, "trvEmp");
            PictureBox head = Find<PictureBox>(form, "pibHead");
            // Selecting a node fills the form's fields from the employee with that name.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == withPhoto);
            Assert.NotNull(head.Image);
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == withoutPhoto);
            // The employee with a photo is selected first, so an empty box here shows that the
            // earlier picture was not kept.
            Assert.Null(head.Image);
            Assert.Equal("无照片", Find<TextBox>(form, "txtRemarks").Text);
        }
        finally
        {
            form.Dispose();
            bll.DeleteEmp(withPhoto);
            bll.DeleteEmp(withoutPhoto);
            File.Delete(photo);
        }
    }
}
