namespace LinkClientAgent
{
    partial class frmMainMenu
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
            this.btnManual = new RoundButton();
            this.btnAuto = new RoundButton();
            this.btnExit = new RoundButton();
            this.chkDebug = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnManual
            // 
            this.btnManual.BackColor = System.Drawing.Color.Transparent;
            this.btnManual.BorderColor = System.Drawing.Color.Red;
            this.btnManual.ButtonText = "手動連携";
            this.btnManual.CornerR = 8;
            this.btnManual.FocusColor = System.Drawing.Color.Blue;
            this.btnManual.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnManual.ForeColor = System.Drawing.Color.Black;
            this.btnManual.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnManual.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnManual.Image = null;
            this.btnManual.ImageF = null;
            this.btnManual.ImgPos = RoundButton.eImgPos.Center;
            this.btnManual.Location = new System.Drawing.Point(30, 25);
            this.btnManual.Name = "btnManual";
            this.btnManual.ShadowSize = 3;
            this.btnManual.Size = new System.Drawing.Size(260, 60);
            this.btnManual.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnManual.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnManual.TabIndex = 0;
            this.btnManual.Zoom = 1D;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // btnAuto
            // 
            this.btnAuto.BackColor = System.Drawing.Color.Transparent;
            this.btnAuto.BorderColor = System.Drawing.Color.Red;
            this.btnAuto.ButtonText = "自動連携";
            this.btnAuto.CornerR = 8;
            this.btnAuto.FocusColor = System.Drawing.Color.Blue;
            this.btnAuto.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAuto.ForeColor = System.Drawing.Color.Black;
            this.btnAuto.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnAuto.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnAuto.Image = null;
            this.btnAuto.ImageF = null;
            this.btnAuto.ImgPos = RoundButton.eImgPos.Center;
            this.btnAuto.Location = new System.Drawing.Point(30, 100);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.ShadowSize = 3;
            this.btnAuto.Size = new System.Drawing.Size(260, 60);
            this.btnAuto.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnAuto.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnAuto.TabIndex = 1;
            this.btnAuto.Zoom = 1D;
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // btnExit
            // 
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
            this.btnExit.Location = new System.Drawing.Point(190, 175);
            this.btnExit.Name = "btnExit";
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 2;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // chkDebug
            // 
            this.chkDebug.AutoSize = true;
            this.chkDebug.BackColor = System.Drawing.Color.Transparent;
            this.chkDebug.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkDebug.Location = new System.Drawing.Point(30, 185);
            this.chkDebug.Name = "chkDebug";
            this.chkDebug.TabIndex = 3;
            this.chkDebug.Text = "デバッグ";
            this.chkDebug.UseVisualStyleBackColor = false;
            this.chkDebug.CheckedChanged += new System.EventHandler(this.chkDebug_CheckedChanged);
            // 
            // frmMainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(320, 235);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMainMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "メインメニュー";
            this.Load += new System.EventHandler(this.frmMainMenu_Load);
            this.Shown += new System.EventHandler(this.frmMainMenu_Shown);
            this.Controls.Add(this.chkDebug);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnAuto);
            this.Controls.Add(this.btnManual);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RoundButton btnManual;
        private RoundButton btnAuto;
        private RoundButton btnExit;
        private System.Windows.Forms.CheckBox chkDebug;
    }
}
