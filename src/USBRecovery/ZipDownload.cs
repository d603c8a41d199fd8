/*
 * Downloads one package file asynchronously into the user's Downloads folder and shows progress on
 * a caller-supplied bar. startDownLoad resets the public isComplete and isDownloadErr flags,
 * builds the destination path and starts a WebClient. The progress and completion handlers then
 * update the bar and set one of those flags. All state is static, so only one download is tracked,
 * and each call replaces the client, bar and file name.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace USBRecovery
{
    /// <summary>
    /// ファイルを非同期でダウンロードするクラス
    /// ダウンロード先はダウンロードフォルダ
    /// </summary>

    class ZipDownload
    {
        public const string DownloadURL = "http://www.downloads.example/product/eyes/BES/files/bes8_pkg_inst.zip";
        public const string DownloadURLStaging = "http://staging.downloads.example/product/eyes/BES/files/bes8_pkg_inst.zip";
        private static WebClient wc;
        private static ProgressBar prgBar = null;
        public static bool isComplete = false;//ダウンロード完了ならtrue
        public static bool isDownloadErr = false;//ダウンロードに失敗したらtrue
        private static Guid FOLDERID_Downloads = new Guid("{374DE290-123F-4565-9164-39C4925E467B}");

        [DllImport("Shell32.dll", PreserveSig = false)]
        private static extern void SHGetKnownFolderPath(ref Guid refid, uint flags, IntPtr htoken, out IntPtr path);
        private static string downFolder;
        public static string downFileName;

        private static string GetKnownFolder()
        {
            IntPtr ptr;
            Guid idDownloads = FOLDERID_Downloads;
            // With PreserveSig false, a failing HRESULT surfaces as an exception. The shell
            // allocates the returned buffer, so it is freed with FreeCoTaskMem after the string is
            // copied.
            SHGetKnownFolderPath(ref idDownloads, 0, IntPtr.Zero, out ptr);
            string folderName = Marshal.PtrToStringUni(ptr);
            Marshal.FreeCoTaskMem(ptr);
            return folderName;
        }
        /// <summary>
        /// ファイルの非同期ダウンロードを開始する
        /// </summary>
        /// <param name="_url">ダウンロードしたいファイルのURL</param>
        /// <param name="_prg">進捗を表示するプログレスバー</param>
        public static void startDownLoad(string _url, ProgressBar _prg)
        {
            string remoteUri = _url;
            prgBar = _prg;
            isComplete = false;
            isDownloadErr = false;

            //ダウンロードファイルの置き場所
            downFolder = GetKnownFolder();
            // The file name is the URL's last path segment: .../files/pkg.zip saves as
            // Downloads\pkg.zip, and a URL with no slash uses the whole text.
            int index = remoteUri.LastIndexOf('/') + 1;
            downFileName = downFolder + System.IO.Path.DirectorySeparatorChar + remoteUri.Substring(index);

            Uri uri;
            // A URL that is not absolute sets the error flag at once, so isComplete stays false
            // and no WebClient is created.
            if (false == Uri.TryCreate(remoteUri, UriKind.Absolute, out uri))
            {
                //URLでないときはダウンロード失敗とする
                isDownloadErr = true;
                MessageBox.Show("ダウンロードに失敗しました。");
                return;
            }
            wc = new WebClient();

            wc.DownloadFileAsync(uri, downFileName);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(downloadChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(downloadCompleted);

        }
        /// <summary>
        /// 非同期ダウンロードの進捗を取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void downloadChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            prgBar.Text = string.Format("{0}byte 中 {1}byte", e.TotalBytesToReceive, e.BytesReceived);

            //ファイルサイズが0の場合は、ContentLengthが-1になっているため、処理しない
            if (e.TotalBytesToReceive > e.BytesReceived)
            {
                // Dividing by 1000 keeps byte counts within int: 250,000,000 total bytes give a
                // Maximum of 250,000. The test also skips the report in which received equals
                // total.
                prgBar.Maximum = (int)(e.TotalBytesToReceive / 1000);
                prgBar.Value = (int)(e.BytesReceived / 1000);
            }
        }

        /// <summary>
        /// 非同期ダウンロード完了時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void downloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // A cancelled download sets neither flag, so both stay false.
                MessageBox.Show("ダウンロードが中断されました。");
                return;
            }
            else if (e.Error != null)
            {
                isDownloadErr = true;
                MessageBox.Show("ダウンロードに失敗しました。");
                return;
            }
            //ダウンロード完了
            prgBar.Maximum = 100;
            // Setting Maximum to 100 clamps any larger Value down to 100. After a large download
            // the bar therefore reads full in create mode and half otherwise.
            if (false == Program.isCreate)
            {
                prgBar.Value = prgBar.Maximum / 2;
            }
            isComplete = true;
        }
    }
}
