using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

public class UpdaterTests
{
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

    [Fact]
    public void UpdaterDownloadsTheListedFilesAndTakesTheServersVersion()
    {
        string folder = UpdaterFolder();
        Process ftp = StartFtp(Path.Combine(Bin, "update-server"));
        Process updater = null;
        try
        {
            updater = StartUpdater(folder);
            // Polls every 100 ms, up to 600 times, for the server's version 1.0.1; Version returns
            // null while update.xml is missing or half-written, so the loop keeps waiting.
            for (int i = 0; i < 600 && Version(Path.Combine(folder, "update.xml")) != "1.0.1"; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("1.0.1", Version(Path.Combine(folder, "update.xml")));
            Assert.Equal(File.ReadAllText(Path.Combine(Bin, "update-server", "changes.txt")), File.ReadAllText(Path.Combine(folder, "changes.txt")));
        }
        finally
        {
            Stop(updater);
            ftp.Kill();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void UpdaterKeepsTheLocalFileWhenTheServerLacksIt()
    {
        string folder = UpdaterFolder();
        string server = Path.Combine(folder, "server");
        Directory.CreateDirectory(server);
        // The server directory holds update.xml but no changes.txt, while the local folder has its
        // own changes.txt.
        File.Copy(Path.Combine(Bin, "update-server", "update.xml"), Path.Combine(server, "update.xml"));
        File.WriteAllText(Path.Combine(folder, "changes.txt"), "local");
        int logins = 0;
        Process ftp = StartFtp(server);
        // pyftpdlib logs one logged-in line on standard error per session, so the count tracks how
        // many connections the updater has made.
        ftp.ErrorDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("logged in")) Interlocked.Increment(ref logins); };
        ftp.BeginErrorReadLine();
        Process updater = null;
        try
        {
            updater = StartUpdater(folder);
            // server version, file list, then the listed file
            for (int i = 0; i < 600 && logins < 3; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(3, logins);
            Assert.Equal("local", File.ReadAllText(Path.Combine(folder, "changes.txt")));
            // When a listed file cannot be downloaded, the local file and the local version 1.0.0
            // are both expected to stay.
            Assert.Equal("1.0.0", Version(Path.Combine(folder, "update.xml")));
        }
        finally
        {
            Stop(updater);
            ftp.Kill();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void UpdaterStaysOpenWhenTheServerIsUnreachable()
    {
        string folder = UpdaterFolder();
        Process updater = StartUpdater(folder);
        try
        {
            // With nothing listening on the port, WaitForExit returning false means the updater is
            // still running after 5 seconds.
            Assert.False(updater.WaitForExit(5000));
            Assert.Equal("1.0.0", Version(Path.Combine(folder, "update.xml")));
        }
        finally
        {
            Stop(updater);
            Directory.Delete(folder, true);
        }
    }

    static string UpdaterFolder()
    {
        // A GUID in the name keeps each test's folder separate.
        string folder = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string name in new[] { "updateMelsania.exe", "updateMelsania.exe.config", "update.xml" })
        {
            File.Copy(Path.Combine(Bin, name), Path.Combine(folder, name));
        }
        return folder;
    }

    static Process StartFtp(string served)
    {
        // The arguments set the interface, the port, the login and the directory served.
        Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 2121 -u ftp_user -P ftp_password -d \"" + served + "\"") { UseShellExecute = false, RedirectStandardError = true });
        // The loop tries to connect 51 times, 100 ms apart (about 5 seconds); after the last
        // failure it kills the server and rethrows.
        for (int i = 0; ; i++)
        {
            try { new TcpClient("127.0.0.1", 2121).Close(); return ftp; }
            catch (SocketException) { if (i == 50) { ftp.Kill(); throw; } Thread.Sleep(100); }
        }
    }

    static Process StartUpdater(string folder)
    {
        ProcessStartInfo start = new ProcessStartInfo(Path.Combine(folder, "updateMelsania.exe")) { WorkingDirectory = folder, UseShellExecute = false };
        // MONO_IOMAP=all makes Mono ignore case in file names and accept backslashes as path
        // separators.
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        return Process.Start(start);
    }

    static void Stop(Process process)
    {
        // Kill would throw for a process that has already exited, and updater is null when it
        // failed to start.
        if (process != null && !process.HasExited) process.Kill();
    }

    static string Version(string updateXml)
    {
        XmlDocument doc = new XmlDocument();
        try { doc.Load(updateXml); }
        catch (IOException) { return null; }
        catch (XmlException) { return null; }
        // The version is the text of the first Version element under an Application element
        // anywhere in the file.
        return doc.SelectSingleNode("//Application/Version").InnerText;
    }
}
