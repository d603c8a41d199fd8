/*
 * Drives Form1 in create mode against a local HttpListener that serves one fixed file. The tests
 * check what a Next click stores on the form, what lands in a Downloads folder under a temporary
 * HOME, and how many dialogs appear. The constructor gives each test instance its own HOME
 * directory and a free port, and Dispose closes the listener, restores HOME and deletes the
 * directory. ClickNext fills the create-panel controls, presses Next, closes any extra forms while
 * pumping messages, and waits for Next to be enabled again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static USBRecovery.Tests.StartTests;

namespace USBRecovery.Tests
{
    public class NextTests : IDisposable
    {
        /// <summary>
        /// This is the body the server returns for bes8_pkg_inst.zip, and the first test compares
        /// the downloaded file with it byte for byte.
        /// </summary>
        static readonly byte[] zipBytes = { 0x50, 0x4B, 0x05, 0x06, 1, 2, 3 };
        readonly string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl;
        readonly string zipUrl;
        /// <summary>
        /// The listener thread raises requestCount through Interlocked, while only the closer timer
        /// on the UI thread raises messageCount.
        /// </summary>
        int requestCount;
        int messageCount;

        public NextTests()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);

            // Port 0 lets the OS choose a free port, which is read back and then released so the
            // HttpListener prefix can use it.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            baseUrl = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port + "/";
            tcp.Stop();
            zipUrl = baseUrl + "product/bes8_pkg_inst.zip";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            // As a background thread, Serve does not keep the test process alive after the tests
            // end.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        // bes8_pkg_inst.zip だけを返すダウンロードサーバー
        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // Once Dispose closes the listener, GetContext throws, and returning here ends the
                // loop.
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                Interlocked.Increment(ref requestCount);
                // Only the path suffix is checked, so any folder ending in that name gets the
                // bytes, while every other path, such as product/missing.zip, gets an empty 404.
                if (ctx.Request.Url.AbsolutePath.EndsWith("/bes8_pkg_inst.zip"))
                {
                    ctx.Response.OutputStream.Write(zipBytes, 0, zipBytes.Length);
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                }
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
            Environment.SetEnvironmentVariable("HOME", oldHome);
            // The recursive delete also removes license.csv and the Downloads folder written
            // during a test.
            Directory.Delete(home, true);
        }

        // 作成モードで CSV・スキップ数・URL を入れて「次へ」を押し、ダウンロードの終わりを待つ
        Form1 ClickNext(string csv, int skip, string url)
        {
            var frm1 = Show(true, false);
            Find<TextBox>(frm1, "txtCsv").Text = csv;
            Find<NumericUpDown>(frm1, "numSkip").Value = skip;
            Find<TextBox>(frm1, "txtURL").Text = url;
            Find<CheckBox>(frm1, "checkBox1").Checked = true;
            var btnNext = Find<Button>(frm1, "btnNext");

            // 表示されたメッセージボックスを閉じて数える
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            // On each 100 ms tick, every open form other than frm1 counts as one message and is
            // closed, so a modal dialog raised by the Next click cannot block the wait loop.
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != frm1).ToList())
                {
                    messageCount++;
                    f.Close();
                }
            };
            closer.Start();
            try
            {
                btnNext.PerformClick();
                // Messages are pumped until Next is enabled again, for example after Form1's timer
                // sees the download end, or until 20 seconds pass; the last DoEvents lets pending
                // handlers run before the asserts.
                DateTime limit = DateTime.Now.AddSeconds(20);
                while (!btnNext.Enabled && DateTime.Now < limit)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Application.DoEvents();
            }
            finally
            {
                closer.Stop();
            }
            return frm1;
        }

        string CsvWithThreeLicenses()
        {
            string csv = Path.Combine(home, "license.csv");
            // A header row sits above three license rows, and the tests expect only L-001 to L-003
            // to be read.
            File.WriteAllText(csv, "ライセンス番号,名前\nL-001,a\nL-002,b\nL-003,c\n");
            return csv;
        }

        [Fact]
        public void Next_ReadsCsvAndDownloadsZipIntoDownloads()
        {
            string csv = CsvWithThreeLicenses();
            using (var frm1 = ClickNext(csv, 1, zipUrl))
            {
                // With a skip of 1 and three rows, no dialog is expected, all three numbers are
                // still kept, and createCount holds the skip value.
                Assert.Equal(0, messageCount);
                Assert.Equal(csv, frm1.CsvFileName);
                Assert.Equal(new[] { "L-001", "L-002", "L-003" }, frm1.lstLicenseNo);
                Assert.Equal(1, frm1.createCount);
                Assert.Equal(zipUrl, frm1.ZipFileName);
                Assert.Equal(zipBytes, File.ReadAllBytes(Path.Combine(home, "Downloads", "bes8_pkg_inst.zip")));
                Assert.True(ZipDownload.isComplete);
                Assert.True(Find<Button>(frm1, "btnNext").Enabled);
                Assert.False(Find<Button>(frm1, "btnBack").Enabled);
            }
        }

        [Fact]
        public void Next_StopsWhenSkipCountReachesRowCount()
        {
            using (var frm1 = ClickNext(CsvWithThreeLicenses(), 3, zipUrl))
            {
                // A skip of 3 equals the three rows, so one dialog appears, the server gets no
                // request and no Downloads folder is made.
                Assert.Equal(1, messageCount);
                Assert.Equal(0, requestCount);
                Assert.False(Directory.Exists(Path.Combine(home, "Downloads")));
            }
        }

        [Fact]
        public void Next_WithoutCsvDownloadsWithoutLicenses()
        {
            using (var frm1 = ClickNext(Path.Combine(home, "none.csv"), 1, zipUrl))
            {
                // A missing CSV gives one dialog, yet the form ends with an empty file name, no
                // licenses and a count of 0, and the download still runs.
                Assert.Equal(1, messageCount);
                Assert.Equal("", frm1.CsvFileName);
                Assert.Empty(frm1.lstLicenseNo);
                Assert.Equal(0, frm1.createCount);
                Assert.True(ZipDownload.isComplete);
                Assert.True(File.Exists(Path.Combine(home, "Downloads", "bes8_pkg_inst.zip")));
            }
        }

        // サーバーに無いファイルと、URL でない文字列
        [Theory]
        [InlineData("{0}product/missing.zip")]
        [InlineData("bes8_pkg_inst.zip")]
        public void Next_ReportsFailedDownloadAndEnablesNextAgain(string url)
        {
            // Format puts baseUrl into the first case, while the second has no placeholder and
            // stays a bare file name; both should show two dialogs, set isDownloadErr and enable
            // Next again.
            using (var frm1 = ClickNext("", 0, string.Format(url, baseUrl)))
            {
                Assert.Equal(2, messageCount);
                Assert.True(ZipDownload.isDownloadErr);
                Assert.False(ZipDownload.isComplete);
                Assert.True(Find<Button>(frm1, "btnNext").Enabled);
            }
        }
    }
}
