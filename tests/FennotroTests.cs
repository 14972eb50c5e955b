/*
 * Checks the Fennotro stored procedures on real files and sockets. xUnit builds a new instance per
 * test, so each test has its own temporary folder, which Dispose deletes with all its contents.
 * MakeFile creates files of a chosen length, and FindEndBackup turns the procedure's eight OUTPUT
 * values into strings for one array comparison. Compression is called on the global
 * StoredProcedures class, all else on SqlServerFennotro's through the Fennotro alias.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Data.SqlTypes;
using Fennotro = SqlServerFennotro.StoredProcedures;
using Xunit;

public class FennotroTests : IDisposable
{
    readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

    public void Dispose() { Directory.Delete(folder, true); }

    string MakeFile(string name, long length)
    {
        string path = Path.Combine(folder, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream file = File.Create(path)) file.SetLength(length);
        return path;
    }

    string[] FindEndBackup(string drive, int salMali)
    {
        SqlString date, time, size, unit, sharh, dateInfo, error;
        SqlInt32 serial;
        Fennotro.FindEndBackup(drive, salMali, out date, out time, out size, out unit, out serial, out sharh, out dateInfo, out error);
        // Value throws SqlNullValueException on a null SqlString or SqlInt32, so each OUTPUT must
        // be set even when nothing is found.
        return new[] { date.Value, time.Value, size.Value, unit.Value, serial.Value.ToString(), sharh.Value, dateInfo.Value, error.Value };
    }

    [Fact]
    public void FindEndBackupFindsTheNewestBackupOfTheYear()
    {
        // Three files share the newest 1403 stamp, 1403/05/12 14:30, and the expected row is
        // serial 4: 2621440 bytes is 2.5 × 1048576, shown "2/5" MB with "/" as decimal sign; for
        // 1404, 100 bytes is 100/1024 ≈ 0.098, shown "0/1" KB.
        MakeFile("BackupFennotro/1403_05_11__18_00__1403X9__BM.amn", 10);
        MakeFile("BackupFennotro/1403_05_12__09_00__1403X8__BM.amn", 10);
        MakeFile("BackupFennotro/1403_05_12__14_30__1403X3__BM.amn", 10);
        MakeFile("BackupFennotro/BackUpTime/1403_05_12__14_30__1403X4__BT1403_05_01_H.amn", 2621440);
        MakeFile("BackupFennotro/BackUpTime/1403_05_12__14_30__1403X2__BE.amn", 10);
        MakeFile("BackupFennotro/1404_01_01__10_00__1404X1__BM.amn", 10);
        MakeFile("BackupFennotro/1404_01_01__10_00__1404X2__BE.amn", 100);
        MakeFile("BackupFennotro/1404_01_01__10_00__1404X1__BS.amn", 10);

        Assert.Equal(new[] { "1403/05/12", "14:30", "2/5", "MB", "4", "تهيه شده از طريق پشتيبان ساعتي", "1403/05/01 [حقوق] ", "" }, FindEndBackup(folder, 1403));
        Assert.Equal(new[] { "1404/01/01", "10:00", "0/1", "KB", "2", "تهيه شده هنگام خروج از برنامه", "", "" }, FindEndBackup(folder, 1404));
        // A folder that doesn't exist gives empty strings and serial 0, not an exception.
        Assert.Equal(new[] { "", "", "", "", "0", "", "", "" }, FindEndBackup(Path.Combine(folder, "empty"), 1403));
    }

    [Fact]
    public void NumberAndCreatorRules()
    {
        // A trailing minus is a sign, commas are dropped, unreadable text gives 0 and "/" is the
        // decimal point; an unknown creator code gives an empty string.
        Assert.Equal(-12, Fennotro.val_int("12-"));
        Assert.Equal(1234, Fennotro.val_int("1,234"));
        Assert.Equal(0, Fennotro.val_int("x"));
        Assert.Equal(-2.5, Fennotro.val_double("2/5-"));
        Assert.Equal("تهيه شده قبل از حذف اطلاعات", Fennotro.BackUpCreator("BD"));
        Assert.Equal("", Fennotro.BackUpCreator("ZZ"));
    }

    [Fact]
    public void CopyFileCreatesTheFolderAndReportsAMissingSource()
    {
        string source = MakeFile("source.amn", 5);
        string dest = Path.Combine(folder, "flash", "BackupFennotro", "copy.amn");
        SqlString message;

        // The dest folders don't exist yet, so CopyFile must create them; the drive passed is the
        // temp folder's root.
        Fennotro.CopyFile(out message, Path.GetPathRoot(folder), source, dest);
        Assert.Equal("", message.Value);
        Assert.Equal(5, new FileInfo(dest).Length);

        string missingDest = Path.Combine(folder, "flash", "missing.amn");
        // A missing source is reported in message, not thrown, and leaves no file at dest.
        Fennotro.CopyFile(out message, Path.GetPathRoot(folder), Path.Combine(folder, "missing.amn"), missingDest);
        Assert.NotEqual("", message.Value);
        Assert.False(File.Exists(missingDest));
    }

    [Fact]
    public void CompressThenDecompressGivesBackTheSameBytes()
    {
        // The numbers 0 to 49999 joined by commas: 238890 digits plus 49999 commas, 288889 bytes
        // of repetitive text that must shrink.
        byte[] content = Encoding.UTF8.GetBytes(string.Join(",", new int[50000].Select((_, i) => i)));
        string source = Path.Combine(folder, "data.bak");
        File.WriteAllBytes(source, content);
        string compressed = Path.Combine(folder, "data.gz"), restored = Path.Combine(folder, "restored.bak");
        string message = null;
        SqlString outtt;

        StoredProcedures.CompressFile(ref message, source, compressed);
        Assert.Equal("", message);
        Assert.False(File.Exists(source));
        Assert.True(new FileInfo(compressed).Length < content.Length);

        StoredProcedures.DecompressFile(out outtt, compressed, restored);
        Assert.Equal("", outtt.Value);
        Assert.Equal(content, File.ReadAllBytes(restored));

        // The first call deleted source, so compressing again and decompressing it both report it
        // as not found; decompressing plain text gives a message starting with the error word.
        StoredProcedures.CompressFile(ref message, source, compressed);
        Assert.Equal("فایل مبدأ یافت نشد.", message);
        StoredProcedures.DecompressFile(out outtt, source, restored);
        Assert.Equal("فایل مبدأ یافت نشد.", outtt.Value);
        StoredProcedures.DecompressFile(out outtt, restored, Path.Combine(folder, "bad.bak"));
        Assert.StartsWith("خطا ", outtt.Value);
    }

    [Fact]
    public void CnfTriggerSendsTheMessageInUtf16()
    {
        // Port 0 lets the OS pick a free port; this listener stands for the host the trigger
        // connects to.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            string message = "کاربر@1@cnf_name@قدیم@جدید@<EOF>";
            var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.BeginConnect(listener.LocalEndpoint, new AsyncCallback(Triggers.ConnectCallback), client);
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                Assert.True(SpinWait.SpinUntil(() => client.Connected, 5000));
                peer.ReceiveTimeout = 5000;
                Triggers.Send(client, message);
                // Encoding.Unicode is UTF-16, two bytes per char here: 32 chars give 64 bytes, and
                // ReadBytes waits for all of them within the 5-second timeout.
                byte[] received = new BinaryReader(peer.GetStream()).ReadBytes(Encoding.Unicode.GetByteCount(message));
                client.Shutdown(SocketShutdown.Both);
                client.Close();
                Assert.Equal(message, Encoding.Unicode.GetString(received));
            }
        }
        finally { listener.Stop(); }

        // a host that refuses still ends the trigger's wait for the connect
        var connectDone = (ManualResetEvent)typeof(Triggers).GetField("connectDone", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // The listener is stopped, so its port refuses; the reset lets only this attempt signal,
        // so ConnectCallback must set the event although the connect fails.
        connectDone.Reset();
        var refused = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        refused.BeginConnect(listener.LocalEndpoint, new AsyncCallback(Triggers.ConnectCallback), refused);
        Assert.True(connectDone.WaitOne(5000));
        refused.Close();
    }
}
