namespace LinkClientAgent
{
    partial class frmLogin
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
            this.lblCorpId = new System.Windows.Forms.Label();
            this.txtCorpId = new System.Windows.Forms.TextBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.btnLogin = new RoundButton();
            this.btnConfig = new RoundButton();
            this.btnExit = new RoundButton();
            this.SuspendLayout();
            // 
            // lblCorpId
            // 
            this.lblCorpId.AutoSize = true;
            this.lblCorpId.BackColor = System.Drawing.Color.Transparent;
            this.lblCorpId.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCorpId.Location = new System.Drawing.Point(20, 15);
            this.lblCorpId.Name = "lblCorpId";
            this.lblCorpId.TabIndex = 0;
            this.lblCorpId.Text = "企業ID";
            // 
            // txtCorpId
            // 
            this.txtCorpId.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtCorpId.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCorpId.Location = new System.Drawing.Point(20, 38);
            this.txtCorpId.MaxLength = 20;
            this.txtCorpId.Name = "txtCorpId";
            this.txtCorpId.Size = new System.Drawing.Size(300, 26);
            this.txtCorpId.TabIndex = 1;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.BackColor = System.Drawing.Color.Transparent;
            this.lblUserId.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUserId.Location = new System.Drawing.Point(20, 75);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.TabIndex = 2;
            this.lblUserId.Text = "ユーザID";
            // 
            // txtUserId
            // 
            this.txtUserId.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtUserId.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtUserId.Location = new System.Drawing.Point(20, 98);
            this.txtUserId.MaxLength = 20;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(300, 26);
            this.txtUserId.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPassword.Location = new System.Drawing.Point(20, 135);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "パスワード";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPassword.Location = new System.Drawing.Point(20, 158);
            this.txtPassword.MaxLength = 20;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(300, 26);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkAutoLogin.Location = new System.Drawing.Point(20, 195);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.TabIndex = 6;
            this.chkAutoLogin.Text = "次回から自動でログインする";
            this.chkAutoLogin.UseVisualStyleBackColor = false;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.BorderColor = System.Drawing.Color.Red;
            this.btnLogin.ButtonText = "ログイン";
            this.btnLogin.CornerR = 8;
            this.btnLogin.FocusColor = System.Drawing.Color.Blue;
            this.btnLogin.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLogin.ForeColor = System.Drawing.Color.Black;
            this.btnLogin.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnLogin.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnLogin.Image = null;
            this.btnLogin.ImageF = null;
            this.btnLogin.ImgPos = RoundButton.eImgPos.Center;
            this.btnLogin.Location = new System.Drawing.Point(20, 235);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.ShadowSize = 3;
            this.btnLogin.Size = new System.Drawing.Size(100, 42);
            this.btnLogin.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnLogin.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnLogin.TabIndex = 7;
            this.btnLogin.Zoom = 1D;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnConfig.BorderColor = System.Drawing.Color.Red;
            this.btnConfig.ButtonText = "設定";
            this.btnConfig.CornerR = 8;
            this.btnConfig.FocusColor = System.Drawing.Color.Blue;
            this.btnConfig.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnConfig.ForeColor = System.Drawing.Color.Black;
            this.btnConfig.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.Image = null;
            this.btnConfig.ImageF = null;
            this.btnConfig.ImgPos = RoundButton.eImgPos.Center;
            this.btnConfig.Location = new System.Drawing.Point(130, 235);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.ShadowSize = 3;
            this.btnConfig.Size = new System.Drawing.Size(90, 42);
            this.btnConfig.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.TabIndex = 8;
            this.btnConfig.Zoom = 1D;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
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
            this.btnExit.Location = new System.Drawing.Point(230, 235);
            this.btnExit.Name = "btnExit";
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(90, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 9;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(344, 292);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ログイン";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.chkAutoLogin);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.lblUserId);
            this.Controls.Add(this.txtCorpId);
            this.Controls.Add(this.lblCorpId);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCorpId;
        private System.Windows.Forms.TextBox txtCorpId;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chkAutoLogin;
        private RoundButton btnLogin;
        private RoundButton btnConfig;
        private RoundButton btnExit;
    }
}
