/*
 * Edits and stores the settings for one scheduled download job: its target folder, file naming,
 * CSV format, error-log handling and schedule. The constructor maps the job kind to a setting name
 * and a window title. The Load handler then reads the stored values through clsDownTaskSetting and
 * copies them into the controls. The save button checks the input, writes the values back into the
 * shared clsDownTaskSetting.Instance and persists them under the same name. The other handlers
 * keep control states consistent: enable flags, numeric limits, the file-name suffix preview and
 * the picker caret.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace LinkClientAgent
{
    public class frmDownTaskSetting : Form
    {
        /// <summary>
        /// Selects which stored setting and which window title the dialog uses; each value maps to
        /// one case in the constructor.
        /// </summary>
        public enum eAutoDownJobType : int
        {
            DownOrder = 0,
            DownReceive = 1,
            DownShip = 2,
            DownAccept = 3
        }

        /// <summary>
        /// Used only to read the Debug flag when the form loads.
        /// </summary>
        private clsConnect cn;
        /// <summary>
        /// Smallest allowed interval in minutes: 1 in debug mode, otherwise 10. It is the numTime
        /// minimum in minute mode and the minimum gap passed to the specified-time check on save.
        /// </summary>
        private int intLinkSpanMin = 10;
        /// <summary>
        /// Last seen Checked state of each time picker, keyed by control name, so
        /// dtTime_ValueChanged can tell when a checkbox has just been ticked.
        /// </summary>
        private Dictionary<string, bool> m_dcChecked = new Dictionary<string, bool>();
        /// <summary>
        /// Key handed to LoadFromXmlFile and SaveToXmlFile; it stays empty if eType matches none of
        /// the four cases.
        /// </summary>
        private string strSettingName = string.Empty;

        public frmDownTaskSetting(clsConnect clsCn, eAutoDownJobType eType)
        {
            InitializeComponent();
            cn = clsCn;
            // The title set here replaces the designer's default title, so every job kind shows
            // its own caption.
            switch (eType)
            {
                case eAutoDownJobType.DownOrder:
                    this.strSettingName = "Order";
                    this.Text = "設定(発注回答納期をダウンロード)";
                    break;
                case eAutoDownJobType.DownReceive:
                    this.strSettingName = "Receive";
                    this.Text = "設定(受入情報をダウンロード)";
                    break;
                case eAutoDownJobType.DownShip:
                    this.strSettingName = "Ship";
                    this.Text = "設定(出荷情報をダウンロード)";
                    break;
                case eAutoDownJobType.DownAccept:
                    this.strSettingName = "Accept";
                    this.Text = "設定(検収情報をダウンロード)";
                    break;
            }
        }

        #region " Form Event"

        /// <summary>
        /// The radio buttons share a group, so toggling one also raises the other's handler;
        /// together they enable either the time pickers or the interval controls.
        /// </summary>
        void rbTime_CheckedChanged( object sender, EventArgs e )
        {
            dtTime1.Enabled = rbTime.Checked;
            dtTime2.Enabled = rbTime.Checked;
            dtTime3.Enabled = rbTime.Checked;
            dtTime4.Enabled = rbTime.Checked;
            dtTime5.Enabled = rbTime.Checked;
        }

        void rbInterval_CheckedChanged( object sender, EventArgs e )
        {
            numTime.Enabled = rbInterval.Checked;
            grpTimeUnit.Enabled = rbInterval.Checked;
        }

        private void frmDownLinkConfig_Load( object sender, EventArgs e )
        {
            this.Icon = global::LinkClientAgent.Properties.Resources.App;
            // Checking rbInterval and then rbTime runs both CheckedChanged handlers, so the enable
            // states match the radios before the stored job type is applied.
            rbInterval.Checked = true;
            rbTime.Checked = true;
            // Provisional choice only; the stored encoding replaces it once the settings are
            // loaded.
            cbEncode.SelectedIndex = 1;

            if ( cn.Debug )
            {
                intLinkSpanMin = 1;
            }
            else
            {
                intLinkSpanMin = 10;
            }
            // Minimum is set before Value so that Value is never below the minimum; in debug mode
            // both become 1.
            numTime.Minimum = intLinkSpanMin;
            numTime.Value = intLinkSpanMin;

            // Must run before any read of Instance below, because the values come from the setting
            // loaded here.
            clsDownTaskSetting.LoadFromXmlFile(this.strSettingName);
            txtDownloadFolder.Text = clsDownTaskSetting.Instance.DownloadFolder;
            txtDownloadFile.Text = clsDownTaskSetting.Instance.DownloadFile;
            chkAddDateTime.Checked = clsDownTaskSetting.Instance.DownloadFileNameType == clsDownTaskSetting.filenametype.AddDateTime;
            // The combo index and the encodetype value are converted directly in both directions,
            // so item order and enum order must stay aligned.
            cbEncode.SelectedIndex = (int)clsDownTaskSetting.Instance.EncodeType;
            chkUseDobleQuo.Checked = clsDownTaskSetting.Instance.UseDobleQuo;
            chkOutputItemNm.Checked = clsDownTaskSetting.Instance.OutputItemNm;
            txtErrorFolder.Text = clsDownTaskSetting.Instance.ErrorFolder;
            numErrorDays.Value = clsDownTaskSetting.Instance.ErrorDays;
            chkErrorLog.Checked = clsDownTaskSetting.Instance.OutputErrorLog;
            if ( clsDownTaskSetting.Instance.JobType == clsDownTaskSetting.jobtype.DateTime )
            {
                rbTime.Checked = true;
            }
            else
            {
                rbInterval.Checked = true;
            }
            // The rbMinute/rbHour handlers reset numTime's limits, so the unit has to be set
            // before the stored interval is clamped further down.
            if ( clsDownTaskSetting.Instance.TimeUnitType == clsDownTaskSetting.timeunittype.Minute )
            {
                rbMinute.Checked = true;
            }
            else
            {
                rbHour.Checked = true;
            }
            // Clears the optional pickers first, so only as many are ticked as there are stored
            // times.
            dtTime2.Checked = false;
            dtTime3.Checked = false;
            dtTime4.Checked = false;
            dtTime5.Checked = false;
            // Stored times are "HH:mm" strings. Today's date is prefixed to each so that, for
            // example, "09:30" parses to 09:30 today; only the time of day is used again on save.
            DateTime dtBase = DateTime.Today;
            // Cascades from the highest index down. With 3 stored times, dtTime3 and dtTime2 are
            // ticked and filled from entries 2 and 1, and dtTime1 takes entry 0.
            if ( clsDownTaskSetting.Instance.lsTimes.Count >= 5 )
            {
                dtTime5.Checked = true;
                dtTime5.Value = DateTime.Parse( dtBase.ToString( "yyyy/MM/dd " ) + clsDownTaskSetting.Instance.lsTimes[4] );
            }
            if ( clsDownTaskSetting.Instance.lsTimes.Count >= 4 )
            {
                dtTime4.Checked = true;
                dtTime4.Value = DateTime.Parse( dtBase.ToString( "yyyy/MM/dd " ) + clsDownTaskSetting.Instance.lsTimes[3] );
            }
            if ( clsDownTaskSetting.Instance.lsTimes.Count >= 3 )
            {
                dtTime3.Checked = true;
                dtTime3.Value = DateTime.Parse( dtBase.ToString( "yyyy/MM/dd " ) + clsDownTaskSetting.Instance.lsTimes[2] );
            }
            if ( clsDownTaskSetting.Instance.lsTimes.Count >= 2 )
            {
                dtTime2.Checked = true;
                dtTime2.Value = DateTime.Parse( dtBase.ToString( "yyyy/MM/dd " ) + clsDownTaskSetting.Instance.lsTimes[1] );
            }
            if ( clsDownTaskSetting.Instance.lsTimes.Count >= 1 )
            {
                dtTime1.Value = DateTime.Parse( dtBase.ToString( "yyyy/MM/dd " ) + clsDownTaskSetting.Instance.lsTimes[0] );
            }
            // Clamps the stored interval into the current unit's range. In hour mode a stored 30
            // becomes 24; in minute mode outside debug a stored 5 becomes 10.
            if ( numTime.Minimum > clsDownTaskSetting.Instance.TimeInterval )
            {
                numTime.Value = numTime.Minimum;
            }
            else
            {
                if ( numTime.Maximum < clsDownTaskSetting.Instance.TimeInterval )
                {
                    numTime.Value = numTime.Maximum;
                }
                else
                {
                    numTime.Value = clsDownTaskSetting.Instance.TimeInterval;
                }
            }
        }

        /// <summary>
        /// Only the first dropped path is used, and only when it is an existing directory; anything
        /// else is ignored without a message.
        /// </summary>
        private void Drop( object sender, DragEventArgs e )
        {
            string[] item = (string[])e.Data.GetData( DataFormats.FileDrop, false );
            switch ( ((TextBox)sender).Name )
            {
                case "txtDownloadFolder":
                case "txtErrorFolder":
                    if ( !Directory.Exists( item[0] ) ) return;
                    ((TextBox)sender).Text = item[0];
                    break;
            }
        }

        /// <summary>
        /// Shows the copy cursor only for file-system drops, so text drags are refused.
        /// </summary>
        private void Drag( object sender, DragEventArgs e )
        {
            if ( e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// フォルダ選択ボタン処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント内容</param>
        private void btnSelectFolder_Click( object sender, EventArgs e )
        {
            string strDesc = string.Empty;
            // Placeholder so txtPath is never null if the sender's name matches neither case.
            TextBox txtPath = new TextBox();
            switch ( ((RoundButton)sender).Name )
            {
                case "btnSelectDownloadFolder":
                    strDesc = "保存先フォルダを指定してください";
                    txtPath = txtDownloadFolder;
                    break;
                case "btnSelectErrorFolder":
                    strDesc = "エラーファイル保存先フォルダを指定してください";
                    txtPath = txtErrorFolder;
                    break;
            }

            // The dialog opens at the box's current folder when that folder exists.
            using ( FolderBrowserDialog dlg = new FolderBrowserDialog() )
            {
                dlg.Description = strDesc;
                if ( Directory.Exists( txtPath.Text ) )
                {
                    dlg.SelectedPath = txtPath.Text;
                }
                dlg.ShowNewFolderButton = true;
                if ( dlg.ShowDialog() == DialogResult.OK )
                {
                    txtPath.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 保存ボタン処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント内容</param>
        private void btnSaveConfig_Click( object sender, EventArgs e )
        {
            // Checks run in order and stop at the first failure with a message; nothing is written
            // to the settings until all pass.
            if ( !Directory.Exists( txtDownloadFolder.Text ) )
            {
                CustomMessageBox.Show( this, "保存先フォルダがありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            if ( txtDownloadFile.Text.Equals( string.Empty ) )
            {
                CustomMessageBox.Show( this, "ファイル名が空白です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            if ( !Directory.Exists( txtErrorFolder.Text ) )
            {
                CustomMessageBox.Show( this, "エラーファイル保存先フォルダがありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            // Compared as plain text equality of the two box contents.
            if ( txtDownloadFolder.Text.Equals( txtErrorFolder.Text ) )
            {
                CustomMessageBox.Show( this, "保存先フォルダとエラーファイル保存先フォルダが重複しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            // Each time of day is added to DateTime.MinValue so entries differ only by time and
            // sort chronologically, e.g. 18:00 sorts after 09:30. dtTime1 has no checkbox and is
            // always included.
            List<DateTime> lsAlarmTime = new List<DateTime>();
            lsAlarmTime.Add( DateTime.MinValue + dtTime1.Value.TimeOfDay );
            if ( dtTime2.Checked )
            {
                lsAlarmTime.Add( DateTime.MinValue + dtTime2.Value.TimeOfDay );
            }
            if ( dtTime3.Checked )
            {
                lsAlarmTime.Add( DateTime.MinValue + dtTime3.Value.TimeOfDay );
            }
            if ( dtTime4.Checked )
            {
                lsAlarmTime.Add( DateTime.MinValue + dtTime4.Value.TimeOfDay );
            }
            if ( dtTime5.Checked )
            {
                lsAlarmTime.Add( DateTime.MinValue + dtTime5.Value.TimeOfDay );
            }
            lsAlarmTime.Sort();

            // The minimum-gap check on the alarm times runs only in specified-time mode; interval
            // mode skips it.
            if ( rbTime.Checked )
            {
                string strMsg = string.Empty;
                if ( !tools.CheckSpecifiedTime( lsAlarmTime, intLinkSpanMin, ref strMsg ) )
                {
                    CustomMessageBox.Show( this, strMsg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }
            }

            clsDownTaskSetting.Instance.DownloadFolder = txtDownloadFolder.Text;
            clsDownTaskSetting.Instance.DownloadFile = txtDownloadFile.Text;
            clsDownTaskSetting.Instance.DownloadFileNameType = (chkAddDateTime.Checked ? clsDownTaskSetting.filenametype.AddDateTime : clsDownTaskSetting.filenametype.NoAdd);
            // Relies on the same index-to-enum alignment as the Load handler.
            clsDownTaskSetting.Instance.EncodeType = (clsDownTaskSetting.encodetype)cbEncode.SelectedIndex;
            clsDownTaskSetting.Instance.UseDobleQuo = chkUseDobleQuo.Checked;
            clsDownTaskSetting.Instance.OutputItemNm = chkOutputItemNm.Checked;
            clsDownTaskSetting.Instance.ErrorFolder = txtErrorFolder.Text;
            clsDownTaskSetting.Instance.ErrorDays = (int)numErrorDays.Value;
            clsDownTaskSetting.Instance.OutputErrorLog = chkErrorLog.Checked;
            clsDownTaskSetting.Instance.JobType = (rbTime.Checked ? clsDownTaskSetting.jobtype.DateTime : clsDownTaskSetting.jobtype.Interval);
            clsDownTaskSetting.Instance.TimeUnitType = (rbMinute.Checked ? clsDownTaskSetting.timeunittype.Minute : clsDownTaskSetting.timeunittype.Hour);
            // Counted in minutes or hours according to TimeUnitType above.
            clsDownTaskSetting.Instance.TimeInterval = (int)numTime.Value;
            // Saved in sorted "HH:mm" form, the format the Load handler parses back, so pickers
            // are refilled in ascending order.
            List<string> lsAlarmTimeString = new List<string>();
            foreach ( DateTime dtTime in lsAlarmTime )
            {
                lsAlarmTimeString.Add( dtTime.ToString( "HH:mm" ) );
            }
            clsDownTaskSetting.Instance.lsTimes = lsAlarmTimeString;
            // If saving fails, a message is shown but the form still closes; the edited values
            // remain in Instance.
            try
            {
                clsDownTaskSetting.SaveToXmlFile(this.strSettingName);
            }
            catch ( Exception ex )
            {
                // 連携設定ファイル保存失敗
                CustomMessageBox.Show( this, "連携設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "連携設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            this.Close();
        }

        /// <summary>
        /// キャンセルボタン処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント内容</param>
        private void btnCancel_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// 間隔指定変更
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント内容</param>
        private void rbHour_CheckedChanged( object sender, EventArgs e )
        {
            // Hour mode allows 1 to 24. Changing the limits also pulls numTime's current value
            // into the new range.
            if ( rbHour.Checked )
            {
                numTime.Minimum = 1;
                numTime.Maximum = 24;
            }
        }

        private void rbMinute_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbMinute.Checked )
            {
                numTime.Minimum = intLinkSpanMin;
                // Minute mode allows intLinkSpanMin up to 720 minutes, which is 12 hours.
                numTime.Maximum = 60 * 12;
            }
        }

        /// <summary>
        /// KeyPreview routes keys through the form first. Enter moves focus to the next control and
        /// Shift+Enter to the previous, and the keystroke is consumed so it does not also act on
        /// the control.
        /// </summary>
        private void frmDownLinkConfig_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Return && !e.Alt && !e.Control && sender.GetType() != typeof( Button ) )
            {
                ProcessTabKey( !e.Shift );
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The first event from a picker only records its state, and sends a Right keystroke if it
        /// is already ticked. After that, a Right keystroke is sent only on a change from unchecked
        /// to checked, moving input from the checkbox to the time field. Programmatic changes in
        /// the Load handler also pass through here and seed the dictionary.
        /// </summary>
        private void dtTime_ValueChanged( object sender, EventArgs e )
        {
            DateTimePicker dtime = (DateTimePicker)sender;
            if ( !m_dcChecked.ContainsKey( dtime.Name ) )
            {
                m_dcChecked.Add( dtime.Name, dtime.Checked );
                if ( dtime.Checked )
                {
                    SendKeys.Send( "{RIGHT}" );
                }
            }
            else
            {
                if ( dtime.Checked && !m_dcChecked[dtime.Name] )
                {
                    SendKeys.Send( "{RIGHT}" );
                }
                m_dcChecked[dtime.Name] = dtime.Checked;
            }
        }

        /// <summary>
        /// If the user clears the text, the box redisplays the control's current Value instead of
        /// staying blank.
        /// </summary>
        private void num_Validating( object sender, CancelEventArgs e )
        {
            if ( ((NumericUpDown)sender).Text.Equals( string.Empty ) )
            {
                ((NumericUpDown)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Sends Right then Left whenever a picker gains focus, for a net move of zero fields.
        /// </summary>
        private void dtTime_Enter( object sender, EventArgs e )
        {
            SendKeys.Send( "{RIGHT}{LEFT}" );
        }

        /// <summary>
        /// Previews the suffix added to the file name; the designer starts with the box ticked and
        /// the timestamped suffix shown.
        /// </summary>
        private void chkAddDateTime_CheckedChanged( object sender, EventArgs e )
        {
            if ( chkAddDateTime.Checked )
            {
                lblAddName.Text = "_yyyyMMddHHmmss.csv";
            }
            else
            {
                lblAddName.Text = ".csv";
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout and event wiring. Drop/Drag are hooked only to the two folder boxes,
        /// both folder buttons share btnSelectFolder_Click, both numeric boxes share
        /// num_Validating, and only dtTime2 to dtTime5 get the ValueChanged and Enter handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.numErrorDays = new System.Windows.Forms.NumericUpDown();
            this.cbEncode = new System.Windows.Forms.ComboBox();
            this.txtDownloadFile = new System.Windows.Forms.TextBox();
            this.lblDownloadFileName = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.lblEncode = new System.Windows.Forms.Label();
            this.lblErrorDays = new System.Windows.Forms.Label();
            this.lblErrorFolder = new System.Windows.Forms.Label();
            this.txtErrorFolder = new System.Windows.Forms.TextBox();
            this.lblDownloadFolder = new System.Windows.Forms.Label();
            this.txtDownloadFolder = new System.Windows.Forms.TextBox();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.numTime = new System.Windows.Forms.NumericUpDown();
            this.dtTime5 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtTime4 = new System.Windows.Forms.DateTimePicker();
            this.dtTime3 = new System.Windows.Forms.DateTimePicker();
            this.dtTime2 = new System.Windows.Forms.DateTimePicker();
            this.dtTime1 = new System.Windows.Forms.DateTimePicker();
            this.rbTime = new System.Windows.Forms.RadioButton();
            this.rbInterval = new System.Windows.Forms.RadioButton();
            this.grpTimeUnit = new System.Windows.Forms.GroupBox();
            this.rbMinute = new System.Windows.Forms.RadioButton();
            this.rbHour = new System.Windows.Forms.RadioButton();
            this.chkOutputItemNm = new System.Windows.Forms.CheckBox();
            this.chkUseDobleQuo = new System.Windows.Forms.CheckBox();
            this.lblDataFormat = new System.Windows.Forms.Label();
            this.chkErrorLog = new System.Windows.Forms.CheckBox();
            this.lblAddName = new System.Windows.Forms.Label();
            this.btnCancel = new LinkClientAgent.RoundButton();
            this.btnSaveConfig = new LinkClientAgent.RoundButton();
            this.btnSelectErrorFolder = new LinkClientAgent.RoundButton();
            this.btnSelectDownloadFolder = new LinkClientAgent.RoundButton();
            this.chkAddDateTime = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numErrorDays)).BeginInit();
            this.grpStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).BeginInit();
            this.grpTimeUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.label5.Location = new System.Drawing.Point(254, 271);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(296, 19);
            this.label5.TabIndex = 125;
            this.label5.Text = "日以上経過したファイルをログイン時に削除する。";
            // 
            // numErrorDays
            // 
            this.numErrorDays.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F);
            this.numErrorDays.Location = new System.Drawing.Point(178, 268);
            this.numErrorDays.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numErrorDays.Name = "numErrorDays";
            this.numErrorDays.Size = new System.Drawing.Size(70, 27);
            this.numErrorDays.TabIndex = 9;
            this.numErrorDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numErrorDays.Validating += new System.ComponentModel.CancelEventHandler(this.num_Validating);
            // 
            // cbEncode
            // 
            this.cbEncode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.cbEncode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncode.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.cbEncode.FormattingEnabled = true;
            this.cbEncode.Items.AddRange(new object[] {
            "Unicode",
            "Shift-JIS",
            "UTF-8"});
            this.cbEncode.Location = new System.Drawing.Point(178, 122);
            this.cbEncode.Name = "cbEncode";
            this.cbEncode.Size = new System.Drawing.Size(497, 27);
            this.cbEncode.TabIndex = 4;
            // 
            // txtDownloadFile
            // 
            this.txtDownloadFile.AllowDrop = true;
            this.txtDownloadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtDownloadFile.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDownloadFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtDownloadFile.Location = new System.Drawing.Point(178, 56);
            this.txtDownloadFile.Name = "txtDownloadFile";
            this.txtDownloadFile.Size = new System.Drawing.Size(315, 26);
            this.txtDownloadFile.TabIndex = 3;
            // 
            // lblDownloadFileName
            // 
            this.lblDownloadFileName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblDownloadFileName.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblDownloadFileName.ForeColor = System.Drawing.Color.Black;
            this.lblDownloadFileName.Location = new System.Drawing.Point(12, 54);
            this.lblDownloadFileName.Name = "lblDownloadFileName";
            this.lblDownloadFileName.Size = new System.Drawing.Size(160, 30);
            this.lblDownloadFileName.TabIndex = 121;
            this.lblDownloadFileName.Text = "ファイル名";
            this.lblDownloadFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSchedule
            // 
            this.lblSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblSchedule.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblSchedule.ForeColor = System.Drawing.Color.Black;
            this.lblSchedule.Location = new System.Drawing.Point(13, 305);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(160, 30);
            this.lblSchedule.TabIndex = 126;
            this.lblSchedule.Text = "繰り返し";
            this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEncode
            // 
            this.lblEncode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblEncode.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblEncode.ForeColor = System.Drawing.Color.Black;
            this.lblEncode.Location = new System.Drawing.Point(12, 121);
            this.lblEncode.Name = "lblEncode";
            this.lblEncode.Size = new System.Drawing.Size(160, 30);
            this.lblEncode.TabIndex = 122;
            this.lblEncode.Text = "エンコード";
            this.lblEncode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblErrorDays
            // 
            this.lblErrorDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblErrorDays.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblErrorDays.ForeColor = System.Drawing.Color.Black;
            this.lblErrorDays.Location = new System.Drawing.Point(12, 266);
            this.lblErrorDays.Name = "lblErrorDays";
            this.lblErrorDays.Size = new System.Drawing.Size(160, 30);
            this.lblErrorDays.TabIndex = 124;
            this.lblErrorDays.Text = "エラーログの削除";
            this.lblErrorDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblErrorFolder
            // 
            this.lblErrorFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblErrorFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblErrorFolder.ForeColor = System.Drawing.Color.Black;
            this.lblErrorFolder.Location = new System.Drawing.Point(12, 227);
            this.lblErrorFolder.Name = "lblErrorFolder";
            this.lblErrorFolder.Size = new System.Drawing.Size(160, 30);
            this.lblErrorFolder.TabIndex = 123;
            this.lblErrorFolder.Text = "エラーログの保存先";
            this.lblErrorFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtErrorFolder
            // 
            this.txtErrorFolder.AllowDrop = true;
            this.txtErrorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtErrorFolder.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtErrorFolder.Location = new System.Drawing.Point(178, 229);
            this.txtErrorFolder.Name = "txtErrorFolder";
            this.txtErrorFolder.Size = new System.Drawing.Size(497, 26);
            this.txtErrorFolder.TabIndex = 7;
            this.txtErrorFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.Drop);
            this.txtErrorFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.Drag);
            // 
            // lblDownloadFolder
            // 
            this.lblDownloadFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblDownloadFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblDownloadFolder.ForeColor = System.Drawing.Color.Black;
            this.lblDownloadFolder.Location = new System.Drawing.Point(12, 15);
            this.lblDownloadFolder.Name = "lblDownloadFolder";
            this.lblDownloadFolder.Size = new System.Drawing.Size(160, 30);
            this.lblDownloadFolder.TabIndex = 120;
            this.lblDownloadFolder.Text = "保存先フォルダ";
            this.lblDownloadFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDownloadFolder
            // 
            this.txtDownloadFolder.AllowDrop = true;
            this.txtDownloadFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtDownloadFolder.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtDownloadFolder.Location = new System.Drawing.Point(178, 17);
            this.txtDownloadFolder.Name = "txtDownloadFolder";
            this.txtDownloadFolder.Size = new System.Drawing.Size(497, 26);
            this.txtDownloadFolder.TabIndex = 1;
            this.txtDownloadFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.Drop);
            this.txtDownloadFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.Drag);
            // 
            // grpStatus
            // 
            this.grpStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpStatus.BackColor = System.Drawing.Color.Transparent;
            this.grpStatus.Controls.Add(this.numTime);
            this.grpStatus.Controls.Add(this.dtTime5);
            this.grpStatus.Controls.Add(this.label1);
            this.grpStatus.Controls.Add(this.dtTime4);
            this.grpStatus.Controls.Add(this.dtTime3);
            this.grpStatus.Controls.Add(this.dtTime2);
            this.grpStatus.Controls.Add(this.dtTime1);
            this.grpStatus.Controls.Add(this.rbTime);
            this.grpStatus.Controls.Add(this.rbInterval);
            this.grpStatus.Controls.Add(this.grpTimeUnit);
            this.grpStatus.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.grpStatus.Location = new System.Drawing.Point(179, 294);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(603, 97);
            this.grpStatus.TabIndex = 11;
            this.grpStatus.TabStop = false;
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
            10,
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
            this.numTime.Validating += new System.ComponentModel.CancelEventHandler(this.num_Validating);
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
            this.dtTime5.TabIndex = 7;
            this.dtTime5.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            this.dtTime5.ValueChanged += new System.EventHandler(this.dtTime_ValueChanged);
            this.dtTime5.Enter += new System.EventHandler(this.dtTime_Enter);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label1.Location = new System.Drawing.Point(362, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 30);
            this.label1.TabIndex = 100;
            this.label1.Text = "毎";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.dtTime4.TabIndex = 6;
            this.dtTime4.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            this.dtTime4.ValueChanged += new System.EventHandler(this.dtTime_ValueChanged);
            this.dtTime4.Enter += new System.EventHandler(this.dtTime_Enter);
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
            this.dtTime3.TabIndex = 5;
            this.dtTime3.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            this.dtTime3.ValueChanged += new System.EventHandler(this.dtTime_ValueChanged);
            this.dtTime3.Enter += new System.EventHandler(this.dtTime_Enter);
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
            this.dtTime2.TabIndex = 4;
            this.dtTime2.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            this.dtTime2.ValueChanged += new System.EventHandler(this.dtTime_ValueChanged);
            this.dtTime2.Enter += new System.EventHandler(this.dtTime_Enter);
            // 
            // dtTime1
            // 
            this.dtTime1.CustomFormat = " HH:mm";
            this.dtTime1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.dtTime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime1.Location = new System.Drawing.Point(131, 18);
            this.dtTime1.Name = "dtTime1";
            this.dtTime1.ShowUpDown = true;
            this.dtTime1.Size = new System.Drawing.Size(78, 26);
            this.dtTime1.TabIndex = 3;
            this.dtTime1.Value = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.Checked = true;
            this.rbTime.Location = new System.Drawing.Point(6, 19);
            this.rbTime.Name = "rbTime";
            this.rbTime.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbTime.Size = new System.Drawing.Size(97, 23);
            this.rbTime.TabIndex = 1;
            this.rbTime.TabStop = true;
            this.rbTime.Text = "時刻指定";
            this.rbTime.UseVisualStyleBackColor = true;
            this.rbTime.CheckedChanged += new System.EventHandler(this.rbTime_CheckedChanged);
            // 
            // rbInterval
            // 
            this.rbInterval.AutoSize = true;
            this.rbInterval.Location = new System.Drawing.Point(6, 52);
            this.rbInterval.Name = "rbInterval";
            this.rbInterval.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbInterval.Size = new System.Drawing.Size(97, 23);
            this.rbInterval.TabIndex = 2;
            this.rbInterval.Text = "間隔指定";
            this.rbInterval.UseVisualStyleBackColor = true;
            this.rbInterval.CheckedChanged += new System.EventHandler(this.rbInterval_CheckedChanged);
            // 
            // grpTimeUnit
            // 
            this.grpTimeUnit.Controls.Add(this.rbMinute);
            this.grpTimeUnit.Controls.Add(this.rbHour);
            this.grpTimeUnit.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.grpTimeUnit.Location = new System.Drawing.Point(207, 39);
            this.grpTimeUnit.Name = "grpTimeUnit";
            this.grpTimeUnit.Size = new System.Drawing.Size(150, 40);
            this.grpTimeUnit.TabIndex = 9;
            this.grpTimeUnit.TabStop = false;
            // 
            // rbMinute
            // 
            this.rbMinute.AutoSize = true;
            this.rbMinute.Checked = true;
            this.rbMinute.Location = new System.Drawing.Point(6, 12);
            this.rbMinute.Name = "rbMinute";
            this.rbMinute.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbMinute.Size = new System.Drawing.Size(52, 23);
            this.rbMinute.TabIndex = 1;
            this.rbMinute.TabStop = true;
            this.rbMinute.Text = "分";
            this.rbMinute.UseVisualStyleBackColor = true;
            this.rbMinute.CheckedChanged += new System.EventHandler(this.rbMinute_CheckedChanged);
            // 
            // rbHour
            // 
            this.rbHour.AutoSize = true;
            this.rbHour.Location = new System.Drawing.Point(69, 12);
            this.rbHour.Name = "rbHour";
            this.rbHour.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbHour.Size = new System.Drawing.Size(67, 23);
            this.rbHour.TabIndex = 2;
            this.rbHour.Text = "時間";
            this.rbHour.UseVisualStyleBackColor = true;
            this.rbHour.CheckedChanged += new System.EventHandler(this.rbHour_CheckedChanged);
            // 
            // chkOutputItemNm
            // 
            this.chkOutputItemNm.AutoSize = true;
            this.chkOutputItemNm.BackColor = System.Drawing.Color.Transparent;
            this.chkOutputItemNm.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkOutputItemNm.Location = new System.Drawing.Point(185, 192);
            this.chkOutputItemNm.Name = "chkOutputItemNm";
            this.chkOutputItemNm.Size = new System.Drawing.Size(189, 23);
            this.chkOutputItemNm.TabIndex = 6;
            this.chkOutputItemNm.Text = "1行目に項目名を出力する";
            this.chkOutputItemNm.UseVisualStyleBackColor = false;
            // 
            // chkUseDobleQuo
            // 
            this.chkUseDobleQuo.AutoSize = true;
            this.chkUseDobleQuo.BackColor = System.Drawing.Color.Transparent;
            this.chkUseDobleQuo.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkUseDobleQuo.Location = new System.Drawing.Point(185, 162);
            this.chkUseDobleQuo.Name = "chkUseDobleQuo";
            this.chkUseDobleQuo.Size = new System.Drawing.Size(187, 23);
            this.chkUseDobleQuo.TabIndex = 5;
            this.chkUseDobleQuo.Text = "ダブルクオーテーションで括る";
            this.chkUseDobleQuo.UseVisualStyleBackColor = false;
            // 
            // lblDataFormat
            // 
            this.lblDataFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.lblDataFormat.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblDataFormat.ForeColor = System.Drawing.Color.Black;
            this.lblDataFormat.Location = new System.Drawing.Point(12, 159);
            this.lblDataFormat.Name = "lblDataFormat";
            this.lblDataFormat.Size = new System.Drawing.Size(160, 30);
            this.lblDataFormat.TabIndex = 122;
            this.lblDataFormat.Text = "データ整形";
            this.lblDataFormat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkErrorLog
            // 
            this.chkErrorLog.AutoSize = true;
            this.chkErrorLog.BackColor = System.Drawing.Color.Transparent;
            this.chkErrorLog.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkErrorLog.Location = new System.Drawing.Point(624, 267);
            this.chkErrorLog.Name = "chkErrorLog";
            this.chkErrorLog.Size = new System.Drawing.Size(158, 23);
            this.chkErrorLog.TabIndex = 10;
            this.chkErrorLog.Text = "ログファイルを作成する";
            this.chkErrorLog.UseVisualStyleBackColor = false;
            // 
            // lblAddName
            // 
            this.lblAddName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAddName.AutoSize = true;
            this.lblAddName.BackColor = System.Drawing.Color.Transparent;
            this.lblAddName.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblAddName.Location = new System.Drawing.Point(491, 59);
            this.lblAddName.Name = "lblAddName";
            this.lblAddName.Size = new System.Drawing.Size(184, 19);
            this.lblAddName.TabIndex = 125;
            this.lblAddName.Text = "_yyyyMMddHHmmss.csv";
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
            this.btnCancel.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.Image = null;
            this.btnCancel.ImageF = null;
            this.btnCancel.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnCancel.Location = new System.Drawing.Point(687, 403);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(6);
            this.btnCancel.ShadowSize = 3;
            this.btnCancel.Size = new System.Drawing.Size(100, 42);
            this.btnCancel.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnCancel.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.TabIndex = 13;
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
            this.btnSaveConfig.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.Image = null;
            this.btnSaveConfig.ImageF = null;
            this.btnSaveConfig.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSaveConfig.Location = new System.Drawing.Point(588, 403);
            this.btnSaveConfig.Margin = new System.Windows.Forms.Padding(1);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Padding = new System.Windows.Forms.Padding(6);
            this.btnSaveConfig.ShadowSize = 3;
            this.btnSaveConfig.Size = new System.Drawing.Size(100, 42);
            this.btnSaveConfig.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSaveConfig.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSaveConfig.TabIndex = 12;
            this.btnSaveConfig.TextColorD = System.Drawing.Color.DimGray;
            this.btnSaveConfig.Zoom = 1D;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // btnSelectErrorFolder
            // 
            this.btnSelectErrorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectErrorFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectErrorFolder.BorderColor = System.Drawing.Color.Red;
            this.btnSelectErrorFolder.ButtonText = "フォルダ選択";
            this.btnSelectErrorFolder.CornerR = 8;
            this.btnSelectErrorFolder.FocusColor = System.Drawing.Color.Blue;
            this.btnSelectErrorFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnSelectErrorFolder.ForeColor = System.Drawing.Color.Black;
            this.btnSelectErrorFolder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.Image = null;
            this.btnSelectErrorFolder.ImageF = null;
            this.btnSelectErrorFolder.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSelectErrorFolder.Location = new System.Drawing.Point(681, 227);
            this.btnSelectErrorFolder.Margin = new System.Windows.Forms.Padding(1);
            this.btnSelectErrorFolder.Name = "btnSelectErrorFolder";
            this.btnSelectErrorFolder.Padding = new System.Windows.Forms.Padding(6);
            this.btnSelectErrorFolder.ShadowSize = 3;
            this.btnSelectErrorFolder.Size = new System.Drawing.Size(100, 32);
            this.btnSelectErrorFolder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSelectErrorFolder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectErrorFolder.TabIndex = 8;
            this.btnSelectErrorFolder.TextColorD = System.Drawing.Color.DimGray;
            this.btnSelectErrorFolder.Zoom = 1D;
            this.btnSelectErrorFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnSelectDownloadFolder
            // 
            this.btnSelectDownloadFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDownloadFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectDownloadFolder.BorderColor = System.Drawing.Color.Red;
            this.btnSelectDownloadFolder.ButtonText = "フォルダ選択";
            this.btnSelectDownloadFolder.CornerR = 8;
            this.btnSelectDownloadFolder.FocusColor = System.Drawing.Color.Blue;
            this.btnSelectDownloadFolder.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnSelectDownloadFolder.ForeColor = System.Drawing.Color.Black;
            this.btnSelectDownloadFolder.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectDownloadFolder.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectDownloadFolder.Image = null;
            this.btnSelectDownloadFolder.ImageF = null;
            this.btnSelectDownloadFolder.ImgPos = LinkClientAgent.RoundButton.eImgPos.Center;
            this.btnSelectDownloadFolder.Location = new System.Drawing.Point(681, 15);
            this.btnSelectDownloadFolder.Margin = new System.Windows.Forms.Padding(1);
            this.btnSelectDownloadFolder.Name = "btnSelectDownloadFolder";
            this.btnSelectDownloadFolder.Padding = new System.Windows.Forms.Padding(6);
            this.btnSelectDownloadFolder.ShadowSize = 3;
            this.btnSelectDownloadFolder.Size = new System.Drawing.Size(100, 32);
            this.btnSelectDownloadFolder.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectDownloadFolder.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSelectDownloadFolder.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectDownloadFolder.TabIndex = 2;
            this.btnSelectDownloadFolder.TextColorD = System.Drawing.Color.DimGray;
            this.btnSelectDownloadFolder.Zoom = 1D;
            this.btnSelectDownloadFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // chkAddDateTime
            // 
            this.chkAddDateTime.AutoSize = true;
            this.chkAddDateTime.BackColor = System.Drawing.Color.Transparent;
            this.chkAddDateTime.Checked = true;
            this.chkAddDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAddDateTime.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.chkAddDateTime.Location = new System.Drawing.Point(185, 87);
            this.chkAddDateTime.Name = "chkAddDateTime";
            this.chkAddDateTime.Size = new System.Drawing.Size(236, 23);
            this.chkAddDateTime.TabIndex = 6;
            this.chkAddDateTime.Text = "ファイル名に年月日時分秒を付ける";
            this.chkAddDateTime.UseVisualStyleBackColor = false;
            this.chkAddDateTime.CheckedChanged += new System.EventHandler(this.chkAddDateTime_CheckedChanged);
            // 
            // frmDownTaskSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(795, 459);
            this.Controls.Add(this.chkErrorLog);
            this.Controls.Add(this.chkAddDateTime);
            this.Controls.Add(this.chkOutputItemNm);
            this.Controls.Add(this.chkUseDobleQuo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numErrorDays);
            this.Controls.Add(this.cbEncode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.txtDownloadFile);
            this.Controls.Add(this.lblDownloadFileName);
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.lblDataFormat);
            this.Controls.Add(this.lblEncode);
            this.Controls.Add(this.lblErrorDays);
            this.Controls.Add(this.lblErrorFolder);
            this.Controls.Add(this.txtErrorFolder);
            this.Controls.Add(this.btnSelectErrorFolder);
            this.Controls.Add(this.lblDownloadFolder);
            this.Controls.Add(this.txtDownloadFolder);
            this.Controls.Add(this.btnSelectDownloadFolder);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.lblAddName);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "frmDownTaskSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定(発注回答納期をダウンロード)";
            this.Load += new System.EventHandler(this.frmDownLinkConfig_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDownLinkConfig_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.numErrorDays)).EndInit();
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).EndInit();
            this.grpTimeUnit.ResumeLayout(false);
            this.grpTimeUnit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numErrorDays;
        private System.Windows.Forms.ComboBox cbEncode;
        private RoundButton btnCancel;
        private RoundButton btnSaveConfig;
        private System.Windows.Forms.TextBox txtDownloadFile;
        private System.Windows.Forms.Label lblDownloadFileName;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.Label lblEncode;
        private System.Windows.Forms.Label lblErrorDays;
        private System.Windows.Forms.Label lblErrorFolder;
        private System.Windows.Forms.TextBox txtErrorFolder;
        private RoundButton btnSelectErrorFolder;
        private System.Windows.Forms.Label lblDownloadFolder;
        private System.Windows.Forms.TextBox txtDownloadFolder;
        private RoundButton btnSelectDownloadFolder;
        private System.Windows.Forms.GroupBox grpStatus;
        private System.Windows.Forms.NumericUpDown numTime;
        private System.Windows.Forms.DateTimePicker dtTime5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtTime4;
        private System.Windows.Forms.DateTimePicker dtTime3;
        private System.Windows.Forms.DateTimePicker dtTime2;
        /// <summary>
        /// The first schedule time; it has no checkbox, so it is always part of the saved time
        /// list.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtTime1;
        private System.Windows.Forms.RadioButton rbTime;
        private System.Windows.Forms.RadioButton rbInterval;
        private System.Windows.Forms.GroupBox grpTimeUnit;
        private System.Windows.Forms.RadioButton rbMinute;
        private System.Windows.Forms.RadioButton rbHour;
        private System.Windows.Forms.CheckBox chkOutputItemNm;
        private System.Windows.Forms.CheckBox chkUseDobleQuo;
        private System.Windows.Forms.Label lblDataFormat;
        private System.Windows.Forms.CheckBox chkErrorLog;
        private System.Windows.Forms.Label lblAddName;
        private System.Windows.Forms.CheckBox chkAddDateTime;
    }
}
