/*
 * Shows a dialog that collects filters for the receive-history download (a last-receive date
 * range, an order slip number with its detail number, and a row limit) plus output options for
 * quoting, a header row and encoding, and hands them to the shared clsConnect. The constructor
 * wires both date pickers so that each picker's Tag holds the chosen date, or null when cleared,
 * and the validation and parameter steps read that Tag rather than Value. Pressing download runs
 * DownReceive, which validates the input, shows the progress overlay, fetches an access token,
 * builds a key/value dictionary, calls the download and then reports the outcome in a dialog. The
 * three output options are read from an XML file on load and written back to it once the form has
 * closed. Closing is refused while the overlay is visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LinkClientAgent
{
    /// <summary>
    /// 受入履歴をダウンロードウィンドウフォーム
    /// </summary>
    public partial class frmDownloadReceiveHistory : Form
    {

        #region ︎Constants

        /// <summary>
        /// Also used as the window title, which InitializeComponent assigns.
        /// </summary>
        private const string cJobName = "受入履歴をダウンロード";
        #endregion ︎Constants

        #region ︎Fields

        /// <summary>
        /// Connection supplied by the caller. Every token request, download call and result code in
        /// DownReceive goes through it, and the Connect property exposes it.
        /// </summary>
        private clsConnect cn;

        #endregion ︎Fields

        #region ︎Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clsCn"></param>
        public frmDownloadReceiveHistory(clsConnect clsCn)
        {
            // The controls must exist before InitDtp attaches handlers to the two date pickers, so
            // this call comes first.
            InitializeComponent();
            cn = clsCn;
            InitDtp();
        }

        #endregion ︎Constructors

        #region ︎Properties

        /// <summary>
        /// 接続情報取得
        /// </summary>
        public clsConnect Connect
        {
            // Returns the same instance that was passed to the constructor.
            get { return cn; }
        }

        #endregion ︎Properties

        #region ︎Methods

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadReceiveHistory_Load(object sender, EventArgs e)
        {
            InitfrmDownloadReceiveHistory();
        }

        /// <summary>
        /// ダウンロードボタンクリック
        /// </summary>
        /// <param name="sender">対象オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            DownReceive();
        }

        /// <summary>
        /// 終了ボタンクリック
        /// </summary>
        /// <param name="sender">対象オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 処理中にフォームを閉じようとした場合はキャンセル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadCustomer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DownReceive keeps the overlay visible from before the token request until its
            // finally block, so this blocks closing while a download is in flight.
            if (pnlProgress.Visible) e.Cancel = true;
        }

        /// <summary>
        /// フォームクローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after each completed close, so the output options are saved even when no
            // download was made.
            TerminateDownloadReceive();
        }

        /// <summary>
        /// フォーム起動時の初期化
        /// </summary>
        private void InitfrmDownloadReceiveHistory()
        {

            this.Icon = Properties.Resources.App;

            cn.DispDbugInfo(true, this);

            pnlProgress.Visible = false;
            // Filling the form lets the overlay cover all the inputs once DownReceive makes it
            // visible.
            pnlProgress.Dock = DockStyle.Fill;

            // Default selection, the second item, which stays in effect when no saved settings can
            // be read.
            cbEncode.SelectedIndex = 1;

            //プロジェクト内設定ファイルを開き、コントロールに各項目を反映
            clsSettings settings = new clsSettings();

            // Any failure, such as a missing or malformed file or a saved EncodeType outside the
            // three item indexes, is swallowed. Values assigned before the failing line stay
            // applied.
            try
            {
                using (StreamReader stmReader = new StreamReader(
                                                       GetSettingFullPath(),
                                                       new System.Text.UTF8Encoding(false)))
                {
                    XmlSerializer seriallizer = new XmlSerializer(typeof(clsSettings));
                    settings = (clsSettings)seriallizer.Deserialize(stmReader);
                    chkUseDobleQuo.Checked = settings.UseDobleQuo;
                    chkOutputItemNm.Checked = settings.OutputItemNm;
                    // The index is stored raw here and is later cast straight to
                    // clsDownTaskSetting.encodetype, so the combo's item order and that enum's
                    // numbering are tied together.
                    cbEncode.SelectedIndex = settings.EncodeType;
                }
            }
            catch
            {
                //初期化失敗でも、フォーム表示（ファイルの無いときなど）
            }
        }

        /// <summary>
        /// リクエスト送信の前に動作条件をチェック
        /// </summary>
        private bool RequestBeforeCheck()
        {
            // 日付
            var checkResult = CheckDatetimePickerValue();
            // Only an inverted range is an error. A picker left blank (null Tag) is not compared,
            // so a one-sided range passes this check.
            if (checkResult != EnumCheckResultValue_DateTimePicker.NoError)
            {
                if (checkResult == EnumCheckResultValue_DateTimePicker.Ukeire)
                {
                    CustomMessageBox.Show(this, "最終受入日の範囲指定が不正です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // 伝票No.と明細No.はセットで入力されているか
            var slipNo = textBoxSlipNo.Text;
            var dNo = textBoxDNo.Text;
            // XOR flags exactly one of the two being empty. Slip "A" with an empty detail gives
            // false ^ true, which is an error; both filled or both empty pass.
            if (slipNo.Equals(string.Empty) ^ dNo.Equals(string.Empty))
            {
                CustomMessageBox.Show(this, "発注伝票No.と発注明細No.は、両方入力してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // 伝票No.あるいは日付範囲は入力されているか
            if (slipNo.Equals(string.Empty) && dteUkeireFrom.Tag == null && dteUkeireTo.Tag == null)
            {
                // Reached only when slip and detail are both empty, since the previous check
                // passed. At least one date must then be set, and either date alone is enough.
                CustomMessageBox.Show(this, "受入日範囲、発注伝票No.のどちらかは値を入力してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// ダウンロードボタン押下
        /// </summary>
        private async void DownReceive()
        {
            // The finally block hides the overlay on every return path, including the validation
            // return that comes before the overlay was shown.
            try
            {
                //　リクエスト送信の前の動作条件をチェック
                if (!RequestBeforeCheck())
                {
                    return;
                }

                // ダウンロードパラメータを辞書に格納
                Dictionary<string, string> dic = new Dictionary<string, string>();

                //ロード画面表示
                pnlProgress.Visible = true;
                pnlProgress.Location = new Point(0, 0);
                // Brought to the front so it covers every input control while the request runs.
                pnlProgress.BringToFront();

                //アクセストークン取得
                if (!await cn.GetAccessToken())
                {
                    // A token is fetched before every download. On failure the dialog shows
                    // cn.ResDetail, and the method returns before any parameters are built.
                    using (frmInfoDlg frm = new frmInfoDlg("アクセストークン取得出来ませんでした。",
                                  
                                                            "アクセストークン取得失敗",
                                                            cn.ResDetail,
                                                            MessageBoxIcon.Error,
                                                            cn.Debug, this))
                    {
                        frm.ShowDialog(this);
                        return;
                    }
                }

                // 辞書にダウンロードパラメータを格納
                SetParamToDic(ref dic);

                //ダウンロード
                if (!await cn.DownloadReceiveHistory(dic,
                                                    chkUseDobleQuo.Checked,
                                                    chkOutputItemNm.Checked,
                                                    this,
                                                    (clsDownTaskSetting.encodetype)cbEncode.SelectedIndex))
                {
                    // A false result from the download call counts as failure, and the detail text
                    // again comes from cn.ResDetail.
                    using (frmInfoDlg frm = new frmInfoDlg("ダウンロード出来ませんでした。",
                                  
                                                            "ダウンロード失敗",
                                                            cn.ResDetail,
                                                            MessageBoxIcon.Error,
                                                            cn.Debug, this))
                    {
                        frm.ShowDialog(this);
                        return;
                    }
                }
                else
                {
                    // A successful call can still carry a status in cn.Result. -2 is reported as
                    // no data to save and -1 as a cancelled save, each as a warning; any other
                    // value falls through to the completion message.
                    if (cn.Result == -2)
                    {
                        // データなし
                        using (frmInfoDlg frm = new frmInfoDlg("保存するデータがありませんでした。","ダウンロード終了",
                                                                cn.ResDetail,
                                                                MessageBoxIcon.Warning,
                                                                cn.Debug, this))
                        {
                            frm.ShowDialog(this);
                            return;
                        }
                    }
                    if (cn.Result == -1)
                    {
                        //ファイル保存キャンセル
                        using (frmInfoDlg frm = new frmInfoDlg("保存をキャンセルしました。",
                                                               "ダウンロード中断",
                                                               cn.ResDetail,
                                                               MessageBoxIcon.Warning,
                                                               cn.Debug, this))
                        {
                            frm.ShowDialog(this);
                            return;
                        }
                    }
                    //　ダウンロード成功
                    using (frmInfoDlg frm = new frmInfoDlg("ダウンロード完了しました。",
                                                           "ダウンロード完了",
                                                           cn.ResDetail,
                                                           MessageBoxIcon.Information,
                                                           cn.Debug, this))
                    {
                        frm.ShowDialog(this);
                        return;
                    }
                }
            }
            finally
            {
                //ロード画面終了
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// フォームクローズ後のダウンロード画面クローズ処理
        /// </summary>
        private void TerminateDownloadReceive()
        {
            //プロジェクト設定フォルダがなければ作成
            tools.SafeCreateDirectory(tools.GetSettingPath());

            //プロジェクト内設定ファイルを保存
            using (StreamWriter stmWriter = new StreamWriter(
                                                    GetSettingFullPath(),
                                                    false,
                                                    new System.Text.UTF8Encoding(false)))
            {
                // Runs from FormClosed. The settings folder is created first if absent, and the
                // file is overwritten (append false) as UTF-8 without a byte-order mark, the same
                // encoding InitfrmDownloadReceiveHistory reads with.
                clsSettings settings = new clsSettings();
                settings.UseDobleQuo = chkUseDobleQuo.Checked;
                settings.OutputItemNm = chkOutputItemNm.Checked;
                settings.EncodeType = cbEncode.SelectedIndex;
                XmlSerializer seriallizer = new XmlSerializer(typeof(clsSettings));
                seriallizer.Serialize(stmWriter, settings);
            }
        }

        /// <summary>
        /// DeteimePickerの最大と最小が逆転していないか確認
        /// </summary>
        /// <returns></returns>
        private EnumCheckResultValue_DateTimePicker CheckDatetimePickerValue()
        {
            // 最小値が最大値を超えていないか
            if (dteUkeireFrom.Tag != null && dteUkeireTo.Tag != null &&
                dteUkeireFrom.Value > dteUkeireTo.Value)
            {
                // Both pickers must hold a date (non-null Tag) before Value is compared, because
                // Value still holds a date even while the picker shows blank.
                return EnumCheckResultValue_DateTimePicker.Ukeire;
            }

            return EnumCheckResultValue_DateTimePicker.NoError;
        }

        /// <summary>
        /// 辞書にダウンロードに必要なパラメータを格納
        /// </summary>
        /// <param name="dic"></param>
        private void SetParamToDic(ref Dictionary<string, string> dic)
        {
            //パラメータ確定
            // 受入日(From)
            if (dteUkeireFrom.Tag != null &&
                !dic.ContainsKey("receive_date_from"))
            {
                // The ContainsKey guards keep Add from throwing if the dictionary already holds
                // that key. Dates are sent in yyyy-MM-dd form.
                dic.Add("receive_date_from", dteUkeireFrom.Value.ToString("yyyy-MM-dd"));
            }
            // 受入日(To)
            if (dteUkeireTo.Tag != null &&
                !dic.ContainsKey("receive_date_to"))
            {
                dic.Add("receive_date_to", dteUkeireTo.Value.ToString("yyyy-MM-dd"));
            }
            // 発注伝票No.
            if (!string.IsNullOrEmpty(textBoxSlipNo.Text) &&
                !dic.ContainsKey("s_order_slip_no"))
            {
                // Text is sent unchanged and untrimmed, so a value of only spaces counts as
                // entered both here and in RequestBeforeCheck.
                dic.Add("s_order_slip_no", textBoxSlipNo.Text);
            }
            // 発注明細No.
            if (!string.IsNullOrEmpty(textBoxDNo.Text) &&
                !dic.ContainsKey("s_order_d_no"))
            {
                dic.Add("s_order_d_no", textBoxDNo.Text);
            }
            // 抽出件数
            if (numExtractionNum.Value > 0 &&
                !string.IsNullOrEmpty(numExtractionNum.Text) &&
                !dic.ContainsKey("rownum"))
            {
                // A positive count sends the spinner's text. The designer caps the value at 1000.
                dic.Add("rownum", numExtractionNum.Text);
            }
            else if (numExtractionNum.Value == 0 && dteUkeireFrom.Tag != null && dteUkeireTo.Tag != null && !dic.ContainsKey("rownum"))
            {
                // Zero with both dates set sends 99999. Zero with either date blank adds no rownum
                // key at all, so 0 with only a From date yields just receive_date_from.
                dic.Add("rownum", "99999");
            }
        }

        /// <summary>
        /// DatetimePickerのイベントを追加
        /// </summary>
        private void InitDtp()
        {
            // Both pickers start blank with a null Tag, so the first download needs either a
            // chosen date or a slip number.
            SetEventDatetimePicker(dteUkeireFrom);
            SetEventDatetimePicker(dteUkeireTo);
        }

        /// <summary>
        /// DatetimePickerのイベント登録
        /// </summary>
        /// <param name="dtp"></param>
        private void SetEventDatetimePicker(DateTimePicker dtp)
        {
            dtp.ValueChanged += dateTimePicker_ValueChanged;
            dtp.KeyDown += dateTimePicker_KeyDown;
            dtp.MouseDown += dateTimePicker_MouseDown;
            // Null Tag means no date chosen. ValueChanged, the Delete key and setDateTimePicker
            // keep Tag and the shown format in step.
            dtp.Tag = null;
            setDateTimePicker(dtp);
        }

        /// <summary>
        /// DateTimePickerの表示設定
        /// </summary>
        /// <param name="dtp"></param>
        private void setDateTimePicker(DateTimePicker dtp)
        {
            if (dtp.Tag == null)
            {
                dtp.Format = DateTimePickerFormat.Custom;
                // A single-space custom format makes the picker render empty while Value still
                // holds a date.
                dtp.CustomFormat = " ";
            }
            else
            {
                dtp.Format = DateTimePickerFormat.Long;
                // Restores Value from Tag so that the displayed date matches the stored one.
                dtp.Value = (DateTime)dtp.Tag;
            }
        }

        /// <summary>
        /// 入力選択情報設定ファイルパス
        /// </summary>
        /// <returns></returns>
        public static string GetSettingFullPath()
        {
            // Static, so the path can be built without a form instance. Both load and save use it.
            return Path.Combine(tools.GetSettingPath(), "Down_ReceiveHistory.config");
        }

        /// <summary>
        /// DateTimePickerでキーが押された時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a bare Delete clears the date; Shift+Delete does
            // not match.
            if (e.KeyData == Keys.Delete)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                // Deleteキー押下：日付を消去
                dtp.Tag = null;
                setDateTimePicker(dtp);
            }
        }

        /// <summary>
        /// DataTimePickerの日付が変更された時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;
            // Any value change records the new date in Tag, which marks the picker as set for
            // validation and for parameter building.
            dtp.Tag = dtp.Value;
            setDateTimePicker(dtp);
        }

        /// <summary>
        /// 入力日枠が消えた時の問題対処
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_MouseDown(object sender, MouseEventArgs e)
        {
            // A press whose Y lies above or below the control's own height sends Alt+Down through
            // SendKeys (the % prefix means Alt), which opens the drop-down calendar.
            if (e.Y < 0 || e.Y > ((DateTimePicker)sender).Height)
            {
                //　一度ツールチップだけ表示されて、フォーカスが効かないことに対する対処
                SendKeys.SendWait("%{DOWN}");
            }
        }

        /// <summary>
        /// Holds the three persisted output options. XmlSerializer needs this type public with a
        /// parameterless constructor, and EncodeType stores the combo index.
        /// </summary>
        public class clsSettings
        {
            public bool UseDobleQuo { get; set; }
            public bool OutputItemNm { get; set; }
            public int EncodeType { get; set; }
        }
        #endregion ︎Methods

        /// <summary>
        /// Result of CheckDatetimePickerValue. RequestBeforeCheck shows an error only for Ukeire.
        /// </summary>
        private enum EnumCheckResultValue_DateTimePicker
        {
            /// <summary>エラーなし</summary>
            NoError = 0,
            /// <summary>受入日の期間指定が不正</summary>
            Ukeire = 1
        }
    }
}
