/*
 * Runs a shipment-information download through the clsConnect passed in, either interactively or,
 * when blnAuto is true, as an unattended task run that closes itself afterwards. The constructor
 * hooks up the two date pickers, and Load runs InitfrmDownloadShip, which either starts
 * AutoDownloadShip or restores the saved CSV options from an XML file. A manual run goes from the
 * download button to DownShip, then RequestBeforeCheck, GetAccessToken, SetParamToDic and
 * DownloadShipments, and shows a dialog chosen by cn.Result. An automatic run records each outcome
 * as a frmTask.TaskInfo in m_lsTask, with the connection details gathered into m_alllog by
 * GetResDetail. pnlProgress.Visible serves as the busy flag that blocks closing, and each picker's
 * Tag, not its Value, tells whether a date was chosen.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace LinkClientAgent
{
    /// <summary>
    /// 出荷情報ダウンロード起動フォーム
    /// </summary>
    public partial class frmDownloadShip : Form
    {
        /// <summary>
        /// Used both as the window title (the designer sets Text from it) and as job_name in task
        /// records.
        /// </summary>
        private const string cJobName = "出荷情報をダウンロード";		// ジョブ名称定数

        /// <summary>
        /// 通信クラスへの参照を取得する
        /// </summary>
        public clsConnect Connect { get { return cn; } }
        /// <summary>
        /// ダウンロード結果メッセージを取得する
        /// </summary>
        public string ResulMsg { get { return m_ResulMsg.ToString(); } }

        /// <summary>
        /// タスク登録情報リストを取得する
        /// </summary>
        public List<frmTask.TaskInfo> lsTask { get { return m_lsTask; } }

        /// <summary>
        /// ダウンロード結果メッセージ
        /// </summary>
        private StringBuilder m_ResulMsg = new StringBuilder();

        /// <summary>
        /// ダウンロード通信ログ
        /// </summary>
        private StringBuilder m_alllog = new StringBuilder();

        /// <summary>
        /// タスク登録情報リスト
        /// </summary>
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();

        /// <summary>
        /// 通信用クラス
        /// </summary>
        private clsConnect cn;

        /// <summary>
        /// タスクによる自動実行かどうか
        /// </summary>
        private bool m_blnAuto;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="clsCn">通信クラスへの参照を取得する</param>
        /// <param name="blnAuto">タスクによる自動実行かを設定する</param>
        public frmDownloadShip(clsConnect clsCn, bool blnAuto = false)
        {
            // Must run before InitDtp, because the pickers that InitDtp wires up are created here.
            InitializeComponent();
            cn = clsCn;
            m_blnAuto = blnAuto;

            // After this both pickers have a null Tag and show blank, so by default no date filter
            // is sent.
            InitDtp();      // 日付指定用コントロールの初期化
        }

		/// <summary>
		/// フォームロードイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmDownloadShip_Load(object sender, EventArgs e)
		{
			// InitfrmDownloadShip is async void, so this handler returns at its first await and an
			// automatic run continues later on the UI thread.
			InitfrmDownloadShip();
		}

		/// <summary>
		/// ダウンロードボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDownload_Click(object sender, EventArgs e)
		{
			DownShip();
		}

		/// <summary>
		/// 終了ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExit_Click(object sender, EventArgs e)
		{
            Close();
        }
        /// <summary>
        /// Deleteキーでdatetimepickerを「なし」状態にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            // Clearing Tag before refreshing blanks the picker, and SetParamToDic then leaves out
            // that date.
            if (e.KeyData == Keys.Delete)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                dtp.Tag = null;
                setDateTimePicker(dtp);
            }
        }
        /// <summary>
        /// dateTimePicker.ValueChanged時に呼び出し処理する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;
            // Storing the chosen date in Tag marks the picker as set. setDateTimePicker then
            // writes the same value back to Value, so the value does not change.
            dtp.Tag = dtp.Value;
            setDateTimePicker(dtp);
        }

        /// <summary>
        /// dateTimePickerの範囲外でマウスが押された時にカレンダーを表示する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_MouseDown(object sender, MouseEventArgs e)
        {
            // DateTimePickerのコントロールのYの範囲外でマウスが押された時
            DateTimePicker tmpdtp = (DateTimePicker)sender;
            // Y outside 0..Height means the press landed outside the control's vertical extent.
            // Alt+Down is sent to drop the calendar open.
            if (e.Y < 0 || e.Y > tmpdtp.Height)
            {
                // ALT + DOWN
                SendKeys.SendWait("%{DOWN}");
            }
        }
		/// <summary>
		/// フォームクローズイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmDownloadShip_FormClosing(object sender, FormClosingEventArgs e)
		{
			//動作中はクローズ禁止
			if (pnlProgress.Visible)
			{
				// pnlProgress is visible only inside DownShip or AutoDownloadShip, so closing is
				// refused until their finally blocks hide it.
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// フォームクローズ後イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmDownloadShip_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Saves the checkbox and encoding choices, but only for interactive runs.
			TerminateDownloadShip();
		}

		/// <summary>
		/// フォームの初期化
		/// </summary>
		private async void InitfrmDownloadShip()
		{
			Icon = Properties.Resources.App;
			// The flag passed is true only for interactive runs.
			cn.DispDbugInfo(!m_blnAuto, this);
			m_ResulMsg = new StringBuilder();
			pnlProgress.Visible = false;
			// Fill docking lets the progress overlay cover the whole form whenever it is shown.
			pnlProgress.Dock = DockStyle.Fill;
			if (!cn.Debug)
			{
				//非デバッグの場合はデバッグ情報を隠す
				pnlDebug.Visible = false;
				// Cuts the height to 240 so the hidden debug panel's area is not left empty.
				Size = new Size(Size.Width, 240);
			}
			// Index 1 is "Shift-JIS" in the designer's list (Unicode, Shift-JIS, UTF-8), and saved
			// settings may replace it below.
			cbEncode.SelectedIndex = 1;

			if (m_blnAuto)
			{
				//自動実行の場合
				await AutoDownloadShip();
				// By now AutoDownloadShip's finally has hidden the overlay, so FormClosing lets
				// this through, and FormClosed skips saving because m_blnAuto is true.
				Close();
			}
			else
			{
				//画面表示で実行の場合前回設定呼び出し
				clsSettings clsST = new clsSettings();
				// Any exception is swallowed, including a missing file on first use or unreadable
				// XML, and the remaining controls keep their defaults.
				try
				{
					// UTF-8 without a BOM, the same encoding TerminateDownloadShip writes with.
					using (StreamReader sr = new StreamReader(GetSettingFullPath(), new UTF8Encoding(false)))
					{
						//XMLファイルから読み込み、逆シリアル化
						XmlSerializer serializer = new XmlSerializer(typeof(clsSettings));
						clsST = (clsSettings)serializer.Deserialize(sr);
						chkUseDobleQuo.Checked = clsST.UseDobleQuo;
						chkOutputItemNm.Checked = clsST.OutputItemNm;
						// The stored value is a raw list index, so it relies on the combo box
						// keeping its item order.
						cbEncode.SelectedIndex = clsST.EncodeType;
					}
				}
				catch
				{
					//ファイルがないのは正常なので何もしない
				}
			}
		}
        /// <summary>
        /// フォーム終了時に画面設定を保存する
        /// </summary>
        private void TerminateDownloadShip()
		{
			//画面表示で実行の場合状態保存
			if (!m_blnAuto)
			{
				// The directory is created first, because the StreamWriter cannot create a file in
				// a folder that does not exist.
				tools.SafeCreateDirectory(tools.GetSettingPath());
				using (StreamWriter sw = new StreamWriter(GetSettingFullPath(), false, new UTF8Encoding(false)))
				{
					//XMLファイルへ書き込み、シリアル化
					clsSettings clsST = new clsSettings();
					clsST.UseDobleQuo = chkUseDobleQuo.Checked;
					clsST.OutputItemNm = chkOutputItemNm.Checked;
                    // The same index is cast to clsDownTaskSetting.encodetype in DownShip, so the
                    // combo order and that enum's order must agree.
                    clsST.EncodeType = cbEncode.SelectedIndex;
					XmlSerializer serializer = new XmlSerializer(typeof(clsSettings));
					serializer.Serialize(sw, clsST);
				}
			}
		}
        /// <summary>
        /// One path shared by loading and saving, and public static so it can be found without a
        /// form instance.
        /// </summary>
        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "Down_Ship.config");
        }

        /// <summary>
        /// タスク登録情報作成
        /// </summary>
        /// <param name="strResul">結果</param>
        /// <param name="strResulMsg">ログメッセージ</param>
        /// <param name="strErrorMsg">エラーメッセージ</param>
        /// <param name="ts">タスク登録情報</param>
        private void SetTaskLog(string strResul, string strResulMsg, string strErrorMsg, ref frmTask.TaskInfo ts)
        {
            // m_ResulMsg is never cleared here, so ts.notes receives every message added since the
            // form loaded. The error line is added only when it is non-blank after trimming.
            m_ResulMsg.AppendLine(strResulMsg.Trim());
            if (strErrorMsg.Trim().Trim().Length > 0)
            {
                m_ResulMsg.AppendLine(strErrorMsg.Trim());
            }
            ts.result = strResul;
            ts.notes = m_ResulMsg.ToString();

            // Hands the current log builder over to this task entry and starts a fresh one, so the
            // next entry does not share it.
            ts.allLog = m_alllog;
            m_alllog = new StringBuilder();
            m_lsTask.Add(ts);
        }

        /// <summary>
        /// clsConnect.ResDetailをm_allLogに出力する
        /// </summary>
        private void GetResDetail()
        {
            // Writes a header with a ■ marker, then the status and body. The message and raw
            // response are written only when cn.Debug is set.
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
        /// clsConnect.ResDetailをデバッグ状態でm_allLogに出力する
        /// </summary>
        /// <param name="blnOut">true:デバックON/false:デバッグOFF</param>
        private void GetResDetail(bool blnOut)
        {
            // The automatic path passes cn.Debug here, so the token step's details are logged only
            // in debug mode, while the download step is always logged.
            if (blnOut)
            {
                GetResDetail();
            }
        }

        /// <summary>
        /// clsConnect.ResDetail2をm_allLogに出力する
        /// </summary>
        private void GetResDetail2()
        {
            // Same layout as GetResDetail, but it reads ResDetail2.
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
        /// DownShipで、dateTimePickerの値が適正かをチェック
        /// </summary>
        /// <returns>EnumCheckResultValue_DateTimePicker.NoError:正常 EnumCheckResultValue_DateTimePicker.Syukka:最終出荷日</returns>
        private EnumCheckResultValue_DateTimePicker CheckDatetimePickerValue()
        {
            // The range is checked only when both dates are set, so leaving either end empty is
            // accepted. For example, From the 10th and To the 1st of the same month gives Syukka.
            if (dteSyukkaFrom.Tag != null && dteSyukkaTo.Tag != null 
                && dteSyukkaFrom.Value > dteSyukkaTo.Value)
            {//最終出荷日Fromと最終出荷日To
                return EnumCheckResultValue_DateTimePicker.Syukka;
            }
            return EnumCheckResultValue_DateTimePicker.NoError;
        }

        /// <summary>
        /// DownShipで、ダウンロード時に
        /// トークンの後にリクエストの前に
        /// dataformのリクエスト値とする前に呼び出すこと
        /// </summary>
        /// <returns></returns>
        private bool RequestBeforeCheck()
        {
            // The date range is checked first, and the debug-only number check runs only after it
            // passes.
            EnumCheckResultValue_DateTimePicker ret = CheckDatetimePickerValue();//日付のチェック

            if (ret != EnumCheckResultValue_DateTimePicker.NoError)
            {
                switch (ret)
                {
                    case EnumCheckResultValue_DateTimePicker.Syukka:
                        CustomMessageBox.Show(this, "最終出荷日の範囲指定が不正です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                }
                return false;
            }

            // Outside debug mode the order numbers are not checked, since the debug panel is
            // hidden and SetParamToDic ignores them.
            if (!cn.Debug)
            {
                return true;
            }

            string SlipNo = textBoxSlipNo.Text;
            string DNo = textBoxDNo.Text;
            // XOR is true when exactly one box is empty: "A1" with "" fails, while both empty or
            // both filled pass.
            if(SlipNo.Equals(string.Empty) ^ DNo.Equals(string.Empty))
            {
                CustomMessageBox.Show(this, "発注伝票No.と発注明細No.は、両方入力してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// ダウンロードボタン押下後の処理
        /// </summary>
        private async void DownShip()
        {
            try
            {
                if (!RequestBeforeCheck()) // API仕様書に合わせない要求に対するチェック
                {
                    return;
                }

                // A fresh dictionary on every click, so SetParamToDic's unguarded Add calls cannot
                // hit an existing key.
                Dictionary<string, string> dic = new Dictionary<string, string>();

                // The overlay is shown before the first await, and the finally block hides it on
                // every return path.
                pnlProgress.Visible = true;
                pnlProgress.Location = new Point(0, 0);
                pnlProgress.BringToFront();
                // Each failure below shows a dialog with cn.ResDetail and returns, leaving the
                // finally to hide the overlay.
                if (!await cn.GetAccessToken())
                {	//アクセストークン取得
                    using (var dlg = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                    }
                    return;
                }

                SetParamToDic(ref dic);

                // Passes an empty file path and false, whereas the automatic path passes a built
                // path and the NoAdd flag.
                if (!await cn.DownloadShipments(dic, chkOutputItemNm.Checked, chkUseDobleQuo.Checked, "", (clsDownTaskSetting.encodetype)cbEncode.SelectedIndex, this, false))
                {	//ダウンロード
                    using (var dlg = new frmInfoDlg("ダウンロード出来ませんでした。", "ダウンロード失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                    }
                    return;
                }

                // -1 is reported as save cancelled and -2 as no data to save; any other value
                // falls through to the completion dialog.
                switch (cn.Result)
                {
                    case -1:
                        using (var dlg = new frmInfoDlg("保存をキャンセルしました。", "ダウンロード中断", cn.ResDetail, MessageBoxIcon.Warning, cn.Debug, this))
                        {
                            dlg.ShowDialog(this);
                        }
                        return;
                    case -2:
                        using (var dlg = new frmInfoDlg("保存するデータがありませんでした。", "ダウンロード終了", cn.ResDetail, MessageBoxIcon.Warning, cn.Debug, this))
                        {
                            dlg.ShowDialog(this);
                        }
                        return;
                }
                //完
                using (var dlg = new frmInfoDlg("ダウンロード完了しました。", "ダウンロード完了", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    dlg.ShowDialog(this);
                }
            }
            finally
            {
                // Runs even on an exception or early return, which also lets the form close again.
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// タスクによるダウンロード起動時に自動的にダウンロードを実行する
        /// </summary>
        private async Task AutoDownloadShip()
        {
            try
            {
                // In automatic mode this runs during Load, so FormClosing stays blocked until the
                // finally below.
                pnlProgress.Visible = true;
                Dictionary<string, string> dic = new Dictionary<string, string>();

                // In automatic mode the controls are still at their defaults: both dates blank,
                // change-only checked and count 0. That gives only target_kbn "2" and shipment_flg
                // "1", with no rownum.
                SetParamToDic(ref dic);

                // The "Ship" settings must be loaded before Instance is read.
                clsDownTaskSetting.LoadFromXmlFile("Ship");
                clsDownTaskSetting cf = clsDownTaskSetting.Instance;
                DateTime dtNow = DateTime.Now;
                frmTask.TaskInfo ts = new frmTask.TaskInfo();
                ts.job_name = cJobName;
                ts.run_datetime = dtNow.ToString("yyyy/MM/dd HH:mm:ss");

                // For example, DownloadFile "ship" becomes "ship_<yyyyMMddHHmmss>.csv" with
                // AddDateTime and "ship.csv" otherwise.
                string strFileName = cf.DownloadFile;
                if (cf.DownloadFileNameType == clsDownTaskSetting.filenametype.AddDateTime)
                {
                    strFileName += dtNow.ToString("_yyyyMMddHHmmss");
                }
                strFileName += ".csv";
                // The log name is the full CSV name plus ".log", so it carries the timestamp too.
                ts.log_file_name = strFileName + ".log";

                if (!await cn.GetAccessToken())
                {	//アクセストークン取得
                    // Every return path below calls SetTaskLog exactly once, so each run adds one
                    // entry to m_lsTask.
                    GetResDetail(cn.Debug);
                    SetTaskLog("失敗", "アクセストークン取得失敗", cn.ErrorMsg, ref ts);
                    return;
                }
                GetResDetail(cn.Debug);
                // The last argument is true only when the file-name type is NoAdd.
                if (!await cn.DownloadShipments(dic, cf.OutputItemNm, cf.UseDobleQuo, Path.Combine(cf.DownloadFolder, strFileName), cf.EncodeType, this, cf.DownloadFileNameType == clsDownTaskSetting.filenametype.NoAdd))
                {   // サーバから情報ダウンロード
                    GetResDetail();
                    GetResDetail2();
                    SetTaskLog("失敗", "出荷情報ダウンロード失敗", cn.ErrorMsg, ref ts);
                    return;
                }
                GetResDetail();
                GetResDetail2();
                switch (cn.Result)
                {
                    case -1:
                        // A cancelled save is recorded as failure, while "no data" (-2) is
                        // recorded as success.
                        SetTaskLog("失敗", "出荷情報ダウンロードデータなし保存キャンセル", string.Empty, ref ts);
                        return;
                    case -2:
                        SetTaskLog("成功", "出荷情報ダウンロードデータなし", string.Empty, ref ts);
                        return;
                }

                // file_name is set only on full success, so the other entries carry no output
                // file.
                ts.file_name = strFileName;
                SetTaskLog("成功", "出荷情報ダウンロード正常終了", string.Empty, ref ts);

            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }
        /// <summary>
        /// 画面の抽出条件に該当するプロパティをdicにセットする。
        /// </summary>
        /// <param name="dic">該当プロパティ</param>
        private void SetParamToDic(ref Dictionary<string, string> dic)
        {
            // The ContainsKey guards stop Add from throwing on a duplicate key; target_kbn and
            // shipment_flg below have no guard.
            if (dteSyukkaFrom.Tag != null && !dic.ContainsKey("shipment_date_from"))
            {
                // Dates are sent as yyyy-MM-dd with the time part dropped.
                dic.Add("shipment_date_from", dteSyukkaFrom.Value.ToString("yyyy-MM-dd"));
            }
            if (dteSyukkaTo.Tag != null && !dic.ContainsKey("shipment_date_to"))
            {
                dic.Add("shipment_date_to", dteSyukkaTo.Value.ToString("yyyy-MM-dd"));
            }
            // Checking pnlDebug.Visible keeps the debug-only numbers out of requests when the
            // panel is hidden.
            if (pnlDebug.Visible && !string.IsNullOrEmpty(textBoxSlipNo.Text) && !dic.ContainsKey("s_order_slip_no"))
            {
                dic.Add("s_order_slip_no", textBoxSlipNo.Text);
            }
            if (pnlDebug.Visible && !string.IsNullOrEmpty(textBoxDNo.Text) && !dic.ContainsKey("s_order_d_no"))
            {
                dic.Add("s_order_d_no", textBoxDNo.Text);
            }
            // "2" when the change-only option is selected, "0" for no-change.
            dic.Add("target_kbn", rdbChangeOnly.Checked ? "2" : "0");
            dic.Add("shipment_flg", "1");
            // A count above 0 is sent as typed, for example "50", and the designer caps it at
            // 1000. A count of 0 with both dates set sends "99999", and otherwise no rownum is
            // added.
            if(numExtractionNum.Value > 0 && !string.IsNullOrEmpty(numExtractionNum.Text) && !dic.ContainsKey("rownum"))
            {
                dic.Add("rownum", numExtractionNum.Text);
            }
            else if(numExtractionNum.Value == 0 && dteSyukkaFrom.Tag != null && dteSyukkaTo.Tag != null && !dic.ContainsKey("rownum"))
            {
                dic.Add("rownum", "99999");
            }
        }

        /// <summary>
        /// 日付指定用コントロールの初期化メソッド
        /// </summary>
        private void InitDtp()
        {
            SetEventDatetimePicker(dteSyukkaFrom);
            SetEventDatetimePicker(dteSyukkaTo);
        }
        /// <summary>
        /// DateTimePickerにイベントを割り当て
        /// </summary>
        /// <param name="dtp">イベントを割り当てる DateTimePicker</param>
        private void SetEventDatetimePicker(DateTimePicker dtp)
        {
            dtp.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
            dtp.KeyDown += new KeyEventHandler(dateTimePicker_KeyDown);
            dtp.MouseDown += new MouseEventHandler(dateTimePicker_MouseDown);
            // A null Tag makes the picker start blank.
            dtp.Tag = null;
            setDateTimePicker(dtp);
        }
        /// <summary>
        /// DateTimePickerの値設定メソッド
        /// </summary>
        /// <param name="dtp">値設定用DateTimePicker</param>
        private void setDateTimePicker(DateTimePicker dtp)
        {
            // A single-space custom format displays nothing while Value still holds a date, which
            // is why callers test Tag before reading Value.
            if (dtp.Tag == null)
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = " ";
            }
            else
            {
                dtp.Format = DateTimePickerFormat.Long;
                // Restores the date kept in Tag together with the long display format.
                dtp.Value = (DateTime)dtp.Tag;
            }
        }

        /// <summary>
        /// 画面保存設定データ
        /// </summary>
        public class clsSettings
        {
            /// <summary>
            /// クォーテーションで括る
            /// </summary>
            public bool UseDobleQuo { get; set; }
            /// <summary>
            /// 1行目に項目名を出力するか
            /// </summary>
            public bool OutputItemNm { get; set; }
            /// <summary>
            /// エンコードの種類
            /// </summary>
            public int EncodeType { get; set; }
        }

        /// <summary>
        /// CheckDatetimePickerValueで、dateTimePickerの値が適正かをチェック時の返戻値定義
        /// </summary>
        private enum EnumCheckResultValue_DateTimePicker
        {
            /// <summary>
            /// 正常終了
            /// </summary>
            NoError = 0,
            /// <summary>
            /// 最終出荷日
            /// </summary>
            Syukka = 2,
        }

        
    }
}
