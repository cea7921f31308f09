/*
 * Settings dialog for one upload job's setting file. On Load it reads the file into the static
 * clsUpTaskSetting.Instance and copies the values into the controls. Save checks the folders,
 * checks the specified times when time mode is chosen, writes the controls back into Instance and
 * saves the XML. The dialog closes with OK only if that save succeeds. The radio buttons decide
 * which inputs are enabled and the allowed interval range; the minimum is 1 minute in debug mode
 * and 10 otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// アップロードタスク設定画面
    /// (自動連携で取り込む CSV のフォルダ・ファイル名、取込済み・エラーの保存先と日数、ログ、実行時刻・間隔)
    /// </summary>
    public partial class frmUpTaskSetting : Form
    {
        #region "Enum"
        /// <summary>
        /// 送信伝票複数ROの場合の処理の対応方法 (clsUpTaskSetting.MultipleSlipAactionNew の値)
        /// </summary>
        public enum eMultipleSlipAction
        {
            /// <summary>連携を中止する</summary>
            Stop = 0,
            /// <summary>エラーのファイルを飛ばす</summary>
            SkipErrorFile = 1,
            /// <summary>エラーの行(伝票)を飛ばす</summary>
            SkipErrorRow = 2
        }
        #endregion

        #region "私有フィールド"
        private clsConnect cn;
        /// <summary>設定ファイル名(clsUpTaskSetting.UP_ORDER など)</summary>
        private string m_strSettingName;
        /// <summary>指定時刻・間隔の最小(分)</summary>
        private int m_intLinkSpanMin = 10;
        /// <summary>指定時刻</summary>
        private DateTimePicker[] m_dtTimes;
        #endregion

        /// <param name="clsCn">接続</param>
        /// <param name="strSettingName">clsUpTaskSetting.UP_ORDER, UP_RECEIVE, UP_ACCEPT</param>
        public frmUpTaskSetting(clsConnect clsCn, string strSettingName)
        {
            InitializeComponent();
            cn = clsCn;
            m_strSettingName = strSettingName;
            // The first picker has no checkbox handling on load and is always included on save, so
            // at least one time is always stored.
            m_dtTimes = new[] { dtTime1, dtTime2, dtTime3, dtTime4, dtTime5 };
            // An unknown setting name keeps the designer's title.
            switch (strSettingName)
            {
                case clsUpTaskSetting.UP_ORDER:
                    this.Text = "設定(発注書を登録(取消)する)";
                    break;
                case clsUpTaskSetting.UP_RECEIVE:
                    this.Text = "設定(受入情報を登録する)";
                    break;
                case clsUpTaskSetting.UP_ACCEPT:
                    this.Text = "設定(検収情報を登録する)";
                    break;
            }
        }

        #region "イベント"
        private void frmUpTaskSetting_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.App;
            // The minimum span follows the debug flag. It sets the lowest minute interval and is
            // passed to the time check on save.
            m_intLinkSpanMin = cn.Debug ? 1 : 10;

            // The return value is ignored, so when the file cannot be read the controls show
            // whatever Instance holds.
            clsUpTaskSetting.LoadFromXmlFile(m_strSettingName);
            clsUpTaskSetting cf = clsUpTaskSetting.Instance;
            txtLinkFolder.Text = cf.LinkFolder;
            txtUploadFile.Text = cf.UploadFile;
            txtProcessedFolder.Text = cf.ProcessedFolder;
            numProcessedFileDays.Value = cf.ProcessedFileDays;
            numProcessedDays.Value = cf.ProcessedDays;
            chkProcessedLog.Checked = cf.OutputProcessedLog;
            txtErrorFolder.Text = cf.ErrorFolder;
            numErrorDays.Value = cf.ErrorDays;
            chkErrorLog.Checked = cf.OutputErrorLog;

            // 行(伝票)を飛ばせるのは発注書のみ。受入・検収は中止するか(0)だけを見る
            if (m_strSettingName != clsUpTaskSetting.UP_ORDER)
            {
                // Removing the entry at index 2 leaves combo indices 0 and 1 equal to the enum
                // values. This is what lets the index be stored directly on save.
                cbMultipleSlip.Items.RemoveAt((int)eMultipleSlipAction.SkipErrorRow);
            }
            // A stored null defaults to SkipErrorRow (2) and is then clamped to the last entry.
            // For example, receive or accept with null gives min(2, 1) = 1, SkipErrorFile. The
            // removal above must happen before this line.
            cbMultipleSlip.SelectedIndex = Math.Min(cf.MultipleSlipAactionNew ?? (int)eMultipleSlipAction.SkipErrorRow, cbMultipleSlip.Items.Count - 1);

            rbInterval.Checked = cf.JobType == clsUpTaskSetting.jobtype.Interval;
            rbTime.Checked = !rbInterval.Checked;
            rbHour.Checked = cf.TimeUnitType == clsUpTaskSetting.timeunittype.Hour;
            rbMinute.Checked = !rbHour.Checked;
            // The range is set before Value, and the stored value is clamped because NumericUpDown
            // throws outside its range. For example, 5 minutes with a minimum of 10 shows as 10,
            // and 30 hours shows as 24.
            SetTimeRange();
            numTime.Value = Math.Max(numTime.Minimum, Math.Min(numTime.Maximum, cf.TimeInterval));
            for (int i = 0; i < m_dtTimes.Length; i++)
            {
                TimeSpan tsTime = TimeSpan.Zero;
                // A missing or unparsable entry leaves the picker's value unchanged, and for
                // pickers after the first it also leaves them unchecked.
                bool blnTime = i < cf.lsTimes.Count && TimeSpan.TryParse(cf.lsTimes[i], out tsTime);
                if (blnTime) m_dtTimes[i].Value = DateTime.Today + tsTime;
                if (i > 0) m_dtTimes[i].Checked = blnTime;
            }
            SetEnabled();
        }

        private void rbSchedule_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabled();
        }

        private void rbTimeUnit_CheckedChanged(object sender, EventArgs e)
        {
            SetTimeRange();
        }

        /// <summary>
        /// フォルダ選択ボタン処理
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            TextBox txtPath = sender == btnSelectLinkFolder ? txtLinkFolder : sender == btnSelectProcessedFolder ? txtProcessedFolder : txtErrorFolder;
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (Directory.Exists(txtPath.Text))
                {
                    dlg.SelectedPath = txtPath.Text;
                }
                dlg.ShowNewFolderButton = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 保存ボタン処理
        /// </summary>
        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            // The list holds the first picker plus any checked others, as times of day, sorted.
            // For example, 15:00 and 09:30 become 09:30 and 15:00. It is built even in interval
            // mode and is saved either way.
            List<DateTime> lsAlarmTime = m_dtTimes.Where((dt, i) => i == 0 || dt.Checked).Select(dt => DateTime.MinValue + dt.Value.TimeOfDay).OrderBy(dt => dt).ToList();
            if (!Directory.Exists(txtLinkFolder.Text))
            {
                strMsg = "取込フォルダがありません。";
            }
            else if (txtUploadFile.Text.Equals(string.Empty))
            {
                strMsg = "ファイル名が空白です。";
            }
            else if (!Directory.Exists(txtProcessedFolder.Text))
            {
                strMsg = "取込済みファイル保存先フォルダがありません。";
            }
            else if (!Directory.Exists(txtErrorFolder.Text))
            {
                strMsg = "エラーファイル保存先フォルダがありません。";
            }
            else if (new[] { txtLinkFolder.Text, txtProcessedFolder.Text, txtErrorFolder.Text }.Distinct().Count() < 3)
            {
                strMsg = "取込フォルダ・取込済みファイル保存先フォルダ・エラーファイル保存先フォルダが重複しています。";
            }
            else if (rbTime.Checked)
            {
                // The time check runs only in time mode, and any message it leaves in strMsg
                // blocks the save.
                tools.CheckSpecifiedTime(lsAlarmTime, m_intLinkSpanMin, ref strMsg);
            }
            if (strMsg.Length > 0)
            {
                CustomMessageBox.Show(this, strMsg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            clsUpTaskSetting cf = clsUpTaskSetting.Instance;
            cf.LinkFolder = txtLinkFolder.Text;
            cf.UploadFile = txtUploadFile.Text;
            cf.ProcessedFolder = txtProcessedFolder.Text;
            cf.ProcessedFileDays = (int)numProcessedFileDays.Value;
            cf.ProcessedDays = (int)numProcessedDays.Value;
            cf.OutputProcessedLog = chkProcessedLog.Checked;
            cf.ErrorFolder = txtErrorFolder.Text;
            cf.ErrorDays = (int)numErrorDays.Value;
            cf.OutputErrorLog = chkErrorLog.Checked;
            // The index is stored as the action value, which is valid because the combo order
            // matches the enum.
            cf.MultipleSlipAactionNew = cbMultipleSlip.SelectedIndex;
            cf.JobType = rbTime.Checked ? clsUpTaskSetting.jobtype.DateTime : clsUpTaskSetting.jobtype.Interval;
            cf.TimeUnitType = rbMinute.Checked ? clsUpTaskSetting.timeunittype.Minute : clsUpTaskSetting.timeunittype.Hour;
            cf.TimeInterval = (int)numTime.Value;
            // Times are saved as HH:mm strings, which IsDue parses back with TimeSpan.TryParse.
            cf.lsTimes = lsAlarmTime.Select(dt => dt.ToString("HH:mm")).ToList();
            try
            {
                clsUpTaskSetting.SaveToXmlFile(m_strSettingName);
            }
            catch (Exception ex)
            {
                // The dialog stays open after a failed save, so the caller sees no OK result.
                CustomMessageBox.Show(this, "連携設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "連携設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region "私有メソッド"
        /// <summary>
        /// 時刻指定・間隔指定の入力可否
        /// </summary>
        private void SetEnabled()
        {
            foreach (DateTimePicker dt in m_dtTimes)
            {
                dt.Enabled = rbTime.Checked;
            }
            numTime.Enabled = rbInterval.Checked;
            grpTimeUnit.Enabled = rbInterval.Checked;
        }

        /// <summary>
        /// 間隔の範囲(分:最小～12時間、時間:1～24)
        /// </summary>
        private void SetTimeRange()
        {
            // In minutes the range is the minimum span up to 720 (12 hours); in hours it is 1 to
            // 24.
            numTime.Minimum = rbHour.Checked ? 1 : m_intLinkSpanMin;
            numTime.Maximum = rbHour.Checked ? 24 : 60 * 12;
        }
        #endregion
    }
}
