/*
 * First wizard page. The user must tick the acknowledgement box before the host form's Next button
 * is enabled. In create mode, a panel also lets the user pick a license CSV, set a skip count and
 * override the package URL. Load caches the parent Form1 and seeds the fields from it and from
 * Program's static flags. NextGo writes the choices back into that form, fills its license list
 * and starts the static download, so Load must run before NextGo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace USBRecovery
{
    public partial class StartUC : UserControl
    {
        Form1 frm1;

        public StartUC()
        {
            InitializeComponent();
        }

        private void StartUC_Load(object sender, EventArgs e)
        {
            pnlCreate.Visible = Program.isCreate;
            // ParentForm is only set once the control sits on a form, so this cast happens at Load
            // rather than in the constructor; a host other than Form1 makes it throw.
            frm1 = (Form1)ParentForm;
            txtCsv.Text = frm1.CsvFileName;
            if (Program.isStaging)
            {
                txtURL.Text = ZipDownload.DownloadURLStaging;
            }
            else
            {
                txtURL.Text = ZipDownload.DownloadURL;
            }
            frm1.btnNext_Enabled = false;

            checkBox1.Focus();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            frm1.btnNext_Enabled = checkBox1.Checked;
        }

        private void btnCsv_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            //はじめのファイル名を指定する
            ofd.FileName = "";
            //[ファイルの種類]に表示される選択肢を指定する
            ofd.Filter = "CSVファイル|*.csv|すべてのファイル(*.*)|*.*";
            //[ファイルの種類]ではじめに
            //「CSVファイル」が選択されているようにする
            ofd.FilterIndex = 1;
            //ダイアログのタイトルを指定する
            ofd.Title = "CSVファイルを選択してください";
            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;
            //存在しないファイルの名前が指定されたとき警告を表示する
            ofd.CheckFileExists = true;
            //存在しないパスが指定されたとき警告を表示する
            ofd.CheckPathExists = true;

            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                //OKボタンがクリックされたとき、選択されたファイル名を表示する
                txtCsv.Text = ofd.FileName;
            }

        }

        private void chkURL_Click(object sender, EventArgs e)
        {
            txtURL.ReadOnly = !chkURL.Checked;//逆にする
        }

        public bool NextGo()
        {
            // An empty or nonexistent path is not an error: the user is warned and the wizard
            // continues with no license numbers.
            if (0 >= txtCsv.Text.Length || false == System.IO.File.Exists(txtCsv.Text))
            {
                MessageBox.Show("CSVファイルが見つかりません。" + "\r\n" + "ライセンスの読み込みをしないで進みます。");
                frm1.CsvFileName = "";
                txtCsv.Focus();
            }
            else
            {
                frm1.CsvFileName = txtCsv.Text;
            }
            frm1.createCount = 0;
            frm1.lstLicenseNo = new System.Collections.Generic.List<string>();
            if (1 <= frm1.CsvFileName.Length)
            {
                System.IO.StreamReader streamReader = new System.IO.StreamReader(frm1.CsvFileName);
                // The first line is discarded as a header; each later line contributes its first
                // comma-separated field, so an empty line adds an empty string.
                streamReader.ReadLine();
                while (false == streamReader.EndOfStream)
                {
                    string[] tmpStr = streamReader.ReadLine().Split(',');
                    frm1.lstLicenseNo.Add(tmpStr[0]);
                }
                streamReader.Close();

                // The skip count must leave at least one row: with 10 data rows, a skip of 10
                // returns false, while 3 sets createCount to 3. A CSV holding only its header
                // fails even with skip 0, after CsvFileName and the list were already replaced.
                if (numSkip.Value >= frm1.lstLicenseNo.Count )
                {
                    MessageBox.Show("スキップ数がCSVファイルの行数を超えています。");
                    return false;
                }
                frm1.createCount = (int)numSkip.Value;
            }
            frm1.ZipFileName = txtURL.Text;
            //ダウンロード中はボタンを無効にしておく
            frm1.btnBack_Enabled = false;
            frm1.btnNext_Enabled = false;
            ZipDownload.startDownLoad(frm1.ZipFileName, prgBar);
            return true;
        }
    }
}
