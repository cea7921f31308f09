namespace LinkClientAgent
{
    partial class frmInfoDlg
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
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.btnExportLog = new RoundButton();
            this.btnOK = new RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.BackColor = System.Drawing.Color.Transparent;
            this.picIcon.Location = new System.Drawing.Point(6, 5);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(36, 36);
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            // 
            // rtbMessage
            // 
            this.rtbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbMessage.BackColor = System.Drawing.Color.White;
            this.rtbMessage.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.rtbMessage.Location = new System.Drawing.Point(48, 5);
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.ReadOnly = true;
            this.rtbMessage.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.rtbMessage.Size = new System.Drawing.Size(385, 173);
            this.rtbMessage.TabIndex = 2;
            this.rtbMessage.TabStop = false;
            this.rtbMessage.Text = "";
            // 
            // btnExportLog
            // 
            this.btnExportLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportLog.BackColor = System.Drawing.Color.Transparent;
            this.btnExportLog.BorderColor = System.Drawing.Color.Red;
            this.btnExportLog.ButtonText = "ログ出力";
            this.btnExportLog.CornerR = 8;
            this.btnExportLog.FocusColor = System.Drawing.Color.Blue;
            this.btnExportLog.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnExportLog.ForeColor = System.Drawing.Color.Black;
            this.btnExportLog.HighLightColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnExportLog.HighLightColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnExportLog.Image = null;
            this.btnExportLog.ImageF = null;
            this.btnExportLog.ImgPos = RoundButton.eImgPos.Center;
            this.btnExportLog.Location = new System.Drawing.Point(48, 182);
            this.btnExportLog.Margin = new System.Windows.Forms.Padding(1);
            this.btnExportLog.Name = "btnExportLog";
            this.btnExportLog.Padding = new System.Windows.Forms.Padding(6);
            this.btnExportLog.ShadowSize = 3;
            this.btnExportLog.Size = new System.Drawing.Size(100, 42);
            this.btnExportLog.SurfaceColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnExportLog.SurfaceColorD = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnExportLog.SurfaceColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnExportLog.TabIndex = 1;
            this.btnExportLog.TextColorD = System.Drawing.Color.DimGray;
            this.btnExportLog.Zoom = 1D;
            this.btnExportLog.Click += new System.EventHandler(this.btnExportLog_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderColor = System.Drawing.Color.Red;
            this.btnOK.ButtonText = "OK";
            this.btnOK.CornerR = 8;
            this.btnOK.FocusColor = System.Drawing.Color.Blue;
            this.btnOK.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.HighLightColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnOK.HighLightColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnOK.Image = null;
            this.btnOK.ImageF = null;
            this.btnOK.ImgPos = RoundButton.eImgPos.Center;
            this.btnOK.Location = new System.Drawing.Point(337, 182);
            this.btnOK.Margin = new System.Windows.Forms.Padding(1);
            this.btnOK.Name = "btnOK";
            this.btnOK.Padding = new System.Windows.Forms.Padding(6);
            this.btnOK.ShadowSize = 3;
            this.btnOK.Size = new System.Drawing.Size(100, 42);
            this.btnOK.SurfaceColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnOK.SurfaceColorD = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnOK.SurfaceColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnOK.TabIndex = 0;
            this.btnOK.TextColorD = System.Drawing.Color.DimGray;
            this.btnOK.Zoom = 1D;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmInfoDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.ClientSize = new System.Drawing.Size(445, 228);
            this.ControlBox = false;
            this.Controls.Add(this.rtbMessage);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.btnExportLog);
            this.Controls.Add(this.btnOK);
            this.Name = "frmInfoDlg";
            this.Text = "frmInfoDlg";
            this.Load += new System.EventHandler(this.frmInfoDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private RoundButton btnOK;
        private RoundButton btnExportLog;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.RichTextBox rtbMessage;
    }
}
