/*
 * Hosts the start page and the wizard buttons. A Next click asks startUC1.NextGo whether to go on,
 * and only on true starts the 500 ms timer, which polls ZipDownload's static flags until the
 * download has finished or failed and then enables Next again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace USBRecovery
{
    public partial class Form1 : Form
    {
        public string CsvFileName = "";     //ライセンスCSVファイル名
        public string ZipFileName;          //zipダウンロードURL
        public int createCount;             //スキップ数
        public List<string> lstLicenseNo;   //CSVから読み込んだライセンス番号

        /// <summary>
        /// Write-only setters let other code switch the form's private buttons on or off without
        /// being handed the Button objects themselves.
        /// </summary>
        public bool btnNext_Enabled
        {
            set { btnNext.Enabled = value; }
        }

        public bool btnBack_Enabled
        {
            set { btnBack.Enabled = value; }
        }

        public Form1()
        {
            InitializeComponent();
            Text = Program.AppName;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (startUC1.NextGo())
            {
                timer1.Start();
            }
        }

        // ダウンロードの終了を監視する
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (ZipDownload.isComplete || ZipDownload.isDownloadErr)
            {
                timer1.Stop();
                //最初のページなので戻るボタンは無効のまま
                btnNext_Enabled = true;
            }
        }
    }
}
