using System;
using System.Windows.Forms;

namespace LinkClientAgent
{
    partial class frmLoginConfig
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtClientPassword = new System.Windows.Forms.TextBox();
            this.lblClientPassword = new System.Windows.Forms.Label();
            this.txtClientId = new System.Windows.Forms.TextBox();
            this.lblClientId = new System.Windows.Forms.Label();
            this.btnCancel = new RoundButton();
            this.btnRegist = new RoundButton();
            this.SuspendLayout();
            // 
            // txtClientPassword
            // 
            this.txtClientPassword.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtClientPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtClientPassword.Location = new System.Drawing.Point(15, 95);
            this.txtClientPassword.MaxLength = 20;
            this.txtClientPassword.Name = "txtClientPassword";
            this.txtClientPassword.Size = new System.Drawing.Size(257, 26);
            this.txtClientPassword.TabIndex = 2;
            this.txtClientPassword.UseSystemPasswordChar = true;
            this.txtClientPassword.KeyDown += new KeyEventHandler(this.txtClientPassword_KeyDown);
            this.txtClientPassword.KeyPress += new KeyPressEventHandler(this.txtClientPassword_KeyPress);
            // 
            // lblClientPassword
            // 
            this.lblClientPassword.AutoSize = true;
            this.lblClientPassword.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblClientPassword.Location = new System.Drawing.Point(22, 72);
            this.lblClientPassword.Name = "lblClientPassword";
            this.lblClientPassword.Size = new System.Drawing.Size(131, 19);
            this.lblClientPassword.TabIndex = 3;
            this.lblClientPassword.Text = "クライアントパスワード";
            // 
            // txtClientId
            // 
            this.txtClientId.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtClientId.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtClientId.Location = new System.Drawing.Point(15, 33);
            this.txtClientId.MaxLength = 20;
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Size = new System.Drawing.Size(257, 26);
            this.txtClientId.TabIndex = 1;
            // 
            // lblClientId
            // 
            this.lblClientId.AutoSize = true;
            this.lblClientId.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblClientId.Location = new System.Drawing.Point(20, 9);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(90, 19);
            this.lblClientId.TabIndex = 4;
            this.lblClientId.Text = "クライアントID";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderColor = System.Drawing.Color.Red;
            this.btnCancel.ButtonText = "キャンセル";
            this.btnCancel.CornerR = 8;
            this.btnCancel.FocusColor = System.Drawing.Color.Blue;
            this.btnCancel.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.Image = null;
            this.btnCancel.ImageF = null;
            this.btnCancel.ImgPos = RoundButton.eImgPos.Center;
            this.btnCancel.Location = new System.Drawing.Point(178, 142);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(9);
            this.btnCancel.ShadowSize = 6;
            this.btnCancel.Size = new System.Drawing.Size(100, 42);
            this.btnCancel.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Zoom = 1D;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRegist
            // 
            this.btnRegist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRegist.BackColor = System.Drawing.Color.Transparent;
            this.btnRegist.BorderColor = System.Drawing.Color.Red;
            this.btnRegist.ButtonText = "設定";
            this.btnRegist.CornerR = 8;
            this.btnRegist.FocusColor = System.Drawing.Color.Blue;
            this.btnRegist.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRegist.ForeColor = System.Drawing.Color.Black;
            this.btnRegist.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnRegist.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnRegist.Image = null;
            this.btnRegist.ImageF = null;
            this.btnRegist.ImgPos = RoundButton.eImgPos.Center;
            this.btnRegist.Location = new System.Drawing.Point(15, 142);
            this.btnRegist.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Padding = new System.Windows.Forms.Padding(9);
            this.btnRegist.ShadowSize = 6;
            this.btnRegist.Size = new System.Drawing.Size(100, 42);
            this.btnRegist.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnRegist.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnRegist.TabIndex = 10;
            this.btnRegist.Zoom = 1D;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // frmLoginConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(284, 195);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.txtClientPassword);
            this.Controls.Add(this.lblClientPassword);
            this.Controls.Add(this.txtClientId);
            this.Controls.Add(this.lblClientId);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "frmLoginConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "クライアント設定";
            this.Load += new System.EventHandler(this.frmLoginConfig_Load);
            this.KeyDown += new KeyEventHandler(this.frmLoginConfig_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TextBox txtClientPassword;
        private Label lblClientPassword;
        private TextBox txtClientId;
        private Label lblClientId;
        private RoundButton btnCancel;
        private RoundButton btnRegist;
    }
}
