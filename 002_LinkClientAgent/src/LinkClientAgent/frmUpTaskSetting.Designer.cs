namespace LinkClientAgent
{
    partial class frmUpTaskSetting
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
            this.lblLinkFolder = new System.Windows.Forms.Label();
            this.txtLinkFolder = new System.Windows.Forms.TextBox();
            this.btnSelectLinkFolder = new RoundButton();
            this.lblUploadFile = new System.Windows.Forms.Label();
            this.txtUploadFile = new System.Windows.Forms.TextBox();
            this.lblCsv = new System.Windows.Forms.Label();
            this.lblProcessedFolder = new System.Windows.Forms.Label();
            this.txtProcessedFolder = new System.Windows.Forms.TextBox();
            this.btnSelectProcessedFolder = new RoundButton();
            this.lblProcessedFileDays = new System.Windows.Forms.Label();
            this.numProcessedFileDays = new System.Windows.Forms.NumericUpDown();
            this.lblProcessedFileDays2 = new System.Windows.Forms.Label();
            this.lblProcessedDays = new System.Windows.Forms.Label();
            this.numProcessedDays = new System.Windows.Forms.NumericUpDown();
            this.lblProcessedDays2 = new System.Windows.Forms.Label();
            this.chkProcessedLog = new System.Windows.Forms.CheckBox();
            this.lblErrorFolder = new System.Windows.Forms.Label();
            this.txtErrorFolder = new System.Windows.Forms.TextBox();
            this.btnSelectErrorFolder = new RoundButton();
            this.lblErrorDays = new System.Windows.Forms.Label();
            this.numErrorDays = new System.Windows.Forms.NumericUpDown();
            this.lblErrorDays2 = new System.Windows.Forms.Label();
            this.chkErrorLog = new System.Windows.Forms.CheckBox();
            this.lblMultipleSlip = new System.Windows.Forms.Label();
            this.cbMultipleSlip = new System.Windows.Forms.ComboBox();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.rbTime = new System.Windows.Forms.RadioButton();
            this.dtTime1 = new System.Windows.Forms.DateTimePicker();
            this.dtTime2 = new System.Windows.Forms.DateTimePicker();
            this.dtTime3 = new System.Windows.Forms.DateTimePicker();
            this.dtTime4 = new System.Windows.Forms.DateTimePicker();
            this.dtTime5 = new System.Windows.Forms.DateTimePicker();
            this.rbInterval = new System.Windows.Forms.RadioButton();
            this.numTime = new System.Windows.Forms.NumericUpDown();
            this.grpTimeUnit = new System.Windows.Forms.GroupBox();
            this.rbMinute = new System.Windows.Forms.RadioButton();
            this.rbHour = new System.Windows.Forms.RadioButton();
            this.lblEvery = new System.Windows.Forms.Label();
            this.btnSaveConfig = new RoundButton();
            this.btnCancel = new RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.numProcessedFileDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProcessedDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numErrorDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).BeginInit();
            this.grpStatus.SuspendLayout();
            this.grpTimeUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLinkFolder
            // 
            this.lblLinkFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblLinkFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLinkFolder.ForeColor = System.Drawing.Color.Black;
            this.lblLinkFolder.Location = new System.Drawing.Point(12, 15);
            this.lblLinkFolder.Name = "lblLinkFolder";
            this.lblLinkFolder.Size = new System.Drawing.Size(160, 30);
            this.lblLinkFolder.TabIndex = 100;
            this.lblLinkFolder.Text = "取込フォルダ";
            this.lblLinkFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtLinkFolder
            // 
            this.txtLinkFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLinkFolder.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtLinkFolder.Location = new System.Drawing.Point(178, 17);
            this.txtLinkFolder.Name = "txtLinkFolder";
            this.txtLinkFolder.Size = new System.Drawing.Size(497, 26);
            this.txtLinkFolder.TabIndex = 1;
            // 
            // btnSelectLinkFolder
            // 
            this.btnSelectLinkFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectLinkFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectLinkFolder.BorderColor = System.Drawing.Color.Red;
            this.btnSelectLinkFolder.ButtonText = "フォルダ選択";
            this.btnSelectLinkFolder.CornerR = 8;
            this.btnSelectLinkFolder.FocusColor = System.Drawing.Color.Blue;
            this.btnSelectLinkFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectLinkFolder.ForeColor = System.Drawing.Color.Black;
            this.btnSelectLinkFolder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectLinkFolder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectLinkFolder.Image = null;
            this.btnSelectLinkFolder.ImageF = null;
            this.btnSelectLinkFolder.ImgPos = RoundButton.eImgPos.Center;
            this.btnSelectLinkFolder.Location = new System.Drawing.Point(681, 15);
            this.btnSelectLinkFolder.Name = "btnSelectLinkFolder";
            this.btnSelectLinkFolder.ShadowSize = 3;
            this.btnSelectLinkFolder.Size = new System.Drawing.Size(100, 32);
            this.btnSelectLinkFolder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectLinkFolder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectLinkFolder.TabIndex = 2;
            this.btnSelectLinkFolder.Zoom = 1D;
            this.btnSelectLinkFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // lblUploadFile
            // 
            this.lblUploadFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblUploadFile.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUploadFile.ForeColor = System.Drawing.Color.Black;
            this.lblUploadFile.Location = new System.Drawing.Point(12, 54);
            this.lblUploadFile.Name = "lblUploadFile";
            this.lblUploadFile.Size = new System.Drawing.Size(160, 30);
            this.lblUploadFile.TabIndex = 101;
            this.lblUploadFile.Text = "ファイル名";
            this.lblUploadFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtUploadFile
            // 
            this.txtUploadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUploadFile.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtUploadFile.Location = new System.Drawing.Point(178, 56);
            this.txtUploadFile.Name = "txtUploadFile";
            this.txtUploadFile.Size = new System.Drawing.Size(315, 26);
            this.txtUploadFile.TabIndex = 3;
            // 
            // lblCsv
            // 
            this.lblCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCsv.AutoSize = true;
            this.lblCsv.BackColor = System.Drawing.Color.Transparent;
            this.lblCsv.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCsv.Location = new System.Drawing.Point(497, 59);
            this.lblCsv.Name = "lblCsv";
            this.lblCsv.TabIndex = 102;
            this.lblCsv.Text = ".csv (* は任意の文字列)";
            // 
            // lblProcessedFolder
            // 
            this.lblProcessedFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblProcessedFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProcessedFolder.ForeColor = System.Drawing.Color.Black;
            this.lblProcessedFolder.Location = new System.Drawing.Point(12, 93);
            this.lblProcessedFolder.Name = "lblProcessedFolder";
            this.lblProcessedFolder.Size = new System.Drawing.Size(160, 30);
            this.lblProcessedFolder.TabIndex = 103;
            this.lblProcessedFolder.Text = "取込済みの保存先";
            this.lblProcessedFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtProcessedFolder
            // 
            this.txtProcessedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProcessedFolder.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtProcessedFolder.Location = new System.Drawing.Point(178, 95);
            this.txtProcessedFolder.Name = "txtProcessedFolder";
            this.txtProcessedFolder.Size = new System.Drawing.Size(497, 26);
            this.txtProcessedFolder.TabIndex = 4;
            // 
            // btnSelectProcessedFolder
            // 
            this.btnSelectProcessedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectProcessedFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectProcessedFolder.BorderColor = System.Drawing.Color.Red;
            this.btnSelectProcessedFolder.ButtonText = "フォルダ選択";
            this.btnSelectProcessedFolder.CornerR = 8;
            this.btnSelectProcessedFolder.FocusColor = System.Drawing.Color.Blue;
            this.btnSelectProcessedFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectProcessedFolder.ForeColor = System.Drawing.Color.Black;
            this.btnSelectProcessedFolder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectProcessedFolder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectProcessedFolder.Image = null;
            this.btnSelectProcessedFolder.ImageF = null;
            this.btnSelectProcessedFolder.ImgPos = RoundButton.eImgPos.Center;
            this.btnSelectProcessedFolder.Location = new System.Drawing.Point(681, 93);
            this.btnSelectProcessedFolder.Name = "btnSelectProcessedFolder";
            this.btnSelectProcessedFolder.ShadowSize = 3;
            this.btnSelectProcessedFolder.Size = new System.Drawing.Size(100, 32);
            this.btnSelectProcessedFolder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectProcessedFolder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectProcessedFolder.TabIndex = 5;
            this.btnSelectProcessedFolder.Zoom = 1D;
            this.btnSelectProcessedFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // lblProcessedFileDays
            // 
            this.lblProcessedFileDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblProcessedFileDays.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProcessedFileDays.ForeColor = System.Drawing.Color.Black;
            this.lblProcessedFileDays.Location = new System.Drawing.Point(12, 132);
            this.lblProcessedFileDays.Name = "lblProcessedFileDays";
            this.lblProcessedFileDays.Size = new System.Drawing.Size(160, 30);
            this.lblProcessedFileDays.TabIndex = 104;
            this.lblProcessedFileDays.Text = "取込済みの削除";
            this.lblProcessedFileDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numProcessedFileDays
            // 
            this.numProcessedFileDays.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F);
            this.numProcessedFileDays.Location = new System.Drawing.Point(178, 134);
            this.numProcessedFileDays.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numProcessedFileDays.Name = "numProcessedFileDays";
            this.numProcessedFileDays.Size = new System.Drawing.Size(70, 27);
            this.numProcessedFileDays.TabIndex = 6;
            this.numProcessedFileDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblProcessedFileDays2
            // 
            this.lblProcessedFileDays2.AutoSize = true;
            this.lblProcessedFileDays2.BackColor = System.Drawing.Color.Transparent;
            this.lblProcessedFileDays2.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProcessedFileDays2.Location = new System.Drawing.Point(254, 137);
            this.lblProcessedFileDays2.Name = "lblProcessedFileDays2";
            this.lblProcessedFileDays2.TabIndex = 105;
            this.lblProcessedFileDays2.Text = "日以上経過したファイルをログイン時に削除する。";
            // 
            // lblProcessedDays
            // 
            this.lblProcessedDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblProcessedDays.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProcessedDays.ForeColor = System.Drawing.Color.Black;
            this.lblProcessedDays.Location = new System.Drawing.Point(12, 171);
            this.lblProcessedDays.Name = "lblProcessedDays";
            this.lblProcessedDays.Size = new System.Drawing.Size(160, 30);
            this.lblProcessedDays.TabIndex = 106;
            this.lblProcessedDays.Text = "取込済みログの削除";
            this.lblProcessedDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numProcessedDays
            // 
            this.numProcessedDays.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F);
            this.numProcessedDays.Location = new System.Drawing.Point(178, 173);
            this.numProcessedDays.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numProcessedDays.Name = "numProcessedDays";
            this.numProcessedDays.Size = new System.Drawing.Size(70, 27);
            this.numProcessedDays.TabIndex = 7;
            this.numProcessedDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblProcessedDays2
            // 
            this.lblProcessedDays2.AutoSize = true;
            this.lblProcessedDays2.BackColor = System.Drawing.Color.Transparent;
            this.lblProcessedDays2.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProcessedDays2.Location = new System.Drawing.Point(254, 176);
            this.lblProcessedDays2.Name = "lblProcessedDays2";
            this.lblProcessedDays2.TabIndex = 107;
            this.lblProcessedDays2.Text = "日以上経過したログをログイン時に削除する。";
            // 
            // chkProcessedLog
            // 
            this.chkProcessedLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkProcessedLog.AutoSize = true;
            this.chkProcessedLog.BackColor = System.Drawing.Color.Transparent;
            this.chkProcessedLog.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkProcessedLog.Location = new System.Drawing.Point(624, 175);
            this.chkProcessedLog.Name = "chkProcessedLog";
            this.chkProcessedLog.TabIndex = 8;
            this.chkProcessedLog.Text = "ログファイルを作成する";
            this.chkProcessedLog.UseVisualStyleBackColor = false;
            // 
            // lblErrorFolder
            // 
            this.lblErrorFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblErrorFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblErrorFolder.ForeColor = System.Drawing.Color.Black;
            this.lblErrorFolder.Location = new System.Drawing.Point(12, 210);
            this.lblErrorFolder.Name = "lblErrorFolder";
            this.lblErrorFolder.Size = new System.Drawing.Size(160, 30);
            this.lblErrorFolder.TabIndex = 108;
            this.lblErrorFolder.Text = "エラーの保存先";
            this.lblErrorFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtErrorFolder
            // 
            this.txtErrorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtErrorFolder.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtErrorFolder.Location = new System.Drawing.Point(178, 212);
            this.txtErrorFolder.Name = "txtErrorFolder";
            this.txtErrorFolder.Size = new System.Drawing.Size(497, 26);
            this.txtErrorFolder.TabIndex = 9;
            // 
            // btnSelectErrorFolder
            // 
            this.btnSelectErrorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectErrorFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectErrorFolder.BorderColor = System.Drawing.Color.Red;
            this.btnSelectErrorFolder.ButtonText = "フォルダ選択";
            this.btnSelectErrorFolder.CornerR = 8;
            this.btnSelectErrorFolder.FocusColor = System.Drawing.Color.Blue;
            this.btnSelectErrorFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectErrorFolder.ForeColor = System.Drawing.Color.Black;
            this.btnSelectErrorFolder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.Image = null;
            this.btnSelectErrorFolder.ImageF = null;
            this.btnSelectErrorFolder.ImgPos = RoundButton.eImgPos.Center;
            this.btnSelectErrorFolder.Location = new System.Drawing.Point(681, 210);
            this.btnSelectErrorFolder.Name = "btnSelectErrorFolder";
            this.btnSelectErrorFolder.ShadowSize = 3;
            this.btnSelectErrorFolder.Size = new System.Drawing.Size(100, 32);
            this.btnSelectErrorFolder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.TabIndex = 10;
            this.btnSelectErrorFolder.Zoom = 1D;
            this.btnSelectErrorFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // lblErrorDays
            // 
            this.lblErrorDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblErrorDays.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblErrorDays.ForeColor = System.Drawing.Color.Black;
            this.lblErrorDays.Location = new System.Drawing.Point(12, 249);
            this.lblErrorDays.Name = "lblErrorDays";
            this.lblErrorDays.Size = new System.Drawing.Size(160, 30);
            this.lblErrorDays.TabIndex = 109;
            this.lblErrorDays.Text = "エラーの削除";
            this.lblErrorDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numErrorDays
            // 
            this.numErrorDays.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F);
            this.numErrorDays.Location = new System.Drawing.Point(178, 251);
            this.numErrorDays.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numErrorDays.Name = "numErrorDays";
            this.numErrorDays.Size = new System.Drawing.Size(70, 27);
            this.numErrorDays.TabIndex = 11;
            this.numErrorDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblErrorDays2
            // 
            this.lblErrorDays2.AutoSize = true;
            this.lblErrorDays2.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorDays2.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblErrorDays2.Location = new System.Drawing.Point(254, 254);
            this.lblErrorDays2.Name = "lblErrorDays2";
            this.lblErrorDays2.TabIndex = 110;
            this.lblErrorDays2.Text = "日以上経過したものをログイン時に削除する。";
            // 
            // chkErrorLog
            // 
            this.chkErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkErrorLog.AutoSize = true;
            this.chkErrorLog.BackColor = System.Drawing.Color.Transparent;
            this.chkErrorLog.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkErrorLog.Location = new System.Drawing.Point(624, 253);
            this.chkErrorLog.Name = "chkErrorLog";
            this.chkErrorLog.TabIndex = 12;
            this.chkErrorLog.Text = "ログファイルを作成する";
            this.chkErrorLog.UseVisualStyleBackColor = false;
            // 
            // lblMultipleSlip
            // 
            this.lblMultipleSlip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblMultipleSlip.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMultipleSlip.ForeColor = System.Drawing.Color.Black;
            this.lblMultipleSlip.Location = new System.Drawing.Point(12, 288);
            this.lblMultipleSlip.Name = "lblMultipleSlip";
            this.lblMultipleSlip.Size = new System.Drawing.Size(160, 30);
            this.lblMultipleSlip.TabIndex = 111;
            this.lblMultipleSlip.Text = "エラー時の処理";
            this.lblMultipleSlip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbMultipleSlip
            // 
            this.cbMultipleSlip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMultipleSlip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMultipleSlip.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.cbMultipleSlip.Items.AddRange(new object[] {
            "連携を中止する",
            "エラーのファイルを飛ばす",
            "エラーの行(伝票)を飛ばす"});
            this.cbMultipleSlip.Location = new System.Drawing.Point(178, 289);
            this.cbMultipleSlip.Name = "cbMultipleSlip";
            this.cbMultipleSlip.Size = new System.Drawing.Size(497, 27);
            this.cbMultipleSlip.TabIndex = 13;
            // 
            // lblSchedule
            // 
            this.lblSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblSchedule.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSchedule.ForeColor = System.Drawing.Color.Black;
            this.lblSchedule.Location = new System.Drawing.Point(12, 338);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(160, 30);
            this.lblSchedule.TabIndex = 112;
            this.lblSchedule.Text = "繰り返し";
            this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpStatus
            // 
            this.grpStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpStatus.Controls.Add(this.rbTime);
            this.grpStatus.Controls.Add(this.dtTime1);
            this.grpStatus.Controls.Add(this.dtTime2);
            this.grpStatus.Controls.Add(this.dtTime3);
            this.grpStatus.Controls.Add(this.dtTime4);
            this.grpStatus.Controls.Add(this.dtTime5);
            this.grpStatus.Controls.Add(this.rbInterval);
            this.grpStatus.Controls.Add(this.numTime);
            this.grpStatus.Controls.Add(this.grpTimeUnit);
            this.grpStatus.Controls.Add(this.lblEvery);
            this.grpStatus.BackColor = System.Drawing.Color.Transparent;
            this.grpStatus.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.grpStatus.Location = new System.Drawing.Point(179, 327);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(603, 97);
            this.grpStatus.TabIndex = 14;
            this.grpStatus.TabStop = false;
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.Location = new System.Drawing.Point(6, 19);
            this.rbTime.Name = "rbTime";
            this.rbTime.Size = new System.Drawing.Size(97, 23);
            this.rbTime.TabIndex = 1;
            this.rbTime.Text = "時刻指定";
            this.rbTime.CheckedChanged += new System.EventHandler(this.rbSchedule_CheckedChanged);
            // 
            // dtTime1
            // 
            this.dtTime1.CustomFormat = "HH:mm";
            this.dtTime1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.dtTime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime1.Location = new System.Drawing.Point(131, 18);
            this.dtTime1.Name = "dtTime1";
            this.dtTime1.ShowUpDown = true;
            this.dtTime1.Size = new System.Drawing.Size(78, 26);
            this.dtTime1.TabIndex = 2;
            this.dtTime1.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            // 
            // dtTime2
            // 
            this.dtTime2.CustomFormat = "HH:mm";
            this.dtTime2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.dtTime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime2.Location = new System.Drawing.Point(214, 18);
            this.dtTime2.Name = "dtTime2";
            this.dtTime2.ShowCheckBox = true;
            this.dtTime2.ShowUpDown = true;
            this.dtTime2.Size = new System.Drawing.Size(90, 26);
            this.dtTime2.TabIndex = 3;
            this.dtTime2.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            // 
            // dtTime3
            // 
            this.dtTime3.CustomFormat = "HH:mm";
            this.dtTime3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.dtTime3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime3.Location = new System.Drawing.Point(310, 18);
            this.dtTime3.Name = "dtTime3";
            this.dtTime3.ShowCheckBox = true;
            this.dtTime3.ShowUpDown = true;
            this.dtTime3.Size = new System.Drawing.Size(90, 26);
            this.dtTime3.TabIndex = 4;
            this.dtTime3.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            // 
            // dtTime4
            // 
            this.dtTime4.CustomFormat = "HH:mm";
            this.dtTime4.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.dtTime4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime4.Location = new System.Drawing.Point(406, 18);
            this.dtTime4.Name = "dtTime4";
            this.dtTime4.ShowCheckBox = true;
            this.dtTime4.ShowUpDown = true;
            this.dtTime4.Size = new System.Drawing.Size(90, 26);
            this.dtTime4.TabIndex = 5;
            this.dtTime4.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            // 
            // dtTime5
            // 
            this.dtTime5.CustomFormat = "HH:mm";
            this.dtTime5.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.dtTime5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime5.Location = new System.Drawing.Point(502, 18);
            this.dtTime5.Name = "dtTime5";
            this.dtTime5.ShowCheckBox = true;
            this.dtTime5.ShowUpDown = true;
            this.dtTime5.Size = new System.Drawing.Size(90, 26);
            this.dtTime5.TabIndex = 6;
            this.dtTime5.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            // 
            // rbInterval
            // 
            this.rbInterval.AutoSize = true;
            this.rbInterval.Location = new System.Drawing.Point(6, 52);
            this.rbInterval.Name = "rbInterval";
            this.rbInterval.Size = new System.Drawing.Size(97, 23);
            this.rbInterval.TabIndex = 7;
            this.rbInterval.Text = "間隔指定";
            this.rbInterval.CheckedChanged += new System.EventHandler(this.rbSchedule_CheckedChanged);
            // 
            // numTime
            // 
            this.numTime.Location = new System.Drawing.Point(131, 50);
            this.numTime.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.numTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTime.Name = "numTime";
            this.numTime.Size = new System.Drawing.Size(70, 27);
            this.numTime.TabIndex = 8;
            this.numTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // grpTimeUnit
            // 
            this.grpTimeUnit.Controls.Add(this.rbMinute);
            this.grpTimeUnit.Controls.Add(this.rbHour);
            this.grpTimeUnit.Location = new System.Drawing.Point(207, 39);
            this.grpTimeUnit.Name = "grpTimeUnit";
            this.grpTimeUnit.Size = new System.Drawing.Size(150, 40);
            this.grpTimeUnit.TabIndex = 9;
            this.grpTimeUnit.TabStop = false;
            // 
            // rbMinute
            // 
            this.rbMinute.AutoSize = true;
            this.rbMinute.Location = new System.Drawing.Point(6, 12);
            this.rbMinute.Name = "rbMinute";
            this.rbMinute.Size = new System.Drawing.Size(52, 23);
            this.rbMinute.TabIndex = 1;
            this.rbMinute.Text = "分";
            this.rbMinute.CheckedChanged += new System.EventHandler(this.rbTimeUnit_CheckedChanged);
            // 
            // rbHour
            // 
            this.rbHour.AutoSize = true;
            this.rbHour.Location = new System.Drawing.Point(69, 12);
            this.rbHour.Name = "rbHour";
            this.rbHour.Size = new System.Drawing.Size(67, 23);
            this.rbHour.TabIndex = 2;
            this.rbHour.Text = "時間";
            this.rbHour.CheckedChanged += new System.EventHandler(this.rbTimeUnit_CheckedChanged);
            // 
            // lblEvery
            // 
            this.lblEvery.Location = new System.Drawing.Point(362, 48);
            this.lblEvery.Name = "lblEvery";
            this.lblEvery.Size = new System.Drawing.Size(31, 30);
            this.lblEvery.TabIndex = 10;
            this.lblEvery.Text = "毎";
            this.lblEvery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveConfig.BorderColor = System.Drawing.Color.Red;
            this.btnSaveConfig.ButtonText = "保存";
            this.btnSaveConfig.CornerR = 8;
            this.btnSaveConfig.FocusColor = System.Drawing.Color.Blue;
            this.btnSaveConfig.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSaveConfig.ForeColor = System.Drawing.Color.Black;
            this.btnSaveConfig.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.Image = null;
            this.btnSaveConfig.ImageF = null;
            this.btnSaveConfig.ImgPos = RoundButton.eImgPos.Center;
            this.btnSaveConfig.Location = new System.Drawing.Point(588, 436);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.ShadowSize = 3;
            this.btnSaveConfig.Size = new System.Drawing.Size(100, 42);
            this.btnSaveConfig.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.TabIndex = 15;
            this.btnSaveConfig.Zoom = 1D;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(687, 436);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShadowSize = 3;
            this.btnCancel.Size = new System.Drawing.Size(100, 42);
            this.btnCancel.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Zoom = 1D;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmUpTaskSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(795, 490);
            this.MinimumSize = new System.Drawing.Size(811, 529);
            this.Name = "frmUpTaskSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.frmUpTaskSetting_Load);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.cbMultipleSlip);
            this.Controls.Add(this.lblMultipleSlip);
            this.Controls.Add(this.chkErrorLog);
            this.Controls.Add(this.lblErrorDays2);
            this.Controls.Add(this.numErrorDays);
            this.Controls.Add(this.lblErrorDays);
            this.Controls.Add(this.btnSelectErrorFolder);
            this.Controls.Add(this.txtErrorFolder);
            this.Controls.Add(this.lblErrorFolder);
            this.Controls.Add(this.chkProcessedLog);
            this.Controls.Add(this.lblProcessedDays2);
            this.Controls.Add(this.numProcessedDays);
            this.Controls.Add(this.lblProcessedDays);
            this.Controls.Add(this.lblProcessedFileDays2);
            this.Controls.Add(this.numProcessedFileDays);
            this.Controls.Add(this.lblProcessedFileDays);
            this.Controls.Add(this.btnSelectProcessedFolder);
            this.Controls.Add(this.txtProcessedFolder);
            this.Controls.Add(this.lblProcessedFolder);
            this.Controls.Add(this.lblCsv);
            this.Controls.Add(this.txtUploadFile);
            this.Controls.Add(this.lblUploadFile);
            this.Controls.Add(this.btnSelectLinkFolder);
            this.Controls.Add(this.txtLinkFolder);
            this.Controls.Add(this.lblLinkFolder);
            ((System.ComponentModel.ISupportInitialize)(this.numProcessedFileDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProcessedDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numErrorDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).EndInit();
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            this.grpTimeUnit.ResumeLayout(false);
            this.grpTimeUnit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLinkFolder;
        private System.Windows.Forms.TextBox txtLinkFolder;
        private RoundButton btnSelectLinkFolder;
        private System.Windows.Forms.Label lblUploadFile;
        private System.Windows.Forms.TextBox txtUploadFile;
        private System.Windows.Forms.Label lblCsv;
        private System.Windows.Forms.Label lblProcessedFolder;
        private System.Windows.Forms.TextBox txtProcessedFolder;
        private RoundButton btnSelectProcessedFolder;
        private System.Windows.Forms.Label lblProcessedFileDays;
        private System.Windows.Forms.NumericUpDown numProcessedFileDays;
        private System.Windows.Forms.Label lblProcessedFileDays2;
        private System.Windows.Forms.Label lblProcessedDays;
        private System.Windows.Forms.NumericUpDown numProcessedDays;
        private System.Windows.Forms.Label lblProcessedDays2;
        private System.Windows.Forms.CheckBox chkProcessedLog;
        private System.Windows.Forms.Label lblErrorFolder;
        private System.Windows.Forms.TextBox txtErrorFolder;
        private RoundButton btnSelectErrorFolder;
        private System.Windows.Forms.Label lblErrorDays;
        private System.Windows.Forms.NumericUpDown numErrorDays;
        private System.Windows.Forms.Label lblErrorDays2;
        private System.Windows.Forms.CheckBox chkErrorLog;
        private System.Windows.Forms.Label lblMultipleSlip;
        private System.Windows.Forms.ComboBox cbMultipleSlip;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.GroupBox grpStatus;
        private System.Windows.Forms.RadioButton rbTime;
        private System.Windows.Forms.DateTimePicker dtTime1;
        private System.Windows.Forms.DateTimePicker dtTime2;
        private System.Windows.Forms.DateTimePicker dtTime3;
        private System.Windows.Forms.DateTimePicker dtTime4;
        private System.Windows.Forms.DateTimePicker dtTime5;
        private System.Windows.Forms.RadioButton rbInterval;
        private System.Windows.Forms.NumericUpDown numTime;
        private System.Windows.Forms.GroupBox grpTimeUnit;
        private System.Windows.Forms.RadioButton rbMinute;
        private System.Windows.Forms.RadioButton rbHour;
        private System.Windows.Forms.Label lblEvery;
        private RoundButton btnSaveConfig;
        private RoundButton btnCancel;
    }
}
