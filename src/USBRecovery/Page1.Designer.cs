namespace USBRecovery
{
    partial class StartUC
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUC));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pnlCreate = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.numSkip = new System.Windows.Forms.NumericUpDown();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.chkURL = new System.Windows.Forms.CheckBox();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.btnCsv = new System.Windows.Forms.Button();
            this.txtCsv = new System.Windows.Forms.TextBox();
            this.pnlCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSkip)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("MS UI Gothic", 18F);
            this.textBox1.Location = new System.Drawing.Point(53, 10);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(449, 220);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox1.Location = new System.Drawing.Point(107, 244);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(330, 28);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "上記の注意事項を確認しました";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // pnlCreate
            // 
            this.pnlCreate.Controls.Add(this.label1);
            this.pnlCreate.Controls.Add(this.numSkip);
            this.pnlCreate.Controls.Add(this.prgBar);
            this.pnlCreate.Controls.Add(this.chkURL);
            this.pnlCreate.Controls.Add(this.txtURL);
            this.pnlCreate.Controls.Add(this.btnCsv);
            this.pnlCreate.Controls.Add(this.txtCsv);
            this.pnlCreate.Location = new System.Drawing.Point(37, 278);
            this.pnlCreate.Name = "pnlCreate";
            this.pnlCreate.Size = new System.Drawing.Size(481, 143);
            this.pnlCreate.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(349, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "スキップ数";
            // 
            // numSkip
            // 
            this.numSkip.Location = new System.Drawing.Point(406, 55);
            this.numSkip.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numSkip.Name = "numSkip";
            this.numSkip.Size = new System.Drawing.Size(51, 19);
            this.numSkip.TabIndex = 16;
            // 
            // prgBar
            // 
            this.prgBar.Location = new System.Drawing.Point(16, 115);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(441, 23);
            this.prgBar.TabIndex = 15;
            // 
            // chkURL
            // 
            this.chkURL.AutoSize = true;
            this.chkURL.Location = new System.Drawing.Point(16, 61);
            this.chkURL.Name = "chkURL";
            this.chkURL.Size = new System.Drawing.Size(298, 16);
            this.chkURL.TabIndex = 3;
            this.chkURL.Text = "zipダウンロードURLを変更(※通常は変更しないでください)";
            this.chkURL.UseVisualStyleBackColor = true;
            this.chkURL.Click += new System.EventHandler(this.chkURL_Click);
            // 
            // txtURL
            // 
            this.txtURL.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtURL.Location = new System.Drawing.Point(16, 83);
            this.txtURL.Name = "txtURL";
            this.txtURL.ReadOnly = true;
            this.txtURL.Size = new System.Drawing.Size(441, 26);
            this.txtURL.TabIndex = 2;
            // 
            // btnCsv
            // 
            this.btnCsv.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCsv.Location = new System.Drawing.Point(357, 12);
            this.btnCsv.Name = "btnCsv";
            this.btnCsv.Size = new System.Drawing.Size(100, 37);
            this.btnCsv.TabIndex = 1;
            this.btnCsv.Text = "ライセンス";
            this.btnCsv.UseVisualStyleBackColor = true;
            this.btnCsv.Click += new System.EventHandler(this.btnCsv_Click);
            // 
            // txtCsv
            // 
            this.txtCsv.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtCsv.Location = new System.Drawing.Point(16, 19);
            this.txtCsv.Name = "txtCsv";
            this.txtCsv.Size = new System.Drawing.Size(328, 26);
            this.txtCsv.TabIndex = 0;
            // 
            // StartUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCreate);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.textBox1);
            this.Name = "StartUC";
            this.Size = new System.Drawing.Size(550, 430);
            this.Load += new System.EventHandler(this.StartUC_Load);
            this.pnlCreate.ResumeLayout(false);
            this.pnlCreate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSkip)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel pnlCreate;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Button btnCsv;
        private System.Windows.Forms.TextBox txtCsv;
        private System.Windows.Forms.CheckBox chkURL;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.NumericUpDown numSkip;
        private System.Windows.Forms.Label label1;
    }
}
