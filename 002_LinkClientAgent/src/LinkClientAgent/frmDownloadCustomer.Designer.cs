namespace LinkClientAgent
{
    partial class frmDownloadCustomer
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExit = new LinkClientAgent.RoundButton();
            this.btnDownload = new LinkClientAgent.RoundButton();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imProgress = new System.Windows.Forms.PictureBox();
            this.chkUseDobleQuo = new System.Windows.Forms.CheckBox();
            this.chkOutputItemNm = new System.Windows.Forms.CheckBox();
            this.chkTypeSell = new System.Windows.Forms.CheckBox();
            this.chkTypeBuy = new System.Windows.Forms.CheckBox();
            this.grpSellBuy = new System.Windows.Forms.GroupBox();
            this.chkImSelect = new System.Windows.Forms.CheckBox();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.rbInUse = new System.Windows.Forms.RadioButton();
            this.rbInviting = new System.Windows.Forms.RadioButton();
            this.rbUninvited = new System.Windows.Forms.RadioButton();
            this.rbStatusAll = new System.Windows.Forms.RadioButton();
            this.grpDataKbn = new System.Windows.Forms.GroupBox();
            this.rbLink = new System.Windows.Forms.RadioButton();
            this.rbPlatform = new System.Windows.Forms.RadioButton();
            this.rbDataKbnAll = new System.Windows.Forms.RadioButton();
            this.cbEncode = new System.Windows.Forms.ComboBox();
            this.lblEncode = new System.Windows.Forms.Label();
            this.chkSameConnect = new System.Windows.Forms.CheckBox();
            this.pnlProgress.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).BeginInit();
            this.grpSellBuy.SuspendLayout();
            this.grpStatus.SuspendLayout();
            this.grpDataKbn.SuspendLayout();
            this.SuspendLayout();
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
            this.btnExit.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnExit.Location = new System.Drawing.Point(515, 182);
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
            this.btnDownload.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownload.ForeColor = System.Drawing.Color.Black;
            this.btnDownload.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownload.Image = null;
            this.btnDownload.ImageF = null;
            this.btnDownload.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownload.Location = new System.Drawing.Point(413, 182);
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
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.tableLayoutPanel1);
            this.pnlProgress.Location = new System.Drawing.Point(535, 12);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(65, 84);
            this.pnlProgress.TabIndex = 5;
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
            // chkTypeSell
            // 
            this.chkTypeSell.AutoSize = true;
            this.chkTypeSell.Checked = true;
            this.chkTypeSell.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTypeSell.Location = new System.Drawing.Point(6, 18);
            this.chkTypeSell.Name = "chkTypeSell";
            this.chkTypeSell.Size = new System.Drawing.Size(86, 19);
            this.chkTypeSell.TabIndex = 6;
            this.chkTypeSell.Text = "受注→発注";
            this.chkTypeSell.UseVisualStyleBackColor = true;
            // 
            // chkTypeBuy
            // 
            this.chkTypeBuy.AutoSize = true;
            this.chkTypeBuy.Checked = true;
            this.chkTypeBuy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTypeBuy.Location = new System.Drawing.Point(6, 40);
            this.chkTypeBuy.Name = "chkTypeBuy";
            this.chkTypeBuy.Size = new System.Drawing.Size(86, 19);
            this.chkTypeBuy.TabIndex = 6;
            this.chkTypeBuy.Text = "発注→受注";
            this.chkTypeBuy.UseVisualStyleBackColor = true;
            // 
            // grpSellBuy
            // 
            this.grpSellBuy.BackColor = System.Drawing.Color.Transparent;
            this.grpSellBuy.Controls.Add(this.chkTypeSell);
            this.grpSellBuy.Controls.Add(this.chkTypeBuy);
            this.grpSellBuy.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpSellBuy.Location = new System.Drawing.Point(246, 8);
            this.grpSellBuy.Name = "grpSellBuy";
            this.grpSellBuy.Size = new System.Drawing.Size(151, 64);
            this.grpSellBuy.TabIndex = 4;
            this.grpSellBuy.TabStop = false;
            this.grpSellBuy.Text = "売買フラグ";
            // 
            // chkImSelect
            // 
            this.chkImSelect.AutoSize = true;
            this.chkImSelect.BackColor = System.Drawing.Color.Transparent;
            this.chkImSelect.Checked = true;
            this.chkImSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImSelect.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkImSelect.Location = new System.Drawing.Point(421, 110);
            this.chkImSelect.Name = "chkImSelect";
            this.chkImSelect.Size = new System.Drawing.Size(188, 23);
            this.chkImSelect.TabIndex = 7;
            this.chkImSelect.Text = "画面にて反映選択したもの";
            this.chkImSelect.UseVisualStyleBackColor = false;
            // 
            // grpStatus
            // 
            this.grpStatus.BackColor = System.Drawing.Color.Transparent;
            this.grpStatus.Controls.Add(this.rbInUse);
            this.grpStatus.Controls.Add(this.rbInviting);
            this.grpStatus.Controls.Add(this.rbUninvited);
            this.grpStatus.Controls.Add(this.rbStatusAll);
            this.grpStatus.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpStatus.Location = new System.Drawing.Point(415, 8);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(114, 96);
            this.grpStatus.TabIndex = 6;
            this.grpStatus.TabStop = false;
            this.grpStatus.Text = "ステータス";
            // 
            // rbInUse
            // 
            this.rbInUse.AutoSize = true;
            this.rbInUse.Location = new System.Drawing.Point(6, 71);
            this.rbInUse.Name = "rbInUse";
            this.rbInUse.Size = new System.Drawing.Size(61, 19);
            this.rbInUse.TabIndex = 4;
            this.rbInUse.Text = "利用中";
            this.rbInUse.UseVisualStyleBackColor = true;
            // 
            // rbInviting
            // 
            this.rbInviting.AutoSize = true;
            this.rbInviting.Location = new System.Drawing.Point(6, 52);
            this.rbInviting.Name = "rbInviting";
            this.rbInviting.Size = new System.Drawing.Size(61, 19);
            this.rbInviting.TabIndex = 3;
            this.rbInviting.Text = "招待中";
            this.rbInviting.UseVisualStyleBackColor = true;
            // 
            // rbUninvited
            // 
            this.rbUninvited.AutoSize = true;
            this.rbUninvited.Location = new System.Drawing.Point(6, 34);
            this.rbUninvited.Name = "rbUninvited";
            this.rbUninvited.Size = new System.Drawing.Size(61, 19);
            this.rbUninvited.TabIndex = 2;
            this.rbUninvited.Text = "未招待";
            this.rbUninvited.UseVisualStyleBackColor = true;
            // 
            // rbStatusAll
            // 
            this.rbStatusAll.AutoSize = true;
            this.rbStatusAll.Checked = true;
            this.rbStatusAll.Location = new System.Drawing.Point(6, 17);
            this.rbStatusAll.Name = "rbStatusAll";
            this.rbStatusAll.Size = new System.Drawing.Size(68, 19);
            this.rbStatusAll.TabIndex = 1;
            this.rbStatusAll.TabStop = true;
            this.rbStatusAll.Text = "指定なし";
            this.rbStatusAll.UseVisualStyleBackColor = true;
            // 
            // grpDataKbn
            // 
            this.grpDataKbn.BackColor = System.Drawing.Color.Transparent;
            this.grpDataKbn.Controls.Add(this.rbLink);
            this.grpDataKbn.Controls.Add(this.rbPlatform);
            this.grpDataKbn.Controls.Add(this.rbDataKbnAll);
            this.grpDataKbn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpDataKbn.Location = new System.Drawing.Point(246, 78);
            this.grpDataKbn.Name = "grpDataKbn";
            this.grpDataKbn.Size = new System.Drawing.Size(151, 80);
            this.grpDataKbn.TabIndex = 5;
            this.grpDataKbn.TabStop = false;
            this.grpDataKbn.Text = "データ区分";
            // 
            // rbLink
            // 
            this.rbLink.AutoSize = true;
            this.rbLink.Location = new System.Drawing.Point(7, 55);
            this.rbLink.Name = "rbLink";
            this.rbLink.Size = new System.Drawing.Size(82, 19);
            this.rbLink.TabIndex = 3;
            this.rbLink.Text = "連携分のみ";
            this.rbLink.UseVisualStyleBackColor = true;
            // 
            // rbPlatform
            // 
            this.rbPlatform.AutoSize = true;
            this.rbPlatform.Location = new System.Drawing.Point(7, 36);
            this.rbPlatform.Name = "rbPlatform";
            this.rbPlatform.Size = new System.Drawing.Size(114, 19);
            this.rbPlatform.TabIndex = 2;
            this.rbPlatform.Text = "プラットフォームのみ";
            this.rbPlatform.UseVisualStyleBackColor = true;
            // 
            // rbDataKbnAll
            // 
            this.rbDataKbnAll.AutoSize = true;
            this.rbDataKbnAll.Checked = true;
            this.rbDataKbnAll.Location = new System.Drawing.Point(7, 18);
            this.rbDataKbnAll.Name = "rbDataKbnAll";
            this.rbDataKbnAll.Size = new System.Drawing.Size(68, 19);
            this.rbDataKbnAll.TabIndex = 1;
            this.rbDataKbnAll.TabStop = true;
            this.rbDataKbnAll.Text = "指定なし";
            this.rbDataKbnAll.UseVisualStyleBackColor = true;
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
            this.lblEncode.TabIndex = 126;
            this.lblEncode.Text = "エンコード";
            this.lblEncode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkSameConnect
            // 
            this.chkSameConnect.AutoSize = true;
            this.chkSameConnect.BackColor = System.Drawing.Color.Transparent;
            this.chkSameConnect.Checked = true;
            this.chkSameConnect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSameConnect.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkSameConnect.Location = new System.Drawing.Point(421, 135);
            this.chkSameConnect.Name = "chkSameConnect";
            this.chkSameConnect.Size = new System.Drawing.Size(185, 23);
            this.chkSameConnect.TabIndex = 8;
            this.chkSameConnect.Text = "ダウンロード後紐づけも行う";
            this.chkSameConnect.UseVisualStyleBackColor = false;
            // 
            // frmDownloadCustomer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(621, 235);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.cbEncode);
            this.Controls.Add(this.lblEncode);
            this.Controls.Add(this.grpDataKbn);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.chkImSelect);
            this.Controls.Add(this.grpSellBuy);
            this.Controls.Add(this.chkOutputItemNm);
            this.Controls.Add(this.chkUseDobleQuo);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.chkSameConnect);
            this.DoubleBuffered = true;
            this.Name = "frmDownloadCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "取引先一覧をダウンロード";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownloadCustomer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDownloadCustomer_FormClosed);
            this.Load += new System.EventHandler(this.frmDownloadCustomer_Load);
            this.pnlProgress.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).EndInit();
            this.grpSellBuy.ResumeLayout(false);
            this.grpSellBuy.PerformLayout();
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            this.grpDataKbn.ResumeLayout(false);
            this.grpDataKbn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private RoundButton btnExit;
        private RoundButton btnDownload;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox imProgress;
        private System.Windows.Forms.CheckBox chkUseDobleQuo;
        private System.Windows.Forms.CheckBox chkOutputItemNm;
        private System.Windows.Forms.CheckBox chkTypeSell;
        private System.Windows.Forms.CheckBox chkTypeBuy;
        private System.Windows.Forms.GroupBox grpSellBuy;
        private System.Windows.Forms.CheckBox chkImSelect;
        private System.Windows.Forms.GroupBox grpStatus;
        private System.Windows.Forms.GroupBox grpDataKbn;
        private System.Windows.Forms.RadioButton rbLink;
        private System.Windows.Forms.RadioButton rbPlatform;
        private System.Windows.Forms.RadioButton rbDataKbnAll;
        private System.Windows.Forms.RadioButton rbInUse;
        private System.Windows.Forms.RadioButton rbInviting;
        private System.Windows.Forms.RadioButton rbUninvited;
        private System.Windows.Forms.RadioButton rbStatusAll;
        private System.Windows.Forms.ComboBox cbEncode;
        private System.Windows.Forms.Label lblEncode;
        private System.Windows.Forms.CheckBox chkSameConnect;

    }
}
