using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

public class UpdaterTests
{
    [Fact]
    public void UpdaterDownloadsTheListedFilesAndTakesTheServersVersion()
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        string folder = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.Copy(Path.Combine(bin, "updateMelsania.exe"), Path.Combine(folder, "updateMelsania.exe"));
        File.Copy(Path.Combine(bin, "update.xml"), Path.Combine(folder, "update.xml"));
        File.Copy(Path.Combine(bin, "updateMelsania.exe.config"), Path.Combine(folder, "updateMelsania.exe.config"));
        Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 2121 -u ftp_user -P ftp_password -d \"" + Path.Combine(bin, "update-server") + "\"") { UseShellExecute = false, RedirectStandardError = true });
        Process updater = null;
        try
        {
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", 2121).Close(); break; }
                catch (SocketException) { if (i == 50) throw; Thread.Sleep(100); }
            }
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(folder, "updateMelsania.exe")) { WorkingDirectory = folder, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            updater = Process.Start(start);
            for (int i = 0; i < 600 && Version(Path.Combine(folder, "update.xml")) != "1.0.1"; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("1.0.1", Version(Path.Combine(folder, "update.xml")));
            Assert.Equal(File.ReadAllText(Path.Combine(bin, "update-server", "changes.txt")), File.ReadAllText(Path.Combine(folder, "changes.txt")));
        }
        finally
        {
            if (updater != null) updater.Kill();
            ftp.Kill();
            Directory.Delete(folder, true);
        }
    }

    static string Version(string updateXml)
    {
        XmlDocument doc = new XmlDocument();
        try { doc.Load(updateXml); }
        catch (IOException) { return null; }
        catch (XmlException) { return null; }
        return doc.SelectSingleNode("//Application/Version").InnerText;
    }
}
