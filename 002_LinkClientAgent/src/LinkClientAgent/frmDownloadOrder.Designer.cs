namespace LinkClientAgent
{
    partial class frmDownloadOrder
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imProgress = new System.Windows.Forms.PictureBox();
            this.chkOutputItemNm = new System.Windows.Forms.CheckBox();
            this.chkUseDobleQuo = new System.Windows.Forms.CheckBox();
            this.chkImSelect = new System.Windows.Forms.CheckBox();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.rbStatusAll = new System.Windows.Forms.RadioButton();
            this.rbCancel = new System.Windows.Forms.RadioButton();
            this.rbConfirmContent = new System.Windows.Forms.RadioButton();
            this.rbOrdered = new System.Windows.Forms.RadioButton();
            this.rbNotOrder = new System.Windows.Forms.RadioButton();
            this.cbEncode = new System.Windows.Forms.ComboBox();
            this.lblEncode = new System.Windows.Forms.Label();
            this.dteExtractionPeriodFrom = new System.Windows.Forms.DateTimePicker();
            this.dteExtractionPeriodTo = new System.Windows.Forms.DateTimePicker();
            this.numExtractionNum = new System.Windows.Forms.NumericUpDown();
            this.lblExtractionPeriod = new System.Windows.Forms.Label();
            this.lblExtractionNum = new System.Windows.Forms.Label();
            this.lblExtractionPeriod2 = new System.Windows.Forms.Label();
            this.btnExit = new LinkClientAgent.RoundButton();
            this.btnDownload = new LinkClientAgent.RoundButton();
            this.pnlProgress.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).BeginInit();
            this.grpStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExtractionNum)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.tableLayoutPanel1);
            this.pnlProgress.Location = new System.Drawing.Point(327, 12);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(65, 84);
            this.pnlProgress.TabIndex = 9;
            this.pnlProgress.Visible = false;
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
            // chkImSelect
            // 
            this.chkImSelect.AutoSize = true;
            this.chkImSelect.BackColor = System.Drawing.Color.Transparent;
            this.chkImSelect.Checked = true;
            this.chkImSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImSelect.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.chkImSelect.Location = new System.Drawing.Point(237, 134);
            this.chkImSelect.Name = "chkImSelect";
            this.chkImSelect.Size = new System.Drawing.Size(153, 19);
            this.chkImSelect.TabIndex = 5;
            this.chkImSelect.Text = "画面にて反映選択したもの";
            this.chkImSelect.UseVisualStyleBackColor = false;
            // 
            // grpStatus
            // 
            this.grpStatus.BackColor = System.Drawing.Color.Transparent;
            this.grpStatus.Controls.Add(this.rbStatusAll);
            this.grpStatus.Controls.Add(this.rbCancel);
            this.grpStatus.Controls.Add(this.rbConfirmContent);
            this.grpStatus.Controls.Add(this.rbOrdered);
            this.grpStatus.Controls.Add(this.rbNotOrder);
            this.grpStatus.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpStatus.Location = new System.Drawing.Point(231, 7);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(114, 123);
            this.grpStatus.TabIndex = 4;
            this.grpStatus.TabStop = false;
            this.grpStatus.Text = "ステータス";
            // 
            // rbStatusAll
            // 
            this.rbStatusAll.AutoSize = true;
            this.rbStatusAll.Checked = true;
            this.rbStatusAll.Location = new System.Drawing.Point(6, 18);
            this.rbStatusAll.Name = "rbStatusAll";
            this.rbStatusAll.Size = new System.Drawing.Size(68, 19);
            this.rbStatusAll.TabIndex = 1;
            this.rbStatusAll.TabStop = true;
            this.rbStatusAll.Text = "指定なし";
            this.rbStatusAll.UseVisualStyleBackColor = true;
            // 
            // rbCancel
            // 
            this.rbCancel.AutoSize = true;
            this.rbCancel.Location = new System.Drawing.Point(6, 94);
            this.rbCancel.Name = "rbCancel";
            this.rbCancel.Size = new System.Drawing.Size(49, 19);
            this.rbCancel.TabIndex = 5;
            this.rbCancel.Text = "取消";
            this.rbCancel.UseVisualStyleBackColor = true;
            // 
            // rbConfirmContent
            // 
            this.rbConfirmContent.AutoSize = true;
            this.rbConfirmContent.Location = new System.Drawing.Point(6, 74);
            this.rbConfirmContent.Name = "rbConfirmContent";
            this.rbConfirmContent.Size = new System.Drawing.Size(73, 19);
            this.rbConfirmContent.TabIndex = 4;
            this.rbConfirmContent.Text = "内容確定";
            this.rbConfirmContent.UseVisualStyleBackColor = true;
            // 
            // rbOrdered
            // 
            this.rbOrdered.AutoSize = true;
            this.rbOrdered.Location = new System.Drawing.Point(6, 55);
            this.rbOrdered.Name = "rbOrdered";
            this.rbOrdered.Size = new System.Drawing.Size(61, 19);
            this.rbOrdered.TabIndex = 3;
            this.rbOrdered.Text = "発注済";
            this.rbOrdered.UseVisualStyleBackColor = true;
            // 
            // rbNotOrder
            // 
            this.rbNotOrder.AutoSize = true;
            this.rbNotOrder.Location = new System.Drawing.Point(6, 37);
            this.rbNotOrder.Name = "rbNotOrder";
            this.rbNotOrder.Size = new System.Drawing.Size(61, 19);
            this.rbNotOrder.TabIndex = 2;
            this.rbNotOrder.Text = "未発注";
            this.rbNotOrder.UseVisualStyleBackColor = true;
            // 
            // cbEncode
            // 
            this.cbEncode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncode.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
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
            this.lblEncode.TabIndex = 124;
            this.lblEncode.Text = "エンコード";
            this.lblEncode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dteExtractionPeriodFrom
            // 
            this.dteExtractionPeriodFrom.Location = new System.Drawing.Point(124, 160);
            this.dteExtractionPeriodFrom.Name = "dteExtractionPeriodFrom";
            this.dteExtractionPeriodFrom.Size = new System.Drawing.Size(106, 19);
            this.dteExtractionPeriodFrom.TabIndex = 6;
            // 
            // dteExtractionPeriodTo
            // 
            this.dteExtractionPeriodTo.Location = new System.Drawing.Point(253, 160);
            this.dteExtractionPeriodTo.Name = "dteExtractionPeriodTo";
            this.dteExtractionPeriodTo.Size = new System.Drawing.Size(106, 19);
            this.dteExtractionPeriodTo.TabIndex = 7;
            // 
            // numExtractionNum
            // 
            this.numExtractionNum.Location = new System.Drawing.Point(124, 193);
            this.numExtractionNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numExtractionNum.Name = "numExtractionNum";
            this.numExtractionNum.Size = new System.Drawing.Size(62, 19);
            this.numExtractionNum.TabIndex = 8;
            // 
            // lblExtractionPeriod
            // 
            this.lblExtractionPeriod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblExtractionPeriod.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblExtractionPeriod.ForeColor = System.Drawing.Color.Black;
            this.lblExtractionPeriod.Location = new System.Drawing.Point(12, 159);
            this.lblExtractionPeriod.Name = "lblExtractionPeriod";
            this.lblExtractionPeriod.Size = new System.Drawing.Size(106, 19);
            this.lblExtractionPeriod.TabIndex = 124;
            this.lblExtractionPeriod.Text = "発注日";
            this.lblExtractionPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExtractionNum
            // 
            this.lblExtractionNum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblExtractionNum.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblExtractionNum.ForeColor = System.Drawing.Color.Black;
            this.lblExtractionNum.Location = new System.Drawing.Point(10, 193);
            this.lblExtractionNum.Name = "lblExtractionNum";
            this.lblExtractionNum.Size = new System.Drawing.Size(106, 19);
            this.lblExtractionNum.TabIndex = 124;
            this.lblExtractionNum.Text = "抽出件数";
            this.lblExtractionNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExtractionPeriod2
            // 
            this.lblExtractionPeriod2.BackColor = System.Drawing.Color.Transparent;
            this.lblExtractionPeriod2.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblExtractionPeriod2.ForeColor = System.Drawing.Color.Black;
            this.lblExtractionPeriod2.Location = new System.Drawing.Point(233, 159);
            this.lblExtractionPeriod2.Name = "lblExtractionPeriod2";
            this.lblExtractionPeriod2.Size = new System.Drawing.Size(19, 19);
            this.lblExtractionPeriod2.TabIndex = 124;
            this.lblExtractionPeriod2.Text = "～";
            this.lblExtractionPeriod2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BorderColor = System.Drawing.Color.Red;
            this.btnExit.ButtonText = "終了";
            this.btnExit.CornerR = 8;
            this.btnExit.FocusColor = System.Drawing.Color.Blue;
            this.btnExit.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.Image = null;
            this.btnExit.ImageF = null;
            this.btnExit.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnExit.Location = new System.Drawing.Point(313, 182);
            this.btnExit.Margin = new System.Windows.Forms.Padding(1);
            this.btnExit.Name = "btnExit";
            this.btnExit.Padding = new System.Windows.Forms.Padding(6);
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 11;
            this.btnExit.TextColorD = System.Drawing.Color.DimGray;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.BorderColor = System.Drawing.Color.Red;
            this.btnDownload.ButtonText = "ダウンロード";
            this.btnDownload.CornerR = 8;
            this.btnDownload.FocusColor = System.Drawing.Color.Blue;
            this.btnDownload.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnDownload.ForeColor = System.Drawing.Color.Black;
            this.btnDownload.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.Image = null;
            this.btnDownload.ImageF = null;
            this.btnDownload.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownload.Location = new System.Drawing.Point(211, 182);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownload.ShadowSize = 3;
            this.btnDownload.Size = new System.Drawing.Size(100, 42);
            this.btnDownload.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownload.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.TabIndex = 10;
            this.btnDownload.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownload.Zoom = 1D;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // frmDownloadOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(419, 235);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.numExtractionNum);
            this.Controls.Add(this.dteExtractionPeriodTo);
            this.Controls.Add(this.dteExtractionPeriodFrom);
            this.Controls.Add(this.cbEncode);
            this.Controls.Add(this.lblExtractionNum);
            this.Controls.Add(this.lblExtractionPeriod2);
            this.Controls.Add(this.lblExtractionPeriod);
            this.Controls.Add(this.lblEncode);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.chkImSelect);
            this.Controls.Add(this.chkOutputItemNm);
            this.Controls.Add(this.chkUseDobleQuo);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDownload);
            this.DoubleBuffered = true;
            this.Name = "frmDownloadOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "発注回答納期をダウンロード";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownloadOrder_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDownloadOrder_FormClosed);
            this.Load += new System.EventHandler(this.frmDownloadOrder_Load);
            this.pnlProgress.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).EndInit();
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExtractionNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox imProgress;
        private System.Windows.Forms.CheckBox chkOutputItemNm;
        private System.Windows.Forms.CheckBox chkUseDobleQuo;
        private RoundButton btnExit;
        private RoundButton btnDownload;
        private System.Windows.Forms.CheckBox chkImSelect;
        private System.Windows.Forms.GroupBox grpStatus;
        private System.Windows.Forms.RadioButton rbCancel;
        private System.Windows.Forms.RadioButton rbConfirmContent;
        private System.Windows.Forms.RadioButton rbOrdered;
        private System.Windows.Forms.RadioButton rbNotOrder;
        private System.Windows.Forms.RadioButton rbStatusAll;
        private System.Windows.Forms.ComboBox cbEncode;
        private System.Windows.Forms.Label lblEncode;
        private System.Windows.Forms.DateTimePicker dteExtractionPeriodFrom;
        private System.Windows.Forms.DateTimePicker dteExtractionPeriodTo;
        private System.Windows.Forms.NumericUpDown numExtractionNum;
        private System.Windows.Forms.Label lblExtractionPeriod;
        private System.Windows.Forms.Label lblExtractionNum;
        private System.Windows.Forms.Label lblExtractionPeriod2;
    }
}
