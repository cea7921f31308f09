/*
 * Collects options for downloading acceptance data, asks the connection object for an access token
 * and then for the download, and reports the outcome. In manual use the download button runs
 * RequestBeforeCheck and then DownAccept, which builds a parameter dictionary from the controls
 * and shows a dialog chosen by cn.Result. When constructed with blnAuto true, Load runs
 * AutoDownloadAccept instead, which takes its output options from the "Accept" task settings,
 * records one TaskInfo in lsTask and its text in ResulMsg, and then closes the form. Each date
 * picker's Tag acts as its "date entered" flag: null shows a blank picker and leaves that bound
 * out of the request. pnlProgress visibility doubles as a busy flag that FormClosing uses to
 * refuse closing. In manual mode the quoting, header-row and encoding choices are read from
 * Down_Accept.config on load and written back on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;

namespace LinkClientAgent
{
    /// <summary>
    /// 検収情報ダウンロードフォーム
    /// </summary>
    public partial class frmDownloadAccept : Form
    {
        /// <summary>
        /// Used both as the window title set in InitializeComponent and as the job_name of the task
        /// entry written in auto mode.
        /// </summary>
        const string cJobName = "検収情報をダウンロード";
        /// <summary>
        /// Accumulates result lines across SetTaskLog calls and is reset in Load; each task's notes
        /// receive the whole accumulated text, not only the latest lines.
        /// </summary>
        StringBuilder m_ResulMsg = new StringBuilder();
        /// <summary>
        /// Collects response details for the task being run; SetTaskLog hands this builder to the
        /// task entry and starts a new one, so entries do not share a log.
        /// </summary>
        StringBuilder m_alllog = new StringBuilder();
        /// <summary>
        /// Filled only through SetTaskLog, which only the auto path calls.
        /// </summary>
        List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();
        private clsConnect cn;
        private bool m_blnAuto;
        public clsConnect Connect
        {
            get
            {
                return cn;
            }
        }
        public string ResulMsg {
            get {
                return m_ResulMsg.ToString();
            }
        }

        public List<frmTask.TaskInfo> lsTask {
            get {
                return m_lsTask;
            }
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="blnAuto">TRUE:自動実行</param>
        public frmDownloadAccept(clsConnect clsCn, bool blnAuto = false)
        {
            // Must run first, because the pickers wired up below are created here.
            InitializeComponent();
            cn = clsCn;
            m_blnAuto = blnAuto;

            //検収日入力用のイベント登録
            dteExtractionPeriodFrom.ValueChanged += dateTimePicker_ValueChanged;
            dteExtractionPeriodFrom.KeyDown += dateTimePicker_KeyDown;
            dteExtractionPeriodFrom.MouseDown += dateTimePicker_MouseDown;
            dteExtractionPeriodTo.ValueChanged += dateTimePicker_ValueChanged;
            dteExtractionPeriodTo.KeyDown += dateTimePicker_KeyDown;
            dteExtractionPeriodTo.MouseDown += dateTimePicker_MouseDown;
            // A null Tag makes setDateTimePicker show the picker blank, so both bounds start as
            // not entered.
            dteExtractionPeriodFrom.Tag = null;
            setDateTimePicker(dteExtractionPeriodFrom);
            dteExtractionPeriodTo.Tag = null;
            setDateTimePicker(dteExtractionPeriodTo);
        }

        /// <summary>
        /// ダウンロードボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            //検収情報を取得
            DownAccept();
        }

        /// <summary>
        /// リクエスト前のチェック
        /// </summary>
        /// <returns></returns>
        private bool RequestBeforeCheck()
        {
            //検収日の指定がされている場合
            if (
               dteExtractionPeriodFrom.Tag != null
            && dteExtractionPeriodTo.Tag != null
            && dteExtractionPeriodFrom.Value > dteExtractionPeriodTo.Value)
            {
                // Reached only when both pickers carry a date and From is later than To; equal
                // dates pass, and a single bound is never rejected.
                CustomMessageBox.Show(this,
                    "検収日の範囲指定が不正です。"
                    , "エラー"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error
                );
                return false;
            }

            //デバッグモードでない場合
            if (!cn.Debug)
            {
                // Outside debug mode the slip and detail fields are hidden by Load, so their check
                // is skipped.
                return true;
            }

            //発注伝票No.と発注明細No.のどちらかの入力がないエラーにする場合
            string slipNo = textBoxSlipNo.Text;
            string dNo = textBoxDNo.Text;
            // The XOR is true when exactly one field is empty: both empty or both filled pass. The
            // supplier code is not part of this check.
            if (slipNo.Equals(string.Empty) ^ dNo.Equals(string.Empty))
            {
                CustomMessageBox.Show(this,
                    "発注伝票No.と発注明細No.は、両方入力してください。"
                    , "エラー"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error
                );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates, builds the request parameters, gets a token, downloads, and shows one result
        /// dialog; the finally block hides the progress panel on every return, including a failed
        /// validation.
        /// </summary>
        private async void DownAccept()
        {
            try
            {
                //リクエスト前チェック
                if (!RequestBeforeCheck())
                {
                    return;
                }

                //入力情報の作成
                Dictionary<string, string> dic = new Dictionary<string, string>();

                // While visible, the panel also makes FormClosing cancel any close until the
                // finally block hides it.
                pnlProgress.Visible = true;
                pnlProgress.BringToFront();

                //対象区分
                dic.Add("target_kbn", rdbChangeOnly.Checked ? "1" : "0");

                // 抽出期間From
                if (dteExtractionPeriodFrom.Tag != null)
                {
                    // A bound is sent only when its Tag is set, so a blank picker adds no date key
                    // even though its Value still holds a date.
                    dic.Add("accept_date_from", dteExtractionPeriodFrom.Value.ToString("yyyy-MM-dd"));
                }

                // 抽出期間To
                if (dteExtractionPeriodTo.Tag != null)
                {
                    dic.Add("accept_date_to", dteExtractionPeriodTo.Value.ToString("yyyy-MM-dd"));
                }

                // 抽出件数
                //入力されている場合
                if (numExtractionNum.Value > 0 && !string.IsNullOrEmpty(numExtractionNum.Text) && !dic.ContainsKey("rownum"))
                {
                    // A count above zero is sent as typed. With a count of 0 and both dates
                    // entered, rownum is 99999; with 0 and one or no date, no rownum key is sent.
                    dic.Add("rownum", numExtractionNum.Text);
                }
                //期間指定されている場合
                else if (numExtractionNum.Value == 0
                      && dteExtractionPeriodFrom.Tag != null
                      && dteExtractionPeriodTo.Tag != null
                      && !dic.ContainsKey("rownum"))
                {
                    dic.Add("rownum", "99999");
                }

                // 発注伝票No.
                if (pnlDebug.Visible && !string.IsNullOrEmpty(textBoxSlipNo.Text) && !dic.ContainsKey("s_order_slip_no"))
                {
                    // The debug filters are sent only while pnlDebug is visible, which Load turns
                    // off outside debug mode.
                    dic.Add("s_order_slip_no", textBoxSlipNo.Text);
                }

                // 発注明細No.
                if (pnlDebug.Visible && !string.IsNullOrEmpty(textBoxDNo.Text) && !dic.ContainsKey("s_order_d_no"))
                {
                    dic.Add("s_order_d_no", textBoxDNo.Text);
                }

                //仕入先コード
                if (pnlDebug.Visible && !string.IsNullOrEmpty(textBoxSCd.Text) && !dic.ContainsKey("supplier_cd"))
                {
                    dic.Add("supplier_cd", textBoxSCd.Text);
                }

                // A token is requested before every download; on failure cn.ResDetail is shown and
                // nothing is downloaded.
                if (!await cn.GetAccessToken())
                {
                    using (var dlg = new frmInfoDlg("アクセストークン取得出来ませんでした。",
                                                       "アクセストークン取得失敗",
                                                       cn.ResDetail,
                                                       MessageBoxIcon.Error,
                                                       cn.Debug,
                                                       this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }
                
                // The combo index is cast straight to the encoding enum, so the item order
                // Unicode, Shift-JIS, UTF-8 has to line up with its values. Unlike the auto path,
                // no file path and a false fixed-name flag are passed.
                if (!await cn.DownloadAccept(dic, chkUseDobleQuo.Checked, chkOutputItemNm.Checked, this, (clsDownTaskSetting.encodetype)cbEncode.SelectedIndex, false, ""))
                {
                    using (var dlg = new frmInfoDlg("ダウンロード出来ませんでした。",
                                                       "ダウンロード失敗",
                                                       cn.ResDetail,
                                                       MessageBoxIcon.Error,
                                                       cn.Debug,
                                                       this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }
                // Read only after a successful call: -2 is shown as no data to save, -1 as a
                // cancelled save, and any other value as completed.
                int nRtn = cn.Result;
                if (nRtn == -2)
                {
                    using (var dlg = new frmInfoDlg("保存するデータがありませんでした。",
                                                       "ダウンロード終了",
                                                       cn.ResDetail,
                                                       MessageBoxIcon.Warning,
                                                       cn.Debug,
                                                       this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }
                else if (nRtn == -1)
                {
                    using (var dlg = new frmInfoDlg("保存をキャンセルしました。",
                                                       "ダウンロード中断",
                                                       cn.ResDetail,
                                                       MessageBoxIcon.Warning,
                                                       cn.Debug,
                                                       this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }

                using (var dlg = new frmInfoDlg("ダウンロード完了しました。",
                                                   "ダウンロード完了",
                                                   cn.ResDetail,
                                                   MessageBoxIcon.Information,
                                                   cn.Debug,
                                                   this))
                {
                    dlg.ShowDialog(this);
                    return;
                }
            }
            finally
            {
                // Hides the panel on every exit path, which lets the form close again.
                pnlProgress.Visible = false;
            }

        }

        /// <summary>
        /// 検収情報ダウンロード（自動）
        /// </summary>
        private async Task AutoDownloadAccept()
        {
            // Unlike the manual path, no date range or debug filters are sent, and quoting, header
            // row and encoding come from the task settings rather than the controls.
            try
            {
                pnlProgress.Visible = true;

                Dictionary<string, string> dic = new Dictionary<string, string>();

                // 対象区分
                dic.Add("target_kbn", rdbChangeOnly.Checked ? "1" : "0");

                // 抽出件数
                if (numExtractionNum.Value > 0)
                {
                    // Uses Value rather than Text; with 0 no rownum key is added.
                    dic.Add("rownum", numExtractionNum.Value.ToString());
                }

                //ダウンロードタスク設定情報
                clsDownTaskSetting.LoadFromXmlFile("Accept");
                // Instance is read after LoadFromXmlFile("Accept"), so the values come from that
                // file.
                var cf = clsDownTaskSetting.Instance;
                DateTime dtNow = DateTime.Now;

                //リストに登録する情報を設定
                frmTask.TaskInfo ts = new frmTask.TaskInfo();
                ts.job_name = cJobName;
                ts.run_datetime = dtNow.ToString("yyyy/MM/dd HH:mm:ss");

                //ダウンロードファイル名の作成
                string strFileName = cf.DownloadFile;
                //付加情報は今日の日付
                if (cf.DownloadFileNameType == clsDownTaskSetting.filenametype.AddDateTime)
                {
                    // With DownloadFile "accept" and AddDateTime, the name becomes
                    // accept_yyyyMMddHHmmss.csv and the log name accept_yyyyMMddHHmmss.csv.log.
                    strFileName += dtNow.ToString("_yyyyMMddHHmmss");
                }
                strFileName += ".csv";
                ts.log_file_name = strFileName + ".log";

                //ログイン
                if (!await cn.GetAccessToken())
                {
                    // The token response is written to the log only in debug mode, both on failure
                    // and on success.
                    GetResDetail(cn.Debug);
                    SetTaskLog("失敗", "アクセストークン取得失敗", cn.ErrorMsg, ref ts);
                    return;
                }
                GetResDetail(cn.Debug);

                //検収情報ダウンロード
                if (!await cn.DownloadAccept(dic, cf.UseDobleQuo, cf.OutputItemNm, this, cf.EncodeType, cf.DownloadFileNameType == clsDownTaskSetting.filenametype.NoAdd, Path.Combine(cf.DownloadFolder, strFileName)))
                {
                    // Both response details are logged here whatever the debug setting, with
                    // message and response text added only in debug mode.
                    GetResDetail();
                    GetResDetail2();
                    SetTaskLog("失敗", "検収情報ダウンロード失敗", cn.ErrorMsg, ref ts);
                    return;
                }

                GetResDetail();
                GetResDetail2();
                // -2 (no data) is recorded as a success and -1 (save cancelled) as a failure;
                // neither sets file_name.
                int nRtn = cn.Result;
                if (nRtn == -2)
                {
                    SetTaskLog("成功", "検収情報ダウンロードデータなし", string.Empty, ref ts);
                    return;
                }
                else if (nRtn == -1)
                {
                    SetTaskLog("失敗", "検収情報ダウンロードデータなし保存キャンセル", string.Empty, ref ts);
                    return;
                }

                //ログ反映
                ts.file_name = strFileName;

                // file_name is set only on this fully successful path.
                SetTaskLog("成功", "検収情報ダウンロード正常終了", string.Empty, ref ts);
            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// 終了ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, which refuses the close while the progress panel is shown.
            this.Close();
        }

        /// <summary>
        /// ロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void frmDownloadAccept_Load(object sender, EventArgs e)
        {
            //アイコン設定
            Icon = Properties.Resources.App;

            //デバッグ情報表示
            cn.DispDbugInfo(!m_blnAuto, this);

            // Starts each load with empty result text.
            m_ResulMsg = new StringBuilder();
            pnlProgress.Visible = false;
            // Filled to the whole form so that, once shown, it covers the other controls.
            pnlProgress.Dock = DockStyle.Fill;

            if (!cn.Debug)
            {
                pnlDebug.Visible = false;
                // Shrinks the window to a height of 240, cutting off the lower area that holds the
                // hidden debug panel.
                Size = new Size(Size.Width, 240);
            }

            //項目を初期化
            cbEncode.SelectedIndex = 1;

            // Index 1 (Shift-JIS) has just been set as the default; in auto mode the combo is not
            // read, since the encoding comes from the task settings.
            if (m_blnAuto)
            {
                //検収情報を取得
                await AutoDownloadAccept();
                // By now the finally in AutoDownloadAccept has hidden the progress panel, so
                // FormClosing lets this close through.
                Close();
            }
            else
            {
                //固定値を読み込む
                try
                {
                    // Any failure here, such as a missing file or unreadable XML, is swallowed and
                    // the defaults stay. An EncodeType outside 0 to 2 makes the SelectedIndex
                    // assignment throw after both checkboxes were already set, and that is
                    // swallowed too.
                    using (StreamReader sr = new StreamReader(GetSettingFullPath(), new UTF8Encoding(false)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(clsSettings));
                        clsSettings dlgStg = (clsSettings)serializer.Deserialize(sr);
                        chkUseDobleQuo.Checked = dlgStg.UseDobleQuo;
                        chkOutputItemNm.Checked = dlgStg.OutputItemNm;
                        //エンコードタイプは0=Unicode, 1=SIFT_JIS, 2=UTF-8 のいずれか
                        cbEncode.SelectedIndex = dlgStg.EncodeType;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// フォームがクローズされる時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadAccept_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (pnlProgress.Visible)
            {
                // Keeps the form open while a download is running.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// フォームがクローズされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadAccept_FormClosed(object sender, FormClosedEventArgs e)
        {
            //非自動実行の場合は固定値を書き出し
            if (!m_blnAuto)
            {
                //フォルダ無かったら作る
                tools.SafeCreateDirectory(tools.GetSettingPath());
                //固定値をファイルに書き出し
                using (StreamWriter sw = new StreamWriter(GetSettingFullPath(), false, new UTF8Encoding(false)))
                {
                    // The file is overwritten in UTF-8 without a BOM, matching the reader in Load.
                    // Only the three output options are saved, not dates, count or filters.
                    clsSettings dlgStg = new clsSettings();
                    dlgStg.UseDobleQuo = chkUseDobleQuo.Checked;
                    dlgStg.OutputItemNm = chkOutputItemNm.Checked;
                    dlgStg.EncodeType = cbEncode.SelectedIndex;
                    XmlSerializer serializer = new XmlSerializer(typeof(clsSettings));
                    serializer.Serialize(sw, dlgStg);
                }
            }
        }
        /// <summary>
        /// Appends the trimmed message, and the error only if it is not blank, then completes the
        /// task entry and adds it to the list.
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
            // Gives the next task its own builder, since the previous one now belongs to ts.
            m_alllog = new StringBuilder();
            m_lsTask.Add(ts);
        }
        /// <summary>
        /// 通信結果表示
        /// </summary>
        private void GetResDetail()
        {
            // Logs a marker line with the file name, then the status and body; the message and raw
            // response are included only in debug mode.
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
        /// 通信結果表示
        /// </summary>
        private void GetResDetail(bool blnOut)
        {
            // Lets callers log the first response only when the flag is true, as the token step
            // does with cn.Debug.
            if (blnOut)
            {
                GetResDetail();
            }
        }
        /// <summary>
        /// 通信結果表示
        /// </summary>
        private void GetResDetail2()
        {
            // Same layout as GetResDetail, but for the second response detail that the connection
            // holds.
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
        /// Static, so the settings path can be built without a form instance; the file lives in the
        /// folder given by tools.GetSettingPath.
        /// </summary>
        public static string GetSettingFullPath()
        {
            return Path.Combine(
                tools.GetSettingPath(),
                "Down_Accept.config"
                );
        }
        private void dateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the entered date: the Tag becomes null, the picker shows blank, and
            // that bound leaves the request.
            if (e.KeyData == Keys.Delete)
            {
                DateTimePicker dateTimePicker = (DateTimePicker)sender;
                dateTimePicker.Tag = null;
                setDateTimePicker(dateTimePicker);
            }
        }
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dateTimePicker = (DateTimePicker)sender;
            // Any change of value stores it in Tag, which marks the bound as entered.
            dateTimePicker.Tag = dateTimePicker.Value;
            setDateTimePicker(dateTimePicker);
        }
        private void setDateTimePicker(DateTimePicker dtp)
        {
            if (dtp.Tag == null)
            {
                dtp.Format = DateTimePickerFormat.Custom;
                // A single-space custom format shows an empty box while Value still holds a date,
                // which is why the code checks Tag rather than Value.
                dtp.CustomFormat = " ";
            }
            else
            {
                dtp.Format = DateTimePickerFormat.Long;
                // Coming from ValueChanged, Tag already equals Value, so this assignment does not
                // change the value again.
                dtp.Value = (DateTime)dtp.Tag;
            }
        }

        private void dateTimePicker_MouseDown(object sender, MouseEventArgs e)
        {
            // 年月日の隣のフィールドをクリックした場合はカレンダーのドロップダウンを開く
            DateTimePicker dateTimePicker = (DateTimePicker)sender;
            // A press whose Y lies outside 0 to the control's height sends Alt+Down to drop down
            // the calendar; SendWait returns only after the keys are processed.
            if (e.Y < 0 || e.Y > dateTimePicker.Height)
            {
                SendKeys.SendWait("%{DOWN}");
            }
        }
        /// <summary>
        /// 設定ファイル用クラス
        /// </summary>
        public class clsSettings
        {
            /// <summary>
            /// Serialized by XmlSerializer into Down_Accept.config; EncodeType holds the combo
            /// index 0 to 2, which Load assigns back unchecked.
            /// </summary>
            public Boolean UseDobleQuo { get; set; }
            public Boolean OutputItemNm { get; set; }
            public int EncodeType { get; set; }
        }

    }
}
