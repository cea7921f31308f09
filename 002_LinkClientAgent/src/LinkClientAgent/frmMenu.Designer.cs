namespace LinkClientAgent
{
    partial class frmMenu
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.tabJobType = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnUploadCustomer = new LinkClientAgent.RoundButton();
            this.btnUploadConnectCustomer = new LinkClientAgent.RoundButton();
            this.btnDownloadCustommer = new LinkClientAgent.RoundButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnSendOrderStatus = new LinkClientAgent.RoundButton();
            this.btnSendOrder = new LinkClientAgent.RoundButton();
            this.btnCancelOrder = new LinkClientAgent.RoundButton();
            this.btnDownloadOrder = new LinkClientAgent.RoundButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnUploadReceiveClose = new LinkClientAgent.RoundButton();
            this.btnDownloadReceiveHistory = new LinkClientAgent.RoundButton();
            this.btnDownloadReceive = new LinkClientAgent.RoundButton();
            this.btnDownloadShip = new LinkClientAgent.RoundButton();
            this.btnUploadReceive = new LinkClientAgent.RoundButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btnUploadAccept = new LinkClientAgent.RoundButton();
            this.btnUploadAcceptConnect = new LinkClientAgent.RoundButton();
            this.btnDownloadAccept = new LinkClientAgent.RoundButton();
            this.btnUploadAcceptClose = new LinkClientAgent.RoundButton();
            this.pbBack = new System.Windows.Forms.PictureBox();
            this.tabJobType.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBack)).BeginInit();
            this.SuspendLayout();
            // 
            // tabJobType
            // 
            this.tabJobType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabJobType.Controls.Add(this.tabPage1);
            this.tabJobType.Controls.Add(this.tabPage2);
            this.tabJobType.Controls.Add(this.tabPage3);
            this.tabJobType.Controls.Add(this.tabPage4);
            this.tabJobType.Font = new System.Drawing.Font("Meiryo UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabJobType.Location = new System.Drawing.Point(12, 12);
            this.tabJobType.Name = "tabJobType";
            this.tabJobType.SelectedIndex = 0;
            this.tabJobType.Size = new System.Drawing.Size(586, 300);
            this.tabJobType.TabIndex = 14;
            this.tabJobType.SelectedIndexChanged += new System.EventHandler(this.tabJobType_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage1.Controls.Add(this.btnUploadCustomer);
            this.tabPage1.Controls.Add(this.btnUploadConnectCustomer);
            this.tabPage1.Controls.Add(this.btnDownloadCustommer);
            this.tabPage1.Font = new System.Drawing.Font("Meiryo UI", 18F);
            this.tabPage1.Location = new System.Drawing.Point(4, 35);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(578, 261);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "取引先";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnUploadCustomer
            // 
            this.btnUploadCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadCustomer.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadCustomer.BorderColor = System.Drawing.Color.Red;
            this.btnUploadCustomer.ButtonText = "新規の取引先を登録する";
            this.btnUploadCustomer.CornerR = 8;
            this.btnUploadCustomer.FocusColor = System.Drawing.Color.Blue;
            this.btnUploadCustomer.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadCustomer.ForeColor = System.Drawing.Color.Black;
            this.btnUploadCustomer.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadCustomer.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadCustomer.Image = null;
            this.btnUploadCustomer.ImageF = null;
            this.btnUploadCustomer.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUploadCustomer.Location = new System.Drawing.Point(1, 1);
            this.btnUploadCustomer.Margin = new System.Windows.Forms.Padding(1);
            this.btnUploadCustomer.Name = "btnUploadCustomer";
            this.btnUploadCustomer.Padding = new System.Windows.Forms.Padding(6);
            this.btnUploadCustomer.ShadowSize = 3;
            this.btnUploadCustomer.Size = new System.Drawing.Size(577, 50);
            this.btnUploadCustomer.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadCustomer.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUploadCustomer.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadCustomer.TabIndex = 0;
            this.btnUploadCustomer.TextColorD = System.Drawing.Color.DimGray;
            this.btnUploadCustomer.Zoom = 1D;
            this.btnUploadCustomer.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnUploadConnectCustomer
            // 
            this.btnUploadConnectCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadConnectCustomer.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadConnectCustomer.BorderColor = System.Drawing.Color.Red;
            this.btnUploadConnectCustomer.ButtonText = "取引先コードの関連付けをする";
            this.btnUploadConnectCustomer.CornerR = 8;
            this.btnUploadConnectCustomer.FocusColor = System.Drawing.Color.Blue;
            this.btnUploadConnectCustomer.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadConnectCustomer.ForeColor = System.Drawing.Color.Black;
            this.btnUploadConnectCustomer.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadConnectCustomer.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadConnectCustomer.Image = null;
            this.btnUploadConnectCustomer.ImageF = null;
            this.btnUploadConnectCustomer.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUploadConnectCustomer.Location = new System.Drawing.Point(1, 51);
            this.btnUploadConnectCustomer.Margin = new System.Windows.Forms.Padding(1);
            this.btnUploadConnectCustomer.Name = "btnUploadConnectCustomer";
            this.btnUploadConnectCustomer.Padding = new System.Windows.Forms.Padding(6);
            this.btnUploadConnectCustomer.ShadowSize = 3;
            this.btnUploadConnectCustomer.Size = new System.Drawing.Size(577, 50);
            this.btnUploadConnectCustomer.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadConnectCustomer.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUploadConnectCustomer.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadConnectCustomer.TabIndex = 1;
            this.btnUploadConnectCustomer.TextColorD = System.Drawing.Color.DimGray;
            this.btnUploadConnectCustomer.Zoom = 1D;
            this.btnUploadConnectCustomer.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnDownloadCustommer
            // 
            this.btnDownloadCustommer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadCustommer.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloadCustommer.BorderColor = System.Drawing.Color.Red;
            this.btnDownloadCustommer.ButtonText = "取引先一覧をダウンロード";
            this.btnDownloadCustommer.CornerR = 8;
            this.btnDownloadCustommer.FocusColor = System.Drawing.Color.Blue;
            this.btnDownloadCustommer.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownloadCustommer.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadCustommer.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadCustommer.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadCustommer.Image = null;
            this.btnDownloadCustommer.ImageF = null;
            this.btnDownloadCustommer.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownloadCustommer.Location = new System.Drawing.Point(1, 101);
            this.btnDownloadCustommer.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownloadCustommer.Name = "btnDownloadCustommer";
            this.btnDownloadCustommer.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownloadCustommer.ShadowSize = 3;
            this.btnDownloadCustommer.Size = new System.Drawing.Size(577, 50);
            this.btnDownloadCustommer.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadCustommer.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownloadCustommer.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadCustommer.TabIndex = 2;
            this.btnDownloadCustommer.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownloadCustommer.Zoom = 1D;
            this.btnDownloadCustommer.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // tabPage2
            // 
            this.tabPage2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage2.Controls.Add(this.btnSendOrderStatus);
            this.tabPage2.Controls.Add(this.btnSendOrder);
            this.tabPage2.Controls.Add(this.btnCancelOrder);
            this.tabPage2.Controls.Add(this.btnDownloadOrder);
            this.tabPage2.Location = new System.Drawing.Point(4, 35);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(578, 261);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "発注";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnSendOrderStatus
            // 
            this.btnSendOrderStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendOrderStatus.BackColor = System.Drawing.Color.Transparent;
            this.btnSendOrderStatus.BorderColor = System.Drawing.Color.Red;
            this.btnSendOrderStatus.ButtonText = "発注状況を登録する";
            this.btnSendOrderStatus.CornerR = 8;
            this.btnSendOrderStatus.FocusColor = System.Drawing.Color.Blue;
            this.btnSendOrderStatus.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSendOrderStatus.ForeColor = System.Drawing.Color.Black;
            this.btnSendOrderStatus.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrderStatus.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrderStatus.Image = null;
            this.btnSendOrderStatus.ImageF = null;
            this.btnSendOrderStatus.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSendOrderStatus.Location = new System.Drawing.Point(1, 101);
            this.btnSendOrderStatus.Margin = new System.Windows.Forms.Padding(1);
            this.btnSendOrderStatus.Name = "btnSendOrderStatus";
            this.btnSendOrderStatus.Padding = new System.Windows.Forms.Padding(6);
            this.btnSendOrderStatus.ShadowSize = 3;
            this.btnSendOrderStatus.Size = new System.Drawing.Size(577, 50);
            this.btnSendOrderStatus.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrderStatus.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSendOrderStatus.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrderStatus.TabIndex = 2;
            this.btnSendOrderStatus.TextColorD = System.Drawing.Color.DimGray;
            this.btnSendOrderStatus.Zoom = 1D;
            this.btnSendOrderStatus.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnSendOrder
            // 
            this.btnSendOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnSendOrder.BorderColor = System.Drawing.Color.Red;
            this.btnSendOrder.ButtonText = "発注書を登録(取消)する";
            this.btnSendOrder.CornerR = 8;
            this.btnSendOrder.FocusColor = System.Drawing.Color.Blue;
            this.btnSendOrder.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSendOrder.ForeColor = System.Drawing.Color.Black;
            this.btnSendOrder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrder.Image = null;
            this.btnSendOrder.ImageF = null;
            this.btnSendOrder.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSendOrder.Location = new System.Drawing.Point(1, 1);
            this.btnSendOrder.Margin = new System.Windows.Forms.Padding(1);
            this.btnSendOrder.Name = "btnSendOrder";
            this.btnSendOrder.Padding = new System.Windows.Forms.Padding(6);
            this.btnSendOrder.ShadowSize = 3;
            this.btnSendOrder.Size = new System.Drawing.Size(577, 50);
            this.btnSendOrder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrder.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSendOrder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSendOrder.TabIndex = 0;
            this.btnSendOrder.TextColorD = System.Drawing.Color.DimGray;
            this.btnSendOrder.Zoom = 1D;
            this.btnSendOrder.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnCancelOrder
            // 
            this.btnCancelOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelOrder.BorderColor = System.Drawing.Color.Red;
            this.btnCancelOrder.ButtonText = "発注書を取消する";
            this.btnCancelOrder.CornerR = 8;
            this.btnCancelOrder.FocusColor = System.Drawing.Color.Blue;
            this.btnCancelOrder.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancelOrder.ForeColor = System.Drawing.Color.Black;
            this.btnCancelOrder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancelOrder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancelOrder.Image = null;
            this.btnCancelOrder.ImageF = null;
            this.btnCancelOrder.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnCancelOrder.Location = new System.Drawing.Point(1, 51);
            this.btnCancelOrder.Margin = new System.Windows.Forms.Padding(1);
            this.btnCancelOrder.Name = "btnCancelOrder";
            this.btnCancelOrder.Padding = new System.Windows.Forms.Padding(6);
            this.btnCancelOrder.ShadowSize = 3;
            this.btnCancelOrder.Size = new System.Drawing.Size(577, 50);
            this.btnCancelOrder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancelOrder.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnCancelOrder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancelOrder.TabIndex = 1;
            this.btnCancelOrder.TextColorD = System.Drawing.Color.DimGray;
            this.btnCancelOrder.Zoom = 1D;
            this.btnCancelOrder.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnDownloadOrder
            // 
            this.btnDownloadOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloadOrder.BorderColor = System.Drawing.Color.Red;
            this.btnDownloadOrder.ButtonText = "発注回答納期をダウンロード";
            this.btnDownloadOrder.CornerR = 8;
            this.btnDownloadOrder.FocusColor = System.Drawing.Color.Blue;
            this.btnDownloadOrder.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownloadOrder.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadOrder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadOrder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadOrder.Image = null;
            this.btnDownloadOrder.ImageF = null;
            this.btnDownloadOrder.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownloadOrder.Location = new System.Drawing.Point(1, 151);
            this.btnDownloadOrder.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownloadOrder.Name = "btnDownloadOrder";
            this.btnDownloadOrder.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownloadOrder.ShadowSize = 3;
            this.btnDownloadOrder.Size = new System.Drawing.Size(577, 50);
            this.btnDownloadOrder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadOrder.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownloadOrder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadOrder.TabIndex = 3;
            this.btnDownloadOrder.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownloadOrder.Zoom = 1D;
            this.btnDownloadOrder.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // tabPage3
            // 
            this.tabPage3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage3.Controls.Add(this.btnDownloadShip);
            this.tabPage3.Controls.Add(this.btnUploadReceiveClose);
            this.tabPage3.Controls.Add(this.btnDownloadReceiveHistory);
            this.tabPage3.Controls.Add(this.btnDownloadReceive);
            this.tabPage3.Controls.Add(this.btnUploadReceive);
            this.tabPage3.Location = new System.Drawing.Point(4, 35);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(578, 261);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "受入";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnUploadReceiveClose
            // 
            this.btnUploadReceiveClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadReceiveClose.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadReceiveClose.BorderColor = System.Drawing.Color.Red;
            this.btnUploadReceiveClose.ButtonText = "受入を終わらせる";
            this.btnUploadReceiveClose.CornerR = 8;
            this.btnUploadReceiveClose.FocusColor = System.Drawing.Color.Blue;
            this.btnUploadReceiveClose.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadReceiveClose.ForeColor = System.Drawing.Color.Black;
            this.btnUploadReceiveClose.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceiveClose.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceiveClose.Image = null;
            this.btnUploadReceiveClose.ImageF = null;
            this.btnUploadReceiveClose.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUploadReceiveClose.Location = new System.Drawing.Point(1, 51);
            this.btnUploadReceiveClose.Margin = new System.Windows.Forms.Padding(1);
            this.btnUploadReceiveClose.Name = "btnUploadReceiveClose";
            this.btnUploadReceiveClose.Padding = new System.Windows.Forms.Padding(6);
            this.btnUploadReceiveClose.ShadowSize = 3;
            this.btnUploadReceiveClose.Size = new System.Drawing.Size(577, 50);
            this.btnUploadReceiveClose.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceiveClose.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUploadReceiveClose.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceiveClose.TabIndex = 1;
            this.btnUploadReceiveClose.TextColorD = System.Drawing.Color.DimGray;
            this.btnUploadReceiveClose.Zoom = 1D;
            this.btnUploadReceiveClose.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnDownloadReceiveHistory
            // 
            this.btnDownloadReceiveHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadReceiveHistory.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloadReceiveHistory.BorderColor = System.Drawing.Color.Red;
            this.btnDownloadReceiveHistory.ButtonText = "受入履歴をダウンロード";
            this.btnDownloadReceiveHistory.CornerR = 8;
            this.btnDownloadReceiveHistory.FocusColor = System.Drawing.Color.Blue;
            this.btnDownloadReceiveHistory.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownloadReceiveHistory.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadReceiveHistory.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceiveHistory.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceiveHistory.Image = null;
            this.btnDownloadReceiveHistory.ImageF = null;
            this.btnDownloadReceiveHistory.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownloadReceiveHistory.Location = new System.Drawing.Point(0, 151);
            this.btnDownloadReceiveHistory.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownloadReceiveHistory.Name = "btnDownloadReceiveHistory";
            this.btnDownloadReceiveHistory.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownloadReceiveHistory.ShadowSize = 3;
            this.btnDownloadReceiveHistory.Size = new System.Drawing.Size(577, 50);
            this.btnDownloadReceiveHistory.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceiveHistory.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownloadReceiveHistory.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceiveHistory.TabIndex = 3;
            this.btnDownloadReceiveHistory.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownloadReceiveHistory.Zoom = 1D;
            this.btnDownloadReceiveHistory.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnDownloadReceive
            // 
            this.btnDownloadReceive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadReceive.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloadReceive.BorderColor = System.Drawing.Color.Red;
            this.btnDownloadReceive.ButtonText = "受入情報をダウンロード";
            this.btnDownloadReceive.CornerR = 8;
            this.btnDownloadReceive.FocusColor = System.Drawing.Color.Blue;
            this.btnDownloadReceive.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownloadReceive.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadReceive.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceive.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceive.Image = null;
            this.btnDownloadReceive.ImageF = null;
            this.btnDownloadReceive.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownloadReceive.Location = new System.Drawing.Point(1, 101);
            this.btnDownloadReceive.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownloadReceive.Name = "btnDownloadReceive";
            this.btnDownloadReceive.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownloadReceive.ShadowSize = 3;
            this.btnDownloadReceive.Size = new System.Drawing.Size(577, 50);
            this.btnDownloadReceive.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceive.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownloadReceive.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadReceive.TabIndex = 2;
            this.btnDownloadReceive.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownloadReceive.Zoom = 1D;
            this.btnDownloadReceive.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnUploadReceive
            // 
            this.btnUploadReceive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadReceive.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadReceive.BorderColor = System.Drawing.Color.Red;
            this.btnUploadReceive.ButtonText = "受入情報を登録する";
            this.btnUploadReceive.CornerR = 8;
            this.btnUploadReceive.FocusColor = System.Drawing.Color.Blue;
            this.btnUploadReceive.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadReceive.ForeColor = System.Drawing.Color.Black;
            this.btnUploadReceive.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceive.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceive.Image = null;
            this.btnUploadReceive.ImageF = null;
            this.btnUploadReceive.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUploadReceive.Location = new System.Drawing.Point(1, 1);
            this.btnUploadReceive.Margin = new System.Windows.Forms.Padding(1);
            this.btnUploadReceive.Name = "btnUploadReceive";
            this.btnUploadReceive.Padding = new System.Windows.Forms.Padding(6);
            this.btnUploadReceive.ShadowSize = 3;
            this.btnUploadReceive.Size = new System.Drawing.Size(577, 50);
            this.btnUploadReceive.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceive.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUploadReceive.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadReceive.TabIndex = 0;
            this.btnUploadReceive.TextColorD = System.Drawing.Color.DimGray;
            this.btnUploadReceive.Zoom = 1D;
            this.btnUploadReceive.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // tabPage4
            // 
            this.tabPage4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage4.Controls.Add(this.btnUploadAccept);
            this.tabPage4.Controls.Add(this.btnUploadAcceptConnect);
            this.tabPage4.Controls.Add(this.btnDownloadAccept);
            this.tabPage4.Controls.Add(this.btnUploadAcceptClose);
            this.tabPage4.Location = new System.Drawing.Point(4, 35);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(578, 261);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "検収";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // btnUploadAccept
            // 
            this.btnUploadAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadAccept.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadAccept.BorderColor = System.Drawing.Color.Red;
            this.btnUploadAccept.ButtonText = "検収情報を登録する";
            this.btnUploadAccept.CornerR = 8;
            this.btnUploadAccept.FocusColor = System.Drawing.Color.Blue;
            this.btnUploadAccept.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadAccept.ForeColor = System.Drawing.Color.Black;
            this.btnUploadAccept.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAccept.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAccept.Image = null;
            this.btnUploadAccept.ImageF = null;
            this.btnUploadAccept.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUploadAccept.Location = new System.Drawing.Point(1, 1);
            this.btnUploadAccept.Margin = new System.Windows.Forms.Padding(1);
            this.btnUploadAccept.Name = "btnUploadAccept";
            this.btnUploadAccept.Padding = new System.Windows.Forms.Padding(6);
            this.btnUploadAccept.ShadowSize = 3;
            this.btnUploadAccept.Size = new System.Drawing.Size(577, 50);
            this.btnUploadAccept.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAccept.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUploadAccept.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAccept.TabIndex = 0;
            this.btnUploadAccept.TextColorD = System.Drawing.Color.DimGray;
            this.btnUploadAccept.Zoom = 1D;
            this.btnUploadAccept.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnUploadAcceptConnect
            // 
            this.btnUploadAcceptConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadAcceptConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadAcceptConnect.BorderColor = System.Drawing.Color.Red;
            this.btnUploadAcceptConnect.ButtonText = "検収情報の関連付けをする";
            this.btnUploadAcceptConnect.CornerR = 8;
            this.btnUploadAcceptConnect.FocusColor = System.Drawing.Color.Blue;
            this.btnUploadAcceptConnect.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadAcceptConnect.ForeColor = System.Drawing.Color.Black;
            this.btnUploadAcceptConnect.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptConnect.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptConnect.Image = null;
            this.btnUploadAcceptConnect.ImageF = null;
            this.btnUploadAcceptConnect.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUploadAcceptConnect.Location = new System.Drawing.Point(1, 51);
            this.btnUploadAcceptConnect.Margin = new System.Windows.Forms.Padding(1);
            this.btnUploadAcceptConnect.Name = "btnUploadAcceptConnect";
            this.btnUploadAcceptConnect.Padding = new System.Windows.Forms.Padding(6);
            this.btnUploadAcceptConnect.ShadowSize = 3;
            this.btnUploadAcceptConnect.Size = new System.Drawing.Size(577, 50);
            this.btnUploadAcceptConnect.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptConnect.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUploadAcceptConnect.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptConnect.TabIndex = 1;
            this.btnUploadAcceptConnect.TextColorD = System.Drawing.Color.DimGray;
            this.btnUploadAcceptConnect.Zoom = 1D;
            this.btnUploadAcceptConnect.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnDownloadAccept
            // 
            this.btnDownloadAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadAccept.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloadAccept.BorderColor = System.Drawing.Color.Red;
            this.btnDownloadAccept.ButtonText = "検収情報をダウンロード";
            this.btnDownloadAccept.CornerR = 8;
            this.btnDownloadAccept.FocusColor = System.Drawing.Color.Blue;
            this.btnDownloadAccept.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownloadAccept.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadAccept.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadAccept.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadAccept.Image = null;
            this.btnDownloadAccept.ImageF = null;
            this.btnDownloadAccept.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownloadAccept.Location = new System.Drawing.Point(1, 151);
            this.btnDownloadAccept.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownloadAccept.Name = "btnDownloadAccept";
            this.btnDownloadAccept.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownloadAccept.ShadowSize = 3;
            this.btnDownloadAccept.Size = new System.Drawing.Size(577, 50);
            this.btnDownloadAccept.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadAccept.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownloadAccept.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadAccept.TabIndex = 3;
            this.btnDownloadAccept.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownloadAccept.Zoom = 1D;
            this.btnDownloadAccept.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // btnUploadAcceptClose
            // 
            this.btnUploadAcceptClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadAcceptClose.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadAcceptClose.BorderColor = System.Drawing.Color.Red;
            this.btnUploadAcceptClose.ButtonText = "検収を確定する";
            this.btnUploadAcceptClose.CornerR = 8;
            this.btnUploadAcceptClose.FocusColor = System.Drawing.Color.Blue;
            this.btnUploadAcceptClose.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadAcceptClose.ForeColor = System.Drawing.Color.Black;
            this.btnUploadAcceptClose.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptClose.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptClose.Image = null;
            this.btnUploadAcceptClose.ImageF = null;
            this.btnUploadAcceptClose.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnUploadAcceptClose.Location = new System.Drawing.Point(1, 101);
            this.btnUploadAcceptClose.Margin = new System.Windows.Forms.Padding(1);
            this.btnUploadAcceptClose.Name = "btnUploadAcceptClose";
            this.btnUploadAcceptClose.Padding = new System.Windows.Forms.Padding(6);
            this.btnUploadAcceptClose.ShadowSize = 3;
            this.btnUploadAcceptClose.Size = new System.Drawing.Size(577, 50);
            this.btnUploadAcceptClose.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptClose.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUploadAcceptClose.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUploadAcceptClose.TabIndex = 2;
            this.btnUploadAcceptClose.TextColorD = System.Drawing.Color.DimGray;
            this.btnUploadAcceptClose.Zoom = 1D;
            this.btnUploadAcceptClose.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // pbBack
            // 
            this.pbBack.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.pbBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbBack.Location = new System.Drawing.Point(0, 0);
            this.pbBack.Name = "pbBack";
            this.pbBack.Size = new System.Drawing.Size(610, 324);
            this.pbBack.TabIndex = 2;
            this.pbBack.TabStop = false;
            this.pbBack.Paint += new System.Windows.Forms.PaintEventHandler(this.pbBack_Paint);
            // 
            // btnDownloadShip
            // 
            this.btnDownloadShip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadShip.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloadShip.BorderColor = System.Drawing.Color.Red;
            this.btnDownloadShip.ButtonText = "出荷情報をダウンロード";
            this.btnDownloadShip.CornerR = 8;
            this.btnDownloadShip.FocusColor = System.Drawing.Color.Blue;
            this.btnDownloadShip.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDownloadShip.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadShip.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadShip.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadShip.Image = null;
            this.btnDownloadShip.ImageF = null;
            this.btnDownloadShip.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnDownloadShip.Location = new System.Drawing.Point(1, 203);
            this.btnDownloadShip.Margin = new System.Windows.Forms.Padding(1);
            this.btnDownloadShip.Name = "btnDownloadShip";
            this.btnDownloadShip.Padding = new System.Windows.Forms.Padding(6);
            this.btnDownloadShip.ShadowSize = 3;
            this.btnDownloadShip.Size = new System.Drawing.Size(577, 50);
            this.btnDownloadShip.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadShip.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnDownloadShip.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnDownloadShip.TabIndex = 4;
            this.btnDownloadShip.TextColorD = System.Drawing.Color.DimGray;
            this.btnDownloadShip.Zoom = 1D;
            this.btnDownloadShip.Click += new System.EventHandler(this.btnFormOpenClick);
            // 
            // frmMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(610, 324);
            this.Controls.Add(this.tabJobType);
            this.Controls.Add(this.pbBack);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "frmMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "手動連携";
            this.Load += new System.EventHandler(this.frmMenu_Load);
            this.tabJobType.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBack)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private RoundButton btnUploadAccept;
        private RoundButton btnUploadAcceptClose;
        private RoundButton btnDownloadAccept;
        private System.Windows.Forms.TabControl tabJobType;
        private System.Windows.Forms.TabPage tabPage1;
        private RoundButton btnUploadCustomer;
        private RoundButton btnUploadConnectCustomer;
        private RoundButton btnDownloadCustommer;
        private System.Windows.Forms.TabPage tabPage2;
        private RoundButton btnSendOrder;
        private RoundButton btnCancelOrder;
        private RoundButton btnDownloadOrder;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private RoundButton btnUploadReceiveClose;
        private RoundButton btnDownloadReceive;
        private RoundButton btnUploadReceive;
        private System.Windows.Forms.PictureBox pbBack;
        private RoundButton btnUploadAcceptConnect;
        private RoundButton btnDownloadReceiveHistory;
        private RoundButton btnSendOrderStatus;
        private RoundButton btnDownloadShip;
    }
}
