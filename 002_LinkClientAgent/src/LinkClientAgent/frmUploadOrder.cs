using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading.Tasks;
using System.IO;
using System.Data;
using System.Drawing;
using System.Text;
using Newtonsoft.Json;

namespace LinkClientAgent
{
    /// <summary>
    /// 発注登録
    /// </summary>
    public class frmUploadOrder : Form
    {
        #region "プログレス表示用定義"

        /// <summary>
        /// Windowsプログレスバー指定(隠し)メッセージ
        /// </summary>
        const uint WM_USER = 0x0400;

        /// <summary>
        /// プログレスバーの状態指定
        /// </summary>
        const uint PBM_SETSTATE = (WM_USER + 16);

        /// <summary>
        /// プログレスバーの状態(通常：緑)
        /// </summary>
        const uint PBST_NORMAL = 0x0001;

        /// <summary>
        /// プログレスバーの状態(異常：赤)
        /// </summary>
        const uint PBST_ERROR = 0x0002;

        /// <summary>
        /// プログレスバーの状態(一時停止：黄)
        /// </summary>
        const uint PBST_PAUSED = 0x0003;

        /// <summary>
        /// Used only by ProgressSet, which sends PBM_SETSTATE with PBST_NORMAL, PBST_ERROR or
        /// PBST_PAUSED to recolour pbProgress. The call is skipped unless the platform is Win32NT
        /// and the bar's handle already exists.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, uint wParam, IntPtr lParam);

        #endregion

        #region "プロパティ"
        /// <summary>
        /// 取込ファイルデータ
        /// </summary>
        private List<List<string>> m_results = null;

        /// <summary>
        /// 列割当パターン設定ファイル名
        /// </summary>
        public const string PATTERN_FILE = "UpPattern_Order.config";

        /// <summary>接続クラス</summary>
        private clsConnect cn = null;
        /// <summary>
        /// 接続クラスプロパティ読取
        /// </summary>
        public clsConnect Connect
        {
            // Exposes the connection passed to the constructor. UploadPrcess calls its token and
            // upload methods and reads its Log, ResDetail, Debug and ErrorMsg, and Load reads item
            // display names from its dicOrder and dicOrderDetail.
            get { return cn; }
        }

        /// <summary>
        /// 取込項目定義
        /// </summary>
        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();

        /// <summary>保持中列マスター</summary>
        private DataTable m_dtPtn = new DataTable("Ptn");

        /// <summary>グリッドの列、行のリサイズフラグ</summary>
        private bool m_blnWidthChanging = false;

        /// <summary>ファイルダイアログ表示初期値</summary>
        private tools.FilterIndex m_intFilterIndex;

        /// <summary>メッセージ格納項目</summary>
        private string m_strMessage = string.Empty;

        /// <summary>ログ格納項目</summary>
        private StringBuilder m_sbLog = new StringBuilder();

        /// <summary>バックグランド処理用</summary>
        BackgroundWorker m_bgWorker = null;
        /// <summary>最終ステップ番号</summary>
        private int m_intLastStepNo = 0;
        /// <summary>ステップ番号</summary>
        private int m_intStepNo = 0;
        /// <summary>エラーメッセージ</summary>
        private string m_strErr = string.Empty;
        /// <summary>
        /// 処理結果格納用
        /// </summary>
        private string m_ResulMsg = string.Empty;
        /// <summary>中断フラグ</summary>
        private bool m_blnCancel = false;
        /// <summary>更新タスク</summary>
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();
        /// <summary>画面遷移フラグ</summary>
        private bool m_blnAuto;
        /// <summary>自動フォームクローズフラグ</summary>
        private bool m_blnAutoClose;
        /// <summary>すべてのログ格納用バッファ</summary>
        private StringBuilder m_alllog = new StringBuilder();
        /// <summary>子フォーム</summary>
        private frmConfig m_Cnf;
        /// <summary>処理中ファイルのハンドル格納項目</summary>
        private FileStream m_fs = null;
        /// <summary>Grid取込列のIDX</summary>
        private List<int> m_lsIdx = new List<int>();
        /// <summary>
        /// 処理結果保持プロパティ
        /// </summary>
        public string ResulMsg
        {
            // Filled by AddResulMsg during AutoLink with one line per outcome; each later line
            // starts on a new line indented by two spaces.
            get { return m_ResulMsg; }
        }
        /// <summary>
        /// 処理結果リストプロパティ
        /// </summary>
        public List<frmTask.TaskInfo> lsTask
        {
            // Returns the live list, not a copy. AutoLink adds one TaskInfo per file outcome, a
            // separate failed entry whenever moving a file afterwards fails, and a single "no
            // data" entry when no file matched.
            get { return m_lsTask; }
        }
        #endregion

        #region "画面コントロール"
        private System.ComponentModel.IContainer components = null;
        private RoundButton btnUpload;
        /// <summary>
        /// Shows the raw CSV rows, with columns named "0", "1", … by position. dgvUpload below
        /// shows one mapped row per non-blank CSV row in the same order, so the double-click
        /// handlers can use the same row index in both grids.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCsvData;
        private RoundButton btnConfig;
        /// <summary>
        /// One column per item in m_dcClm, named by ItemId. UploadPrcess reads every cell it needs
        /// from this grid by column name, so the column names must match the property names, after
        /// GetOutputItemId prefixing.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvUpload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private RoundButton btnExit;
        /// <summary>
        /// Hidden during Load, but its Text still selects the pattern rows from m_dtPtn in
        /// DispData, UploadButtonSetEnable, saveGridColumnsWidth and btnConfig_Click. The text
        /// comes from the saved setting.
        /// </summary>
        private System.Windows.Forms.ComboBox cbPattern;
        /// <summary>
        /// While this panel is visible, FormClosing refuses to close the form in interactive mode.
        /// btnUpload_Click and AutoLink show it, and the cancel button hides it once it reads
        /// "閉じる".
        /// </summary>
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.PictureBox imProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ProgressBar pbProgress;
        /// <summary>
        /// Works as both the cancel and the close button. btnCancel_Click compares ButtonText: "中止"
        /// requests cancellation, "閉じる" hides the progress panel. RunWorkerCompleted switches the
        /// text in interactive mode.
        /// </summary>
        private RoundButton btnCancel;
        private System.Windows.Forms.Label lblProgress;
        private RoundButton btnSelectFile;
        private System.Windows.Forms.TextBox txtUploadFile;
        private RoundButton btnImport;
        private System.Windows.Forms.Label lblPosCSV;
        private System.Windows.Forms.Label lblPosUpload;
        private System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// Receives each m_sbLog chunk on a progress report and the rest when the worker completes;
        /// it is cleared when an upload starts.
        /// </summary>
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Hidden at the start of each interactive upload and shown again only when that upload
        /// ends with a web, local or token error. Its click writes m_alllog to a file the user
        /// chooses.
        /// </summary>
        private RoundButton btnExportLog;
        #endregion

        #region "処理時の定数"

        /// <summary>処理名</summary>
        private const string cJobName = "発注書を登録(取消)する";

        /// <summary>
        /// 処理結果区分(詳細)
        /// </summary>
        public enum enumResultType : int
        {
            /// <summary>
            /// Negative members mean failure, and AutoLink handles each differently. AccessTokenErr
            /// ends the file loop without moving the file, and Break records the file as
            /// interrupted and ends the loop. WebErr and LocalErr move the file to the error
            /// folder. NoErr moves it to the processed folder, and Warning moves it to the error
            /// folder with a .Warning suffix.
            /// </summary>
            AccessTokenErr = -4,
            /// <summary>
            /// Returned by UploadPrcess whenever m_blnCancel is set at one of its checkpoints
            /// between steps.
            /// </summary>
            Break = -3,
            /// <summary>
            /// Returned when an API call fails in Stop or SkipErrorFile mode, or when any slip
            /// failed in SkipErrorRow mode.
            /// </summary>
            WebErr = -2,
            /// <summary>
            /// Returned for problems found before any request is sent: no rows, a bad link_kbn, a
            /// missing attachment in Stop or SkipErrorFile mode, an empty request list, or an
            /// exception caught by AutoUploadOrder.
            /// </summary>
            LocalErr = -1,
            NoErr = 0,
            /// <summary>
            /// Returned by UploadPrcess when at least one create call returned 1 and no slip was
            /// recorded as failed.
            /// </summary>
            Warning = 1
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clsCn"></param>
        /// <param name="blnAuto"></param>
        public frmUploadOrder(clsConnect clsCn, bool blnAuto = false)
        {
            InitializeComponent();
            // The constructor only stores the connection and the mode; the grids, pattern table
            // and item definitions are built in the Load handler. With blnAuto true, that handler
            // starts the unattended run.
            this.cn = clsCn;
            m_blnAuto = blnAuto;
        }
        #region "ロード・アップロード・ダウンロード"
        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void frmUploadOrder_Load(object sender, EventArgs e)
        {
            // アイコン指定
            this.Icon = Properties.Resources.App;

            // GetAllControls returns every nested control, depth first. Each one gets
            // DoubleBuffered set through reflection, so it paints through an off-screen buffer.
            foreach (Control ctl in GetAllControls(this))
            {
                EnableDoubleBuffering(ctl);
            }
            cn.DispDbugInfo(!m_blnAuto, this);

            // パターン選択を非表示にし、ファイル名欄を広げる
            cbPattern.Visible = false;
            // The text box takes the hidden combo's position and grows by the distance it moved
            // left. With the designer values, the new width is 501 − 12 + 191 = 680, so its right
            // edge stays where it was.
            txtUploadFile.Bounds = new Rectangle(cbPattern.Location.X, cbPattern.Location.Y, txtUploadFile.Bounds.Width - cbPattern.Location.X + txtUploadFile.Location.X, txtUploadFile.Bounds.Height);

            pnlProgress.Visible = false;
            // Docking to fill makes the panel cover the whole client area, over the grids and
            // buttons, whenever it is shown.
            pnlProgress.Dock = DockStyle.Fill;

            // Widens the export-log button from the designer's 71 to 104, the same size as the
            // cancel button beside it.
            btnExportLog.Size = new Size(104, 38);

            m_blnWidthChanging = false;

            // 画面情報取得
            clsUploadOrderSetting.LoadFromXmlFile();
            // フォームの表示状態を復元
            int intLeft = (this.Size.Width - clsUploadOrderSetting.Instance.FormSize.Width) / 2;
            // intLeft on the previous line and intTop here are half the difference between the
            // current size and the saved size. Moving by them keeps the form's centre in place
            // when the saved size is applied: a current width of 930 and a saved width of 1030
            // give intLeft −50.
            int intTop = (this.Size.Height - clsUploadOrderSetting.Instance.FormSize.Height) / 2;
            this.Size = clsUploadOrderSetting.Instance.FormSize;
            this.Location = new Point(this.Location.X + intLeft, this.Location.Y + intTop);

            // 列情報取得、Dictionary作成
            OrderInfoForMapping orders = new OrderInfoForMapping();
            // Rebuilt on every load. Header items are added first and detail items after them;
            // each ItemProperty gets the dictionary's count at the moment it is added, a running
            // 0-based position. DispData later lays out dgvUpload columns from Values in
            // enumeration order.
            m_dcClm = new Dictionary<string, ItemProperty>();
            foreach (PropertyInfo pi in orders.GetType().GetProperties())
            {
                // cn.dicOrder must contain every OrderInfoForMapping property name, otherwise the
                // indexer throws and Load stops here.
                m_dcClm.Add(pi.Name, new ItemProperty(pi.Name, m_dcClm.Count, cn.dicOrder[pi.Name]));
            }

            OrderDetailInfo details = new OrderDetailInfo();
            foreach (PropertyInfo pi in details.GetType().GetProperties())
            {
                // Detail properties whose names also exist on the header, such as tax_rate, get
                // the "d_" prefix. Without it, Dictionary.Add would throw on the duplicate key and
                // the two grid columns would clash.
                string strVal = GetOutputItemId(pi.Name);
                // The key uses the prefixed id, but the display name is still looked up in
                // cn.dicOrderDetail with the plain property name.
                m_dcClm.Add(strVal, new ItemProperty(strVal, m_dcClm.Count, cn.dicOrderDetail[pi.Name]));
            }

            // 保存済みファイルの列設定を取得
            tools.SetPatternColumn(m_dtPtn);
            // SetPatternColumn defines the table's columns first, so the saved XML loads into a
            // known shape. The table and the item definitions then go to tools.InitData together.
            tools.LoadXMLToDataTable(ref m_dtPtn, PATTERN_FILE);
            tools.InitData(m_dcClm, m_dtPtn);

            DataView view = new DataView(m_dtPtn);
            // ToTable(true, "PatternName") keeps one row per distinct pattern name, so each name
            // is added to the combo once however many item rows it has.
            foreach (DataRow dr in view.ToTable(true, "PatternName").Select())
            {
                cbPattern.Items.Add(dr["PatternName"]);
            }

            // Restores the last pattern name and file path saved by FormClosed; the pattern name
            // then drives every m_dtPtn lookup on this form.
            cbPattern.Text = clsUploadOrderSetting.Instance.PatternName;
            txtUploadFile.Text = clsUploadOrderSetting.Instance.UploadFile;

            // Import stays disabled until the pattern table has rows and a path is entered.
            ImportButtonSetEnable();

            // ファイルダイアログ表示初期値セット
            m_intFilterIndex = tools.FilterIndex.Auto;

            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;

            // In unattended mode the cancel button is disabled, so nothing sets m_blnCancel during
            // AutoLink.
            btnCancel.Enabled = !m_blnAuto;
            if(m_blnAuto)
            {
                // AutoLink closes the form in its finally block, so in unattended mode loading
                // always ends with the form closing, whatever the result.
                await AutoLink();
            }
            else
            {
                //子画面設定
                m_Cnf = new frmConfig(m_dcClm.Values.ToList(), m_dtPtn, cbPattern.Text, false, true);
                // The config form exists only in interactive mode; m_Cnf stays null when blnAuto
                // is set, and FormClosed disposes it only when not in auto mode. Its SaveConfig
                // event writes m_dtPtn to PATTERN_FILE and rebuilds both grids.
                m_Cnf.SaveConfig += () => { SaveConfig(); };
            }
        }

        /// <summary>
        /// 自動処理
        /// </summary>
        /// <returns></returns>
        private async Task<int> AutoLink()
        {
            // One timestamp string is taken at the start and reused as run_datetime on every task
            // this run records, so all files of one run share it.
            string strRunDt = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            try
            {
                // UI非表示化
                lblProgress.Text = string.Empty;
                // Clears the labels and shows the progress panel before any file is touched, since
                // the same panel is the only visible output in unattended mode.
                lblMessage.Text = string.Empty;
                pnlProgress.Visible = true;

                // 設定情報引用
                clsUpTaskSetting.LoadFromXmlFile("Order");
                // The settings for "Order" supply LinkFolder, UploadFile, ErrorFolder,
                // ProcessedFolder and MultipleSlipAactionNew. The shared attachment cache in
                // Decralation.dicFileEntity is reset next, so no bytes from earlier work remain.
                clsUpTaskSetting cf = clsUpTaskSetting.Instance;

                // Set to false as soon as one file enters the loop; it stays true only when the
                // list is empty, which yields a single "no data" task after the loop.
                bool blnNothing = true;

                // 添付ファイルデータ初期化
                Decralation.dicFileEntity = new Dictionary<string, byte[]>();

                //フォルダ取得、Csvファイル格納
                var di = new DirectoryInfo(cf.LinkFolder);
                // cf.UploadFile plus ".csv" is a search pattern, so wildcards in the setting can
                // match several files. Files are processed oldest LastWriteTime first, and ties
                // are ordered by name.
                FileInfo[] Files = di.GetFiles(cf.UploadFile + ".csv").OrderBy(n => n.LastWriteTime).ThenBy(n => n.Name).ToArray<FileInfo>();
                List<string> lsFile = new List<string>();
                foreach (FileInfo file in Files)
                {
                    // Checks the extension again because a GetFiles pattern ending in a
                    // three-letter extension can also match longer extensions such as ".csvx" on
                    // Windows.
                    if (file.FullName.ToLower().EndsWith(".csv")) { lsFile.Add(file.FullName); }
                }

                //連携対象ファイル全件ループ開始
                foreach (string strFile in lsFile)
                {
                    //タスク用エラーメッセージ初期化
                    string strErrorMsg = string.Empty;

                    blnNothing = false;

                    // ファイル名
                    string strFileName = Path.GetFileName(strFile);
                    // The stem of every derived name: the original name with "_yyyyMMddHHmmss"
                    // inserted before the extension. ".log", ".Processed", ".Error" or ".Warning"
                    // is appended to it, so repeated runs of the same file name do not collide in
                    // the target folders.
                    string strCsvBase = Path.GetFileNameWithoutExtension(strFile) + DateTime.Now.ToString("_yyyyMMddHHmmss") + Path.GetExtension(strFile);

                    lblProgress.Text = string.Empty;
                    // Shows which file is being read; UploadPrcess later replaces this text
                    // through m_strMessage.
                    lblMessage.Text = "【" + strFileName + "】ファイル読込中・・・";

                    // Each file starts a task with the job name, run time and original file name;
                    // the result, notes, log path and moved path are filled in by whichever branch
                    // below handles it.
                    frmTask.TaskInfo ts = new frmTask.TaskInfo();
                    ts.job_name = cJobName;
                    ts.run_datetime = strRunDt;
                    ts.file_name = strFileName;

                    // LoadData reads the path from this text box, so it must be set first.
                    // LoadData(true) then keeps the file open in m_fs, which MoveFile later
                    // receives by reference.
                    txtUploadFile.Text = strFile;
                    //取込ファイルのロードと、取込ファイルのLock
                    int intRet = LoadData(true);
                    //取込結果が不正の場合
                    if (intRet < 0)
                    {
                        // Any negative load result records a failed task. Only −4 (an empty file,
                        // no data rows, or no upload-enabled mapping) moves the file to the error
                        // folder; the other codes leave it in place. Every load failure then ends
                        // the loop, so later files wait for the next run.
                        ts.result = "失敗";
                        ts.notes = "ファイル読み込み失敗";
                        AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                        //取込対象ファイル名
                        ts.log_file_name = Path.Combine(cf.ErrorFolder, strCsvBase + ".log");
                        //ファイル移動対象フラグの初期値
                        bool blnResult = true;
                        //エラーフォルダに移動
                        if (intRet == -4)
                        {
                            //エラーフォルダファイル名設定
                            string strDestPath = Path.Combine(cf.ErrorFolder, strCsvBase + ".Error");
                            //ファイル移動を実施、失敗時はファイルのクローズ
                            blnResult = tools.MoveFile(strFile, strDestPath, ref strErrorMsg, ref m_fs);
                            // file_name and moved_file_path are replaced only when the move
                            // succeeded, so the task names the renamed .Error file; otherwise it
                            // keeps the original name.
                            if (blnResult)
                            {
                                ts.file_name = Path.GetFileName(strDestPath);
                                ts.moved_file_path = strDestPath;
                            }
                        }
                        //処理結果をタスクに反映
                        SetTaskResult(ref ts);
                        //ファイル移動に成功時は処理を終了
                        if (blnResult) { break; }

                        //エラーフォルダ移動対象がファイル移動に失敗時はタスクにその旨追加して抜ける
                        ts = new frmTask.TaskInfo();
                        // A failed move to the error folder adds a second, log-less task
                        // describing the move error before the loop ends. The first task already
                        // took the log through SetTaskResult.
                        ts.job_name = cJobName;
                        ts.run_datetime = strRunDt;
                        ts.file_name = strFileName;
                        ts.result = "失敗";
                        ts.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                        AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                        m_lsTask.Add(ts);
                        break;
                    }

                    //プログレスバー初期化、スレッド開始
                    if (m_bgWorker == null)
                    {
                        // The worker is created only on the first file that gets past loading and
                        // is started only then. Later files reuse it and only reset m_intStepNo
                        // below.
                        m_bgWorker = new BackgroundWorker();
                        m_bgWorker.DoWork += new DoWorkEventHandler(this.Upload_DoWork);
                        m_bgWorker.ProgressChanged += new ProgressChangedEventHandler(this.Upload_ProgressChanged);
                        m_bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Upload_RunWorkerCompleted);
                        m_bgWorker.WorkerReportsProgress = true;
                        m_bgWorker.WorkerSupportsCancellation = true;

                        // Ten is a starting maximum until UploadPrcess computes the real step
                        // count. The buffers and m_strErr are cleared so the worker does not stop
                        // at once on an error left from earlier.
                        m_intLastStepNo = 10;
                        m_intStepNo = 0;
                        m_strMessage = string.Empty;
                        m_sbLog = new StringBuilder();
                        m_strErr = string.Empty;
                        m_blnCancel = false;
                        txtLog.Text = string.Empty;

                        btnCancel.ButtonText = "中止";

                        pbProgress.Minimum = 0;
                        pbProgress.Maximum = m_intLastStepNo;
                        pbProgress.Value = m_intStepNo;

                        // The argument 10 comes back as e.Result from Upload_DoWork; the worker
                        // itself only polls the counters, while the upload runs on the UI thread
                        // through the awaits below.
                        m_bgWorker.RunWorkerAsync(10);
                    }

                    //WebAPI連携処理の実行
                    m_intStepNo = 0;
                    // The saved integer setting is cast to eMultipleSlipAction. It decides whether
                    // a failure aborts the file (Stop, SkipErrorFile) or only skips the failing
                    // slip (SkipErrorRow), and below, whether an error stops the whole run.
                    frmUploadOrder.enumResultType eUpRet = await AutoUploadOrder((frmUpTaskSetting.eMultipleSlipAction)cf.MultipleSlipAactionNew);
                    if (eUpRet == enumResultType.NoErr)
                    {
                        // On success both the log and the file go to ProcessedFolder, the file
                        // renamed with a .Processed suffix; file_name and moved_file_path change
                        // only if the move worked.
                        ts.result = "成功";
                        ts.notes = "発注書登録(取消)正常終了";
                        AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                        ts.log_file_name = Path.Combine(cf.ProcessedFolder, strCsvBase + ".log");
                        string strDestPath = Path.Combine(cf.ProcessedFolder, strCsvBase + ".Processed");
                        bool blnResult = tools.MoveFile(strFile, strDestPath, ref strErrorMsg, ref m_fs);
                        if(blnResult)
                        {
                            ts.file_name = Path.GetFileName(strDestPath);
                            ts.moved_file_path = strDestPath;
                        }
                        // SetTaskResult moves the log gathered for this file into the task and
                        // starts a new buffer, so a follow-up move-failure task added after it
                        // carries no log.
                        SetTaskResult(ref ts);
                        //移動に失敗した場合は文言追加（保存先フォルダに異常存在時）
                        if (!blnResult)
                        {
                            // A failed move to the processed folder is reported as a separate
                            // failed task, while the upload task itself stays "成功".
                            ts = new frmTask.TaskInfo();
                            ts.job_name = cJobName;
                            ts.run_datetime = strRunDt;
                            ts.file_name = strFileName;
                            ts.result = "失敗";
                            ts.notes = "処理済みファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                            AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                            m_lsTask.Add(ts);
                        }
                    }
                    else if (eUpRet == enumResultType.Warning)
                    {
                        // A warning still counts as success, but the file and its log go to
                        // ErrorFolder with a .Warning suffix instead of the processed folder.
                        ts.result = "成功";
                        ts.warning = "警告あり";
                        ts.notes = "発注書登録(取消)警告終了";
                        AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                        ts.log_file_name = Path.Combine(cf.ErrorFolder, strCsvBase + ".log");
                        string strDestPath = Path.Combine(cf.ErrorFolder, strCsvBase + ".Warning");
                        bool blnResult = tools.MoveFile(strFile, strDestPath, ref strErrorMsg, ref m_fs);
                        if (blnResult)
                        {
                            ts.file_name = Path.GetFileName(strDestPath);
                            ts.moved_file_path = strDestPath;
                        }
                        SetTaskResult(ref ts);
                        //移動に失敗した場合は文言追加（保存先フォルダに異常存在時）
                        if (!blnResult)
                        {
                            ts = new frmTask.TaskInfo();
                            ts.job_name = cJobName;
                            ts.run_datetime = strRunDt;
                            ts.file_name = strFileName;
                            ts.result = "失敗";
                            ts.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                            AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                            m_lsTask.Add(ts);
                        }
                    }
                    else if (eUpRet == enumResultType.AccessTokenErr)
                    {
                        // A token failure records the task and ends the loop without moving the
                        // file, so this file and any later ones stay in LinkFolder.
                        ts.result = "失敗";
                        ts.notes = "アクセストークン取得失敗";
                        AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                        ts.log_file_name = Path.Combine(cf.ErrorFolder, strCsvBase + ".log");
                        SetTaskResult(ref ts);
                        break;
                    }
                    else if (eUpRet == enumResultType.LocalErr || eUpRet == enumResultType.WebErr )
                    {
                        // Local and web errors move the file to ErrorFolder as .Error. With
                        // SkipErrorFile or SkipErrorRow the loop continues with the next file;
                        // only the Stop setting falls through to end the whole run below.
                        ts.result = "失敗";
                        ts.notes = "発注書登録(取消)失敗";
                        AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                        ts.log_file_name = Path.Combine(cf.ErrorFolder, strCsvBase + ".log");
                        //エラーフォルダファイル名設定
                        string strDestPath= Path.Combine(cf.ErrorFolder, strCsvBase + ".Error");
                        //ファイル移動を実施、失敗時はファイルのクローズ
                        bool blnResult = tools.MoveFile(strFile, strDestPath, ref strErrorMsg, ref m_fs);
                        if (blnResult)
                        {
                            ts.file_name = Path.GetFileName(strDestPath);
                            ts.moved_file_path = strDestPath;
                        }
                        SetTaskResult(ref ts);
                        //エラーフォルダ移動対象がファイル移動に失敗時はタスクにその旨追加
                        if (!blnResult)
                        {
                            ts = new frmTask.TaskInfo();
                            ts.job_name = cJobName;
                            ts.run_datetime = strRunDt;
                            ts.file_name = strFileName;
                            ts.result = "失敗";
                            ts.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                            AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                            m_lsTask.Add(ts);
                        }
                        //連携中止の際は終了
                        if (cf.MultipleSlipAactionNew != (int)frmUpTaskSetting.eMultipleSlipAction.Stop) { continue; }
                        //連携Formの結果を中止に設定
                        m_blnAutoClose = true; // 中止の結果で閉じられるように (Mono は DialogResult の設定で FormClosing を呼ぶ)
                        // Abort becomes the form's DialogResult for the caller. Returning −1 still
                        // runs the finally block, which closes m_fs and the form.
                        DialogResult = DialogResult.Abort;
                        return -1;
                    }
                    else if (eUpRet == enumResultType.Break)
                    {
                        // Break comes only from m_blnCancel; the task is recorded as "成功" with an
                        // interruption note, the file is not moved, and the loop ends.
                        ts.result = "成功";
                        ts.notes = "発注書登録(取消)中断";
                        AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                        SetTaskResult(ref ts);
                        break;
                    }
                }
                // データなしの場合はタスクにその旨を追加
                if (blnNothing)
                {
                    // Recorded only when no CSV matched; it carries no file name and no log.
                    frmTask.TaskInfo ts = new frmTask.TaskInfo();
                    ts.job_name = cJobName;
                    ts.run_datetime = strRunDt;
                    ts.result = "成功";
                    ts.notes = "発注書登録(取消)データなし";
                    AddResulMsg(ts.notes);
                    m_lsTask.Add(ts);
                }
                await Task.Delay(100);
                return 0;
            }
            catch (Exception ex)
            {
                //すべて包含Exception
                frmTask.TaskInfo ts = new frmTask.TaskInfo();
                // Any exception in the run becomes one failed task holding ex.Message; the file
                // being processed is neither moved nor retried, and −1 is returned.
                ts.job_name = cJobName;
                ts.run_datetime = strRunDt;
                ts.result = "失敗";
                ts.notes = "例外が発生しました。" + Environment.NewLine + ex.Message;
                AddResulMsg(ts.notes + " 【" + ts.file_name + " 】");
                SetTaskResult(ref ts);
                return -1;
            }
            finally 
            {
                //処理中ファイルのクローズ
                if (m_fs != null) { m_fs.Close(); }
                // Runs on every exit path: the locked file handle is closed, then m_blnAutoClose
                // lets FormClosing accept the Close call, which ends the unattended run.
                m_blnAutoClose = true;
                //処理結果画面を閉じる
                this.Close();
            }
        }

        /// <summary>
        /// Hands the current m_alllog builder itself to the task and replaces it with a new one, so
        /// each task keeps only the log text written since the previous task was recorded.
        /// </summary>
        private void SetTaskResult(ref frmTask.TaskInfo ts)
        {
            //ログ取得、バッファ初期化
            ts.allLog = m_alllog;
            m_alllog = new StringBuilder();
            //自動連携対象ファイル出力タスク作成処理
            m_lsTask.Add(ts);
        }

        /// <summary>
        /// 送信ボタン押下イベント
        /// </summary>
        private async void btnUpload_Click(object sender, EventArgs e)
        {
            // Hidden at the start of each upload, so the button only appears for the outcome of
            // the latest attempt.
            btnExportLog.Visible = false;

            //データ不備時はアップロード抑止
            if (dgvUpload.Rows.Count == 0)
            {
                // The button is normally disabled without rows, but this check also covers a grid
                // emptied by a previous successful upload.
                CustomMessageBox.Show(this, "アップロードデータがありません。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //データ不備時はアップロード抑止
            if (dgvUpload.Rows[0].Cells["link_kbn"].Value == null)
            {
                // A null link_kbn cell in the first row means the column was not assigned;
                // DispData leaves the first slot of each row null when nothing is mapped to it.
                CustomMessageBox.Show(this, "連携区分は[0,1]の値を設定してください。", "送信処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool blnErr = false;
            int intRowIndex = 0;
            // Stops at the first row whose link_kbn is neither "0" nor "1". Convert.ToString turns
            // a null cell into "", which also fails. intRowIndex is then that row's 1-based
            // number: a bad value in the third row gives "3件目".
            foreach (DataGridViewRow dgr in dgvUpload.Rows)
            {
                intRowIndex++;
                string strRegType = Convert.ToString(dgr.Cells["link_kbn"].Value);
                if (!strRegType.Equals("0") && !strRegType.Equals("1")) { blnErr = true; }
                if (blnErr) break;
            }
            if (blnErr)
            {
                string strMsgForRow = intRowIndex.ToString() + "件目" + Environment.NewLine + "連携区分は[0,1]の値を設定してください。";
                CustomMessageBox.Show(this, strMsgForRow, "送信処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Once shown, the panel blocks closing through FormClosing until the user presses the
            // cancel button after it turns into "閉じる".
            pnlProgress.Visible = true;

            // Writes the start entry to the error log, matching the end entries that
            // RunWorkerCompleted writes.
            clsErrlog.WriteLog("処理を開始しました。", "発注データアップロード", false);

            //プログレスバー初期化、スレッド開始
            if (m_bgWorker == null)
            {
                // Created on the first upload and reused afterwards; all three handlers are
                // attached only here, so they fire once per event.
                m_bgWorker = new BackgroundWorker();
                m_bgWorker.DoWork += new DoWorkEventHandler(this.Upload_DoWork);
                m_bgWorker.ProgressChanged += new ProgressChangedEventHandler(this.Upload_ProgressChanged);
                m_bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Upload_RunWorkerCompleted);
                m_bgWorker.WorkerReportsProgress = true;
                m_bgWorker.WorkerSupportsCancellation = true;
            }

            // A worker still polling from a previous upload makes this click end here, with the
            // panel already shown.
            if (m_bgWorker.IsBusy)
            {
                return;
            }

            // Resets the shared counters and buffers before starting; m_intLastStepNo is replaced
            // by UploadPrcess once it knows how many requests there are, and ProgressChanged picks
            // up the new maximum.
            m_intLastStepNo = 10;
            m_intStepNo = 0;
            m_strMessage = string.Empty;
            m_sbLog = new StringBuilder();
            m_strErr = string.Empty;
            m_blnCancel = false;
            txtLog.Text = string.Empty;

            // Restores "中止" because RunWorkerCompleted leaves the button reading "閉じる" after the
            // previous upload.
            btnCancel.ButtonText = "中止";

            pbProgress.Minimum = 0;
            pbProgress.Maximum = m_intLastStepNo;
            pbProgress.Value = m_intStepNo;

            // The worker only polls: it reports m_intStepNo every 100 ms while UploadPrcess,
            // awaited below, advances it on the UI thread.
            m_bgWorker.RunWorkerAsync(10);

            // ここでアップロード
            enumResultType eRetRtype = await UploadPrcess(frmUpTaskSetting.eMultipleSlipAction.Stop);
            // Interactive uploads always use Stop, so the first failed API call ends the upload.
            // After NoErr the grids have already been cleared, and the upload button is disabled
            // until new data is loaded. Warning and Break leave the buttons as they are.
            if (eRetRtype == enumResultType.NoErr)
            {
                //正常終了したらアップロードボタンを無効にする
                btnUpload.Enabled = false;
            }
            else if (eRetRtype == enumResultType.WebErr || eRetRtype == enumResultType.LocalErr || eRetRtype == enumResultType.AccessTokenErr)
            {
                //エラーが発生した場合はログ出力ボタンを表示する
                btnExportLog.Visible = true;
            }
        }

        /// <summary>
        /// 自動WebAPI連携処理
        /// </summary>
        /// <returns></returns>
        private async Task<enumResultType> AutoUploadOrder(frmUpTaskSetting.eMultipleSlipAction eErrStop)
        {
            // Applies the same checks as btnUpload_Click but writes to m_alllog instead of showing
            // dialogs. Every failure, including any exception thrown inside UploadPrcess, comes
            // back as LocalErr, which AutoLink moves to the error folder.
            try
            {
                //データ不備時はアップロード抑止
                if (dgvUpload.Rows.Count == 0)
                {
                    m_alllog.AppendLine("更新データがありません");
                    return enumResultType.LocalErr;
                }
                //データ不備時はアップロード抑止
                if (dgvUpload.Rows[0].Cells["link_kbn"].Value == null)
                {
                    m_alllog.AppendLine("連携区分が未割り当てです");
                    return enumResultType.LocalErr;
                }
                bool blnErr = false;
                int intRowIndex = 0;
                foreach (DataGridViewRow dgr in dgvUpload.Rows)
                {
                    intRowIndex++;
                    string strRegType = Convert.ToString(dgr.Cells["link_kbn"].Value);
                    if (!strRegType.Equals("0") && !strRegType.Equals("1")) { blnErr = true; }
                    if (blnErr) break;
                }
                if (blnErr)
                {
                    // Same 1-based row number as the interactive check, written on one line with a
                    // full-width space instead of a line break.
                    string strMsgForRow = intRowIndex.ToString() + "件目　連携区分は[0,1]の値を設定してください。";
                    m_alllog.AppendLine(strMsgForRow);
                    return enumResultType.LocalErr;
                }

                clsErrlog.WriteLog("処理を開始しました。", "発注データアップロード", false);
                // ここでアップロード
                return await UploadPrcess(eErrStop);
            }
            catch (Exception ex)
            {
                m_alllog.AppendLine("AutoUploadOrder:例外エラー。" + Environment.NewLine + ex.Message);
                return enumResultType.LocalErr;
            }
        }

        /// <summary>
        /// バックグラウンド処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Upload_DoWork(object sender, DoWorkEventArgs e)
        {
            // Comes back unchanged as e.Result when the loop ends normally; the loop itself never
            // reads it.
            int intArg = (int)e.Argument;

            // Polls every 100 ms until the step counter reaches the maximum. UploadPrcess may
            // raise the maximum after this starts, which keeps the loop running longer.
            while (m_intLastStepNo > m_intStepNo)
            {
                // Set by CancelAsync in btnCancel_Click; ending with e.Cancel makes
                // RunWorkerCompleted report a user cancel, unless m_strErr is also set.
                if (m_bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // A non-empty m_strErr, set by UploadPrcess on failure, also ends the worker as
                // cancelled, and RunWorkerCompleted then shows it as an error instead of a cancel.
                if (m_strErr != null && !m_strErr.Equals(string.Empty))
                {
                    e.Cancel = true;
                    return;
                }
                // Passes the step number, not a percentage; ProgressChanged treats it as a count
                // against pbProgress.Maximum.
                m_bgWorker.ReportProgress(m_intStepNo);

                System.Threading.Thread.Sleep(100);
            }

            // One last report after the loop, so the bar and label show the final step before
            // completion.
            if (m_intLastStepNo <= m_intStepNo)
            {
                m_bgWorker.ReportProgress(m_intStepNo);
            }

            e.Result = intArg;
        }

        /// <summary>
        /// バックグラウンド処理報告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Upload_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The maximum is re-read on every report because UploadPrcess changes m_intLastStepNo
            // from the starting 10 to the real count while the worker runs.
            pbProgress.Maximum = m_intLastStepNo;

            // Clamps the value so the ProgressBar never gets more than its maximum: step 12 with a
            // maximum of 11 shows 11.
            if (pbProgress.Maximum < e.ProgressPercentage)
            {
                pbProgress.Value = pbProgress.Maximum;
            }
            else
            {
                pbProgress.Value = e.ProgressPercentage;
            }

            // Shown as "current ／ maximum", for example "3 ／ 8".
            lblProgress.Text = pbProgress.Value.ToString() + " ／ " + pbProgress.Maximum.ToString();

            lblMessage.Text = m_strMessage;

            // Appends the pending log chunk and then swaps in an empty builder, so each chunk
            // reaches txtLog once; UploadPrcess replaces m_sbLog with cn.Log after each request.
            if (m_sbLog.Length > 0)
            {
                txtLog.AppendText(m_sbLog.ToString());
            }
            m_sbLog = new StringBuilder();
        }

        /// <summary>
        /// バックグラウンド処理完了報告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Upload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Three outcomes: an exception inside DoWork, a cancelled end, or a normal end.
            // Completion here only means the step counter reached its maximum; the upload's own
            // result is the value UploadPrcess returned.
            if (e.Error != null)
            {
                ProgressSet("ERROR");
                // In unattended mode no dialog is shown; the error-log entry below is still
                // written.
                if (!m_blnAuto)
                {
                    CustomMessageBox.Show(this, "送信処理が失敗しました。" + Environment.NewLine + e.Error.Message, "送信異常終了", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                clsErrlog.WriteLog("処理が異常終了しました。", "発注データアップロード異常終了", false);
            }
            else if (e.Cancelled)
            {
                // A cancelled end caused by m_strErr is reported as a failure with that text;
                // without it, the cancel came from the button.
                if (m_strErr != null && !m_strErr.Equals(string.Empty))
                {
                    ProgressSet("ERROR");
                    if (!m_blnAuto)
                    {
                        CustomMessageBox.Show(this, "送信処理が失敗しました。" + Environment.NewLine + m_strErr, "送信異常終了", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Clears the error so the next upload's worker does not see it on its first
                    // check and stop at once.
                    m_strErr = string.Empty;
                    clsErrlog.WriteLog("処理が異常終了しました。", "発注データアップロード異常終了", false);
                }
                else
                {
                    if (!m_blnAuto)
                    {
                        CustomMessageBox.Show(this, "送信処理がキャンセルされました。", "送信中断", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    clsErrlog.WriteLog("処理をキャンセルしました。", "発注データアップロード中断", false);
                }
            }
            else
            {
                if (!m_blnAuto)
                {
                    CustomMessageBox.Show(this, "送信処理が完了しました。", "送信正常終了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                clsErrlog.WriteLog("処理が正常終了しました。", "発注データアップロード正常終了", false);
            }

            // Flushes log text written since the last progress report.
            txtLog.AppendText(m_sbLog.ToString());

            // In interactive mode the cancel button turns into "閉じる" and the spinner is hidden, so
            // the user can read the log before dismissing the panel; unattended runs leave both as
            // they are.
            if (!m_blnAuto)
            {
                btnCancel.ButtonText = "閉じる";

                imProgress.Visible = false;

                return;
            }
        }
        /// <summary>
        /// 中止ボタン押下時発生イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In its "閉じる" state the button hides the panel, which lets FormClosing allow closing
            // again, and resets the bar colour.
            if (btnCancel.ButtonText.Equals("閉じる"))
            {
                pnlProgress.Visible = false;
                ProgressSet("NORMAL");
                return;
            }

            // Before the worker exists there is nothing to cancel. Otherwise the flag stops
            // UploadPrcess at its next checkpoint, CancelAsync stops the polling loop, and the bar
            // turns the paused colour.
            if (m_bgWorker != null)
            {
                m_blnCancel = true;
                m_bgWorker.CancelAsync();

                ProgressSet("PAUSED");
            }
        }
        /// <summary>
        /// プログレスバー枠色変更
        /// </summary>
        /// <param name="strState"></param>
        private void ProgressSet(string strState)
        {
            // Unattended runs never change the spinner or the bar colour.
            if (m_blnAuto) { return; }
            // The spinner is visible only in the NORMAL state; ERROR and PAUSED hide it.
            imProgress.Visible = strState.Equals("NORMAL");
            if (pbProgress.IsHandleCreated && Environment.OSVersion.Platform == PlatformID.Win32NT)    // Win32 API の無い環境(Mono)では枠色を変えない
            {
                // "ERROR" and "PAUSED" choose their state; any other string, including "NORMAL",
                // leaves the normal state.
                uint uintParam = PBST_NORMAL;
                if (strState == "ERROR")
                {
                    uintParam = PBST_ERROR;
                }
                if (strState == "PAUSED")
                {
                    uintParam = PBST_PAUSED;
                }
                SendMessage(new HandleRef(pbProgress, pbProgress.Handle), PBM_SETSTATE, uintParam, IntPtr.Zero);
            }
        }
        #endregion
        #region "連携処理"
        /// <summary>
        ///送信処理
        /// </summary>
        /// <returns></returns>
        private async Task<enumResultType> UploadPrcess(frmUpTaskSetting.eMultipleSlipAction eErrStop)
        {
            // Clears the connection log first, so the first cn.Log copied to m_sbLog holds only
            // this upload's output.
            cn.ClearLog();
            m_strMessage = "送信データ整形中・・・";
            m_alllog.AppendLine("◆" + m_strMessage);

            // Accumulators for the group being built: the header in orderInfo, its details, its
            // attachments and its send info. They are flushed into lsJson whenever slip number or
            // link_kbn changes, and once more after the loop.
            List<ApiJson> lsJson = new List<ApiJson>();
            Order order = new Order();
            List<OrderInfo> lsOrderInfo = new List<OrderInfo>();
            List<OrderDetailInfo> lsOrderDetailInfo = new List<OrderDetailInfo>();
            List<OrderAttchInfo> lsOrderAttachInfo = new List<OrderAttchInfo>();
            OrderInfo orderInfo = new OrderInfo();
            OrderDetailInfo orderDetailInfo = new OrderDetailInfo();
            List<OrderSendInfo> lsOrderSendInfo = new List<OrderSendInfo>();
            OrderSendInfo orderSendInfo = new OrderSendInfo();

            #region "アップロード実行判定"
            //添付ファイルデータ初期化
            Decralation.dicFileEntity = new Dictionary<string, byte[]>();

            //取消用データテーブル作成
            DataTable dtbDel = new DataTable("DeleteOrder");
            // Collects slip numbers of cancel rows (link_kbn "1") for the current group;
            // serialized, it becomes the order_info array of one cancel request.
            dtbDel.Columns.Add("s_order_slip_no");

            // Both trackers start empty or null, so the first row never triggers a flush;
            // s_order_slip_no stays null only when the grid has no rows.
            string pre_link_kbn = string.Empty;
            string s_order_slip_no = null;
            // Rows must be grouped in sequence. Consecutive rows with the same slip number and
            // link_kbn form one group. For example, rows (0,A), (0,A), (1,B), (0,A) yield: create
            // A with two details, then its send; cancel B; then create A again with one detail and
            // its send.
            foreach (DataGridViewRow row in dgvUpload.Rows)
            {
                // Both cells must hold values, since ToString on a null Value throws; the callers
                // already rejected a null link_kbn in the first row.
                string link_kbn = row.Cells["link_kbn"].Value.ToString();
                string order_slip_no = row.Cells["s_order_slip_no"].Value.ToString();
                #region "発注書データ送信"
                // 発注伝票Noが変わった時
                if (s_order_slip_no != null)
                {
                    // A change in either value closes the previous group, so switching from create
                    // to cancel on the same slip also flushes.
                    if (!link_kbn.Equals(pre_link_kbn) || !order_slip_no.Equals(s_order_slip_no))
                    {
                        //前回の発注書データを連携データにセットして初期化
                        //発注書データ
                        if (lsOrderDetailInfo.Count > 0)
                        {
                            // The create request is {"response_type":"json","order_info":[header
                            // with its details]}. filename is set to "NotFound" when any
                            // attachment of the group is missing from the cache, and the send loop
                            // then skips the create call.
                            ApiJson aj = new ApiJson();
                            aj.api_kbn = 1;

                            orderInfo.order_detail_info = lsOrderDetailInfo.ToArray();
                            lsOrderInfo = new List<OrderInfo>();
                            lsOrderInfo.Add(orderInfo);
                            order = new Order();
                            order.response_type = "json";
                            order.order_info = lsOrderInfo.ToArray();
                            aj.json_string = JsonConvert.SerializeObject(order);
                            aj.s_order_slip_no = s_order_slip_no;
                            aj.filename = AttachFileCheck(lsOrderAttachInfo);
                            lsJson.Add(aj);

                            //添付ファイル
                            foreach (OrderAttchInfo orderAttachInfo in lsOrderAttachInfo)
                            {
                                // One attachment request per file. filename keeps the full local
                                // path for the upload, and the object's own name field is cut to
                                // the bare file name before it is serialized.
                                aj = new ApiJson();
                                aj.api_kbn = 2;
                                aj.filename = orderAttachInfo.order_detail_upload_file_name;
                                orderAttachInfo.order_detail_upload_file_name = Path.GetFileName(orderAttachInfo.order_detail_upload_file_name);
                                aj.json_string = JsonConvert.SerializeObject(orderAttachInfo);
                                aj.s_order_slip_no = s_order_slip_no;
                                lsJson.Add(aj);
                            }

                            //発注書送信
                            aj = new ApiJson();
                            // The send request uses the slip number and fax flag taken from the
                            // first row of the group, and it always follows that group's
                            // attachments in the list.
                            aj.api_kbn = 3;

                            lsOrderSendInfo = new List<OrderSendInfo>();
                            lsOrderSendInfo.Add(orderSendInfo);
                            OrderSend orderSend = new OrderSend();
                            orderSend.response_type = "json";
                            orderSend.order_send_info = lsOrderSendInfo.ToArray();
                            aj.json_string = JsonConvert.SerializeObject(orderSend);
                            aj.s_order_slip_no = s_order_slip_no;
                            lsJson.Add(aj);

                            // Fresh objects for the next group; the serialized JSON strings
                            // already hold the old values.
                            lsOrderAttachInfo = new List<OrderAttchInfo>();
                            orderSendInfo = new OrderSendInfo();
                            orderInfo = new OrderInfo();
                            lsOrderDetailInfo = new List<OrderDetailInfo>();
                        }

                        // 発注取消データ送信
                        if (dtbDel.Rows.Count > 0)
                        {
                            // The placeholder string is replaced by the serialized DataTable,
                            // which Json.NET writes as an array of row objects. For slip B this
                            // gives
                            // {"response_type":"json","order_info":[{"s_order_slip_no":"B"}]}.
                            ApiJson aj = new ApiJson();
                            aj.api_kbn = 4;
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("response_type", "json");
                            dic.Add("order_info", "@@REP@@");
                            aj.json_string = JsonConvert.SerializeObject(dic).Replace("\"@@REP@@\"", JsonConvert.SerializeObject(dtbDel));
                            aj.s_order_slip_no = s_order_slip_no;
                            lsJson.Add(aj);

                            //履歴を初期化
                            dtbDel.Clear();
                        }
                    }
                }

                // Values other than "0" and "1" add nothing to any group; both callers reject them
                // before reaching this point.
                switch (link_kbn)
                {
                    case "0":
                        // The header fields, the send info and the order-level attachments come
                        // only from the first row of a group; later rows of the same slip add only
                        // details and detail attachments.
                        if (!link_kbn.Equals(pre_link_kbn) || !order_slip_no.Equals(s_order_slip_no))
                        {
                            //発注書データポスト用パラメータ設定
                            foreach (PropertyInfo pi in orderInfo.GetType().GetProperties())
                            {
                                // Copies every OrderInfo property that has a grid column of the
                                // same name; order_detail_info has no such column and is set when
                                // the group is flushed.
                                if (dgvUpload.Columns.Contains(pi.Name))
                                {
                                    pi.SetValue(orderInfo, GetItemValue(row, pi.Name));
                                }
                            }

                            orderSendInfo.s_order_slip_no = row.Cells["s_order_slip_no"].Value.ToString();
                            orderSendInfo.send_fax_flg = row.Cells["send_fax_flg"].Value.ToString();

                            // Checks order_attach_file1 to 5. A missing file returns false. In
                            // Stop or SkipErrorFile mode the whole upload ends with LocalErr
                            // before any request is sent; in SkipErrorRow mode the entry is kept
                            // and AttachFileCheck later marks the slip as "NotFound".
                            for (int i = 1; i <= 5; i++)
                            {
                                if (!AttachFile(lsOrderAttachInfo, row, "order_attach_file" + i.ToString(), false))
                                {
                                    if (eErrStop == frmUpTaskSetting.eMultipleSlipAction.Stop || eErrStop == frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile)
                                    {
                                        // Setting m_strErr also makes the polling worker stop and
                                        // report the failure.
                                        m_strErr = "添付ファイルが存在しません";
                                        return enumResultType.LocalErr;
                                    }
                                }
                            }
                        }

                        //発注書明細データポスト用パラメータ設定
                        orderDetailInfo = new OrderDetailInfo();
                        // A new detail object per row, so each row adds one entry to
                        // order_detail_info.
                        foreach (PropertyInfo pi in orderDetailInfo.GetType().GetProperties())
                        {
                            // Must use the same prefixed ids as Load so that, for example,
                            // tax_rate on the detail reads the d_tax_rate column and not the
                            // header's tax_rate.
                            string strVal = GetOutputItemId(pi.Name);
                            if (dgvUpload.Columns.Contains(strVal))
                            {
                                pi.SetValue(orderDetailInfo, GetItemValue(row, strVal));
                            }
                        }
                        lsOrderDetailInfo.Add(orderDetailInfo);

                        // Detail attachments d_order_attach_file1 to 3 are handled like the header
                        // ones, but AttachFile also records the row's s_order_d_no.
                        for (int i = 1; i <= 3; i++)
                        {
                            if (!AttachFile(lsOrderAttachInfo, row, "d_order_attach_file" + i.ToString(), true))
                            {
                                if (eErrStop == frmUpTaskSetting.eMultipleSlipAction.Stop || eErrStop == frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile)
                                {
                                    m_strErr = "添付ファイルが存在しません";
                                    return enumResultType.LocalErr;
                                }
                            }
                        }

                        break;
                    // A cancel row contributes only its slip number; all other columns of the row
                    // are ignored.
                    case "1":
                        //取消の場合
                        dtbDel.Rows.Add(order_slip_no);
                        break;
                }
                #endregion

                // Remembered so the next row can detect a group change.
                pre_link_kbn = link_kbn;
                s_order_slip_no = order_slip_no;
            }
            // 対象データがあった場合
            if (s_order_slip_no != null)
            {
                //前回の発注書データを連携データにセット
                //発注書データ
                if (lsOrderDetailInfo.Count > 0)
                {
                    // Flushes the last group exactly as a group change inside the loop would,
                    // since no following row triggers it.
                    ApiJson aj = new ApiJson();
                    aj.api_kbn = 1;

                    orderInfo.order_detail_info = lsOrderDetailInfo.ToArray();
                    lsOrderInfo = new List<OrderInfo>();
                    lsOrderInfo.Add(orderInfo);
                    order = new Order();
                    order.response_type = "json";
                    order.order_info = lsOrderInfo.ToArray();
                    aj.json_string = JsonConvert.SerializeObject(order);
                    aj.s_order_slip_no = s_order_slip_no;
                    aj.filename = AttachFileCheck(lsOrderAttachInfo);
                    lsJson.Add(aj);

                    //添付ファイル
                    foreach (OrderAttchInfo orderAttachInfo in lsOrderAttachInfo)
                    {
                        aj = new ApiJson();
                        aj.api_kbn = 2;
                        aj.filename = orderAttachInfo.order_detail_upload_file_name;
                        orderAttachInfo.order_detail_upload_file_name = Path.GetFileName(orderAttachInfo.order_detail_upload_file_name);
                        aj.json_string = JsonConvert.SerializeObject(orderAttachInfo);
                        aj.s_order_slip_no = s_order_slip_no;
                        lsJson.Add(aj);

                    }

                    //発注書送信
                    aj = new ApiJson();
                    aj.api_kbn = 3;

                    lsOrderSendInfo = new List<OrderSendInfo>();
                    lsOrderSendInfo.Add(orderSendInfo);
                    OrderSend orderSend = new OrderSend();
                    orderSend.response_type = "json";
                    orderSend.order_send_info = lsOrderSendInfo.ToArray();
                    aj.json_string = JsonConvert.SerializeObject(orderSend);
                    aj.s_order_slip_no = s_order_slip_no;
                    lsJson.Add(aj);
                }

                // 発注取消データ送信
                if (dtbDel.Rows.Count > 0)
                {
                    ApiJson aj = new ApiJson();
                    aj.api_kbn = 4;
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("response_type", "json");
                    dic.Add("order_info", "@@REP@@");
                    aj.json_string = JsonConvert.SerializeObject(dic).Replace("\"@@REP@@\"", JsonConvert.SerializeObject(dtbDel));
                    aj.s_order_slip_no = s_order_slip_no;
                    lsJson.Add(aj);
                }
            }

            // No requests were built, for example when every row has a link_kbn that adds nothing;
            // m_strErr makes the worker report the failure.
            if (lsJson.Count == 0)
            {
                m_strErr = "送信対象データ無し";
                m_alllog.AppendLine("送信対象データが1件もありませんでした。");
                return enumResultType.LocalErr;
            }

            // Total steps: one for preparing data, one for the token, one per request, plus one
            // more in unattended mode. Two slips with one attachment each give 6 requests, so 8
            // steps interactively.
            m_intLastStepNo = 2 + lsJson.Count + (m_blnAuto ? 1 : 0);
            m_intStepNo++; // 1

            // The cancel flag is checked only between steps; a request already being sent is not
            // interrupted.
            if (m_blnCancel)
            {
                return enumResultType.Break;
            }

            #endregion

            m_strMessage = "アクセストークン取得中・・・";
            m_alllog.AppendLine("◆" + m_strMessage);
            // The token response is written to m_alllog only when cn.Debug is on; later requests
            // are always logged.
            bool blnToken = await cn.GetAccessToken();
            GetResDetail(cn.Debug);
            if (!blnToken)
            {
                // The connection's error text is added to the message that RunWorkerCompleted
                // shows; AutoLink then ends its file loop for AccessTokenErr.
                m_strErr = "アクセストークン取得失敗";
                m_strErr += Environment.NewLine + cn.ErrorMsg;
                return enumResultType.AccessTokenErr;
            }
            m_intStepNo++; // 2

            if (m_blnCancel)
            {
                return enumResultType.Break;
            }

            #region "送信"
            // Slip numbers that have failed. In SkipErrorRow mode every later request for such a
            // slip is skipped, and any entry at the end makes the whole result WebErr.
            List<string> lsErrSlipNo = new List<string>(); // エラー発注伝票Noリスト
            bool blnWarning = false;
            foreach (ApiJson apiJson in lsJson)
            {
                //エラーが発生したデータは連携処理をスキップする
                if (eErrStop == frmUpTaskSetting.eMultipleSlipAction.SkipErrorRow && lsErrSlipNo.Contains(apiJson.s_order_slip_no))
                {
                    // A skipped request still advances the step counter, so the progress bar still
                    // reaches its maximum.
                    m_intStepNo++;
                    continue;
                }

                switch (apiJson.api_kbn)
                {
                    case 1:
                        m_strMessage = "発注データ作成中・・・";
                        m_alllog.AppendLine("◆" + m_strMessage);
                        // "NotFound" reaches this point only in SkipErrorRow mode, because in the
                        // other modes a missing attachment already ended the build. The slip is
                        // marked failed, which also skips its attachment and send requests that
                        // follow.
                        if (apiJson.filename.Equals("NotFound"))
                        {
                            if (!lsErrSlipNo.Contains(apiJson.s_order_slip_no))
                            {
                                lsErrSlipNo.Add(apiJson.s_order_slip_no);
                            }
                            m_alllog.AppendLine("★★★添付ファイルが存在しない為、伝票No.【" + apiJson.s_order_slip_no + "】の連携処理をスキップしました。");
                        }
                        else
                        {
                            // The result −1 is a failure and 1 a success with a warning; any other
                            // value is treated as plain success.
                            int intRet = await cn.UploadOrder(apiJson.json_string);
                            GetResDetail();
                            if (intRet == -1)
                            {
                                // The connection log is copied to the progress view before any
                                // early return, so the failing response appears in txtLog.
                                m_sbLog = cn.Log;
                                // Stop and SkipErrorFile both end this file here. They differ only
                                // in AutoLink, where Stop ends the whole run and SkipErrorFile
                                // moves on to the next file.
                                if (eErrStop == frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile || eErrStop == frmUpTaskSetting.eMultipleSlipAction.Stop)
                                {
                                    m_strErr = "送信失敗：発注データ作成";
                                    return enumResultType.WebErr;
                                }
                                // SkipErrorRow records the slip and carries on with the other
                                // slips.
                                if (!lsErrSlipNo.Contains(apiJson.s_order_slip_no))
                                {
                                    lsErrSlipNo.Add(apiJson.s_order_slip_no);
                                }
                                m_alllog.AppendLine("★★★発注データ作成に失敗した為、伝票No.【" + apiJson.s_order_slip_no + "】の連携処理をスキップしました。");
                            }
                            else if (intRet ==1)
                            {
                                // A warning does not stop anything; it changes the final result
                                // only when no slip failed.
                                blnWarning = true;
                            }
                        }
                        break;
                    case 2:
                        m_strMessage = "添付ファイルの送信中(" + apiJson.filename + ")・・・";
                        m_alllog.AppendLine("◆" + m_strMessage);
                        // Uploads the attachment using its full local path, together with the JSON
                        // that names only the file.
                        bool blnMultipart = await cn.UploadMultipart(apiJson.json_string, apiJson.filename);
                        GetResDetail();
                        if (!blnMultipart)
                        {
                            m_sbLog = cn.Log;
                            if (eErrStop == frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile || eErrStop == frmUpTaskSetting.eMultipleSlipAction.Stop)
                            {
                                m_strErr = "送信失敗：添付ファイルの送信";
                                return enumResultType.WebErr;
                            }
                            if (!lsErrSlipNo.Contains(apiJson.s_order_slip_no))
                            {
                                lsErrSlipNo.Add(apiJson.s_order_slip_no);
                            }
                            m_alllog.AppendLine("★★★添付ファイルの送信に失敗した為、伝票No.【" + apiJson.s_order_slip_no + "】の連携処理をスキップしました。");
                        }
                        break;
                    case 3:
                        m_strMessage = "発注データ送信中・・・";
                        m_alllog.AppendLine("◆" + m_strMessage);
                        // Sends the order placement request for the slip; it fails and skips like
                        // the other request types.
                        bool blnSend = await cn.UploadSendOrder(apiJson.json_string);
                        GetResDetail();
                        if (!blnSend)
                        {
                            m_sbLog = cn.Log;
                            if (eErrStop == frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile || eErrStop == frmUpTaskSetting.eMultipleSlipAction.Stop)
                            {
                                m_strErr = "送信失敗：発注データ送信";
                                return enumResultType.WebErr;
                            }
                            if (!lsErrSlipNo.Contains(apiJson.s_order_slip_no))
                            {
                                lsErrSlipNo.Add(apiJson.s_order_slip_no);
                            }
                            m_alllog.AppendLine("★★★発注データ送信に失敗した為、伝票No.【" + apiJson.s_order_slip_no + "】の連携処理をスキップしました。");
                        }
                        break;
                    case 4:
                        m_strMessage = "発注取消データ送信中・・・";
                        m_alllog.AppendLine("◆" + m_strMessage);
                        // Sends the cancel request built from dtbDel; its s_order_slip_no is the
                        // last slip added to that table, which is what SkipErrorRow matches
                        // against.
                        bool blnCancelOrder = await cn.UploadCancelOrder(apiJson.json_string);
                        GetResDetail();
                        if (!blnCancelOrder)
                        {
                            m_sbLog = cn.Log;
                            if (eErrStop == frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile || eErrStop == frmUpTaskSetting.eMultipleSlipAction.Stop)
                            {
                                m_strErr = "送信失敗：発注取消データ送信";
                                return enumResultType.WebErr;
                            }
                            if (!lsErrSlipNo.Contains(apiJson.s_order_slip_no))
                            {
                                lsErrSlipNo.Add(apiJson.s_order_slip_no);
                            }
                            m_alllog.AppendLine("★★★発注取消データ送信に失敗した為、伝票No.【" + apiJson.s_order_slip_no + "】の連携処理をスキップしました。");
                        }
                        break;
                }

                // After each request the connection log goes to the progress view and is cleared,
                // so the next request's log starts empty; then the step advances.
                m_sbLog = cn.Log;
                cn.ClearLog();
                m_intStepNo++;

                if (m_blnCancel)
                {
                    return enumResultType.Break;
                }
            }
            #endregion

            // In SkipErrorRow mode any failed slip makes the whole file WebErr, even if other
            // slips went through; the grids are then kept for inspection.
            if (lsErrSlipNo.Count > 0)
            {
                return enumResultType.WebErr;
            }

            // The grids are cleared only after a run with no failed slip, whether or not there
            // were warnings.
            m_strMessage = "送信完了";
            m_alllog.AppendLine("◆" + m_strMessage);
            //送信処理画面のコントロールを初期化
            gridClear();
            // Warning outranks NoErr only here, after every request succeeded or warned.
            if (blnWarning)
            {
                return enumResultType.Warning;
            }
            return enumResultType.NoErr;
        }

        /// <summary>
        /// WEB連携の処理結果を全ログに反映
        /// </summary>
        private void GetResDetail()
        {
            // Writes the last response's file name, status and body every time; message and raw
            // response are added only when cn.Debug is on.
            m_alllog.AppendLine("■" + cn.ResDetail.filename);
            m_alllog.AppendLine(cn.ResDetail.status);
            if (cn.Debug) { m_alllog.AppendLine(cn.ResDetail.message); }
            m_alllog.AppendLine(cn.ResDetail.body);
            if (cn.Debug){ m_alllog.AppendLine(cn.ResDetail.response); }
        }
        private void GetResDetail(bool blnOut)
        {
            // Lets a caller make logging conditional; UploadPrcess uses it with cn.Debug for the
            // token request.
            if (blnOut) { GetResDetail(); }
        }

        /// <summary>
        /// 明細グリッドの値取得
        /// </summary>
        /// <param name="dgr"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        private string GetItemValue(DataGridViewRow dgr, string strName)
        {
            // Throws if the cell's Value is null; empty strings pass through unchanged.
            string strValue = dgr.Cells[strName].Value.ToString();

            switch (strName)
            {
                case "order_attach_file1":
                case "order_attach_file2":
                case "order_attach_file3":
                case "order_attach_file4":
                case "order_attach_file5":
                case "d_order_attach_file1":
                case "d_order_attach_file2":
                case "d_order_attach_file3":
                    // Attachment columns send only the file name: "C:\docs\a.pdf" becomes "a.pdf".
                    // The full path stays in the grid for AttachFile to read.
                    strValue = Path.GetFileName(strValue);
                    break;
            }
            return strValue;
        }

        /// <summary>
        /// 添付ファイル値作成
        /// </summary>
        /// <param name="lsOA"></param>
        /// <param name="dgr"></param>
        /// <param name="strKey"></param>
        /// <param name="blnDetail"></param>
        private bool AttachFile(List<OrderAttchInfo> lsOA, DataGridViewRow dgr, string strKey, bool blnDetail)
        {
            // Returns true when the cell is empty (nothing is added) or when the file exists. A
            // missing file is still added to lsOA but returns false, and the missing cache entry
            // later makes AttachFileCheck report "NotFound".
            bool blnRet = true;

            if (!dgr.Cells[strKey].Value.ToString().Equals(string.Empty))
            {
                OrderAttchInfo oa = new OrderAttchInfo();
                oa.response_type = "json";
                oa.s_order_slip_no = dgr.Cells["s_order_slip_no"].Value.ToString();
                if (blnDetail)
                {
                    oa.s_order_d_no = dgr.Cells["s_order_d_no"].Value.ToString();
                }
                oa.order_detail_upload_file_name = dgr.Cells[strKey].Value.ToString();
                if (!File.Exists(oa.order_detail_upload_file_name))
                {
                    // The log line names the column by its header text and shows the full path
                    // that was not found.
                    string strMsg = string.Format("【{0}】添付ファイルが存在しません。({1})", dgvUpload.Columns[dgr.Cells[strKey].ColumnIndex].HeaderText, oa.order_detail_upload_file_name);
                    m_alllog.AppendLine(strMsg);
                    blnRet = false;
                }
                else
                {
                    // Files are cached by full path, so a path used on several rows or slips is
                    // read once and reused by every upload request that names it.
                    if (!Decralation.dicFileEntity.ContainsKey(oa.order_detail_upload_file_name))
                    {
                        // FileShare.ReadWrite lets the file be read even while another process
                        // holds it open for writing.
                        using (var stream = new FileStream(oa.order_detail_upload_file_name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            byte[] bytes = new byte[stream.Length];
                            stream.Read(bytes, 0, bytes.Length);
                            Decralation.dicFileEntity.Add(oa.order_detail_upload_file_name, bytes);
                        }
                    }
                }
                // Size and fax flag are always sent as "0" for every attachment.
                oa.order_detail_upload_file_size = "0";
                oa.attach_fax_flg = "0";
                lsOA.Add(oa);
            }
            return blnRet;
        }

        /// <summary>
        /// 添付ファイルチェック
        /// </summary>
        /// <param name="lsOA"></param>
        /// <returns></returns>
        private string AttachFileCheck(List<OrderAttchInfo> lsOA)
        {
            // Returns "NotFound" when any attachment path of the group is missing from the cache,
            // otherwise ""; an empty list gives "". UploadPrcess reads only the "NotFound" value.
            bool blnRet = true;

            foreach (OrderAttchInfo oa in lsOA)
            {
                if (!Decralation.dicFileEntity.ContainsKey(oa.order_detail_upload_file_name))
                {
                    blnRet = false;
                    break;
                }
            }
            return blnRet == false ? "NotFound" : "";
        }
        #endregion

        #region "Drop処理"
        /// <summary>
        /// ドロップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Drop(object sender, DragEventArgs e)
        {

            // Only the first dropped path is used; a folder or a missing path fails File.Exists
            // and the drop is ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            if (!File.Exists(files[0]))
            {
                return;
            }

            txtUploadFile.Text = files[0];
            // ファイルダイアログ表示初期値セット
            m_intFilterIndex = tools.FilterIndex.UnKnownAuto;
            ImportButtonSetEnable();
            LoadData(false);
        }

        /// <summary>
        /// 読取処理
        /// </summary>
        /// <param name="blnLock">ファイルロックを行うか</param>
        /// <returns>正常時は0、ファイルが無い場合は-1、CSV以外は-2、読込失敗は-3、
        /// 空ファイルまたは取込行が無い場合は-4を返却する</returns>
        private int LoadData(bool blnLock)
        {
            // The checks run in order. An empty path returns 0 without loading anything. Then come
            // the extension (−2), existence (−1), zero length (−4), the read itself (−3), and
            // finally DispData (−4).
            string strTarget = txtUploadFile.Text;
            string strErrResult = string.Empty;

            if (strTarget.Equals(string.Empty))
            {
                return 0;
            }

            // The check ignores case, so ".CSV" passes; any other extension returns −2 before the
            // file is opened.
            if (!strTarget.ToLower().EndsWith(".csv"))
            {
                //ログ取得
                m_alllog.AppendLine("CSVファイルを指定してください。【" + strTarget + "】");
                tools.SetErrMsg(m_blnAuto, "CSVファイルを指定してください。", "取込ファイルエラー", strTarget, this);
                return -2;
            }

            if (!File.Exists(strTarget))
            {
                //ログ取得
                m_alllog.AppendLine("ファイルが存在しません。【" + strTarget + "】");
                tools.SetErrMsg(m_blnAuto, "ファイルが存在しません。", "取込ファイルエラー", strTarget, this);
                return -1;
            }

            // ファイルサイズ確認
            FileInfo fi = new FileInfo(strTarget);
            // A zero-byte file returns −4, which AutoLink moves to the error folder; the other
            // early failures leave the file where it is.
            if (fi.Length == 0)
            {
                m_alllog.AppendLine("ファイルが空でした。【" + strTarget + "】");
                m_alllog.AppendLine(strErrResult);
                tools.SetErrMsg(m_blnAuto, "ファイルが空でした。", "ファイル読み込み失敗", strErrResult, this);
                return -4;
            }

            bool blnResult = false;
            //データを取得
            if (blnLock)// ロックの場合
            {
                // The locking overload keeps the stream in m_fs, so the file stays open until
                // AutoLink moves it or its finally block closes it.
                blnResult = tools.GetData(ref m_results, strTarget, m_intFilterIndex, m_dcClm, ref strErrResult, ref m_fs);
            }
            else
            {
                blnResult = tools.GetData(ref m_results, strTarget, m_intFilterIndex, m_dcClm, ref strErrResult);
            }

            if (!blnResult)
            {
                m_alllog.AppendLine("ファイル読み込みが出来ませんでした。【" + strTarget + "】");
                m_alllog.AppendLine(strErrResult);
                tools.SetErrMsg(m_blnAuto, "ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strErrResult, this);
                return -3;
            }

            // DispData returns the upload button's state, so −4 also covers data rows that exist
            // but a pattern with no CSV-assigned column.
            if (!DispData(true))
            {
                return -4; //対象ファイル無し
            }
            return 0;
        }

        /// <summary>
        /// レイアウトドラッグイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Drag(object sender, DragEventArgs e)
        {
            // Only file drops get the copy cursor; anything else is refused before Drop runs.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        #endregion

        #region "列割当設定情報保存処理"
        /// <summary>
        /// 列設定ボタン押下変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // パターンが指定されていない場合は戻す

            if (cbPattern.Text.Trim().Equals(string.Empty))
            {
                // The pattern text comes from the saved setting because the combo is hidden; an
                // empty name stops the config form from opening.
                CustomMessageBox.Show(this, "パターンを指定してください", "パターン指定", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 子画面表示
            if (!m_Cnf.Visible)
            {
                // Opens the config form without blocking, and only when it is not already visible;
                // its save event calls SaveConfig.
                m_Cnf.Show(this);
            }
        }

        /// <summary>
        /// Config保存ボタン押下変更
        /// </summary>
        public void SaveConfig()
        {
            //保存
            try
            {
                // A failed save is shown but does not stop the steps below, so the grids still
                // reflect the edited table.
                tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
            }
            catch (Exception cfex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + cfex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Adds a new pattern name to the hidden combo so the distinct list stays complete.
            if (!cbPattern.Items.Contains(cbPattern.Text))
            {
                cbPattern.Items.Add(cbPattern.Text);
            }

            // Re-evaluates both buttons, then DispData(false) rebuilds the grids from the rows
            // already in m_results without reading the file again.
            ImportButtonSetEnable();
            UploadButtonSetEnable();

            //保存用データセット作成
            DispData(false);
        }

        /// <summary>
        /// 終了ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // In interactive mode FormClosing refuses this while the progress panel is visible.
            this.Close();
        }

        /// <summary>
        /// 取込データ表示
        /// </summary>
        /// <returns>アップロードデータが存在する場合はtrue</returns>
        private bool DispData(bool blnLoading)
        {
            //表示中データの初期化
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Layout is suspended and upload is disabled while both grids are rebuilt; the finally
            // block resumes layout and recomputes the button from the final state.
            dgvCsvData.SuspendLayout();
            dgvUpload.SuspendLayout();
            btnUpload.Enabled = false;

            try
            {
                // Both grids lose all columns and rows first, so every call rebuilds them from
                // scratch.
                gridClear();
                //取込ファイルデータ取得
                bool blnHeaderAssign = false;
                // If several rows of the pattern carry these flags, the last row read wins; a null
                // flag leaves the previous value.
                bool blnAssignHeaderToReserve = false;
                // Apostrophes are doubled because the name is placed inside a quoted
                // DataTable.Select filter; a name like O'Neil becomes 'O''Neil'.
                foreach (DataRow dr in m_dtPtn.Select("PatternName = '" + cbPattern.Text.Replace("'", "''") +"'"))
                {
                    // ヘッダ行使用
                    if (dr["UseHeader"] != DBNull.Value)
                    {
                        int intVal = dr.Field<int>("UseHeader");
                        blnHeaderAssign = intVal.Equals(1) ? true : false;
                    }
                    // ヘッダ付記
                    if (dr["AssignHeaderToReserve"] != DBNull.Value)
                    {
                        int intVal = dr.Field<int>("AssignHeaderToReserve");
                        blnAssignHeaderToReserve = intVal.Equals(1) ? true : false;
                    }
                }

                // The count of data rows excludes the header line when one is used: a file with a
                // single line and UseHeader on gives 0 rows and returns false.
                if (m_results == null || m_results.Count - (blnHeaderAssign ? 1 : 0) <= 0)
                {
                    // The message is skipped only when nothing has been loaded and the call does
                    // not come from a load, as when SaveConfig runs before any file was read.
                    if (blnLoading || m_results != null)
                    {
                        //ログ取得
                        m_alllog.AppendLine("取込行がありません。");
                        tools.SetErrMsg(m_blnAuto, "取込行がありません。", "取込エラー", string.Empty, this);
                    }
                    return false;
                }

                DataGridViewColumn[] def;

                //取込ファイルのデータ列数取得
                int intColLenMax = 0;
                // The upper grid is as wide as the longest line; shorter lines simply get fewer
                // cells.
                foreach (List<string> lsCol in m_results)
                {
                    if (intColLenMax < lsCol.Count) { intColLenMax = lsCol.Count; }
                }

                //取込用データセット作成
                def = new DataGridViewColumn[intColLenMax];
                for (int i = 0; i < def.Length; i++)
                {
                    def[i] = new DataGridViewTextBoxColumn();
                    def[i].Name = i.ToString();
                    def[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (blnHeaderAssign)
                    {
                        // With a header, its cells become column titles, and a header shorter than
                        // the widest row leaves the extra titles empty; without one, titles are
                        // 1-based numbers.
                        def[i].HeaderText = m_results[0].Count > i ? m_results[0][i] : string.Empty;
                    }
                    else
                    {
                        def[i].HeaderText = (i + 1).ToString();
                    }
                }
                dgvCsvData.Columns.AddRange(def);

                // Sized for all data rows, then trimmed after blank rows are dropped: 5 data rows
                // with 1 blank give an array resized to 4.
                DataGridViewRow[] dgr = new DataGridViewRow[m_results.Count - (blnHeaderAssign ? 1 : 0)];
                int iRow = 0;

                bool blnSkip1 = blnHeaderAssign;
                bool blnSkip2 = blnAssignHeaderToReserve;
                bool blnResult;
                foreach (List<string> lsCol in m_results)
                {
                    if (blnSkip1)
                    {
                        blnSkip1 = false;
                    }
                    else
                    {
                        //スペース行を無視する
                        blnResult = true;
                        // A row counts as blank when every cell is empty or whitespace; blank rows
                        // appear in neither grid.
                        foreach (string strRec in lsCol)
                        {
                            if (!strRec.Trim().Equals(string.Empty))
                            {
                                blnResult = false;
                                break;
                            }
                        }
                        // スペース行以外
                        if (!blnResult)
                        {
                            dgr[iRow] = new DataGridViewRow();
                            dgr[iRow++].CreateCells(dgvCsvData, lsCol.ToArray());
                        }
                    }
                }

                // Every data row was blank; this path shows the message but writes nothing to
                // m_alllog.
                if (iRow == 0)
                {
                    tools.SetErrMsg(m_blnAuto, "取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }

                if (dgr.Length > iRow) { Array.Resize(ref dgr, iRow); }
                dgvCsvData.Rows.AddRange(dgr);
                #region "割り当てデータの表示"
                // m_lsIdx receives the CSV index for each lower-grid column in order. lsDateIdx
                // and lsNumerator hold CSV indices, so every grid column that reads such a CSV
                // column gets that conversion. dicPad and dicDefVal are keyed by grid column.
                m_lsIdx = new List<int>();
                List<int> lsDateIdx = new List<int>();
                List<int> lsNumerator = new List<int>();
                List<string> lsReserveTitle = new List<string>();
                Dictionary<int, int> dicPad = new Dictionary<int, int>();
                Dictionary<int, string> dicDefVal = new Dictionary<int, string>();

                //取込項目、固定値取得、Grid列情報作成
                def = new DataGridViewColumn[m_dcClm.Count];
                List<ItemProperty> lsItemPro = m_dcClm.Values.ToList();
                int intInvalCnt = 0;
                for (int i = 0; i < def.Length; i++)
                {
                    def[i] = new DataGridViewTextBoxColumn();
                    // The lower grid's column names are the item ids; UploadPrcess looks up cells
                    // by these names.
                    def[i].Name = lsItemPro[i].ItemId;
                    def[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    def[i].HeaderText = lsItemPro[i].ItemName;

                    // Reads this item's rows for the current pattern; m_lsIdx and the conversion
                    // lists get one entry per matching row.
                    foreach (DataRow dr in m_dtPtn.Select("PatternName = '" + cbPattern.Text.Replace("'", "''") + "' And ItemId = '" + def[i].Name + "'"))
                    {
                        DataGridViewTriState dgTrState = DataGridViewTriState.False;
                        // A negative CsvColumnIdx means the item is not read from the CSV. A
                        // non-empty DefVal makes it a fixed value; without one, the column is
                        // shrunk to its minimum width and counted as unassigned.
                        if (dr.Field<int>("CsvColumnIdx") < 0)
                        {
                            string strVal = dr.Field<string>("DefVal");
                            if (!strVal.Equals(string.Empty))
                            {
                                dicDefVal.Add(i, strVal);
                                if (dr["Width"] != DBNull.Value)
                                {
                                    def[i].Width = dr.Field<int>("Width");
                                    // Header wrapping is turned on only where a saved width
                                    // exists; other headers keep single-line text.
                                    dgTrState = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                def[i].Width = def[i].MinimumWidth;    // Windows では 0 は最小幅になる (Mono は例外)
                                intInvalCnt++;
                            }
                        }
                        else
                        {
                            if (dr["Width"] != DBNull.Value)
                            {
                                def[i].Width = dr.Field<int>("Width");
                                dgTrState = DataGridViewTriState.True;
                            }
                        }
                        // The index is recorded even when negative; the double-click handlers and
                        // the row build below rely on its position matching the grid column.
                        m_lsIdx.Add(dr.Field<int>("CsvColumnIdx"));

                        if (JudgYMD(def[i].Name))
                        {
                            lsDateIdx.Add(dr.Field<int>("CsvColumnIdx"));
                        }
                        if (JudgNumeric(def[i].Name))
                        {
                            lsNumerator.Add(dr.Field<int>("CsvColumnIdx"));
                        }

                        // Packs the CSV index and the pad length into one int as index × 100 +
                        // length, so pad lengths must stay below 100. Column 3 padded to 8 becomes
                        // 308, and the row build unpacks it with / 100 and % 100.
                        if (dr.Field<int>("CsvColumnIdx") >= 0 && dr["ZeroPadLen"] != DBNull.Value && dr.Field<int>("ZeroPadLen") > 0)
                        {
                            dicPad.Add(i, dr.Field<int>("CsvColumnIdx") * 100 + dr.Field<int>("ZeroPadLen"));
                        }

                        def[i].HeaderCell.Style.WrapMode = dgTrState;
                    }
                }

                //Grid列情報反映
                m_blnWidthChanging = true;
                // The surrounding flag keeps the ColumnWidthChanged events raised by AddRange from
                // saving widths back to the pattern.
                dgvUpload.Columns.AddRange(def);
                m_blnWidthChanging = false;
                // アップロードボタンの活性判定を行う
                btnUpload.Enabled = intInvalCnt == m_dcClm.Count ? false : true;

                //1データ分判定単位毎の取込データセット作成
                DataGridViewRow[] dgrC = new DataGridViewRow[dgr.Length];
                // The second pass walks m_results again with the same header and blank-row rules,
                // so the lower grid's rows line up one for one with the upper grid's rows.
                iRow = 0;
                string strTemp;
                blnSkip1 = blnHeaderAssign;
                blnSkip2 = blnAssignHeaderToReserve;
                foreach (List<string> lsCol2 in m_results)
                {
                    if (blnSkip1)
                    {
                        blnSkip1 = false;
                        // With both UseHeader and AssignHeaderToReserve on, the header line is
                        // kept as titles for reserve items; without UseHeader no titles are
                        // collected.
                        if (blnSkip2)
                        {
                            lsReserveTitle.AddRange(lsCol2);
                        }
                    }
                    else
                    {
                        bool blnSkip = true;
                        foreach (string strRec in lsCol2)
                        {
                            if (!strRec.Trim().Equals(string.Empty))
                            {
                                blnSkip = false;
                                break;
                            }
                        }

                        if (!blnSkip)
                        {
                            // One slot per m_lsIdx entry, empty by default. Slot 0 starts as null
                            // instead, and stays null when nothing fills it.
                            string[] lsRec = Enumerable.Repeat(string.Empty, m_lsIdx.Count).ToArray();
                            lsRec[0] = null;
                            int intIdx = 0;
                            //取得した取込項目の格納項目内容を調べて、件数分Gridに登録する内容を作成する
                            foreach (int iClmIdx in m_lsIdx)
                            {
                                // A value is written only for CSV-mapped columns within this row's
                                // length, or for fixed values. The precedence is date
                                // normalization, numeric, zero padding, fixed value, reserve item,
                                // then the plain value. A reserve item with header titles and a
                                // non-blank value and title becomes "title：value".
                                bool blnTarIdx = false;

                                //取込列の場合
                                if (iClmIdx >= 0)
                                {
                                    // A CSV-mapped column whose index lies beyond this row's last
                                    // cell keeps its default value.
                                    blnTarIdx = true;
                                }
                                else
                                {
                                    //固定値の場合
                                    if (dicDefVal.ContainsKey(intIdx))
                                    {
                                        // A fixed value passes the length test because its index
                                        // is negative.
                                        blnTarIdx = true;
                                    }
                                }

                                //格納項目に登録する場合
                                if (blnTarIdx && iClmIdx < lsCol2.Count)
                                {
                                    //日付区分の場合
                                    if (iClmIdx >= 0 && lsDateIdx.Contains(iClmIdx))
                                    {
                                        //YYYYMMDDに編集する
                                        lsRec[intIdx] = tools.NormalizeDateString(lsCol2[iClmIdx]);
                                    }
                                    else if (iClmIdx >= 0 && lsNumerator.Contains(iClmIdx))
                                    {
                                        // Numeric items are reparsed with decimal.TryParse under
                                        // the current culture, dropping leading zeros and
                                        // thousands separators: "007" becomes "7" and "1,000"
                                        // becomes "1000", while "12.50" keeps its scale.
                                        decimal decVal;
                                        //数字に変換できる場合は数値として編集する
                                        if (decimal.TryParse(lsCol2[iClmIdx], out decVal))
                                        {
                                            lsRec[intIdx] = decVal.ToString();
                                        }
                                        else
                                        {
                                            // A numeric column whose text does not parse is kept
                                            // as written.
                                            lsRec[intIdx] = lsCol2[iClmIdx];
                                        }
                                    }
                                    else if (dicPad.ContainsKey(intIdx))
                                    {
                                        //ゼロパディングの場合
                                        int intIdxPad = dicPad[intIdx] / 100;
                                        // Unpacks dicPad: 308 gives CSV column 3 and length 8.
                                        int intIdxLen = dicPad[intIdx] % 100;
                                        string strPad = lsCol2[intIdxPad].Trim();
                                        //白埋め以外の場合
                                        if (!strPad.Equals(string.Empty))
                                        {
                                            // Pads on the left only when the trimmed value is
                                            // non-blank: "42" with length 5 becomes "00042", and a
                                            // blank cell stays empty.
                                            strPad = strPad.PadLeft(intIdxLen, '0');
                                        }
                                        lsRec[intIdx] = strPad;
                                    }
                                    else if (dicDefVal.ContainsKey(intIdx))
                                    {
                                        //固定値の場合
                                        lsRec[intIdx] = dicDefVal[intIdx];
                                    }
                                    else if (def[intIdx].Name.Contains("private_reserve") | def[intIdx].Name.Contains("public_reserve"))
                                    {
                                        //予備項目の場合
                                        //ヘッダ付加かつ、両方に文字がある場合
                                        if (blnAssignHeaderToReserve && !lsCol2[iClmIdx].Trim().Equals(string.Empty) && !lsReserveTitle[iClmIdx].Trim().Equals(string.Empty))
                                        {
                                            //値と、基本情報ヘッダ欄を連結する
                                            lsRec[intIdx] = lsReserveTitle[iClmIdx] + "：" + lsCol2[iClmIdx];
                                        }
                                        else
                                        {
                                            //値のみを格納する
                                            lsRec[intIdx] = lsCol2[iClmIdx];
                                        }
                                    }
                                    else
                                    {
                                        //上記以外の場合
                                        lsRec[intIdx] = lsCol2[iClmIdx];
                                    }
                                }
                                // intIdx follows the grid column of the current m_lsIdx entry, so
                                // dicPad and dicDefVal lookups use the same key they were stored
                                // with.
                                intIdx++;
                            } // foreach (int iClmIdx in m_lsIdx)

                            dgrC[iRow] = new DataGridViewRow();
                            // One lower-grid row per non-blank CSV row, in file order.
                            dgrC[iRow++].CreateCells(dgvUpload, lsRec);
                        }
                    }

                }
                dgvUpload.Rows.AddRange(dgrC);

                // Every item is unassigned; the grids are filled but upload stays disabled.
                if (intInvalCnt == m_dcClm.Count)
                {
                    m_alllog.AppendLine("取込列がありません。");
                    tools.SetErrMsg(m_blnAuto, "取込列がありません。", "取込エラー", string.Empty, this);
                }
                #endregion
            }
            finally
            {
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();
                // Recomputes the upload button from the pattern and the row count; this state
                // becomes the return value.
                UploadButtonSetEnable();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            return btnUpload.Enabled;
        }

        /// <summary>
        /// Gridクリア
        /// </summary>
        private void gridClear()
        {
            // Clears columns and rows of both grids and blanks the position labels; UploadPrcess
            // calls this after a run with no failed slip.
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();
            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;
        }

        /// <summary>
        /// 閉じた際の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUploadOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only interactive sessions persist the pattern name, file path and form size, which
            // Load restores next time; the config form exists only in that mode.
            if (!m_blnAuto)
            {
                // 画面情報保存
                clsUploadOrderSetting.Instance.PatternName = cbPattern.Text;
                clsUploadOrderSetting.Instance.UploadFile = txtUploadFile.Text;
                clsUploadOrderSetting.Instance.FormSize = this.Size;
                clsUploadOrderSetting.SaveToXmlFile();
                m_Cnf.Dispose();
            }
        }

        /// <summary>
        /// 列幅情報の保存
        /// </summary>
        private void saveGridColumnsWidth()
        {
            // Writes each column's current width into its pattern rows, but only for items that
            // are CSV-mapped or have a fixed value; unassigned items keep their stored width.
            bool blnResult = false;

            foreach (DataGridViewColumn dgc in dgvUpload.Columns)
            {
                foreach (DataRow dr in m_dtPtn.Select("PatternName = '" + cbPattern.Text.Replace("'", "''") + "' And ItemId = '" + dgc.Name + "'"))
                {
                    if (dr.Field<int>("CsvColumnIdx") >= 0 || !dr.Field<string>("DefVal").Equals(string.Empty))
                    {
                        dr["Width"] = dgc.Width;
                        blnResult = true;
                    }
                }
            }

            //幅データが保存対象ならば
            if (blnResult)
            {
                // The whole table is saved on every user resize of a saved column; a failure is
                // reported and the width stays in memory.
                try
                {
                    tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
                }
                catch (Exception cfex)
                {
                    CustomMessageBox.Show(this, "列幅設定の保存に失敗しました。" + Environment.NewLine + cfex.Message, "列幅設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 幅変更
        /// </summary>
        private void dgvSendOrder_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Ignores events raised while DispData adds columns or while a save is already
            // running, so saving cannot re-enter itself.
            if (m_blnWidthChanging)
            {
                return;
            }
            m_blnWidthChanging = true;
            saveGridColumnsWidth();
            m_blnWidthChanging = false;
        }
        #endregion

        #region "取込ファイル操作処理"
        /// <summary>
        /// ファイル選択押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // The dialog opens in the current file's folder with that file preselected, and with
            // the filter used last time.
            txtUploadFile.Text = txtUploadFile.Text.Trim();
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = string.Empty;
            ofd.InitialDirectory = string.Empty;
            int intIndex = (int)m_intFilterIndex;
            if (!txtUploadFile.Text.Equals(string.Empty))
            {
                ofd.InitialDirectory = Path.GetDirectoryName(txtUploadFile.Text);
                ofd.FileName = Path.GetFileName(txtUploadFile.Text);
                ofd.FilterIndex = intIndex;
            }
            // Five filters: four encodings of CSV and all files; the chosen filter's 1-based index
            // is stored and later passed to tools.GetData.
            ofd.Filter = "CSVファイル[Unicode](*.csv)|*.csv|CSVファイル[Shitf-JIS](*.csv)|*.csv|CSVファイル[UTF-8](*.csv)|*.csv|CSVファイル[自動判定](*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            ofd.FilterIndex = intIndex;
            ofd.Title = "アップロードファイルを選択してください";
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtUploadFile.Text = ofd.FileName;
                // FilterIndex is 1-based, and the enum cast keeps that number as is.
                m_intFilterIndex = (tools.FilterIndex)Enum.ToObject(typeof(tools.FilterIndex), ofd.FilterIndex);
                ImportButtonSetEnable();
                // A chosen file is loaded at once, without keeping it open.
                LoadData(false);
            }
        }

        /// <summary>
        /// 取込ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Re-reads the current path from disk, so edits to the file since the last load are
            // picked up.
            LoadData(false);
        }
        #endregion

        #region "画面上のコントロールイベント"
        /// <summary>
        /// フォームクローズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUploadOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            //自動実行時
            if (m_blnAuto)
            {
                //フォームを閉じる許可がされていない場合
                if (!m_blnAutoClose)
                {
                    //フォームを閉じる操作の無効化
                    e.Cancel = true;
                }
                // In unattended mode every close request is refused until AutoLink sets
                // m_blnAutoClose.
                return;
            }

            // In interactive mode the form cannot close while the progress panel is visible; the
            // user must dismiss it first.
            if (pnlProgress.Visible)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 日付チェック
        /// </summary>
        private bool JudgYMD(string strId)
        {
            // Lists the item ids whose CSV values DispData passes through
            // tools.NormalizeDateString.
            bool blnDtJudg = false;
            switch (strId)
            {
                case "s_order_ymd":
                case "slip_due_ymd":
                case "up_decide_ymd":
                case "decide_plan_ymd":
                case "s_order_due_ymd":
                case "s_order_decidedue_ymd":
                case "s_order_answerdue_ymd_1":
                case "s_order_answerdue_ymd_2":
                case "s_order_answerdue_ymd_3":
                case "s_order_answerdue_ymd_4":
                case "s_order_answerdue_ymd_5":
                    blnDtJudg = true;
                    break;
            }
            return blnDtJudg;
        }

        /// <summary>
        /// 金額、数値チェック
        /// </summary>
        private bool JudgNumeric(string strId)
        {
            // Lists the item ids whose CSV values DispData reparses as decimals; d_tax_rate is the
            // prefixed detail id from GetOutputItemId.
            bool blnDtJudg = false;
            switch (strId)
            {
                case "slip_s_order_money":
                case "slip_exc_tax_money":
                case "slip_inc_tax_money":
                case "tax_rate":
                case "slip_money":
                case "s_order_up":
                case "d_tax_rate":
                case "parts_weight":
                case "s_order_amnt":
                case "s_order_money":
                case "exc_tax_money":
                case "inc_tax_money":
                case "s_order_d_sum_money":
                case "s_order_answerdue_amnt_1":
                case "s_order_answerdue_amnt_2":
                case "s_order_answerdue_amnt_3":
                case "s_order_answerdue_amnt_4":
                case "s_order_answerdue_amnt_5":
                    blnDtJudg = true;
                    break;
            }
            return blnDtJudg;
        }

        /// <summary>
        /// 明細項目IDを取込項目IDに変換する(ヘッダと重複する項目のみ対象)
        /// </summary>
        public string GetOutputItemId(string strValue)
        {
            // Detail property names that also exist on the header get "d_": tax_rate becomes
            // d_tax_rate, and other names stay unchanged. Load and UploadPrcess both go through
            // this method, so the keys and column names stay consistent.
            string strRet = strValue;
            switch (strValue)
            {
                case "taxation_kbn":
                case "tax_rate":
                case "private_reserve1":
                case "public_reserve11":
                case "private_reserve2":
                case "public_reserve12":
                case "private_reserve3":
                case "public_reserve13":
                case "private_reserve4":
                case "public_reserve14":
                case "private_reserve5":
                case "public_reserve15":
                case "public_reserve10":
                case "public_reserve20":
                case "public_reserve16":
                case "public_reserve17":
                case "public_reserve18":
                case "public_reserve19":
                case "public_reserve1":
                case "public_reserve2":
                case "public_reserve3":
                case "public_reserve4":
                case "public_reserve5":
                case "public_reserve6":
                case "public_reserve7":
                case "public_reserve8":
                case "public_reserve9":
                    strRet = "d_" + strValue;
                    break;
            }
            return strRet;
        }
        #endregion

        #region "dgv関連"
        /// <summary>
        /// 画面下メッセージ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the 1-based (column, row) of the selected raw cell.
            lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvCsvData.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the 1-based (column, row) of the selected mapped cell.
            lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvUpload.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// パスの取得
        /// </summary>
        /// <returns></returns>
        public static string GetPatternFullPath()
        {
            // Static, so the path can be built without opening the form.
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);

        }

        /// <summary>
        /// 処理結果メッセージを追加する
        /// </summary>
        /// <param name="strMsg"></param>
        private void AddResulMsg(string strMsg)
        {
            // Messages after the first start on a new line indented by two spaces: "A", then "B",
            // gives "A", a line break, and "  B".
            if (!m_ResulMsg.Equals(string.Empty))
            {
                m_ResulMsg += Environment.NewLine + "  ";
            }
            m_ResulMsg += strMsg;
        }

        /// <summary>
        /// データGrid列割当関連
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Finds the first mapped column whose CSV index equals the clicked raw column and
            // selects it in the same row; a raw column mapped to nothing gives −1 and nothing
            // changes.
            int idx = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);
            if (idx >= 0 && idx < dgvUpload.ColumnCount)
            {
                dgvUpload.CurrentCell = dgvUpload[idx, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Looks up the CSV index of the clicked mapped column; fixed-value and unassigned
            // columns hold negative indices and are ignored.
            int idx = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];
            if (idx >= 0 && idx < dgvCsvData.ColumnCount)
            {
                dgvCsvData.CurrentCell = dgvCsvData[idx, dgvUpload.CurrentCell.RowIndex];
            }
        }
        #endregion

        #region "ボタン"
        /// <summary>
        /// 取込押下操作可否判定
        /// </summary>
        private void ImportButtonSetEnable()
        {
            // Import needs at least one pattern row and a non-empty path.
            btnImport.Enabled = m_dtPtn.Rows.Count.Equals(0) || txtUploadFile.Text.Equals(string.Empty) ? false : true;
        }

        /// <summary>
        /// アップロードボタン操作可否判定
        /// </summary>
        private void UploadButtonSetEnable()
        {
            bool blnUpload = false;
            // Upload needs a CSV-assigned item in the current pattern and at least one mapped row.
            foreach (DataRow dr in m_dtPtn.Select("PatternName = '" + cbPattern.Text.Replace("'", "''") +"'"))
            {
                if (dr.Field<int>("CsvColumnIdx") >= 0)
                {
                    blnUpload = true;
                    break;
                }
            }
            btnUpload.Enabled = (blnUpload == true && dgvUpload.RowCount != 0) ? true : false;

        }

        /// <summary>
        /// ファイル入力終了時判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            // Re-evaluates Import after the path is typed by hand.
            ImportButtonSetEnable();
        }
        #endregion

        #region "共通"
        /// <summary>
        /// コントロールのダブルバッファリングを有効にする
        /// </summary>
        /// <param name="control"></param>
        public static void EnableDoubleBuffering(System.Windows.Forms.Control control)
        {
            // DoubleBuffered is a protected property, so it is set through reflection with
            // NonPublic binding.
            control.GetType().InvokeMember("DoubleBuffered", BindingFlags.SetProperty
            | BindingFlags.Instance
            | BindingFlags.NonPublic,
            null, control, new object[] { true });
        }

        /// <summary>
        /// フォームの再帰的な列挙を実施
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public System.Windows.Forms.Control[] GetAllControls(System.Windows.Forms.Control top)
        {
            // Depth first: each control is listed before its children, and the top control itself
            // is not included.
            System.Collections.ArrayList controls =
                new System.Collections.ArrayList();
            foreach (System.Windows.Forms.Control c in top.Controls)
            {
                controls.Add(c);
                controls.AddRange(GetAllControls(c));
            }
            return (Control[])controls.ToArray(typeof(Control));
        }
        /// <summary>
        /// Writes m_alllog to a file the user picks; the default name is the job name plus a
        /// yyyyMMddHHmmss stamp. Cancelling leaves the name empty and nothing is written.
        /// </summary>
        private void btnExportLog_Click(object sender, EventArgs e)
        {
            //エクスポートログファイル名取得
            string strFileName = string.Empty;
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = "ログ保存";
                sfd.Filter = "ログファイル|*.log";
                sfd.FileName = cJobName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    strFileName = sfd.FileName; // ファイル名を取得
                }
            }
            if (strFileName.Equals(string.Empty)) { return; }

            // ファイル削除
            if (File.Exists(strFileName))
            {
                // Deleting an existing file first makes the append-mode writer below start from an
                // empty file.
                File.Delete(strFileName);
            }

            try
            {
                //ログファイルに書き込み
                using (StreamWriter sw = new StreamWriter(strFileName, true, Encoding.GetEncoding("Shift_JIS")))
                {
                    // The text is written as Shift_JIS, and success or failure is shown in a
                    // dialog; m_alllog itself is kept.
                    sw.WriteLine(m_alllog.ToString());
                }
                CustomMessageBox.Show(this, "ログの出力に成功しました。", "処理完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                CustomMessageBox.Show(this, "ログの出力に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "画面レイアウト"
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing explicitly, then lets Form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvCsvData = new System.Windows.Forms.DataGridView();
            this.dgvUpload = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cbPattern = new System.Windows.Forms.ComboBox();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnExportLog = new RoundButton();
            this.imProgress = new System.Windows.Forms.PictureBox();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new RoundButton();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.txtUploadFile = new System.Windows.Forms.TextBox();
            this.lblPosCSV = new System.Windows.Forms.Label();
            this.lblPosUpload = new System.Windows.Forms.Label();
            this.btnImport = new RoundButton();
            this.btnSelectFile = new RoundButton();
            this.btnConfig = new RoundButton();
            this.btnExit = new RoundButton();
            this.btnUpload = new RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCsvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCsvData
            // 
            this.dgvCsvData.AllowUserToAddRows = false;
            this.dgvCsvData.AllowUserToDeleteRows = false;
            this.dgvCsvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCsvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCsvData.Location = new System.Drawing.Point(0, 0);
            this.dgvCsvData.Name = "dgvCsvData";
            this.dgvCsvData.ReadOnly = true;
            this.dgvCsvData.RowTemplate.Height = 21;
            this.dgvCsvData.Size = new System.Drawing.Size(890, 161);
            this.dgvCsvData.TabIndex = 1;
            this.dgvCsvData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCsvData_CellDoubleClick);
            this.dgvCsvData.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCsvData_CellEnter);
            // 
            // dgvUpload
            // 
            this.dgvUpload.AllowUserToAddRows = false;
            this.dgvUpload.AllowUserToDeleteRows = false;
            this.dgvUpload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUpload.Location = new System.Drawing.Point(0, 0);
            this.dgvUpload.Name = "dgvUpload";
            this.dgvUpload.ReadOnly = true;
            this.dgvUpload.RowTemplate.Height = 21;
            this.dgvUpload.Size = new System.Drawing.Size(890, 157);
            this.dgvUpload.TabIndex = 2;
            this.dgvUpload.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpload_CellDoubleClick);
            this.dgvUpload.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpload_CellEnter);
            this.dgvUpload.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvSendOrder_ColumnWidthChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(12, 50);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvCsvData);
            this.splitContainer1.Panel2.Controls.Add(this.dgvUpload);
            this.splitContainer1.Size = new System.Drawing.Size(890, 322);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 5;
            // 
            // cbPattern
            // 
            this.cbPattern.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.cbPattern.FormattingEnabled = true;
            this.cbPattern.Location = new System.Drawing.Point(12, 12);
            this.cbPattern.Name = "cbPattern";
            this.cbPattern.Size = new System.Drawing.Size(158, 27);
            this.cbPattern.TabIndex = 1;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.splitContainer2);
            this.pnlProgress.Location = new System.Drawing.Point(609, 39);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(293, 301);
            this.pnlProgress.TabIndex = 5;
            this.pnlProgress.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer2.Panel2.Controls.Add(this.txtLog);
            this.splitContainer2.Size = new System.Drawing.Size(293, 301);
            this.splitContainer2.SplitterDistance = 236;
            this.splitContainer2.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.btnExportLog, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.imProgress, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pbProgress, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblProgress, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblMessage, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(293, 236);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnExportLog
            // 
            this.btnExportLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportLog.BackColor = System.Drawing.Color.Transparent;
            this.btnExportLog.BorderColor = System.Drawing.Color.Red;
            this.btnExportLog.ButtonText = "ログ出力";
            this.btnExportLog.CornerR = 8;
            this.btnExportLog.FocusColor = System.Drawing.Color.Blue;
            this.btnExportLog.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnExportLog.ForeColor = System.Drawing.Color.Black;
            this.btnExportLog.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExportLog.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExportLog.Image = null;
            this.btnExportLog.ImageF = null;
            this.btnExportLog.ImgPos = RoundButton.eImgPos.Center;
            this.btnExportLog.Location = new System.Drawing.Point(1, 192);
            this.btnExportLog.Margin = new System.Windows.Forms.Padding(1);
            this.btnExportLog.Name = "btnExportLog";
            this.btnExportLog.Padding = new System.Windows.Forms.Padding(6);
            this.btnExportLog.ShadowSize = 3;
            this.btnExportLog.Size = new System.Drawing.Size(71, 38);
            this.btnExportLog.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExportLog.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnExportLog.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExportLog.TabIndex = 1;
            this.btnExportLog.TabStop = false;
            this.btnExportLog.TextColorD = System.Drawing.Color.DimGray;
            this.btnExportLog.Visible = false;
            this.btnExportLog.Zoom = 1D;
            this.btnExportLog.Click += new System.EventHandler(this.btnExportLog_Click);
            // 
            // imProgress
            // 
            this.imProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imProgress.Image = global::LinkClientAgent.Properties.Resources.Loading;
            this.imProgress.Location = new System.Drawing.Point(76, 11);
            this.imProgress.Name = "imProgress";
            this.imProgress.Size = new System.Drawing.Size(140, 94);
            this.imProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imProgress.TabIndex = 0;
            this.imProgress.TabStop = false;
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProgress.Location = new System.Drawing.Point(76, 119);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(140, 19);
            this.pbProgress.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderColor = System.Drawing.Color.Red;
            this.btnCancel.ButtonText = "中止";
            this.btnCancel.CornerR = 8;
            this.btnCancel.FocusColor = System.Drawing.Color.Blue;
            this.btnCancel.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.Image = null;
            this.btnCancel.ImageF = null;
            this.btnCancel.ImgPos = RoundButton.eImgPos.Center;
            this.btnCancel.Location = new System.Drawing.Point(94, 192);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(6);
            this.btnCancel.ShadowSize = 3;
            this.btnCancel.Size = new System.Drawing.Size(104, 38);
            this.btnCancel.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnCancel.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnCancel.TabIndex = 0;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextColorD = System.Drawing.Color.DimGray;
            this.btnCancel.Zoom = 1D;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblProgress.Location = new System.Drawing.Point(76, 166);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(140, 25);
            this.lblProgress.TabIndex = 3;
            this.lblProgress.Text = "n / n";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.lblMessage.Location = new System.Drawing.Point(76, 141);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(140, 25);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "○○○";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(5, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(284, 56);
            this.txtLog.TabIndex = 4;
            this.txtLog.WordWrap = false;
            // 
            // txtUploadFile
            // 
            this.txtUploadFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUploadFile.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtUploadFile.Location = new System.Drawing.Point(191, 12);
            this.txtUploadFile.Name = "txtUploadFile";
            this.txtUploadFile.Size = new System.Drawing.Size(501, 26);
            this.txtUploadFile.TabIndex = 2;
            this.txtUploadFile.Leave += new System.EventHandler(this.txtUploadFile_Leave);
            // 
            // lblPosCSV
            // 
            this.lblPosCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosCSV.AutoSize = true;
            this.lblPosCSV.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosCSV.Location = new System.Drawing.Point(123, 386);
            this.lblPosCSV.Name = "lblPosCSV";
            this.lblPosCSV.Size = new System.Drawing.Size(39, 15);
            this.lblPosCSV.TabIndex = 12;
            this.lblPosCSV.Text = "(0, 0)";
            // 
            // lblPosUpload
            // 
            this.lblPosUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosUpload.AutoSize = true;
            this.lblPosUpload.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosUpload.Location = new System.Drawing.Point(123, 402);
            this.lblPosUpload.Name = "lblPosUpload";
            this.lblPosUpload.Size = new System.Drawing.Size(39, 15);
            this.lblPosUpload.TabIndex = 12;
            this.lblPosUpload.Text = "(0, 0)";
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.BorderColor = System.Drawing.Color.Red;
            this.btnImport.ButtonText = "取込";
            this.btnImport.CornerR = 8;
            this.btnImport.Enabled = false;
            this.btnImport.FocusColor = System.Drawing.Color.Blue;
            this.btnImport.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnImport.ForeColor = System.Drawing.Color.Black;
            this.btnImport.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.Image = null;
            this.btnImport.ImageF = null;
            this.btnImport.ImgPos = RoundButton.eImgPos.Center;
            this.btnImport.Location = new System.Drawing.Point(802, 10);
            this.btnImport.Margin = new System.Windows.Forms.Padding(1);
            this.btnImport.Name = "btnImport";
            this.btnImport.Padding = new System.Windows.Forms.Padding(6);
            this.btnImport.ShadowSize = 3;
            this.btnImport.Size = new System.Drawing.Size(100, 32);
            this.btnImport.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnImport.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.TabIndex = 4;
            this.btnImport.TextColorD = System.Drawing.Color.DimGray;
            this.btnImport.Zoom = 1D;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectFile.BorderColor = System.Drawing.Color.Red;
            this.btnSelectFile.ButtonText = "ファイル選択";
            this.btnSelectFile.CornerR = 8;
            this.btnSelectFile.FocusColor = System.Drawing.Color.Blue;
            this.btnSelectFile.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnSelectFile.ForeColor = System.Drawing.Color.Black;
            this.btnSelectFile.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.Image = null;
            this.btnSelectFile.ImageF = null;
            this.btnSelectFile.ImgPos = RoundButton.eImgPos.Center;
            this.btnSelectFile.Location = new System.Drawing.Point(698, 10);
            this.btnSelectFile.Margin = new System.Windows.Forms.Padding(1);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Padding = new System.Windows.Forms.Padding(6);
            this.btnSelectFile.ShadowSize = 3;
            this.btnSelectFile.Size = new System.Drawing.Size(100, 32);
            this.btnSelectFile.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSelectFile.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.TabIndex = 3;
            this.btnSelectFile.TextColorD = System.Drawing.Color.DimGray;
            this.btnSelectFile.Zoom = 1D;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnConfig.BorderColor = System.Drawing.Color.Red;
            this.btnConfig.ButtonText = "設定";
            this.btnConfig.CornerR = 8;
            this.btnConfig.FocusColor = System.Drawing.Color.Blue;
            this.btnConfig.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnConfig.ForeColor = System.Drawing.Color.Black;
            this.btnConfig.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.Image = null;
            this.btnConfig.ImageF = null;
            this.btnConfig.ImgPos = RoundButton.eImgPos.Center;
            this.btnConfig.Location = new System.Drawing.Point(12, 378);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(1);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Padding = new System.Windows.Forms.Padding(6);
            this.btnConfig.ShadowSize = 3;
            this.btnConfig.Size = new System.Drawing.Size(100, 42);
            this.btnConfig.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnConfig.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.TabIndex = 6;
            this.btnConfig.TextColorD = System.Drawing.Color.DimGray;
            this.btnConfig.Zoom = 1D;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BorderColor = System.Drawing.Color.Red;
            this.btnExit.ButtonText = "終了";
            this.btnExit.CornerR = 8;
            this.btnExit.FocusColor = System.Drawing.Color.Blue;
            this.btnExit.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.Image = null;
            this.btnExit.ImageF = null;
            this.btnExit.ImgPos = RoundButton.eImgPos.Center;
            this.btnExit.Location = new System.Drawing.Point(805, 378);
            this.btnExit.Margin = new System.Windows.Forms.Padding(1);
            this.btnExit.Name = "btnExit";
            this.btnExit.Padding = new System.Windows.Forms.Padding(6);
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 8;
            this.btnExit.TextColorD = System.Drawing.Color.DimGray;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnUpload.BorderColor = System.Drawing.Color.Red;
            this.btnUpload.ButtonText = "アップロード";
            this.btnUpload.CornerR = 8;
            this.btnUpload.Enabled = false;
            this.btnUpload.FocusColor = System.Drawing.Color.Blue;
            this.btnUpload.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.btnUpload.ForeColor = System.Drawing.Color.Black;
            this.btnUpload.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.HighLightColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.Image = null;
            this.btnUpload.ImageF = null;
            this.btnUpload.ImgPos = RoundButton.eImgPos.Center;
            this.btnUpload.Location = new System.Drawing.Point(703, 378);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(1);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Padding = new System.Windows.Forms.Padding(6);
            this.btnUpload.ShadowSize = 3;
            this.btnUpload.Size = new System.Drawing.Size(100, 42);
            this.btnUpload.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUpload.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.TabIndex = 7;
            this.btnUpload.TextColorD = System.Drawing.Color.DimGray;
            this.btnUpload.Zoom = 1D;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // frmUploadOrder
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(914, 431);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.lblPosUpload);
            this.Controls.Add(this.lblPosCSV);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtUploadFile);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.cbPattern);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUpload);
            this.DoubleBuffered = true;
            this.Name = "frmUploadOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = cJobName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadOrder_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUploadOrder_FormClosed);
            this.Load += new System.EventHandler(this.frmUploadOrder_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Drop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Drag);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCsvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region "クラス定義(APIJSON終了)"
        /// <summary>
        /// 連携データ
        /// </summary>
        public class ApiJson
        {
            /// <summary>
            /// api_kbn 1 is create, 2 attachment, 3 send and 4 cancel. filename is the full path
            /// for an attachment and "" or "NotFound" for a create. s_order_slip_no is what
            /// SkipErrorRow matches.
            /// </summary>
            public int api_kbn { get; set; }
            public string json_string { get; set; }
            public string filename { get; set; }
            public string s_order_slip_no { get; set; }
        }

        /// <summary>
        /// These property names become the JSON fields in order_detail_info. They also define the
        /// detail import items, with names shared with the header prefixed by GetOutputItemId.
        /// </summary>
        public class OrderDetailInfo
        {
            public string s_order_d_no { get; set; }
            public string s_order_quo_req_d_no { get; set; }
            public string s_order_line_no { get; set; }
            public string seiban { get; set; }
            public string prod_no { get; set; }
            public string assy_unit_no { get; set; }
            public string parts_no { get; set; }
            public string item_no { get; set; }
            public string picture_no { get; set; }
            public string picture_no_rev { get; set; }
            public string item_nm { get; set; }
            public string type_size { get; set; }
            public string tolerance { get; set; }
            public string parts_class_nm { get; set; }
            public string maker_cd { get; set; }
            public string maker_nm { get; set; }
            public string quality_nm { get; set; }
            public string parts_weight { get; set; }
            public string process_nm { get; set; }
            public string process_group_nm { get; set; }
            public string arng_nm { get; set; }
            public string s_order_amnt { get; set; }
            public string s_order_unit_nm { get; set; }
            public string s_order_up_kbn { get; set; }
            public string up_decide_ymd { get; set; }
            public string s_order_up { get; set; }
            public string s_order_money { get; set; }
            public string taxation_kbn { get; set; }
            public string reduced_tax_kbn { get; set; }
            public string tax_rate { get; set; }
            public string exc_tax_money { get; set; }
            public string inc_tax_money { get; set; }
            public string s_order_d_sum_money { get; set; }
            public string undecided_reason { get; set; }
            public string decide_plan_ymd { get; set; }
            public string decide_plan { get; set; }
            public string supply_kbn { get; set; }
            public string s_order_due_ymd { get; set; }
            public string deli_place_nm { get; set; }
            public string house_nm { get; set; }
            public string rack_no { get; set; }
            public string s_order_d_notes { get; set; }
            public string d_order_attach_file1 { get; set; }
            public string d_order_attach_file2 { get; set; }
            public string d_order_attach_file3 { get; set; }
            public string s_order_answerdue_ymd_1 { get; set; }
            public string s_order_answerdue_amnt_1 { get; set; }
            public string s_order_answerdue_ymd_2 { get; set; }
            public string s_order_answerdue_amnt_2 { get; set; }
            public string s_order_answerdue_ymd_3 { get; set; }
            public string s_order_answerdue_amnt_3 { get; set; }
            public string s_order_answerdue_ymd_4 { get; set; }
            public string s_order_answerdue_amnt_4 { get; set; }
            public string s_order_answerdue_ymd_5 { get; set; }
            public string s_order_answerdue_amnt_5 { get; set; }
            public string private_reserve1 { get; set; }
            public string private_reserve2 { get; set; }
            public string private_reserve3 { get; set; }
            public string private_reserve4 { get; set; }
            public string private_reserve5 { get; set; }
            public string public_reserve1 { get; set; }
            public string public_reserve2 { get; set; }
            public string public_reserve3 { get; set; }
            public string public_reserve4 { get; set; }
            public string public_reserve5 { get; set; }
            public string public_reserve6 { get; set; }
            public string public_reserve7 { get; set; }
            public string public_reserve8 { get; set; }
            public string public_reserve9 { get; set; }
            public string public_reserve10 { get; set; }
            public string public_reserve11 { get; set; }
            public string public_reserve12 { get; set; }
            public string public_reserve13 { get; set; }
            public string public_reserve14 { get; set; }
            public string public_reserve15 { get; set; }
            public string public_reserve16 { get; set; }
            public string public_reserve17 { get; set; }
            public string public_reserve18 { get; set; }
            public string public_reserve19 { get; set; }
            public string public_reserve20 { get; set; }
        }

        /// <summary>
        /// The import-side header items: the OrderInfo fields plus link_kbn and send_fax_flg, which
        /// steer grouping and the send request rather than going into the order JSON.
        /// </summary>
        public class OrderInfoForMapping
        {
            public string link_kbn { get; set; }
            public string s_order_slip_no { get; set; }
            public string s_order_person_nm { get; set; }
            public string s_order_sec_nm { get; set; }
            public string s_order_dept_nm { get; set; }
            public string s_order_base_formal_nm { get; set; }
            public string s_order_base_zip { get; set; }
            public string s_order_base_address_1 { get; set; }
            public string s_order_base_address_2 { get; set; }
            public string s_order_base_tel { get; set; }
            public string s_order_base_fax { get; set; }
            public string taxation_kbn { get; set; }
            public string tax_fraction_kbn { get; set; }
            public string taxation_unit_kbn { get; set; }
            public string money_fraction_kbn { get; set; }
            public string supplier_cd { get; set; }
            public string invoice_registerd_no { get; set; }
            public string supplier_formal_nm { get; set; }
            public string supplier_zip { get; set; }
            public string supplier_address1 { get; set; }
            public string supplier_address2 { get; set; }
            public string supplier_tel { get; set; }
            public string supplier_fax { get; set; }
            public string supplier_dept { get; set; }
            public string supplier_person { get; set; }
            public string s_order_ymd { get; set; }
            public string slip_s_order_money { get; set; }
            public string tax_rate { get; set; }
            public string slip_exc_tax_money { get; set; }
            public string slip_inc_tax_money { get; set; }
            public string slip_money { get; set; }
            public string slip_due_ymd { get; set; }
            public string order_notes { get; set; }
            public string send_fax_flg { get; set; }
            public string order_attach_file1 { get; set; }
            public string order_attach_file2 { get; set; }
            public string order_attach_file3 { get; set; }
            public string order_attach_file4 { get; set; }
            public string order_attach_file5 { get; set; }
            public string private_reserve1 { get; set; }
            public string private_reserve2 { get; set; }
            public string private_reserve3 { get; set; }
            public string private_reserve4 { get; set; }
            public string private_reserve5 { get; set; }
            public string public_reserve1 { get; set; }
            public string public_reserve2 { get; set; }
            public string public_reserve3 { get; set; }
            public string public_reserve4 { get; set; }
            public string public_reserve5 { get; set; }
            public string public_reserve6 { get; set; }
            public string public_reserve7 { get; set; }
            public string public_reserve8 { get; set; }
            public string public_reserve9 { get; set; }
            public string public_reserve10 { get; set; }
            public string public_reserve11 { get; set; }
            public string public_reserve12 { get; set; }
            public string public_reserve13 { get; set; }
            public string public_reserve14 { get; set; }
            public string public_reserve15 { get; set; }
            public string public_reserve16 { get; set; }
            public string public_reserve17 { get; set; }
            public string public_reserve18 { get; set; }
            public string public_reserve19 { get; set; }
            public string public_reserve20 { get; set; }
        }

        /// <summary>
        /// Serialized inside order_info; every property except order_detail_info is copied from a
        /// same-named grid column of the group's first row.
        /// </summary>
        public class OrderInfo
        {
            public string s_order_slip_no { get; set; }
            public string s_order_person_nm { get; set; }
            public string s_order_sec_nm { get; set; }
            public string s_order_dept_nm { get; set; }
            public string s_order_base_formal_nm { get; set; }
            public string s_order_base_zip { get; set; }
            public string s_order_base_address_1 { get; set; }
            public string s_order_base_address_2 { get; set; }
            public string s_order_base_tel { get; set; }
            public string s_order_base_fax { get; set; }
            public string taxation_kbn { get; set; }
            public string tax_fraction_kbn { get; set; }
            public string taxation_unit_kbn { get; set; }
            public string money_fraction_kbn { get; set; }
            public string supplier_cd { get; set; }
            public string invoice_registerd_no { get; set; }
            public string supplier_formal_nm { get; set; }
            public string supplier_zip { get; set; }
            public string supplier_address1 { get; set; }
            public string supplier_address2 { get; set; }
            public string supplier_tel { get; set; }
            public string supplier_fax { get; set; }
            public string supplier_dept { get; set; }
            public string supplier_person { get; set; }
            public string s_order_ymd { get; set; }
            public string slip_s_order_money { get; set; }
            public string tax_rate { get; set; }
            public string slip_exc_tax_money { get; set; }
            public string slip_inc_tax_money { get; set; }
            public string slip_money { get; set; }
            public string slip_due_ymd { get; set; }
            public string order_notes { get; set; }
            public string order_attach_file1 { get; set; }
            public string order_attach_file2 { get; set; }
            public string order_attach_file3 { get; set; }
            public string order_attach_file4 { get; set; }
            public string order_attach_file5 { get; set; }
            public string private_reserve1 { get; set; }
            public string private_reserve2 { get; set; }
            public string private_reserve3 { get; set; }
            public string private_reserve4 { get; set; }
            public string private_reserve5 { get; set; }
            public string public_reserve1 { get; set; }
            public string public_reserve2 { get; set; }
            public string public_reserve3 { get; set; }
            public string public_reserve4 { get; set; }
            public string public_reserve5 { get; set; }
            public string public_reserve6 { get; set; }
            public string public_reserve7 { get; set; }
            public string public_reserve8 { get; set; }
            public string public_reserve9 { get; set; }
            public string public_reserve10 { get; set; }
            public string public_reserve11 { get; set; }
            public string public_reserve12 { get; set; }
            public string public_reserve13 { get; set; }
            public string public_reserve14 { get; set; }
            public string public_reserve15 { get; set; }
            public string public_reserve16 { get; set; }
            public string public_reserve17 { get; set; }
            public string public_reserve18 { get; set; }
            public string public_reserve19 { get; set; }
            public string public_reserve20 { get; set; }
            public OrderDetailInfo[] order_detail_info { get; set; }
        }

        /// <summary>
        /// The create request body, {"response_type":"json","order_info":[...]}, always holding one
        /// OrderInfo.
        /// </summary>
        private class Order
        {
            public string response_type { get; set; }
            public OrderInfo[] order_info { get; set; }
        }

        /// <summary>
        /// Filled from the group's first row and sent in its own request after the create and
        /// attachments.
        /// </summary>
        private class OrderSendInfo
        {
            public string s_order_slip_no { get; set; }
            public string send_fax_flg { get; set; }
        }

        /// <summary>
        /// The send request body, holding one OrderSendInfo.
        /// </summary>
        private class OrderSend
        {
            public string response_type { get; set; }
            public OrderSendInfo[] order_send_info { get; set; }
        }

        /// <summary>
        /// One per attachment. order_detail_upload_file_name holds the full path while it is
        /// checked and cached, and only the bare file name by the time it is serialized.
        /// </summary>
        private class OrderAttchInfo
        {
            public string response_type { get; set; }
            public string s_order_slip_no { get; set; }
            public string s_order_d_no { get; set; }
            public string order_detail_upload_file_name { get; set; }
            public string order_detail_upload_file_size { get; set; }
            public string attach_fax_flg { get; set; }
        }

        #endregion
    }
}
