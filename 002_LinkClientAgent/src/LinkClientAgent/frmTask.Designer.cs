namespace LinkClientAgent
{
    partial class frmTask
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
            this.components = new System.ComponentModel.Container();
            this.lblJob = new System.Windows.Forms.Label();
            this.dgvJob = new System.Windows.Forms.DataGridView();
            this.colAuto = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colJobName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSchedule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSetting = new System.Windows.Forms.DataGridViewButtonColumn();
            this.lblLog = new System.Windows.Forms.Label();
            this.dgvLog = new System.Windows.Forms.DataGridView();
            this.colRunDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLogJobName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnStart = new RoundButton();
            this.btnExit = new RoundButton();
            this.tmrTask = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
            this.SuspendLayout();
            // 
            // lblJob
            // 
            this.lblJob.AutoSize = true;
            this.lblJob.BackColor = System.Drawing.Color.Transparent;
            this.lblJob.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblJob.Location = new System.Drawing.Point(12, 9);
            this.lblJob.Name = "lblJob";
            this.lblJob.TabIndex = 0;
            this.lblJob.Text = "自動連携する処理";
            // 
            // dgvJob
            // 
            this.dgvJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvJob.AllowUserToAddRows = false;
            this.dgvJob.AllowUserToDeleteRows = false;
            this.dgvJob.AllowUserToResizeRows = false;
            this.dgvJob.BackgroundColor = System.Drawing.Color.White;
            this.dgvJob.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvJob.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAuto,
            this.colJobName,
            this.colSchedule,
            this.colSetting});
            this.dgvJob.Location = new System.Drawing.Point(12, 35);
            this.dgvJob.MultiSelect = false;
            this.dgvJob.Name = "dgvJob";
            this.dgvJob.ReadOnly = true;
            this.dgvJob.RowHeadersVisible = false;
            this.dgvJob.RowTemplate.Height = 24;
            this.dgvJob.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvJob.Size = new System.Drawing.Size(776, 200);
            this.dgvJob.TabIndex = 1;
            this.dgvJob.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvJob_CellClick);
            // 
            // colAuto
            // 
            this.colAuto.HeaderText = "自動";
            this.colAuto.Name = "colAuto";
            this.colAuto.Width = 50;
            // 
            // colJobName
            // 
            this.colJobName.HeaderText = "処理名";
            this.colJobName.Name = "colJobName";
            this.colJobName.Width = 240;
            // 
            // colSchedule
            // 
            this.colSchedule.HeaderText = "スケジュール";
            this.colSchedule.Name = "colSchedule";
            this.colSchedule.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // colSetting
            // 
            this.colSetting.HeaderText = "設定";
            this.colSetting.Name = "colSetting";
            this.colSetting.Width = 80;
            this.colSetting.Text = "設定";
            // 
            // lblLog
            // 
            this.lblLog.AutoSize = true;
            this.lblLog.BackColor = System.Drawing.Color.Transparent;
            this.lblLog.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLog.Location = new System.Drawing.Point(12, 245);
            this.lblLog.Name = "lblLog";
            this.lblLog.TabIndex = 2;
            this.lblLog.Text = "実行結果";
            // 
            // dgvLog
            // 
            this.dgvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.AllowUserToDeleteRows = false;
            this.dgvLog.AllowUserToResizeRows = false;
            this.dgvLog.BackgroundColor = System.Drawing.Color.White;
            this.dgvLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRunDate,
            this.colLogJobName,
            this.colResult,
            this.colNotes,
            this.colFileName});
            this.dgvLog.Location = new System.Drawing.Point(12, 271);
            this.dgvLog.MultiSelect = false;
            this.dgvLog.Name = "dgvLog";
            this.dgvLog.ReadOnly = true;
            this.dgvLog.RowHeadersVisible = false;
            this.dgvLog.RowTemplate.Height = 24;
            this.dgvLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLog.Size = new System.Drawing.Size(776, 220);
            this.dgvLog.TabIndex = 3;
            // 
            // colRunDate
            // 
            this.colRunDate.HeaderText = "実行日時";
            this.colRunDate.Name = "colRunDate";
            this.colRunDate.Width = 150;
            // 
            // colLogJobName
            // 
            this.colLogJobName.HeaderText = "処理名";
            this.colLogJobName.Name = "colLogJobName";
            this.colLogJobName.Width = 200;
            // 
            // colResult
            // 
            this.colResult.HeaderText = "結果";
            this.colResult.Name = "colResult";
            this.colResult.Width = 90;
            // 
            // colNotes
            // 
            this.colNotes.HeaderText = "備考";
            this.colNotes.Name = "colNotes";
            this.colNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // colFileName
            // 
            this.colFileName.HeaderText = "ファイル名";
            this.colFileName.Name = "colFileName";
            this.colFileName.Width = 180;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblStatus.Location = new System.Drawing.Point(12, 513);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "";
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.BorderColor = System.Drawing.Color.Red;
            this.btnStart.ButtonText = "停止";
            this.btnStart.CornerR = 8;
            this.btnStart.FocusColor = System.Drawing.Color.Blue;
            this.btnStart.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStart.ForeColor = System.Drawing.Color.Black;
            this.btnStart.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnStart.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnStart.Image = null;
            this.btnStart.ImageF = null;
            this.btnStart.ImgPos = RoundButton.eImgPos.Center;
            this.btnStart.Location = new System.Drawing.Point(588, 503);
            this.btnStart.Name = "btnStart";
            this.btnStart.ShadowSize = 3;
            this.btnStart.Size = new System.Drawing.Size(100, 42);
            this.btnStart.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnStart.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnStart.TabIndex = 5;
            this.btnStart.Zoom = 1D;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BorderColor = System.Drawing.Color.Red;
            this.btnExit.ButtonText = "閉じる";
            this.btnExit.CornerR = 8;
            this.btnExit.FocusColor = System.Drawing.Color.Blue;
            this.btnExit.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.Image = null;
            this.btnExit.ImageF = null;
            this.btnExit.ImgPos = RoundButton.eImgPos.Center;
            this.btnExit.Location = new System.Drawing.Point(688, 503);
            this.btnExit.Name = "btnExit";
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 6;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // tmrTask
            // 
            this.tmrTask.Interval = 1000;
            this.tmrTask.Tick += new System.EventHandler(this.tmrTask_Tick);
            // 
            // frmTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 555);
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "frmTask";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自動連携";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTask_FormClosing);
            this.Load += new System.EventHandler(this.frmTask_Load);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.dgvLog);
            this.Controls.Add(this.lblLog);
            this.Controls.Add(this.dgvJob);
            this.Controls.Add(this.lblJob);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblJob;
        private System.Windows.Forms.DataGridView dgvJob;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colAuto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colJobName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSchedule;
        private System.Windows.Forms.DataGridViewButtonColumn colSetting;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.DataGridView dgvLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRunDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLogJobName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.Label lblStatus;
        private RoundButton btnStart;
        private RoundButton btnExit;
        private System.Windows.Forms.Timer tmrTask;
    }
}
