namespace LinkClientAgent
{
    partial class frmUploadCancelOrder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnUpload = new LinkClientAgent.RoundButton();
            this.dgvCsvData = new System.Windows.Forms.DataGridView();
            this.btnConfig = new LinkClientAgent.RoundButton();
            this.dgvUpload = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnExit = new LinkClientAgent.RoundButton();
            this.txtUploadFile = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new LinkClientAgent.RoundButton();
            this.btnImport = new LinkClientAgent.RoundButton();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imProgress = new System.Windows.Forms.PictureBox();
            this.lblPosUpload = new System.Windows.Forms.Label();
            this.lblPosCSV = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCsvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnUpload.BorderColor = System.Drawing.Color.Red;
            this.btnUpload.ButtonText = "アップロード";
            this.btnUpload.CornerR = 8;
            this.btnUpload.Enabled = false;
            this.btnUpload.FocusColor = System.Drawing.Color.Blue;
            this.btnUpload.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnUpload.ForeColor = System.Drawing.Color.Black;
            this.btnUpload.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.Image = null;
            this.btnUpload.ImageF = null;
            this.btnUpload.Location = new System.Drawing.Point(703, 378);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(1);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Padding = new System.Windows.Forms.Padding(6);
            this.btnUpload.ShadowSize = 3;
            this.btnUpload.Size = new System.Drawing.Size(100, 42);
            this.btnUpload.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUpload.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.TabIndex = 6;
            this.btnUpload.Zoom = 1D;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // dgvCsvData
            // 
            this.dgvCsvData.AllowUserToAddRows = false;
            this.dgvCsvData.AllowUserToDeleteRows = false;
            this.dgvCsvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCsvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCsvData.Location = new System.Drawing.Point(0, 0);
            this.dgvCsvData.Name = "dgvCsvData";
            this.dgvCsvData.ReadOnly = true;
            this.dgvCsvData.RowTemplate.Height = 21;
            this.dgvCsvData.Size = new System.Drawing.Size(890, 161);
            this.dgvCsvData.TabIndex = 1;
            this.dgvCsvData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCsvData_CellDoubleClick);
            this.dgvCsvData.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCsvData_CellEnter);
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnConfig.BorderColor = System.Drawing.Color.Red;
            this.btnConfig.ButtonText = "設定";
            this.btnConfig.CornerR = 8;
            this.btnConfig.FocusColor = System.Drawing.Color.Blue;
            this.btnConfig.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnConfig.ForeColor = System.Drawing.Color.Black;
            this.btnConfig.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.Image = null;
            this.btnConfig.ImageF = null;
            this.btnConfig.Location = new System.Drawing.Point(12, 378);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(1);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Padding = new System.Windows.Forms.Padding(6);
            this.btnConfig.ShadowSize = 3;
            this.btnConfig.Size = new System.Drawing.Size(100, 42);
            this.btnConfig.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnConfig.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.TabIndex = 5;
            this.btnConfig.Zoom = 1D;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // dgvUpload
            // 
            this.dgvUpload.AllowUserToAddRows = false;
            this.dgvUpload.AllowUserToDeleteRows = false;
            this.dgvUpload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUpload.Location = new System.Drawing.Point(0, 0);
            this.dgvUpload.Name = "dgvUpload";
            this.dgvUpload.ReadOnly = true;
            this.dgvUpload.RowTemplate.Height = 21;
            this.dgvUpload.Size = new System.Drawing.Size(890, 157);
            this.dgvUpload.TabIndex = 1;
            this.dgvUpload.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpload_CellDoubleClick);
            this.dgvUpload.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpload_CellEnter);
            this.dgvUpload.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUpload_ColumnWidthChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(12, 50);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvCsvData);
            this.splitContainer1.Panel2.Controls.Add(this.dgvUpload);
            this.splitContainer1.Size = new System.Drawing.Size(890, 322);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 4;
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
            this.btnExit.Location = new System.Drawing.Point(805, 378);
            this.btnExit.Margin = new System.Windows.Forms.Padding(1);
            this.btnExit.Name = "btnExit";
            this.btnExit.Padding = new System.Windows.Forms.Padding(6);
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 7;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // txtUploadFile
            // 
            this.txtUploadFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUploadFile.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtUploadFile.Location = new System.Drawing.Point(12, 12);
            this.txtUploadFile.Name = "txtUploadFile";
            this.txtUploadFile.Size = new System.Drawing.Size(680, 26);
            this.txtUploadFile.TabIndex = 1;
            this.txtUploadFile.Leave += new System.EventHandler(this.txtUploadFile_Leave);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectFile.BorderColor = System.Drawing.Color.Red;
            this.btnSelectFile.ButtonText = "ファイル選択";
            this.btnSelectFile.CornerR = 8;
            this.btnSelectFile.FocusColor = System.Drawing.Color.Blue;
            this.btnSelectFile.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnSelectFile.ForeColor = System.Drawing.Color.Black;
            this.btnSelectFile.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.Image = null;
            this.btnSelectFile.ImageF = null;
            this.btnSelectFile.Location = new System.Drawing.Point(698, 10);
            this.btnSelectFile.Margin = new System.Windows.Forms.Padding(1);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Padding = new System.Windows.Forms.Padding(6);
            this.btnSelectFile.ShadowSize = 3;
            this.btnSelectFile.Size = new System.Drawing.Size(100, 32);
            this.btnSelectFile.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSelectFile.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.TabIndex = 2;
            this.btnSelectFile.Zoom = 1D;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.BorderColor = System.Drawing.Color.Red;
            this.btnImport.ButtonText = "取込";
            this.btnImport.CornerR = 8;
            this.btnImport.Enabled = false;
            this.btnImport.FocusColor = System.Drawing.Color.Blue;
            this.btnImport.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnImport.ForeColor = System.Drawing.Color.Black;
            this.btnImport.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.Image = null;
            this.btnImport.ImageF = null;
            this.btnImport.Location = new System.Drawing.Point(802, 10);
            this.btnImport.Margin = new System.Windows.Forms.Padding(1);
            this.btnImport.Name = "btnImport";
            this.btnImport.Padding = new System.Windows.Forms.Padding(6);
            this.btnImport.ShadowSize = 3;
            this.btnImport.Size = new System.Drawing.Size(100, 32);
            this.btnImport.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnImport.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.TabIndex = 3;
            this.btnImport.Zoom = 1D;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.tableLayoutPanel1);
            this.pnlProgress.Location = new System.Drawing.Point(846, 46);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(65, 84);
            this.pnlProgress.TabIndex = 11;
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
            // lblPosUpload
            // 
            this.lblPosUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosUpload.AutoSize = true;
            this.lblPosUpload.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosUpload.Location = new System.Drawing.Point(123, 402);
            this.lblPosUpload.Name = "lblPosUpload";
            this.lblPosUpload.Size = new System.Drawing.Size(39, 15);
            this.lblPosUpload.TabIndex = 13;
            this.lblPosUpload.Text = "(0, 0)";
            // 
            // lblPosCSV
            // 
            this.lblPosCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosCSV.AutoSize = true;
            this.lblPosCSV.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosCSV.Location = new System.Drawing.Point(123, 386);
            this.lblPosCSV.Name = "lblPosCSV";
            this.lblPosCSV.Size = new System.Drawing.Size(39, 15);
            this.lblPosCSV.TabIndex = 14;
            this.lblPosCSV.Text = "(0, 0)";
            // 
            // frmUploadCancelOrder
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(914, 431);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.lblPosUpload);
            this.Controls.Add(this.lblPosCSV);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtUploadFile);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUpload);
            this.DoubleBuffered = true;
            this.Name = "frmUploadCancelOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "発注書を取消する";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadCancelOrder_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUploadCancelOrder_FormClosed);
            this.Load += new System.EventHandler(this.frmUploadCancelOrder_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Drop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Drag);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCsvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LinkClientAgent.RoundButton btnUpload;
        private System.Windows.Forms.DataGridView dgvCsvData;
        private LinkClientAgent.RoundButton btnConfig;
        private System.Windows.Forms.DataGridView dgvUpload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private LinkClientAgent.RoundButton btnExit;
        private System.Windows.Forms.TextBox txtUploadFile;
        private LinkClientAgent.RoundButton btnSelectFile;
        private LinkClientAgent.RoundButton btnImport;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox imProgress;
        private System.Windows.Forms.Label lblPosUpload;
        private System.Windows.Forms.Label lblPosCSV;
    }
}
