namespace LinkClientAgent
{
    partial class frmDownloadShip
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbEncode = new System.Windows.Forms.ComboBox();
            this.lblEncode = new System.Windows.Forms.Label();
            this.chkOutputItemNm = new System.Windows.Forms.CheckBox();
            this.chkUseDobleQuo = new System.Windows.Forms.CheckBox();
            this.imProgress = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.numExtractionNum = new System.Windows.Forms.NumericUpDown();
            this.dteSyukkaTo = new System.Windows.Forms.DateTimePicker();
            this.dteSyukkaFrom = new System.Windows.Forms.DateTimePicker();
            this.lblExtractionNum = new System.Windows.Forms.Label();
            this.lblExtractionPeriod2 = new System.Windows.Forms.Label();
            this.lblExtractionPeriod = new System.Windows.Forms.Label();
            this.pnlDebug = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbNoChange = new System.Windows.Forms.RadioButton();
            this.rdbChangeOnly = new System.Windows.Forms.RadioButton();
            this.textBoxDNo = new System.Windows.Forms.TextBox();
            this.textBoxSlipNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDownload = new RoundButton();
            this.btnExit = new RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExtractionNum)).BeginInit();
            this.pnlDebug.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbEncode
            // 
            this.cbEncode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncode.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbEncode.FormattingEnabled = true;
            this.cbEncode.Items.AddRange(new object[] {
            "Unicode",
            "Shift-JIS",
            "UTF-8"});
            this.cbEncode.Location = new System.Drawing.Point(12, 114);
            this.cbEncode.Name = "cbEncode";
            this.cbEncode.Size = new System.Drawing.Size(213, 27);
            this.cbEncode.TabIndex = 3;
            // 
            // lblEncode
            // 
            this.lblEncode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblEncode.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblEncode.ForeColor = System.Drawing.Color.Black;
            this.lblEncode.Location = new System.Drawing.Point(12, 81);
            this.lblEncode.Name = "lblEncode";
            this.lblEncode.Size = new System.Drawing.Size(106, 30);
            this.lblEncode.TabIndex = 137;
            this.lblEncode.Text = "エンコード";
            this.lblEncode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkOutputItemNm
            // 
            this.chkOutputItemNm.AutoSize = true;
            this.chkOutputItemNm.BackColor = System.Drawing.Color.Transparent;
            this.chkOutputItemNm.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkOutputItemNm.Location = new System.Drawing.Point(22, 46);
            this.chkOutputItemNm.Name = "chkOutputItemNm";
            this.chkOutputItemNm.Size = new System.Drawing.Size(189, 23);
            this.chkOutputItemNm.TabIndex = 2;
            this.chkOutputItemNm.Text = "1行目に項目名を出力する";
            this.chkOutputItemNm.UseVisualStyleBackColor = false;
            // 
            // chkUseDobleQuo
            // 
            this.chkUseDobleQuo.AutoSize = true;
            this.chkUseDobleQuo.BackColor = System.Drawing.Color.Transparent;
            this.chkUseDobleQuo.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkUseDobleQuo.Location = new System.Drawing.Point(22, 16);
            this.chkUseDobleQuo.Name = "chkUseDobleQuo";
            this.chkUseDobleQuo.Size = new System.Drawing.Size(187, 23);
            this.chkUseDobleQuo.TabIndex = 1;
            this.chkUseDobleQuo.Text = "ダブルクオーテーションで括る";
            this.chkUseDobleQuo.UseVisualStyleBackColor = false;
            // 
            // imProgress
            // 
            this.imProgress.BackColor = System.Drawing.Color.Transparent;
            this.imProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imProgress.Image = global::LinkClientAgent.Properties.Resources.Loading;
            this.imProgress.Location = new System.Drawing.Point(-14, -5);
            this.imProgress.Name = "imProgress";
            this.imProgress.Size = new System.Drawing.Size(94, 94);
            this.imProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imProgress.TabIndex = 0;
            this.imProgress.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.imProgress, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(65, 84);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.tableLayoutPanel1);
            this.pnlProgress.Location = new System.Drawing.Point(532, 12);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(65, 84);
            this.pnlProgress.TabIndex = 132;
            this.pnlProgress.Visible = false;
            // 
            // numExtractionNum
            // 
            this.numExtractionNum.Location = new System.Drawing.Point(364, 79);
            this.numExtractionNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numExtractionNum.Name = "numExtractionNum";
            this.numExtractionNum.Size = new System.Drawing.Size(62, 19);
            this.numExtractionNum.TabIndex = 15;
            // 
            // dteSyukkaTo
            // 
            this.dteSyukkaTo.Location = new System.Drawing.Point(491, 17);
            this.dteSyukkaTo.Name = "dteSyukkaTo";
            this.dteSyukkaTo.Size = new System.Drawing.Size(106, 19);
            this.dteSyukkaTo.TabIndex = 12;
            // 
            // dteSyukkaFrom
            // 
            this.dteSyukkaFrom.Location = new System.Drawing.Point(362, 17);
            this.dteSyukkaFrom.Name = "dteSyukkaFrom";
            this.dteSyukkaFrom.Size = new System.Drawing.Size(106, 19);
            this.dteSyukkaFrom.TabIndex = 11;
            // 
            // lblExtractionNum
            // 
            this.lblExtractionNum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblExtractionNum.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblExtractionNum.ForeColor = System.Drawing.Color.Black;
            this.lblExtractionNum.Location = new System.Drawing.Point(250, 79);
            this.lblExtractionNum.Name = "lblExtractionNum";
            this.lblExtractionNum.Size = new System.Drawing.Size(106, 19);
            this.lblExtractionNum.TabIndex = 141;
            this.lblExtractionNum.Text = "抽出件数";
            this.lblExtractionNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExtractionPeriod2
            // 
            this.lblExtractionPeriod2.BackColor = System.Drawing.Color.Transparent;
            this.lblExtractionPeriod2.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblExtractionPeriod2.ForeColor = System.Drawing.Color.Black;
            this.lblExtractionPeriod2.Location = new System.Drawing.Point(471, 16);
            this.lblExtractionPeriod2.Name = "lblExtractionPeriod2";
            this.lblExtractionPeriod2.Size = new System.Drawing.Size(19, 19);
            this.lblExtractionPeriod2.TabIndex = 142;
            this.lblExtractionPeriod2.Text = "～";
            this.lblExtractionPeriod2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExtractionPeriod
            // 
            this.lblExtractionPeriod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblExtractionPeriod.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblExtractionPeriod.ForeColor = System.Drawing.Color.Black;
            this.lblExtractionPeriod.Location = new System.Drawing.Point(250, 16);
            this.lblExtractionPeriod.Name = "lblExtractionPeriod";
            this.lblExtractionPeriod.Size = new System.Drawing.Size(106, 19);
            this.lblExtractionPeriod.TabIndex = 143;
            this.lblExtractionPeriod.Text = "最終出荷日";
            this.lblExtractionPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDebug
            // 
            this.pnlDebug.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDebug.BackColor = System.Drawing.Color.Transparent;
            this.pnlDebug.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDebug.Controls.Add(this.label5);
            this.pnlDebug.Controls.Add(this.panel1);
            this.pnlDebug.Controls.Add(this.textBoxDNo);
            this.pnlDebug.Controls.Add(this.textBoxSlipNo);
            this.pnlDebug.Controls.Add(this.label4);
            this.pnlDebug.Controls.Add(this.label3);
            this.pnlDebug.Location = new System.Drawing.Point(244, 110);
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Size = new System.Drawing.Size(289, 99);
            this.pnlDebug.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.label5.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(6, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 19);
            this.label5.TabIndex = 1;
            this.label5.Text = "更新区分";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbNoChange);
            this.panel1.Controls.Add(this.rdbChangeOnly);
            this.panel1.Location = new System.Drawing.Point(119, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(159, 22);
            this.panel1.TabIndex = 0;
            // 
            // rdbNoChange
            // 
            this.rdbNoChange.AutoSize = true;
            this.rdbNoChange.Location = new System.Drawing.Point(3, 3);
            this.rdbNoChange.Name = "rdbNoChange";
            this.rdbNoChange.Size = new System.Drawing.Size(66, 16);
            this.rdbNoChange.TabIndex = 1;
            this.rdbNoChange.Text = "変更なし";
            this.rdbNoChange.UseVisualStyleBackColor = true;
            // 
            // rdbChangeOnly
            // 
            this.rdbChangeOnly.AutoSize = true;
            this.rdbChangeOnly.Checked = true;
            this.rdbChangeOnly.Location = new System.Drawing.Point(75, 3);
            this.rdbChangeOnly.Name = "rdbChangeOnly";
            this.rdbChangeOnly.Size = new System.Drawing.Size(65, 16);
            this.rdbChangeOnly.TabIndex = 2;
            this.rdbChangeOnly.TabStop = true;
            this.rdbChangeOnly.Text = "変更あり";
            this.rdbChangeOnly.UseVisualStyleBackColor = true;
            // 
            // textBoxDNo
            // 
            this.textBoxDNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDNo.Location = new System.Drawing.Point(117, 68);
            this.textBoxDNo.Name = "textBoxDNo";
            this.textBoxDNo.Size = new System.Drawing.Size(162, 19);
            this.textBoxDNo.TabIndex = 2;
            // 
            // textBoxSlipNo
            // 
            this.textBoxSlipNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSlipNo.Location = new System.Drawing.Point(117, 38);
            this.textBoxSlipNo.Name = "textBoxSlipNo";
            this.textBoxSlipNo.Size = new System.Drawing.Size(162, 19);
            this.textBoxSlipNo.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.label4.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(6, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 19);
            this.label4.TabIndex = 1;
            this.label4.Text = "発注明細No.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.label3.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(6, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 19);
            this.label3.TabIndex = 0;
            this.label3.Text = "発注伝票No.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.BorderColor = System.Drawing.Color.Red;
            this.btnDownload.ButtonText = "ダウンロード";
            this.btnDownload.CornerR = 8;
            this.btnDownload.FocusColor = System.Drawing.Color.Blue;
            this.btnDownload.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownload.ForeColor = System.Drawing.Color.Black;
            this.btnDownload.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.Image = null;
            this.btnDownload.ImageF = null;
            this.btnDownload.ImgPos = RoundButton.eImgPos.Center;
            this.btnDownload.Location = new System.Drawing.Point(401, 216);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownload.ShadowSize = 3;
            this.btnDownload.Size = new System.Drawing.Size(100, 42);
            this.btnDownload.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownload.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.TabIndex = 20;
            this.btnDownload.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownload.Zoom = 1D;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BorderColor = System.Drawing.Color.Red;
            this.btnExit.ButtonText = "終了";
            this.btnExit.CornerR = 8;
            this.btnExit.FocusColor = System.Drawing.Color.Blue;
            this.btnExit.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.Image = null;
            this.btnExit.ImageF = null;
            this.btnExit.ImgPos = RoundButton.eImgPos.Center;
            this.btnExit.Location = new System.Drawing.Point(503, 216);
            this.btnExit.Margin = new System.Windows.Forms.Padding(1);
            this.btnExit.Name = "btnExit";
            this.btnExit.Padding = new System.Windows.Forms.Padding(6);
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 21;
            this.btnExit.TextColorD = System.Drawing.Color.DimGray;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmDownloadShip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(609, 269);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.pnlDebug);
            this.Controls.Add(this.numExtractionNum);
            this.Controls.Add(this.dteSyukkaTo);
            this.Controls.Add(this.dteSyukkaFrom);
            this.Controls.Add(this.lblExtractionNum);
            this.Controls.Add(this.lblExtractionPeriod2);
            this.Controls.Add(this.lblExtractionPeriod);
            this.Controls.Add(this.cbEncode);
            this.Controls.Add(this.lblEncode);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.chkOutputItemNm);
            this.Controls.Add(this.chkUseDobleQuo);
            this.DoubleBuffered = true;
            this.Name = "frmDownloadShip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = cJobName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownloadShip_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDownloadShip_FormClosed);
            this.Load += new System.EventHandler(this.frmDownloadShip_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numExtractionNum)).EndInit();
            this.pnlDebug.ResumeLayout(false);
            this.pnlDebug.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbEncode;
        private System.Windows.Forms.Label lblEncode;
        private RoundButton btnDownload;
        private RoundButton btnExit;
        private System.Windows.Forms.CheckBox chkOutputItemNm;
        private System.Windows.Forms.CheckBox chkUseDobleQuo;
        private System.Windows.Forms.PictureBox imProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.NumericUpDown numExtractionNum;
        private System.Windows.Forms.Label lblExtractionNum;
        private System.Windows.Forms.Label lblExtractionPeriod2;
        private System.Windows.Forms.Label lblExtractionPeriod;
        private System.Windows.Forms.DateTimePicker dteSyukkaTo;
        private System.Windows.Forms.DateTimePicker dteSyukkaFrom;
        private System.Windows.Forms.Panel pnlDebug;
        private System.Windows.Forms.TextBox textBoxDNo;
        private System.Windows.Forms.TextBox textBoxSlipNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdbChangeOnly;
        private System.Windows.Forms.RadioButton rdbNoChange;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel1;
    }
}
