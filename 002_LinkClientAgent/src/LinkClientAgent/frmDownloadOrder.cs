/*
 * Lets the user download order data as a CSV, either interactively or as an unattended task run.
 * In manual mode, the download button builds a dictionary of query arguments from the form's
 * checkboxes, status radio buttons and optional date and row filters, gets an access token and
 * calls cn.DownloadOrder, then shows a result dialog. In auto mode, the form's Load handler reads
 * the saved "Order" task settings, builds the output file name, runs the same token-then-download
 * sequence, records the outcome as a frmTask.TaskInfo in lsTask, and closes itself. pnlProgress
 * doubles as a busy flag: FormClosing refuses to close while it is visible. Manual-mode output
 * options are restored from an XML file on load and saved back on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using LinkClientAgent.Properties;

namespace LinkClientAgent
{
    /// <summary>
    /// 発注情報ダウンロード
    /// </summary>
    public partial class frmDownloadOrder : Form
    {
        /// <summary>
        /// Written to each task record as job_name in auto mode.
        /// </summary>
        private const string cJobName = "発注回答納期をダウンロード";
        private clsConnect cn;
        /// <summary>
        /// Result notes that SetTaskLog keeps adding to; it is only reset in Load, so every task
        /// record's notes hold all messages so far.
        /// </summary>
        private StringBuilder m_ResulMsg = new StringBuilder();
        /// <summary>
        /// Response log for the current task; SetTaskLog hands it to the task record and starts a
        /// new one.
        /// </summary>
        private StringBuilder m_alllog = new StringBuilder();
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();
        private bool m_blnAuto = false;
        /// <summary>
        /// Exposes the connection passed in, so the caller can read its state after the form
        /// closes.
        /// </summary>
        public clsConnect Connect
        {
            get
            {
                return cn;
            }
        }
        
        public string ResulMsg
        {
            get
            {
                return m_ResulMsg.ToString();
            }
        }

        /// <summary>
        /// Returns the live list, not a copy; in auto mode it holds one entry per run once Load has
        /// finished.
        /// </summary>
        public List<frmTask.TaskInfo> lsTask
        {
            get
            {
                return m_lsTask;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clsCn">clsConnect</param>
        public frmDownloadOrder(clsConnect clsCn, bool blnAuto = false)
        {
            // Handlers are attached after InitializeComponent because the pickers must exist
            // first.
            InitializeComponent();
            cn = clsCn;
            m_blnAuto = blnAuto;

            //発注日の抽出期間を有効化するためのイベント登録=========================
            this.dteExtractionPeriodFrom.ValueChanged += new System.EventHandler(dateTimePicker_ValueChanged);
            this.dteExtractionPeriodFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(dateTimePicker_KeyDown);
            this.dteExtractionPeriodFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dateTimePicker_MouseDown);
            this.dteExtractionPeriodTo.ValueChanged += new System.EventHandler(dateTimePicker_ValueChanged);
            this.dteExtractionPeriodTo.KeyDown += new System.Windows.Forms.KeyEventHandler(dateTimePicker_KeyDown);
            this.dteExtractionPeriodTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dateTimePicker_MouseDown);
            // A null Tag means "no date chosen"; the pickers start blank and stay blank until a
            // value is picked.
            this.dteExtractionPeriodFrom.Tag = null;
            setDateTimePicker(this.dteExtractionPeriodFrom);
            this.dteExtractionPeriodTo.Tag = null;
            setDateTimePicker(this.dteExtractionPeriodTo);
        }

        /// <summary>
        /// The date check runs only in debug mode, because the date pickers are shown only then. It
        /// rejects a From date later than To only when both dates are set.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (cn.Debug)
            {
                if((this.dteExtractionPeriodFrom.Tag != null)
                    && (this.dteExtractionPeriodTo.Tag != null)
                    && (this.dteExtractionPeriodFrom.Value > this.dteExtractionPeriodTo.Value))
                {
                    CustomMessageBox.Show(this, "発注日の範囲指定が不正です。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Not awaited, so the handler returns at once while the download continues; the
            // visible progress panel blocks closing in the meantime.
            DownloadOrder();
        }

        /// <summary>
        /// 発注情報ダウンロード処理
        /// </summary>
        /// <returns></returns>
        private async Task DownloadOrder()
        {

            try
            {
                this.pnlProgress.Visible = true;

                /* 引数種類がかなり多いため、Dictionaryを使用する */
                var args_array = new Dictionary<string, string>();
                // "1" when chkImSelect is checked; outside debug mode Load forces it checked, so
                // mode is always "1" there.
                args_array.Add("mode", this.chkImSelect.Checked ? "1" : "0");

                // With "指定なし" (rbStatusAll) selected, no status key is sent at all.
                if (rbNotOrder.Checked)
                {
                    args_array.Add("status", "0");
                }
                else if (rbOrdered.Checked)
                {
                    args_array.Add("status", "1");
                }
                else if (rbConfirmContent.Checked)
                {
                    args_array.Add("status", "2");
                }
                else if (rbCancel.Checked)
                {
                    args_array.Add("status", "3");
                }

                if (cn.Debug)
                {
                    if (this.dteExtractionPeriodFrom.Tag != null)
                    {
                        // Only dates the user actually set (non-null Tag) are sent, formatted
                        // yyyy-MM-dd.
                        args_array.Add("order_date_from",this.dteExtractionPeriodFrom.Value.ToString("yyyy-MM-dd"));
                    }

                    if (this.dteExtractionPeriodTo.Tag != null)
                    {
                        args_array.Add("order_date_to", this.dteExtractionPeriodTo.Value.ToString("yyyy-MM-dd"));
                    }

                    // A positive count is sent as is (the control caps it at 1000). A count of 0
                    // with both dates set sends 99999. A count of 0 with only one date or none
                    // sends no rownum key.
                    if (this.numExtractionNum.Value > 0)
                    {
                        args_array.Add("rownum", this.numExtractionNum.Value.ToString());
                    }
                    else if (this.numExtractionNum.Value == 0
                        && this.dteExtractionPeriodFrom.Tag != null
                        && this.dteExtractionPeriodTo.Tag != null)
                    {
                        args_array.Add("rownum", "99999");
                    }
                }

                //アクセストークン取得
                if (!await cn.GetAccessToken())
                {
                    using (frmInfoDlg f = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        f.ShowDialog(this);
                        return;
                    }
                }
                // The combo's selected position is cast straight to encodetype, so it relies on
                // the enum following the list order Unicode, Shift-JIS, UTF-8. The last two
                // arguments (false, "") are what the auto path fills with the file-name flag and
                // full output path.
                if (!await cn.DownloadOrder(args_array, chkUseDobleQuo.Checked, chkOutputItemNm.Checked, this, (clsDownTaskSetting.encodetype)this.cbEncode.SelectedIndex, false, ""))
                {
                    using (frmInfoDlg f = new frmInfoDlg("ダウンロード出来ませんでした。", "ダウンロード失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        f.ShowDialog(this);
                        return;
                    }
                }

                // -2 and -1 end early with a warning; any other value falls through to the
                // completion dialog.
                switch (cn.Result)
                {
                    case -2:
                        using (frmInfoDlg f = new frmInfoDlg("保存するデータがありませんでした。", "ダウンロード終了", cn.ResDetail, MessageBoxIcon.Warning, cn.Debug, this))
                        {
                            f.ShowDialog(this);
                            return;
                        }
                    case -1:
                        using (frmInfoDlg f = new frmInfoDlg("保存をキャンセルしました。", "ダウンロード中断", cn.ResDetail, MessageBoxIcon.Warning, cn.Debug, this))
                        {
                            f.ShowDialog(this);
                        }
                        return;
                }
                using (frmInfoDlg f = new frmInfoDlg("ダウンロード完了しました。", "ダウンロード完了", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    f.ShowDialog(this);
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns, so FormClosing stops
                // blocking once the work ends.
                this.pnlProgress.Visible = false;
            }
        }
        private async Task AutoDownloadOrder()
        {
            try
            {
                this.pnlProgress.Visible = true;

                /* 引数種類がかなり多いため、Dictionaryを使用する */
                var args_array = new Dictionary<string, string>();
                // Auto runs always send mode "1" and no status, date or row filters.
                args_array.Add("mode", "1"); //1固定

                // Loads the "Order" task settings before reading them through Instance.
                clsDownTaskSetting.LoadFromXmlFile("Order");
                clsDownTaskSetting cf = clsDownTaskSetting.Instance;

                DateTime dtRun = DateTime.Now;
                frmTask.TaskInfo ts = new frmTask.TaskInfo();
                ts.job_name = cJobName;
                ts.run_datetime = dtRun.ToString("yyyy/MM/dd HH:mm:ss");

                // For example, DownloadFile "order" with AddDateTime gives
                // "order_yyyyMMddHHmmss.csv" with the run time filled in, and a log name of
                // "order_yyyyMMddHHmmss.csv.log".
                string strFileName = cf.DownloadFile;
                if (cf.DownloadFileNameType == clsDownTaskSetting.filenametype.AddDateTime)
                {
                    strFileName += dtRun.ToString("_yyyyMMddHHmmss");
                }

                strFileName += ".csv";
                ts.log_file_name = strFileName + ".log";

                //アクセストークン取得
                if (!await cn.GetAccessToken())
                {
                    // Responses from the token request go into the log only in debug mode; the
                    // download's two responses are always logged.
                    GetResDetail(cn.Debug);
                    SetTaskLog("失敗", "アクセストークン取得失敗", cn.ErrorMsg, ref ts);
                    return;
                }

                GetResDetail(cn.Debug);

                // The flag is true when no date stamp is added to the file name. The file is
                // written under DownloadFolder using the name built above.
                if (!await cn.DownloadOrder(args_array, cf.UseDobleQuo, cf.OutputItemNm, this, cf.EncodeType, 
                    cf.DownloadFileNameType==clsDownTaskSetting.filenametype.NoAdd, Path.Combine(cf.DownloadFolder, strFileName)))
                {
                    GetResDetail();
                    GetResDetail2();
                    SetTaskLog("失敗", "発注回答納期ダウンロード失敗", cn.ErrorMsg, ref ts);
                    return;
                }
                        
                GetResDetail();
                GetResDetail2();

                switch (cn.Result)
                {
                    case -2:
                        // "No data" counts as a success for the task record; a cancelled save
                        // counts as a failure.
                        SetTaskLog("成功", "発注回答納期ダウンロードデータなし", string.Empty, ref ts);
                        return;
                    case -1:
                        SetTaskLog("失敗", "発注回答納期ダウンロードデータなし保存キャンセル", string.Empty, ref ts);
                        return;
                }

                // file_name is set only on the normal-completion path, so the other outcomes leave
                // it unset.
                ts.file_name = strFileName;
                SetTaskLog("成功", "発注回答納期ダウンロード正常終了", string.Empty, ref ts);
            }
            finally
            {
                this.pnlProgress.Visible = false;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void frmDownloadOrder_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.App;

            // The first argument is false in auto mode.
            cn.DispDbugInfo(!m_blnAuto, this);

            m_ResulMsg = new StringBuilder();
            pnlProgress.Visible = false;
            pnlProgress.Dock = DockStyle.Fill;

            // Outside debug mode, the form shrinks and hides the status and date/row filters,
            // leaving only the output options.
            if (!cn.Debug)
            {
                this.Size = new System.Drawing.Size(435, 280);
                this.grpStatus.Visible = false;
                this.chkImSelect.Visible = false;
                this.chkImSelect.Checked = true;
                this.lblExtractionPeriod.Visible = false;
                this.lblExtractionPeriod2.Visible = false;
                this.dteExtractionPeriodFrom.Visible = false;
                this.dteExtractionPeriodTo.Visible = false;
                this.lblExtractionNum.Visible = false;
                this.numExtractionNum.Visible = false;
            }

            // Index 1 is "Shift-JIS" in the combo's list; saved settings may override it in manual
            // mode.
            this.cbEncode.SelectedIndex = 1;  //デフォルトShift-JIS
            if (m_blnAuto)
            {
                // Closing works here because AutoDownloadOrder's finally block has already hidden
                // pnlProgress, which FormClosing checks.
                await AutoDownloadOrder();
                Close();
            }
            else
            {
                clsSettings cls = new clsSettings();
                //個別設定読込
                try
                {
                    // Reads UTF-8 without a BOM, the same encoding FormClosed writes.
                    using (StreamReader sr = new StreamReader(GetSettingFullPath(), new UTF8Encoding(false)))
                    {
                        var serializer = new XmlSerializer(typeof(clsSettings));
                        cls = (clsSettings)serializer.Deserialize(sr);
                        chkUseDobleQuo.Checked = cls.UseDobleQuo;
                        chkOutputItemNm.Checked = cls.OutputItemNm;
                        this.cbEncode.SelectedIndex = cls.EncodeType;
                    }
                }
                catch
                {
                    //読込なし
                }
            }
        }

        private void frmDownloadOrder_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (pnlProgress.Visible)
            {
                // Blocks closing, including by the exit button, while a download is running.
                e.Cancel = true;
            }
        }

        private void frmDownloadOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only manual runs save options; auto runs use the task settings instead.
            if (!m_blnAuto)
            {
                //個別設定保存
                tools.SafeCreateDirectory(tools.GetSettingPath());
                // Overwrites the file (append is false) with the current checkbox and encoding
                // choices.
                using (StreamWriter sw = new StreamWriter(GetSettingFullPath(), false, new UTF8Encoding(false)))
                {
                    clsSettings cls = new clsSettings();
                    cls.UseDobleQuo = chkUseDobleQuo.Checked;
                    cls.OutputItemNm = chkOutputItemNm.Checked;
                    cls.EncodeType = this.cbEncode.SelectedIndex;
                    var serializer = new XmlSerializer(typeof(clsSettings));
                    serializer.Serialize(sw, cls);
                }
            }
        }
        /// <summary>
        /// The single path shared by Load (read) and FormClosed (write).
        /// </summary>
        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "Down_Order.config");
        }

        /// <summary>
        /// Adds the message, plus the error text when it is not blank, to the running notes. It
        /// then copies the notes and the current response log into the task and appends the task to
        /// m_lsTask.
        /// </summary>
        private void SetTaskLog(string strResul, string strResulMsg, string strErrorMsg, ref frmTask.TaskInfo ts)
        {
            m_ResulMsg.AppendLine(strResulMsg.Trim());
            if (strErrorMsg.Trim().Trim().Length > 0) m_ResulMsg.AppendLine(strErrorMsg.Trim());

            ts.result = strResul;
            ts.notes = m_ResulMsg.ToString();
            ts.allLog = m_alllog;
            // A new builder is used so the next task's log does not share text with the one just
            // stored.
            m_alllog = new StringBuilder();
            m_lsTask.Add(ts);
        }

        /// <summary>
        /// Adds the last response's file name, status and body to the task log; the message and raw
        /// response are added only in debug mode.
        /// </summary>
        private void GetResDetail()
        {
            m_alllog.AppendLine("■" + cn.ResDetail.filename);
            m_alllog.AppendLine(cn.ResDetail.status);
            if (cn.Debug) m_alllog.AppendLine(cn.ResDetail.message);
            m_alllog.AppendLine(cn.ResDetail.body);
            if (cn.Debug) m_alllog.AppendLine(cn.ResDetail.response);
        }
        private void GetResDetail(bool blnOut)
        {
            if(blnOut) GetResDetail();
        }


        /// <summary>
        /// Same as GetResDetail, but for the second response detail, ResDetail2.
        /// </summary>
        private void GetResDetail2()
        {
            m_alllog.AppendLine("■" + cn.ResDetail2.filename);
            m_alllog.AppendLine(cn.ResDetail2.status);
            if (cn.Debug) m_alllog.AppendLine(cn.ResDetail2.message);
            m_alllog.AppendLine(cn.ResDetail2.body);
            if (cn.Debug) m_alllog.AppendLine(cn.ResDetail2.response);
        }

        // DateTimePickerでDeleteキーが押された場合
        private void dateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the date: Tag goes back to null and the picker shows blank.
            if (e.KeyData == Keys.Delete)
            {
                DateTimePicker tempdtp = (DateTimePicker)sender;
                tempdtp.Tag = null;
                setDateTimePicker(tempdtp);
         
            }
        }

        // DateTimePickerの値が変更されたら
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker tempdtp = (DateTimePicker)sender;
            // Storing the value in Tag marks the date as set. setDateTimePicker then assigns the
            // same value back, which does not change it, so ValueChanged is not raised again.
            tempdtp.Tag = tempdtp.Value;
            setDateTimePicker(tempdtp);

        }

        // DateTimePickerを必要に応じて表示・非表示にする
        private void setDateTimePicker(DateTimePicker dtp)
        {
            if (dtp.Tag != null)
            {
                dtp.Format = System.Windows.Forms.DateTimePickerFormat.Long;
                dtp.Value = (DateTime)dtp.Tag;
            }
            else
            {
                // A single-space custom format makes the picker look empty while it still holds a
                // value internally.
                dtp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                dtp.CustomFormat = " ";
            }
        }

        //DateTimePickerのフィールドエリア外クリック時処理
        private void dateTimePicker_MouseDown(object sender, MouseEventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;
            // A click outside the field's height sends Alt+Down, which opens the drop-down
            // calendar.
            if ((e.Y < 0) || (e.Y > dtp.Height)) SendKeys.SendWait("%{DOWN}");
        }

        /// <summary>設定保存用のクラスを定義します。</summary>
        public class clsSettings
        {
            public bool UseDobleQuo { get; set; }
            public bool OutputItemNm { get; set; }
            public int EncodeType { get; set; }
        }

    }
}
