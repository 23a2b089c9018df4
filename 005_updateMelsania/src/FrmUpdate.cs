/*
 * Runs an update of the main application from an FTP server and shows its progress in a text box
 * and a progress bar. The local update.xml gives the server URL in the root's first child and an
 * Application element whose first child is the executable name and second child the version. When
 * the form is first shown, it ends the running application, downloads every file listed in the
 * server's update.xml into the updater's own folder, then writes the server version into the local
 * update.xml. Closing the form starts Melsania.exe. FTP credentials come from the FtpUser and
 * FtpPassword app settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Configuration;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace updateMelsania
{
    public partial class FrmUpdate : Form
    {
        public FrmUpdate()
        {
            InitializeComponent();
        }
        #region 测试
        /// <summary>
        /// Does the same run against a folder the user picks, but first checks that the configured
        /// executable is in that folder. It also compares the version strings and stops when they
        /// are equal. The check is plain string equality, so "1.0" and "1.00" count as different
        /// and trigger an update.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string strAppName = GetAppName();
            
            // Ends any running copy before files in the chosen folder are replaced.
            KillAppProcess(strAppName);

            
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "请选择程序所在的目录";
            fbd.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;        
                      
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                
                // If update.xml has no Application element, strAppName is empty, so this tests the
                // folder path plus a trailing backslash as a file and rejects every folder.
                if (!File.Exists(fbd.SelectedPath + "\\" + strAppName))
                {
                    MessageBox.Show("目录错误请选择应用程序所在的目录", "提示");
                    return;
                }
                string strServerUrl = GetUrl();    //服务器地址                         
                string strServerVersion = GetServerVersion(strServerUrl);      //服务器版本                          
                string strClientVersion = GetClientVersion(fbd.SelectedPath);    //客户端版本

                
                this.rchtxtInfo.Text = "服务器版本:" + strServerVersion + "\n" + "客户端版本:" + strClientVersion + "\n";
                // All work runs on the UI thread, so DoEvents is what lets the text box repaint
                // between steps.
                System.Windows.Forms.Application.DoEvents();
                
                if (strServerVersion == strClientVersion)
                {
                    this.rchtxtInfo.Text += "已经是最新版本,不需要更新.\n";
                    System.Windows.Forms.Application.DoEvents();
                    return;
                }
                else
                {
                    this.rchtxtInfo.Text += "不是最新版本,开始更新...\n";
                    System.Windows.Forms.Application.DoEvents();
                }

                
                this.Cursor = Cursors.WaitCursor;
                List<string> willUpdateFiles = GetUpdateFiles(strServerUrl);//服务器文件
               
                for (int i = 0; i < willUpdateFiles.Count; i++)
                {
      
                    string localFullName = fbd.SelectedPath + "\\" + willUpdateFiles[i];
                    // Each entry is appended to the folder and to the server URL, so the URL must
                    // end with a separator. The check runs first and rejects entries such as
                    // "..\\x" that resolve outside the folder, and no download is attempted for
                    // them. The first failure aborts, files already replaced stay replaced, and
                    // the local version is left unchanged.
                    if (!IsInsideFolder(fbd.SelectedPath, localFullName) || !DownUpdateFile(strServerUrl + willUpdateFiles[i], localFullName))
                    {
                        this.rchtxtInfo.Text += "更新中出现错误.";
                        this.Cursor = Cursors.Default;
                        return;

                    }
                }
     
                this.rchtxtInfo.Text += "全部更新已完成.\n";
                // The version is written only after every file succeeded, so an aborted run is
                // retried next time.
                UpdateLocalXml(fbd.SelectedPath + "\\" + "update.xml", strServerVersion);
                this.rchtxtInfo.Text += "更新成功.";
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        //version文件重写
        private void UpdateLocalXml(string xmlFile, string version)
        {
            // Sets the text of the second child of the first Application element. If there is no
            // Application element, the file is saved unchanged.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlFile);

            XmlNode root = xmlDoc.DocumentElement;
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                if (root.ChildNodes[i].Name == "Application")
                {
                    root.ChildNodes[i].ChildNodes[1].InnerText = version;
                    break;
                }
            }
            xmlDoc.Save(xmlFile);
        }

        //杀死主程序进程
        private void KillAppProcess(string appName)
        {
            foreach (Process p in System.Diagnostics.Process.GetProcesses())
            {         
                // ProcessName excludes the extension, so ".exe" is added before a case-insensitive
                // compare; for example, process "melsania" matches appName "Melsania.EXE".
                if (p.ProcessName.ToLower() + ".exe" == appName.ToLower())
                {
                    for (int i = 0; i < p.Threads.Count; i++)
                    {
                        p.Threads[i].Dispose();
                    }
                    // Kill returns without waiting for the process to exit, which is why the Shown
                    // handler sleeps afterwards.
                    p.Kill();
                }
            }
        }
        /// <summary>
        /// Returns the text of the root's first child node whatever its name. ChildNodes includes
        /// comment nodes, so a comment placed before the URL element would be returned instead.
        /// </summary>
        private string GetUrl()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(System.AppDomain.CurrentDomain.BaseDirectory + "update.xml");
            XmlNode root = xmlDoc.DocumentElement;
            return root.ChildNodes[0].InnerText;
        }

        /// <summary>
        /// Returns an empty string when no Application element exists.
        /// </summary>
        private string GetAppName()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(System.AppDomain.CurrentDomain.BaseDirectory + "update.xml");
            XmlNode root = xmlDoc.DocumentElement;
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                if (root.ChildNodes[i].Name == "Application")
                {
                    return root.ChildNodes[i].ChildNodes[0].InnerText;
                }
            }
            return "";
        }

        /// <summary>
        /// Downloads update.xml from the server URL plus "update.xml", and each call downloads it
        /// again. The finally block closes the stream and the response even when parsing throws.
        /// Errors from GetResponse reach the caller.
        /// </summary>
        private XmlDocument GetServerXml(string serverUrl)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(serverUrl + "update.xml"));

            request.UseBinary = true;
            request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FtpUser"], ConfigurationManager.AppSettings["FtpPassword"]);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            WebResponse response = request.GetResponse();

            XmlDocument xmlDoc = new XmlDocument();
            Stream stream = response.GetResponseStream();
            try
            {
                xmlDoc.Load(stream);
            }
            finally
            {
                stream.Close();
                response.Close();
            }
            return xmlDoc;
        }

        /// <summary>
        /// Returns an empty string when the server file has no Application element.
        /// </summary>
        private string GetServerVersion(string serverUrl)
        {
            XmlNode root = GetServerXml(serverUrl).DocumentElement;

            string version = "";
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                if (root.ChildNodes[i].Name == "Application")
                {
                    version = root.ChildNodes[i].ChildNodes[1].InnerText;
                    break;
                }
            }
            return version;
        }

        /// <summary>
        /// Reads update.xml from the given folder, not from the updater's base directory.
        /// </summary>
        private string GetClientVersion(string directoryPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(directoryPath + "\\update.xml");
            XmlNode root = xmlDoc.DocumentElement;
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                if (root.ChildNodes[i].Name == "Application")
                {
                    return root.ChildNodes[i].ChildNodes[1].InnerText;
                }
            }
            return "";
        }

        /// <summary>
        /// Collects each child's InnerText from the first Files element only, in document order.
        /// The list is empty when no Files element exists.
        /// </summary>
        private List<string> GetUpdateFiles(string serverUrl)
        {
            ////***********读取xml文件
            List<string> update_files = new List<string>();

            XmlNode root = GetServerXml(serverUrl).DocumentElement;

            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                if (root.ChildNodes[i].Name == "Files")
                {
                    for (int j = 0; j < (root.ChildNodes[i]).ChildNodes.Count; j++)
                    {
                        update_files.Add((root.ChildNodes[i]).ChildNodes[j].InnerText);
                    }
                    break;
                }
            }

            //**************end
            return update_files;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file before writing. Any exception shows a message
        /// box and returns false, which makes both callers abort the whole run.
        /// </summary>
        private bool DownUpdateFile(string serverFullName, string localFullName)
        {
            try
            {
                CreateNewDirectory(localFullName);

                FtpWebRequest request;

                request = (FtpWebRequest)WebRequest.Create(new Uri(serverFullName));

                request.Method = WebRequestMethods.Ftp.DownloadFile;

                request.UseBinary = true;

                request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FtpUser"], ConfigurationManager.AppSettings["FtpPassword"]);

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (Stream ftpStream = response.GetResponseStream())
                using (FileStream outputStream = new FileStream(localFullName, FileMode.Create))
                {
                    int bufferSize = 2048;

                    int readCount;

                    byte[] buffer = new byte[bufferSize];

                    // Read returns 0 at end of stream, and only readCount bytes are written
                    // because the last chunk can be shorter than 2048.
                    readCount = ftpStream.Read(buffer, 0, bufferSize);

                    while (readCount > 0)
                    {
                        outputStream.Write(buffer, 0, readCount);

                        readCount = ftpStream.Read(buffer, 0, bufferSize);
                    }
                }
                this.rchtxtInfo.Text += string.Format("更新文件成功:{0}\n", localFullName);
                System.Windows.Forms.Application.DoEvents();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "更新文件未找到:");
                return false;
            }
        }

        /// <summary>
        /// Both paths are normalised, and a separator is appended to the base so that a sibling
        /// does not pass: with base "C:\\app", "C:\\app2\\x" fails. A path with invalid characters
        /// throws and yields false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string fullPath)
        {
            try
            {
                string basePath = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string target = Path.GetFullPath(fullPath);
                return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds prefixes from every backslash-separated segment except the last, which is the
        /// file name. For example, "C:\\app\\lib\\a.dll" makes "C:\\", "C:\\app\\" and
        /// "C:\\app\\lib\\" as needed. Only backslash counts as a separator, segments are trimmed,
        /// and nothing is done when the file already exists.
        /// </summary>
        private void CreateNewDirectory(string path)
        {
            if (!(File.Exists(path)))
            {
                string[] pathlist = path.Split('\\');
                string pathtemp = string.Empty;
                for (int i = 0; i < pathlist.Length - 1; i++)
                {
                    pathtemp += pathlist[i].Trim() + "\\";
                    if (!Directory.Exists(pathtemp))
                    {
                        Directory.CreateDirectory(pathtemp);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the fixed name Melsania.exe from the updater's folder rather than the name in
        /// update.xml. If starting fails with Win32Exception, the error is swallowed and
        /// Application.Exit is not called. The using block disposes only the Process object, not
        /// the started program.
        /// </summary>
        private void FrmUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.FileName = "Melsania.exe";
            info.WorkingDirectory = Application.StartupPath;
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            try
            {
                using (System.Diagnostics.Process Proc = System.Diagnostics.Process.Start(info))
                {
                    System.Threading.Thread.Sleep(50);
                    System.Windows.Forms.Application.Exit();
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }


        /// <summary>
        /// Runs once, when the form is first displayed. Unlike the click handler, it does not
        /// compare versions and always downloads every listed file.
        /// </summary>
        private void FrmUpdate_Shown(object sender, EventArgs e)
        {
            string strAppName = GetAppName();

            KillAppProcess(strAppName);

            // Gives the killed process a second to exit before its files are overwritten.
            System.Threading.Thread.Sleep(1000); 
            string strServerUrl = GetUrl();    //服务器地址                         
          


            this.Cursor = Cursors.WaitCursor;
            try
            {
                string strServerVersion = GetServerVersion(strServerUrl);      //服务器版本
                List<string> willUpdateFiles = GetUpdateFiles(strServerUrl);//服务器文件
                progressBar1.Minimum = 0;
                // Value is set to i before each download, so the bar shows files finished. With
                // zero files, Maximum is 0, the loop is skipped and the version is still written.
                progressBar1.Maximum = willUpdateFiles.Count;

                for (int i = 0; i < willUpdateFiles.Count; i++)
                {
                    progressBar1.Value = i;
                    string localFullName = Application.StartupPath + "\\" + willUpdateFiles[i];
                    if (!IsInsideFolder(Application.StartupPath, localFullName) || !DownUpdateFile(strServerUrl + willUpdateFiles[i], localFullName))
                    {
                        this.rchtxtInfo.Text += "更新中出现错误.";
                        this.Cursor = Cursors.Default;
                        return;

                    }
                }
                progressBar1.Value = willUpdateFiles.Count;
                this.rchtxtInfo.Text += "全部更新已完成.\n";
                UpdateLocalXml(Application.StartupPath + "\\update.xml", strServerVersion);
                this.rchtxtInfo.Text += "更新成功.";
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.rchtxtInfo.Text += "更新中出现错误." + ex.Message;
                this.Cursor = Cursors.Default;
            }
        }
    }
}
