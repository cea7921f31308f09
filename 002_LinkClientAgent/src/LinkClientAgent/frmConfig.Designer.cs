namespace LinkClientAgent
{
    partial class frmConfig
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkUseHeader = new System.Windows.Forms.CheckBox();
            this.btnSetSeqNo = new LinkClientAgent.RoundButton();
            this.btnReSet = new LinkClientAgent.RoundButton();
            this.btnCancel = new LinkClientAgent.RoundButton();
            this.btnSaveConfig = new LinkClientAgent.RoundButton();
            this.dgvClmIdx = new LinkClientAgent.DataGridViewEx();
            this.ItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemNm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmIdx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZeroPad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DefVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkAssignHeaderToReserve = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClmIdx)).BeginInit();
            this.SuspendLayout();
            // 
            // chkUseHeader
            // 
            this.chkUseHeader.AutoSize = true;
            this.chkUseHeader.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkUseHeader.Location = new System.Drawing.Point(13, 11);
            this.chkUseHeader.Name = "chkUseHeader";
            this.chkUseHeader.Size = new System.Drawing.Size(81, 23);
            this.chkUseHeader.TabIndex = 10;
            this.chkUseHeader.TabStop = false;
            this.chkUseHeader.Text = "ヘッダあり";
            this.chkUseHeader.UseVisualStyleBackColor = true;
            this.chkUseHeader.CheckedChanged += new System.EventHandler(this.chkUseHeader_CheckedChanged);
            // 
            // btnSetSeqNo
            // 
            this.btnSetSeqNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetSeqNo.BackColor = System.Drawing.Color.Transparent;
            this.btnSetSeqNo.BorderColor = System.Drawing.Color.Red;
            this.btnSetSeqNo.ButtonText = "連番セット";
            this.btnSetSeqNo.CornerR = 8;
            this.btnSetSeqNo.FocusColor = System.Drawing.Color.Blue;
            this.btnSetSeqNo.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnSetSeqNo.ForeColor = System.Drawing.Color.Black;
            this.btnSetSeqNo.HighLightColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSetSeqNo.HighLightColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSetSeqNo.Image = null;
            this.btnSetSeqNo.ImageF = null;
            this.btnSetSeqNo.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSetSeqNo.Location = new System.Drawing.Point(352, 20);
            this.btnSetSeqNo.Margin = new System.Windows.Forms.Padding(1);
            this.btnSetSeqNo.Name = "btnSetSeqNo";
            this.btnSetSeqNo.Padding = new System.Windows.Forms.Padding(6);
            this.btnSetSeqNo.ShadowSize = 3;
            this.btnSetSeqNo.Size = new System.Drawing.Size(100, 36);
            this.btnSetSeqNo.SurfaceColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSetSeqNo.SurfaceColorD = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnSetSeqNo.SurfaceColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSetSeqNo.TabIndex = 12;
            this.btnSetSeqNo.TabStop = false;
            this.btnSetSeqNo.TextColorD = System.Drawing.Color.DimGray;
            this.btnSetSeqNo.Zoom = 1D;
            this.btnSetSeqNo.Click += new System.EventHandler(this.btnSetSeqNo_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReSet.BackColor = System.Drawing.Color.Transparent;
            this.btnReSet.BorderColor = System.Drawing.Color.Red;
            this.btnReSet.ButtonText = "全クリア";
            this.btnReSet.CornerR = 8;
            this.btnReSet.FocusColor = System.Drawing.Color.Blue;
            this.btnReSet.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnReSet.ForeColor = System.Drawing.Color.Black;
            this.btnReSet.HighLightColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnReSet.HighLightColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnReSet.Image = null;
            this.btnReSet.ImageF = null;
            this.btnReSet.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnReSet.Location = new System.Drawing.Point(454, 20);
            this.btnReSet.Margin = new System.Windows.Forms.Padding(1);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Padding = new System.Windows.Forms.Padding(6);
            this.btnReSet.ShadowSize = 3;
            this.btnReSet.Size = new System.Drawing.Size(100, 36);
            this.btnReSet.SurfaceColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnReSet.SurfaceColorD = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnReSet.SurfaceColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnReSet.TabIndex = 13;
            this.btnReSet.TabStop = false;
            this.btnReSet.TextColorD = System.Drawing.Color.DimGray;
            this.btnReSet.Zoom = 1D;
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderColor = System.Drawing.Color.Red;
            this.btnCancel.ButtonText = "キャンセル";
            this.btnCancel.CornerR = 8;
            this.btnCancel.FocusColor = System.Drawing.Color.Blue;
            this.btnCancel.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.HighLightColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnCancel.HighLightColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnCancel.Image = null;
            this.btnCancel.ImageF = null;
            this.btnCancel.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnCancel.Location = new System.Drawing.Point(454, 371);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(6);
            this.btnCancel.ShadowSize = 3;
            this.btnCancel.Size = new System.Drawing.Size(100, 42);
            this.btnCancel.SurfaceColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnCancel.SurfaceColorD = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnCancel.SurfaceColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TextColorD = System.Drawing.Color.DimGray;
            this.btnCancel.Zoom = 1D;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveConfig.BorderColor = System.Drawing.Color.Red;
            this.btnSaveConfig.ButtonText = "保存";
            this.btnSaveConfig.CornerR = 8;
            this.btnSaveConfig.FocusColor = System.Drawing.Color.Blue;
            this.btnSaveConfig.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnSaveConfig.ForeColor = System.Drawing.Color.Black;
            this.btnSaveConfig.HighLightColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSaveConfig.HighLightColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSaveConfig.Image = null;
            this.btnSaveConfig.ImageF = null;
            this.btnSaveConfig.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSaveConfig.Location = new System.Drawing.Point(352, 371);
            this.btnSaveConfig.Margin = new System.Windows.Forms.Padding(1);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Padding = new System.Windows.Forms.Padding(6);
            this.btnSaveConfig.ShadowSize = 3;
            this.btnSaveConfig.Size = new System.Drawing.Size(100, 42);
            this.btnSaveConfig.SurfaceColor = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSaveConfig.SurfaceColorD = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnSaveConfig.SurfaceColorF = System.Drawing.Color.FromArgb(83, 181, 158);
            this.btnSaveConfig.TabIndex = 2;
            this.btnSaveConfig.TextColorD = System.Drawing.Color.DimGray;
            this.btnSaveConfig.Zoom = 1D;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // dgvClmIdx
            // 
            this.dgvClmIdx.AllowUserToAddRows = false;
            this.dgvClmIdx.AllowUserToDeleteRows = false;
            this.dgvClmIdx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvClmIdx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvClmIdx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClmIdx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemId,
            this.ItemNm,
            this.ClmIdx,
            this.ZeroPad,
            this.DefVal});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClmIdx.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvClmIdx.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvClmIdx.IsShift = false;
            this.dgvClmIdx.Location = new System.Drawing.Point(8, 60);
            this.dgvClmIdx.Name = "dgvClmIdx";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvClmIdx.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvClmIdx.RowTemplate.Height = 21;
            this.dgvClmIdx.Size = new System.Drawing.Size(543, 305);
            this.dgvClmIdx.TabIndex = 1;
            this.dgvClmIdx.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClmIdx_CellEnter);
            this.dgvClmIdx.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvClmIdx_CellFormatting);
            this.dgvClmIdx.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvClmIdx_EditingControlShowing);
            this.dgvClmIdx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvClmIdx_KeyPress);
            // 
            // ItemId
            // 
            this.ItemId.Frozen = true;
            this.ItemId.HeaderText = "項目ID";
            this.ItemId.Name = "ItemId";
            this.ItemId.ReadOnly = true;
            this.ItemId.Visible = false;
            // 
            // ItemNm
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.ItemNm.DefaultCellStyle = dataGridViewCellStyle4;
            this.ItemNm.Frozen = true;
            this.ItemNm.HeaderText = "項目名";
            this.ItemNm.Name = "ItemNm";
            this.ItemNm.ReadOnly = true;
            this.ItemNm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemNm.Width = 180;
            // 
            // ClmIdx
            // 
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = null;
            this.ClmIdx.DefaultCellStyle = dataGridViewCellStyle5;
            this.ClmIdx.HeaderText = "列番号";
            this.ClmIdx.MaxInputLength = 3;
            this.ClmIdx.Name = "ClmIdx";
            this.ClmIdx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmIdx.Width = 80;
            // 
            // ZeroPad
            // 
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = null;
            this.ZeroPad.DefaultCellStyle = dataGridViewCellStyle6;
            this.ZeroPad.HeaderText = "ゼロ詰め桁数";
            this.ZeroPad.MaxInputLength = 2;
            this.ZeroPad.Name = "ZeroPad";
            this.ZeroPad.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DefVal
            // 
            this.DefVal.HeaderText = "固定値";
            this.DefVal.MaxInputLength = 2000;
            this.DefVal.Name = "DefVal";
            this.DefVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DefVal.Width = 120;
            // 
            // chkAssignHeaderToReserve
            // 
            this.chkAssignHeaderToReserve.AutoSize = true;
            this.chkAssignHeaderToReserve.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkAssignHeaderToReserve.Location = new System.Drawing.Point(13, 35);
            this.chkAssignHeaderToReserve.Name = "chkAssignHeaderToReserve";
            this.chkAssignHeaderToReserve.Size = new System.Drawing.Size(241, 23);
            this.chkAssignHeaderToReserve.TabIndex = 11;
            this.chkAssignHeaderToReserve.TabStop = false;
            this.chkAssignHeaderToReserve.Text = "リザーブの値にヘッダの項目名を付与";
            this.chkAssignHeaderToReserve.UseVisualStyleBackColor = true;
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 249, 203);
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(563, 420);
            this.ControlBox = false;
            this.Controls.Add(this.chkAssignHeaderToReserve);
            this.Controls.Add(this.btnSetSeqNo);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.chkUseHeader);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.dgvClmIdx);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "frmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "取込列設定";
            this.Load += new System.EventHandler(this.frmConfig_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmConfig_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmConfig_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClmIdx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RoundButton btnSaveConfig;
        private RoundButton btnCancel;
        private System.Windows.Forms.CheckBox chkUseHeader;
        private RoundButton btnReSet;
        private DataGridViewEx dgvClmIdx;
        private RoundButton btnSetSeqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmIdx;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZeroPad;
        private System.Windows.Forms.DataGridViewTextBoxColumn DefVal;
        private System.Windows.Forms.CheckBox chkAssignHeaderToReserve;
    }
}
