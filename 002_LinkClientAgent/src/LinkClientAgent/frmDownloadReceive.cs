/*
 * Builds a request for receive records, sends it through the shared connection object and reports
 * the outcome, either interactively or as an unattended job. The constructor wires the four date
 * pickers. On load the form either restores the last saved options or, in auto mode, runs the
 * whole download and closes itself. In interactive mode the download button validates the inputs,
 * fetches a token, turns the controls into a parameter dictionary and shows a dialog chosen from
 * the connection's result code. In auto mode each outcome is instead recorded as a task entry with
 * its communication log. Closing the form saves the options, but only in interactive mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace LinkClientAgent
{
    public partial class frmDownloadReceive : Form
    {
        /// <summary>
        /// Result text for the whole run; SetTaskLog only appends to it, so each task's notes hold
        /// every message logged so far.
        /// </summary>
        private StringBuilder m_ResulMsg = new StringBuilder();

        /// <summary>
        /// Exposes the connection passed to the constructor, so the caller can read its state after
        /// the form closes.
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
        /// Communication log for the task being built; SetTaskLog hands it to the task and replaces
        /// it with a fresh buffer.
        /// </summary>
        private StringBuilder m_alllog = new StringBuilder();

        /// <summary>
        /// Tasks recorded by SetTaskLog during an automatic run. The caller reads them through
        /// lsTask.
        /// </summary>
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();

        public List<frmTask.TaskInfo> lsTask
        {
            get
            {
                return m_lsTask;
            }
        }

        /// <summary>
        /// Job name written to every task entry.
        /// </summary>
        private const string cJobName = "受入情報をダウンロード";

        private clsConnect cn;
        /// <summary>
        /// True when the form runs the download unattended. This skips loading and saving the
        /// settings file and logs the results as tasks instead of showing dialogs.
        /// </summary>
        private bool m_blnAuto = false;

        public frmDownloadReceive(clsConnect clsCn, bool blnAuto = false)
        {
            InitializeComponent();

            cn = clsCn;
            m_blnAuto = blnAuto;

            // The pickers must start blank (Tag null) before Load runs, because SetParamToDic and
            // the range check treat a null Tag as "no date given".
            this.InitDtp();
        }

        #region イベント

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadReceive_Load(object sender, EventArgs e)
        {
            InitfrmDownloadReceive();
        }

        /// <summary>
        /// ダウンロードボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            DownReceive();
        }

        /// <summary>
        /// 終了ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// データ削除ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the chosen date: a null Tag makes setDateTimePicker show a blank field
            // and drops the date from the request.
            if (e.KeyData == Keys.Delete)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                dtp.Tag = null;

                this.setDateTimePicker(dtp);
            }
        }

        /// <summary>
        /// ValueChangedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;
            // The Tag holds the date the user picked. Copying Value into it marks the picker as
            // set.
            dtp.Tag = dtp.Value;
            this.setDateTimePicker(dtp);
        }

        /// <summary>
        /// MouseDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_MouseDown(object sender, MouseEventArgs e)
        {
            // A click above or below the control sends Alt+Down, which opens the drop-down
            // calendar.
            if (e.Y < 0 || e.Y > ((DateTimePicker)sender).Height)
            {
                SendKeys.SendWait("%{DOWN}");
            }
        }
        /// <summary>
        /// Closingイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadCustomer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 処理中は終了できないようにする
            if (pnlProgress.Visible)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Closedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.TerminateDownloadReceive();
        }

        #endregion

        #region 画面初期化

        /// <summary>
        /// 画面初期化
        /// </summary>
        private async void InitfrmDownloadReceive()
        {
            this.Icon = Properties.Resources.App;

            // The flag passed is true only in interactive mode.
            cn.DispDbugInfo(!m_blnAuto, this);

            m_ResulMsg = new StringBuilder();

            pnlProgress.Visible = false;
            // Filling the form lets the loading panel cover every control while it is visible.
            pnlProgress.Dock = DockStyle.Fill;


            // The debug panel's visibility also controls whether the order number fields go into
            // the request in SetParamToDic.
            if (!cn.Debug)
            {
                // 通常時はデバッグ用の項目を非表示にする
                pnlDebug.Visible = false;
                // Shrinks the window so the hidden debug area and the space below it are cut off.
                this.Size = new Size(this.Size.Width, 240);
            }

            // とりあえずの初期値
            cbEncode.SelectedIndex = 1;

            // 自動処理時
            if (m_blnAuto)
            {
                await AutoDownloadReceive();
                // Close raises FormClosed, but TerminateDownloadReceive skips saving in auto mode,
                // so the unattended run never overwrites the user's options.
                this.Close();
            }
            else
            {
                // 前回の設定値があれば読み込む
                var sts = new clsSettings();

                // Any failure here, such as a missing file or bad XML, is swallowed and the
                // defaults stay. Fields assigned before the failing line keep their loaded values.
                try
                {
                    using (var fs = new System.IO.StreamReader(GetSettingFullPath(), new UTF8Encoding(false)))
                    {
                        var xml = new XmlSerializer(typeof(clsSettings));

                        sts = (clsSettings)xml.Deserialize(fs);

                        chkUseDobleQuo.Checked = sts.UseDobleQuo;
                        chkOutputItemNm.Checked = sts.OutputItemNm;
                        // The saved value is the combo box index as stored by
                        // TerminateDownloadReceive.
                        cbEncode.SelectedIndex = sts.EncodeType;
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns false after showing an error dialog if either date range is reversed or, in
        /// debug mode, if only one order number is filled in.
        /// </summary>
        private bool RequestBeforeCheck()
        {
            var datetimepickercheckvalue =  this.CheckDatetimePickerValue();
            switch(datetimepickercheckvalue)
            {
                case EnumCheckResultValue_DateTimePicker.Ukeire:
                    CustomMessageBox.Show(this,"最終受入日の範囲指定が不正です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;  
                case EnumCheckResultValue_DateTimePicker.Syukka:
                    CustomMessageBox.Show(this, "最終出荷日の範囲指定が不正です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;  
                default:
                   break;
            }

            if (cn.Debug)
            {
                  var SlipNo = this.textBoxSlipNo.Text;
                  var DNo = this.textBoxDNo.Text;

                  // The XOR is true when exactly one field is empty. For example, "A1" with an
                  // empty detail number gives false ^ true = true, so the request is refused,
                  // while both empty or both filled passes.
                  if ( SlipNo.Equals(string.Empty) ^ DNo.Equals(string.Empty) )
                  {
                      CustomMessageBox.Show(this, "発注伝票No.と発注明細No.は、両方入力してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                      return false;  
                  }
            }

            return true;
        }

        /// <summary>
        /// ダウンロード処理
        /// </summary>
        private async void DownReceive()
        {
            try
            {
                // The early return still runs the finally block, which hides a panel that is not
                // yet visible.
                if( !RequestBeforeCheck() ) return;
            
                  var dic = new Dictionary<string, string>();

                  // The panel is shown before the first await so it covers the form while the
                  // network calls run.
                  pnlProgress.Visible = true;
                  pnlProgress.Location = new Point(0, 0);
                  pnlProgress.BringToFront();
                

                // トークン取得
                if (!(await cn.GetAccessToken()))
                {
                    using (var dlg = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }

                // Built from a fresh dictionary, so each key is added at most once per click.
                SetParamToDic(ref dic);

                // 受入情報ダウンロード
                var serverFile = string.Empty;
                // The combo box index is cast straight to the encoding enum, and the last argument
                // is false here, unlike the auto path.
                if (!(await cn.DownloadReceive(dic, chkUseDobleQuo.Checked, chkOutputItemNm.Checked, this, (clsDownTaskSetting.encodetype)cbEncode.SelectedIndex, false)))
                {
                    using (var dlg = new frmInfoDlg("ダウンロード出来ませんでした。", "ダウンロード失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }
                
                // Result codes: -2 means there was no data to save and -1 means the save dialog
                // was cancelled. Any other value falls through to the success dialog.
                switch (cn.Result)
                {
                    case -2:
                        // ファイルダウンロードするデータがなかった場合
                        using (var dlg = new frmInfoDlg("保存するデータがありませんでした。", "ダウンロード終了", cn.ResDetail, MessageBoxIcon.Warning, cn.Debug, this))
                        {
                            dlg.ShowDialog(this);
                            return;
                        }
                    case -1:
                        // ファイル保存ダイアログでキャンセルされた場合
                        using (var dlg = new frmInfoDlg("保存をキャンセルしました。", "ダウンロード中断", cn.ResDetail, MessageBoxIcon.Warning, cn.Debug, this))
                        {
                            dlg.ShowDialog(this);
                            return;
                        }
                }

                // ファイルをダウンロードして保存できた場合
                using (var dlg = new frmInfoDlg("ダウンロード完了しました。", "ダウンロード完了", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    dlg.ShowDialog(this);
                    return;
                }
            }
            finally
            {
                // Runs on every return, including the dialog branches, so the form never stays
                // covered by the loading panel.
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// 自動取込処理
        /// </summary>
        private async Task AutoDownloadReceive()
        {
            try
            {
                // The date pickers are still blank at this point, so the request holds only
                // target_kbn and no dates or row limit.
                pnlProgress.Visible = true;

                var dic = new Dictionary<string, string>();

                SetParamToDic(ref dic);

                // The download options come from the saved task settings for "Receive", not from
                // the form's controls.
                clsDownTaskSetting.LoadFromXmlFile("Receive");
                clsDownTaskSetting cf = clsDownTaskSetting.Instance;

                var dtnow = DateTime.Now;
                var ts = new frmTask.TaskInfo();

                ts.job_name = cJobName;
                ts.run_datetime = dtnow.ToString("yyyy/MM/dd HH:mm:ss");

                // 書き出しファイル（名）
                var strFileName = cf.DownloadFile;
                if (cf.DownloadFileNameType == clsDownTaskSetting.filenametype.AddDateTime)
                {
                    // With a base name of "recv", the file becomes "recv_" plus a 14-digit
                    // timestamp plus ".csv". Without AddDateTime it becomes "recv.csv". The log
                    // name appends ".log" to the whole name, such as "recv.csv.log".
                    strFileName += dtnow.ToString("_yyyyMMddHHmmss");
                }
                strFileName += ".csv";
                ts.log_file_name = strFileName + ".log";

                // トークン取得
                // ------------------------------------------------------------------
                if (!(await cn.GetAccessToken()))
                {
                    // The token response goes into the log only in debug mode. The download step
                    // below logs both responses unconditionally.
                    GetResDetail(cn.Debug);
                    SetTaskLog("失敗", "アクセストークン取得失敗", cn.ErrorMsg, ref ts);
                    return;
                }

                GetResDetail(cn.Debug);

                // 受入情報ダウンロード
                // ------------------------------------------------------------------
                if (!(await cn.DownloadReceive(dic, cf.UseDobleQuo, cf.OutputItemNm, this, cf.EncodeType, (cf.DownloadFileNameType == clsDownTaskSetting.filenametype.NoAdd) ? true : false, Path.Combine(cf.DownloadFolder, strFileName))))
                {
                    GetResDetail();
                    GetResDetail2();
                    SetTaskLog("失敗", "受入情報ダウンロード失敗", cn.ErrorMsg, ref ts);
                    return;
                }

                GetResDetail();
                GetResDetail2();

                switch (cn.Result)
                {
                    case -2:
                        SetTaskLog("成功", "受入情報ダウンロードデータなし", string.Empty, ref ts);
                        break;
                    // A cancelled save is recorded as a failure, while "no data" (-2) counts as
                    // success.
                    case -1:
                        SetTaskLog("失敗", "受入情報ダウンロードデータなし保存キャンセル", string.Empty, ref ts);
                        break;
                    default:
                        // Only a real download records the output file name on the task.
                        ts.file_name = strFileName;
                        SetTaskLog("成功", "受入情報ダウンロード正常終了", string.Empty, ref ts);
                        break;
                }

            }
            finally
            {
                pnlProgress.Visible = false;
            }

            return;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        private void TerminateDownloadReceive()
        {
            // 自動取込時は前回指定値を上書きしない
            if (!m_blnAuto)
            {
                // The settings folder is created first so that the StreamWriter can open the file.
                // The file is then overwritten, not appended.
                tools.SafeCreateDirectory(tools.GetSettingPath());
                // ファイルストリームオブジェクトを生成
                using (StreamWriter fs = new System.IO.StreamWriter(GetSettingFullPath(), false, new UTF8Encoding(false)))
                {
                    var sts = new clsSettings();
                    sts.UseDobleQuo = chkUseDobleQuo.Checked;
                    sts.OutputItemNm = chkOutputItemNm.Checked;
                    sts.EncodeType = cbEncode.SelectedIndex;

                    var xml = new XmlSerializer(typeof(clsSettings));

                    xml.Serialize(fs, sts);
                }
            }
        }

        /// <summary>
        /// Adds one task entry: it appends the message and any non-blank error to the shared result
        /// text, and copies that text into the task notes. It then gives the task the current log
        /// buffer and starts a new buffer, so the next task's log begins empty.
        /// </summary>
        private void SetTaskLog(string strResul, string strResulMsg, string strErrorMsg, ref frmTask.TaskInfo ts)
        {
            m_ResulMsg.AppendLine(strResulMsg.Trim());

            if (strErrorMsg.Trim().Trim().Length > 0)
            {
                m_ResulMsg.AppendLine(strErrorMsg.Trim());
            }

            ts.result = strResul;
            ts.notes = m_ResulMsg.ToString();

            ts.allLog = m_alllog;

            m_alllog = new StringBuilder();

            m_lsTask.Add(ts);
        }

        /// <summary>
        /// 通信ログ取得
        /// </summary>
        private void GetResDetail()
        {
            // Each block starts with a "■" line naming the response's file name. The message and
            // raw response are added only in debug mode.
            m_alllog.AppendLine("■" + cn.ResDetail.filename);
            m_alllog.AppendLine(cn.ResDetail.status);
            if (cn.Debug)
            {
                m_alllog.AppendLine(cn.ResDetail.message);
            }
            m_alllog.AppendLine(cn.ResDetail.body);
            if (cn.Debug)
            {
                m_alllog.AppendLine(cn.ResDetail.response);
            }
        }

        /// <summary>
        /// 通信ログ取得
        /// </summary>
        private void GetResDetail(bool blnOut)
        {
            // Lets the token step log its response only when blnOut is true. AutoDownloadReceive
            // passes the debug flag.
            if (blnOut)
            {
                this.GetResDetail();
            }
        }

        /// <summary>
        /// Same layout as GetResDetail but reads the connection's second response detail.
        /// </summary>
        private void GetResDetail2()
        {
            m_alllog.AppendLine("■" + cn.ResDetail2.filename);
            m_alllog.AppendLine(cn.ResDetail2.status);
            if (cn.Debug)
            {
                m_alllog.AppendLine(cn.ResDetail2.message);
            }
            m_alllog.AppendLine(cn.ResDetail2.body);
            if (cn.Debug)
            {
                m_alllog.AppendLine(cn.ResDetail2.response);
            }
        }


        /// <summary>
        /// 日付の前後関係チェック
        /// </summary>
        /// <returns></returns>
        private EnumCheckResultValue_DateTimePicker CheckDatetimePickerValue()
        {
            // A range is checked only when both ends are set, and the receive range is checked
            // before the shipment range, so at most one error is reported.
            if (dteUkeireFrom.Tag != null && this.dteUkeireTo.Tag != null && dteUkeireFrom.Value > this.dteUkeireTo.Value)
            {
                return EnumCheckResultValue_DateTimePicker.Ukeire;
            }

            if (dteSyukkaFrom.Tag != null && this.dteSyukkaTo.Tag != null && dteSyukkaFrom.Value > this.dteSyukkaTo.Value)
            {
                return EnumCheckResultValue_DateTimePicker.Syukka;
            }

            return EnumCheckResultValue_DateTimePicker.NoError;
        }

        /// <summary>
        /// パラメータ変換
        /// </summary>
        /// <param name="dic"></param>
        private void SetParamToDic(ref Dictionary<string, string> dic)
        {
            // Only pickers with a non-null Tag send a date, formatted as yyyy-MM-dd. Blank pickers
            // leave the key out.
            if (dteUkeireFrom.Tag != null)
            {
                if (!dic.ContainsKey("receive_date_from")) dic.Add("receive_date_from", dteUkeireFrom.Value.ToString("yyyy-MM-dd"));
            }

            if (dteUkeireTo.Tag != null)
            {
                if (!dic.ContainsKey("receive_date_to")) dic.Add("receive_date_to", dteUkeireTo.Value.ToString("yyyy-MM-dd"));
            }


            if (dteSyukkaFrom.Tag != null)
            {
                if (!dic.ContainsKey("shipment_date_from")) dic.Add("shipment_date_from", dteSyukkaFrom.Value.ToString("yyyy-MM-dd"));
            }

            if (dteSyukkaTo.Tag != null)
            {
                if (!dic.ContainsKey("shipment_date_to")) dic.Add("shipment_date_to", dteSyukkaTo.Value.ToString("yyyy-MM-dd"));
            }

            // The order number fields are sent only when the debug panel is shown, which
            // InitfrmDownloadReceive allows only in debug mode.
            if (this.pnlDebug.Visible == true)
            {
                if (this.textBoxSlipNo.Text != "")
                {
                    if (!dic.ContainsKey("s_order_slip_no")) dic.Add("s_order_slip_no", this.textBoxSlipNo.Text);
                }

                if (this.textBoxDNo.Text != "")
                {
                    if (!dic.ContainsKey("s_order_d_no")) dic.Add("s_order_d_no", this.textBoxDNo.Text);
                }
            }

            // 更新区分を設定
            if (this.rdbChangeOnly.Checked)
            {
                // Added without a key check. Both callers pass a newly created dictionary, so the
                // key is not yet present.
                dic.Add("target_kbn", "1");
            }
            else
            {
                dic.Add("target_kbn", "0");
            }

            // The row limit is the spinner's text when it is above zero, such as "25". If it is
            // zero and both receive dates are set, "99999" is sent. Otherwise no rownum key is
            // added. The spinner's range is 0 to 1000.
            if (numExtractionNum.Value > 0 && numExtractionNum.Text != string.Empty)
            {
                if (!dic.ContainsKey("rownum")) dic.Add("rownum", numExtractionNum.Text);
            }
            else if (numExtractionNum.Value == 0 && dteUkeireFrom.Tag != null && this.dteUkeireTo.Tag != null)
            {
                if (!dic.ContainsKey("rownum")) dic.Add("rownum", "99999");
            }

        }

        /// <summary>
        /// DateTimePickerイベント追加
        /// </summary>
        private void InitDtp()
        {
            this.SetEventDatetimePicker(this.dteUkeireFrom);
            this.SetEventDatetimePicker(this.dteUkeireTo);
            this.SetEventDatetimePicker(this.dteSyukkaFrom);
            this.SetEventDatetimePicker(this.dteSyukkaTo);

        }


        /// <summary>
        /// DateTimePickerイベント追加
        /// </summary>
        private void SetEventDatetimePicker(DateTimePicker dtp)
        {
            dtp.ValueChanged += new EventHandler(this.dateTimePicker_ValueChanged);
            dtp.KeyDown += new KeyEventHandler(this.dateTimePicker_KeyDown);
            dtp.MouseDown += new MouseEventHandler(this.dateTimePicker_MouseDown);
            // A null Tag means "no date". The event handlers are attached before the Tag is
            // cleared.
            dtp.Tag = null;
            this.setDateTimePicker(dtp);
        }

        /// <summary>
        ///  DateTimePickerの値を設定
        /// </summary>
        /// <param name="dtp">ValueChangedのイベント引数に指定したDatetimepickerオブジェクト</param>
        private void setDateTimePicker(DateTimePicker dtp)
        {
            if (dtp.Tag == null)
            {
                dtp.Format = DateTimePickerFormat.Custom;
                // A custom format of a single space makes the picker display an empty field while
                // it still holds a Value.
                dtp.CustomFormat = " ";
            }
            else
            {
                dtp.Format = DateTimePickerFormat.Long;
                // Setting Value can raise ValueChanged, which stores the same date back into the
                // Tag, so the call settles without changing anything further.
                dtp.Value = (DateTime)dtp.Tag;
            }
        }

        /// <summary>
        /// Shared by load and save so both use the same file, Down_Receive.config, in the
        /// application's settings folder.
        /// </summary>
        public static string GetSettingFullPath()
        {
            return System.IO.Path.Combine(tools.GetSettingPath(), "Down_Receive.config");
        }

        /// <summary>
        /// 設定保存用構造体
        /// </summary>
        public class clsSettings
        {
            public bool UseDobleQuo { get; set; }
            public bool OutputItemNm { get; set; }
            public int EncodeType { get; set; }
        }

        /// <summary>
        /// Result of the date range check: which range, if either, has its start after its end.
        /// </summary>
        private enum EnumCheckResultValue_DateTimePicker { NoError = 0, Ukeire = 1, Syukka = 2  }
    }
}
