/*
 * Reads a CSV file, maps its columns onto the acceptance fields of AcceptInfo, and sends the
 * mapped rows as JSON through clsConnect, either when a user asks or in an unattended run.
 * LoadData checks the file and parses it into m_results. DispData then fills the upper grid with
 * the raw CSV and the lower grid with values mapped by the default pattern rows of m_dtPtn.
 * ExecUpload or AutoUploadAccept read the lower grid back into AcceptInfo objects, and m_lsIdx
 * links each lower-grid column to its CSV column for both the mapping and cell navigation. In auto
 * mode, Initialize loops over files in a link folder, moves each one to a processed or error
 * folder, and collects a TaskInfo per outcome before closing the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using System.Data;
using System.Drawing;
using System.Text;
using System.Net.Http;

namespace LinkClientAgent
{
    public partial class frmUploadAccept : Form
    {
        // アップロード取込画面パターン情報ファイル
        public const string PATTERN_FILE = "UpPattern_Accept.config";
        /// <summary>
        /// Job name written into every TaskInfo created during an auto run.
        /// </summary>
        private const string cJobName = "検収情報を登録する";

        /// <summary>
        /// Upload items keyed by AcceptInfo property name; the insertion order comes from
        /// reflection in Initialize and sets the lower grid's column order.
        /// </summary>
        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();
        /// <summary>
        /// Collects the notes of every task in an auto run, joined with no separator; callers read
        /// it through ResulMsg.
        /// </summary>
        private string m_ResulMsg = string.Empty;
        /// <summary>
        /// Parsed CSV lines, one string list per line, with any header line included; lines may
        /// differ in length. Null until the first successful read.
        /// </summary>
        private List<List<string>> m_results;
        /// <summary>
        /// Pattern rows loaded from PATTERN_FILE; only rows whose PatternName is empty drive the
        /// mapping, widths, header use and zero padding.
        /// </summary>
        private DataTable m_dtPtn = new DataTable("Ptn");
        private clsConnect cn;
        /// <summary>
        /// Log text for the file currently being processed; SetTaskResult hands it to a task and
        /// starts a fresh builder.
        /// </summary>
        private StringBuilder m_alllog = new StringBuilder();
        /// <summary>
        /// One entry per processed file, plus extra failure entries such as a failed file move;
        /// exposed through lsTask.
        /// </summary>
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();
        /// <summary>
        /// For each lower-grid column position, the CSV column index it reads, or a negative value
        /// when it reads none; rebuilt on every DispData.
        /// </summary>
        private List<int> m_lsIdx = new List<int>();
        /// <summary>
        /// Set while the form itself adds lower-grid columns, so ColumnWidthChanged does not write
        /// those widths back to the pattern file.
        /// </summary>
        private bool m_blnWidthChanging;

        /// <summary>
        /// Settings window; created only outside auto mode and disposed in FormClosed under the
        /// same condition.
        /// </summary>
        private frmConfig m_Cnf;
        /// <summary>
        /// Read mode passed to tools.GetData; taken from the file dialog's FilterIndex, or set to
        /// UnKnownAuto when a file is dropped.
        /// </summary>
        private tools.FilterIndex m_intFilterIndex;
        private bool m_blnAuto;
        /// <summary>
        /// Stream passed by reference to tools.GetData and tools.MoveFile during auto runs, and
        /// closed when the auto run ends.
        /// </summary>
        private FileStream m_fs;

        /// <summary>
        /// One acceptance record. Property names double as lower-grid column names, pattern ItemIds
        /// and JSON keys, and every value is sent as a string.
        /// </summary>
        public class AcceptInfo
        {
            public string s_order_slip_no { get; set; }
            public string s_order_d_no { get; set; }
            /// <summary>
            /// accept_date is recognised by JudgYMD and passed through tools.NormalizeDateString in
            /// DispData.
            /// </summary>
            public string accept_date { get; set; }
            /// <summary>
            /// accept_amount, accept_unit_price and accept_price are recognised by JudgNumeric and
            /// parsed as decimal in DispData.
            /// </summary>
            public string accept_amount { get; set; }
            public string accept_unit_price { get; set; }
            public string accept_price { get; set; }
            public string message { get; set; }
            public string ext_accept_id { get; set; }
            public string ext_accept_no { get; set; }
        }
        /// <summary>
        /// Request body serialized with JsonConvert; response_type is set to "json" before each
        /// send.
        /// </summary>
        public class Accept
        {
            public string response_type { get; set; }
            public AcceptInfo[] accept_regist_info { get; set; }
        }

        /// <summary>
        /// With blnAuto true, Initialize processes the configured folder unattended and then closes
        /// the form; the flag is also passed to tools.SetErrMsg with every error.
        /// </summary>
        public frmUploadAccept(clsConnect clsCn,bool blnAuto = false)
        {
            // Controls must exist before Initialize runs from Load, and cn must be assigned here
            // because Initialize uses it straight away.
            InitializeComponent();

            // 接続用クラスを受け取る
            cn = clsCn;
            m_blnAuto = blnAuto;
        }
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
                return m_ResulMsg;
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so the caller sees every task added by the
        /// auto run.
        /// </summary>
        public List<frmTask.TaskInfo> lsTask
        {
            get
            {
                return m_lsTask;
            }
        }

        /// <summary>
        /// All setup happens in Initialize, and in auto mode so does the whole run.
        /// </summary>
        private void frmUploadAccept_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            DisplayFileSelectDialog();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            LoadData(false);
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // m_Cnf is created at the end of Initialize; it is shown owned by this form and only
            // when it is currently hidden.
            if (!m_Cnf.Visible) m_Cnf.Show(this);
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            ExecUpload();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Accepts only file-list drags; any other data gets the no-drop effect.
        /// </summary>
        private void Drag(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        private void Drop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Only the first dropped path is used; a directory or missing path fails File.Exists
            // and the drop is ignored.
            if (!File.Exists(files[0])) return;

            txtUploadFile.Text = files[0];
            // A dropped file is read with the UnKnownAuto mode rather than the mode last chosen in
            // the dialog.
            m_intFilterIndex = tools.FilterIndex.UnKnownAuto;
            ImportButtonSetEnable();
            LoadData(false);
        }

        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Also skips the events raised while DispData adds columns, because DispData sets the
            // same flag.
            if (m_blnWidthChanging) return;

            m_blnWidthChanging = true;
            saveGridColumnsWidth();
            m_blnWidthChanging = false;
        }

        private void frmUploadAccept_FormClosed(object sender, FormClosedEventArgs e)
        {
            // In auto mode the last path and form size are not stored, so an unattended run leaves
            // the interactive settings as they were.
            if (!m_blnAuto)
            {
                clsUploadAcceptSetting.Instance.UploadFile = txtUploadFile.Text;
                clsUploadAcceptSetting.Instance.FormSize = this.Size;
                clsUploadAcceptSetting.SaveToXmlFile();
                m_Cnf.Dispose();
            }
        }

        /// <summary>
        /// Closing is refused while the progress panel is visible, which covers the title-bar close
        /// button during an awaited upload.
        /// </summary>
        private void frmUploadAccept_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 処理中は閉じない
            if (pnlProgress.Visible) e.Cancel = true;
        }

        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the current cell as a 1-based column and row; the grid indexes start at 0.
            lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1).ToString() + ", " +
                (dgvCsvData.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1).ToString() + ", " +
                (dgvUpload.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// Runs from Load as async void, so Load returns at the first await and the rest of the
        /// auto loop resumes later on the UI thread.
        /// </summary>
        private async void Initialize()
        {
            this.Icon = Properties.Resources.App;

            cn.DispDbugInfo(!m_blnAuto, this);

            m_ResulMsg = string.Empty;

            // パターンDataTableのカラム定義
            tools.SetPatternColumn(m_dtPtn);

            // 進捗ダイアログ非表示
            pnlProgress.Visible = false;
            // Docking fills the form, so the loading image covers every control while the panel is
            // visible.
            pnlProgress.Dock = DockStyle.Fill;

            m_blnWidthChanging = false;
            clsUploadAcceptSetting.LoadFromXmlFile();
            txtUploadFile.Text = clsUploadAcceptSetting.Instance.UploadFile;

            // 保存サイズに変更しても中心位置は変えない
            int intDiffX = (this.Size.Width - clsUploadAcceptSetting.Instance.FormSize.Width) / 2;
            // Keeps the centre fixed. For example, a current width of 930 and a saved width of
            // 1030 give intDiffX = -50, which moves the left edge 50 pixels left so the wider form
            // stays centred. Height is handled the same way.
            int intDiffY = (this.Size.Height - clsUploadAcceptSetting.Instance.FormSize.Height) / 2;
            this.Size = clsUploadAcceptSetting.Instance.FormSize;
            this.Location = new Point(this.Location.X + intDiffX, this.Location.Y + intDiffY);

            // 検収情報取得APIでの返却項目をもとにDictionary登録
            AcceptInfo item = new AcceptInfo();
            // Creates one upload item per AcceptInfo property; cn.dicUploadAccept needs a key for
            // every property name, and the running count gives each item its position.
            foreach (PropertyInfo info in item.GetType().GetProperties())
            {
                m_dcClm.Add(info.Name, new ItemProperty(info.Name, m_dcClm.Count, cn.dicUploadAccept[info.Name]));
            }

            // パターン情報読込
            tools.LoadXMLToDataTable(ref m_dtPtn, PATTERN_FILE);

            // Import is enabled only once the pattern table is loaded and a path is present.
            ImportButtonSetEnable();

            // 画面編集用情報初期化
            tools.InitData(m_dcClm, m_dtPtn);
            // Interactive use starts with the Auto read mode, and auto-run files are also read
            // with this value.
            m_intFilterIndex = tools.FilterIndex.Auto;

            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;

            if (m_blnAuto)
            {
                // One timestamp is shared by every task of this run.
                string strRunDt = DateTime.Now.ToString(@"yyyy/MM/dd HH:mm:ss");
                try
                {
                    clsUpTaskSetting.LoadFromXmlFile("Accept");
                    clsUpTaskSetting cf = clsUpTaskSetting.Instance;

                    bool blnNothing = true;

                    List<string> ls = new List<string>();

                    DirectoryInfo di = new DirectoryInfo(cf.LinkFolder);
                    // cf.UploadFile is used as a wildcard pattern with .csv appended; files are
                    // sorted by oldest last-write time first, with the name breaking ties.
                    FileInfo[] fi = di.GetFiles(cf.UploadFile + ".csv").OrderBy(n => n.LastWriteTime).
                        ThenBy(n => n.Name).ToArray();

                    foreach (FileInfo f in fi)
                    {
                        // On Windows, a search pattern with a three-letter extension can also
                        // match longer extensions, so only names that really end in .csv are kept.
                        if (f.FullName.ToLower().EndsWith(".csv"))
                        {
                            ls.Add(f.FullName);
                        }
                    }

                    foreach (string strFile in ls)
                    {
                        string strErrorMsg = string.Empty;
                        blnNothing = false;

                        string strFileName = Path.GetFileName(strFile);
                        // The archive base name inserts the current yyyyMMddHHmmss time before the
                        // extension, so "in.csv" becomes "in_<time>.csv", and ".log", ".Error" or
                        // ".Processed" is then appended.
                        string strCsvBase = Path.GetFileNameWithoutExtension(strFile) +
                            DateTime.Now.ToString("_yyyyMMddHHmmss") +
                            Path.GetExtension(strFile);
                        frmTask.TaskInfo task = new frmTask.TaskInfo();
                        task.job_name = cJobName;
                        task.run_datetime = strRunDt;
                        task.file_name = strFileName;
                        // LoadData reads its path from the text box, so the box must be set before
                        // the call.
                        txtUploadFile.Text = strFile;

                        // Passing true selects the tools.GetData overload that uses m_fs, the same
                        // stream MoveFile later receives.
                        int intRtn = LoadData(true);
                        if (intRtn < 0)
                        {
                            task.result = "失敗";
                            task.notes = "ファイル読み込み失敗";
                            m_ResulMsg += task.notes;
                            task.log_file_name = Path.Combine(cf.ErrorFolder, strCsvBase + ".log");

                            bool blnMoved = true;
                            // Only -4 (an empty file, or nothing shown after mapping) moves the
                            // file to the error folder; other load failures leave it in the link
                            // folder.
                            if (intRtn == -4)
                            {
                                string strDest = Path.Combine(cf.ErrorFolder, strCsvBase + ".Error");

                                blnMoved = tools.MoveFile(strFile, strDest, ref strErrorMsg, ref m_fs);
                                if (blnMoved)
                                {
                                    task.file_name = Path.GetFileName(strDest);
                                    task.moved_file_path = strDest;
                                }
                            }

                            // The task is recorded before the move check, so this file's log stays
                            // attached to it.
                            SetTaskResult(ref task);

                            // A failed move adds a second failed task carrying the move error;
                            // m_alllog was just reset and no log is attached to this task.
                            if (!blnMoved)
                            {
                                task = new frmTask.TaskInfo();
                                task.job_name = cJobName;
                                task.run_datetime = strRunDt;
                                task.file_name = strFileName;

                                task.result = "失敗";
                                task.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                                m_ResulMsg += task.notes;

                                m_lsTask.Add(task);
                            }

                            // With the Stop setting, the run ends at the first failing file and
                            // DialogResult becomes Abort; otherwise continue skips only this
                            // file's upload.
                            if (cf.MultipleSlipAactionNew == (int)frmUpTaskSetting.eMultipleSlipAction.Stop)
                            {
                                // 途中中断
                                DialogResult = DialogResult.Abort;
                                break;
                            }

                            continue;
                        }

                        // The upload sends the rows DispData has just built in dgvUpload from this
                        // file.
                        intRtn = await AutoUploadAccept();
                        if (intRtn == 0)
                        {
                            task.result = "成功";
                            task.notes = "検収登録正常終了";
                            m_ResulMsg += task.notes;

                            task.log_file_name = Path.Combine(cf.ProcessedFolder, strCsvBase + ".log");

                            string strDest = Path.Combine(cf.ProcessedFolder, strCsvBase + ".Processed");

                            bool blnMoved = tools.MoveFile(strFile, strDest, ref strErrorMsg, ref m_fs);
                            if (blnMoved)
                            {
                                task.file_name = Path.GetFileName(strDest);
                                task.moved_file_path = strDest;
                            }

                            SetTaskResult(ref task);

                            if (!blnMoved)
                            {
                                task = new frmTask.TaskInfo();
                                task.job_name = cJobName;
                                task.run_datetime = strRunDt;
                                task.file_name = strFileName;

                                task.result = "失敗";
                                task.notes = "処理済みファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                                m_ResulMsg += task.notes;

                                m_lsTask.Add(task);
                            }
                        }
                        else if (intRtn == -4)
                        {
                            // The file is not moved and the Stop setting is not consulted; the
                            // loop ends whatever that setting is.
                            task.result = "失敗";
                            task.notes = "アクセストークン取得失敗";
                            m_ResulMsg += task.notes;

                            task.log_file_name = Path.Combine(cf.ErrorFolder, strCsvBase + ".log");

                            SetTaskResult(ref task);

                            // アクセストークン取得失敗の場合、翌処理も必ずエラーとなるため終了
                            break;
                        }
                        else if (intRtn == -1 || intRtn == -2)
                        {
                            // -1 covers an empty lower grid or an exception, and -2 a failed
                            // upload call; both move the file to the error folder.
                            task.result = "失敗";
                            task.notes = "検収登録失敗";
                            m_ResulMsg += task.notes;

                            task.log_file_name = Path.Combine(cf.ErrorFolder, strCsvBase + ".log");

                            string strDest = Path.Combine(cf.ErrorFolder, strCsvBase + ".Error");

                            bool blnMoved = tools.MoveFile(strFile, strDest, ref strErrorMsg, ref m_fs);
                            if (blnMoved)
                            {
                                task.file_name = Path.GetFileName(strDest);
                                task.moved_file_path = strDest;
                            }

                            SetTaskResult(ref task);

                            if (!blnMoved)
                            {
                                task = new frmTask.TaskInfo();
                                task.job_name = cJobName;
                                task.run_datetime = strRunDt;
                                task.file_name = strFileName;

                                task.result = "失敗";
                                task.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                                m_ResulMsg += task.notes;

                                m_lsTask.Add(task);
                            }

                            if (cf.MultipleSlipAactionNew == (int)frmUpTaskSetting.eMultipleSlipAction.Stop)
                            {
                                // 途中中断
                                DialogResult = DialogResult.Abort;
                                break;
                            }
                        }
                    }
                    // Reached only when no .csv file matched, which records one successful "no
                    // data" task.
                    if (blnNothing)
                    {
                        // ファイルが無かった場合
                        frmTask.TaskInfo task = new frmTask.TaskInfo();
                        task.job_name = cJobName;
                        task.run_datetime = strRunDt;

                        task.result = "成功";
                        task.notes = "検収登録データなし";
                        m_ResulMsg += task.notes;

                        m_lsTask.Add(task);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Any exception ends the whole run with a single failed task; files handled
                    // earlier keep their own tasks.
                    frmTask.TaskInfo task = new frmTask.TaskInfo();
                    task.job_name = cJobName;
                    task.run_datetime = strRunDt;

                    task.result = "失敗";
                    task.notes = "例外が発生しました。" + Environment.NewLine + ex.Message;

                    m_ResulMsg += task.notes;
                    SetTaskResult(ref task);
                    return;
                }
                finally
                {
                    // Runs after every return, break or exception, so the shared stream and the
                    // form are closed in every auto outcome.
                    if (m_fs != null) m_fs.Close();
                    this.Close();
                }
            }
            // Reached only outside auto mode. The settings window edits this same m_dtPtn
            // instance, and its SaveConfig event calls back into this form.
            m_Cnf = new frmConfig(m_dcClm.Values.ToList(), m_dtPtn, string.Empty, false, false);
            m_Cnf.SaveConfig += new frmConfig.RefreshEventHandler(() => { this.SaveConfig(); });
        }

        /// <summary>
        /// Gives the task the log built since the previous task and starts a new builder, so each
        /// task carries only its own file's log.
        /// </summary>
        private void SetTaskResult(ref frmTask.TaskInfo ts)
        {
            ts.allLog = m_alllog;
            m_alllog = new StringBuilder();
            m_lsTask.Add(ts);
        }

        /// <summary>
        /// Interactive counterpart of AutoUploadAccept that shows dialogs instead of returning
        /// codes; on success it clears both grids and disables upload, so the same rows cannot be
        /// sent again without a reload.
        /// </summary>
        private async void ExecUpload()
        {
            try
            {
                if (dgvUpload.Rows.Count == 0)
                {
                    CustomMessageBox.Show(this, "アップロードデータがありません。",
                        "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // While visible, this panel also blocks closing through FormClosing until finally
                // hides it.
                pnlProgress.Visible = true;

                Accept ls = new Accept();
                var list = new List<AcceptInfo>();
                AcceptInfo info = new AcceptInfo();

                foreach (DataGridViewRow row in dgvUpload.Rows)
                {
                    info = new AcceptInfo();
                    foreach (PropertyInfo prop in info.GetType().GetProperties())
                    {
                        // Only properties with a same-named lower-grid column are filled; the
                        // others stay null, and JsonConvert writes them as null by default.
                        if (dgvUpload.Columns.Contains(prop.Name)) prop.SetValue(info, row.Cells[prop.Name].Value.ToString());
                    }
                    list.Add(info);
                }
                ls.response_type = "json";
                ls.accept_regist_info = list.ToArray();

                // A fresh access token is requested before every upload.
                if (!await cn.GetAccessToken())
                {
                    using (var f = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        f.ShowDialog(this);
                        return;
                    }
                }
                if (!await cn.UploadAccept(JsonConvert.SerializeObject(ls)))
                {
                    using (var f = new frmInfoDlg("アップロード出来ませんでした。", "アップロード失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        f.ShowDialog(this);
                        return;
                    }
                }
                using (var f = new frmInfoDlg("アップロード成功しました。", "アップロード成功", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    f.ShowDialog(this);
                }
                gridClear();
                btnUpload.Enabled = false;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "アップロード出来ませんでした。" + Environment.NewLine + ex.Message,
                    "例外エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// Appends the latest cn.ResDetail to the per-file log; the message and raw response parts
        /// are added only when cn.Debug is on.
        /// </summary>
        private void GetResDetail()
        {
            m_alllog.AppendLine("■" + cn.ResDetail.filename);
            m_alllog.AppendLine(cn.ResDetail.status);
            if (cn.Debug) m_alllog.AppendLine(cn.ResDetail.message);

            m_alllog.AppendLine(cn.ResDetail.body);
            if (cn.Debug) m_alllog.AppendLine(cn.ResDetail.response);
        }

        /// <summary>
        /// AutoUploadAccept uses this wrapper so the token response is logged only in debug mode,
        /// while the upload response is always logged.
        /// </summary>
        private void GetResDetail(bool blnOut)
        {
            if (blnOut) GetResDetail();
        }

        /// <summary>
        /// Returns 0 on success, -1 for no rows or an exception, -2 for a failed upload call and -4
        /// for a failed token request. Initialize maps each code to a task result. Progress is
        /// written only to m_alllog.
        /// </summary>
        private async Task<int> AutoUploadAccept()
        {
            try
            {
                if (dgvUpload.Rows.Count == 0)
                {
                    m_alllog.AppendLine("更新データがありません");
                    return -1;
                }

                pnlProgress.Visible = true;

                Accept ls = new Accept();
                var list = new List<AcceptInfo>();
                AcceptInfo info = new AcceptInfo();

                foreach (DataGridViewRow row in dgvUpload.Rows)
                {
                    info = new AcceptInfo();
                    foreach (PropertyInfo prop in info.GetType().GetProperties())
                    {
                        if (dgvUpload.Columns.Contains(prop.Name)) prop.SetValue(info, row.Cells[prop.Name].Value.ToString());
                    }
                    list.Add(info);
                }
                ls.response_type = "json";
                ls.accept_regist_info = list.ToArray();

                m_alllog.AppendLine("◆アクセストークン取得中・・・");

                if (!await cn.GetAccessToken())
                {
                    GetResDetail(cn.Debug);
                    return -4;
                }
                GetResDetail(cn.Debug);

                m_alllog.AppendLine("◆検収送信中・・・");

                if (!await cn.UploadAccept(JsonConvert.SerializeObject(ls)))
                {
                    GetResDetail();
                    return -2;
                }
                GetResDetail();

                m_alllog.AppendLine("◆送信完了");

                return 0;
            }
            catch (Exception ex)
            {
                m_alllog.AppendLine("AutoUploadAccept:例外エラー。" + Environment.NewLine + ex.Message);
                return -1;
            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds both grids from m_results and the default pattern. It returns false on an early
        /// exit, otherwise the final upload-button state. blnLoading false suppresses the "no rows"
        /// message when nothing has been read yet, as when SaveConfig runs before any load.
        /// </summary>
        private bool DispData(bool blnLoading)
        {
            Cursor.Current = Cursors.WaitCursor;
            dgvCsvData.SuspendLayout();
            dgvUpload.SuspendLayout();
            btnUpload.Enabled = false;

            try
            {
                gridClear();

                bool blnUseHeader = false;
                // If several default-pattern rows set UseHeader, the last non-null value wins; 1
                // means the first CSV line is a header.
                foreach (DataRow row3 in m_dtPtn.Select("PatternName = ''"))
                {
                    if (row3["UseHeader"] != DBNull.Value)
                    {
                        int x = row3.Field<int>("UseHeader");
                        blnUseHeader = (x.Equals(1));
                    }
                }

                // The header is excluded from the count: a single line with a header gives 0 and
                // fails, and three lines with a header give 2.
                if (m_results == null || m_results.Count - (blnUseHeader ? 1 : 0) <= 0)
                {
                    if (blnLoading || m_results != null)
                    {
                        m_alllog.AppendLine(@"取込行がありません。");
                        tools.SetErrMsg(m_blnAuto, @"取込行がありません。", "取込エラー", string.Empty, this);
                    }
                    return false;
                }

                // The widest line, header included, sets the CSV grid's column count; shorter
                // lines leave their trailing cells empty.
                int intMaxClm = 0;
                foreach (List<string> list in m_results)
                {
                    if (intMaxClm < list.Count) intMaxClm = list.Count;
                }

                #region CSV表示用データグリッド
                DataGridViewColumn[] dgvCsvClms = new DataGridViewColumn[intMaxClm];
                for (int idx = 0; idx < dgvCsvClms.Length; idx++)
                {
                    dgvCsvClms[idx] = new DataGridViewTextBoxColumn();
                    dgvCsvClms[idx].Name = idx.ToString();
                    dgvCsvClms[idx].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (blnUseHeader)
                    {
                        // Header text becomes the column captions, with missing captions left
                        // empty; without a header, captions are 1-based numbers.
                        dgvCsvClms[idx].HeaderText = (m_results[0].Count > idx ? m_results[0][idx] : string.Empty);
                    }
                    else
                    {
                        dgvCsvClms[idx].HeaderText = (idx + 1).ToString();
                    }
                }
                dgvCsvData.Columns.AddRange(dgvCsvClms);

                DataGridViewRow[] dgvCsvRows = new DataGridViewRow[m_results.Count - (blnUseHeader ? 1 : 0)];

                int rCnt = 0;
                bool skip = blnUseHeader;
                foreach (List<string> list in m_results)
                {
                    if (skip)
                    {
                        skip = false;
                        continue;
                    }

                    // Lines whose cells are all whitespace are dropped, so rCnt can end below the
                    // array size.
                    bool blankFg = true;
                    foreach (string s in list)
                    {
                        if (!s.Trim().Equals(string.Empty))
                        {
                            blankFg = false;
                            break;
                        }
                    }
                    if (blankFg) continue;

                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dgvCsvData);
                    row.SetValues(list.ToArray());
                    dgvCsvRows[rCnt++] = row;
                }

                // Every data line was blank.
                if (rCnt == 0)
                {
                    tools.SetErrMsg(m_blnAuto, @"取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }

                // Trims the unused slots so AddRange receives no null rows.
                if (dgvCsvRows.Length > rCnt)
                {
                    Array.Resize(ref dgvCsvRows, rCnt);
                }

                dgvCsvData.Rows.AddRange(dgvCsvRows);

                // Positions in m_lsIdx line up with lower-grid columns when each ItemId has
                // exactly one default-pattern row.
                m_lsIdx = new List<int>();

                List<int> ymdClms = new List<int>(); // 日付項目列情報
                List<int> numClms = new List<int>(); // 数値項目列情報
                var dcFix = new Dictionary<int, int>(); // 固定長対象情報
                var dcDef = new Dictionary<int, string>(); // 取込列無対象情報
                #endregion

                #region アップロード列情報登録
                // One lower-grid column per m_dcClm entry, in the dictionary's order.
                DataGridViewColumn[] dgvClms = new DataGridViewColumn[m_dcClm.Count];
                var lsInfo = m_dcClm.Values.ToList();

                int cntNoSet = 0;
                for (int idx = 0; idx < dgvClms.Length; idx++)
                {
                    dgvClms[idx] = new DataGridViewTextBoxColumn();
                    dgvClms[idx].Name = lsInfo[idx].ItemId;
                    dgvClms[idx].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvClms[idx].HeaderText = lsInfo[idx].ItemName;

                    // Finds the default-pattern row for this item; the ItemId is placed into the
                    // filter text unchanged.
                    foreach (DataRow rw in m_dtPtn.Select("PatternName = '' And ItemId = '" +
                        dgvClms[idx].Name + "'"))
                    {
                        DataGridViewTriState trst = DataGridViewTriState.False;

                        // A negative CsvColumnIdx means the item reads no CSV column, and it is
                        // shown only when it has a default value.
                        if (rw.Field<int>("CsvColumnIdx") < 0)
                        {
                            // 取込列無対象で取込列値未設定
                            string strDef = rw.Field<string>("DefVal");
                            if (!strDef.Equals(string.Empty))
                            {
                                dcDef.Add(idx, strDef);
                                if (rw["Width"] != DBNull.Value)
                                {
                                    dgvClms[idx].Width = rw.Field<int>("Width");
                                    trst = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                dgvClms[idx].Width = dgvClms[idx].MinimumWidth; // 未設定対象項目は非表示 (Windows は 0 を最小幅にする。Mono は例外)
                                // cntNoSet counts items with neither a CSV column nor a default;
                                // when it equals the item count, nothing can be uploaded.
                                cntNoSet++;
                            }
                            
                        }
                        else
                        {
                            // 幅情報設定
                            if (rw["Width"] != DBNull.Value)
                            {
                                dgvClms[idx].Width = rw.Field<int>("Width");
                                trst = DataGridViewTriState.True;
                            }
                        }

                        // グリッド情報外部保持
                        m_lsIdx.Add(rw.Field<int>("CsvColumnIdx"));

                        // ymdClms and numClms hold CSV column indexes, not grid positions, so
                        // every item reading such a CSV column gets the same conversion.
                        if (JudgYMD(dgvClms[idx].Name)) ymdClms.Add(rw.Field<int>("CsvColumnIdx"));
                        if (JudgNumeric(dgvClms[idx].Name)) numClms.Add(rw.Field<int>("CsvColumnIdx"));

                        if (rw.Field<int>("CsvColumnIdx") >= 0 && rw["ZeroPadLen"] != DBNull.Value &&
                            rw.Field<int>("ZeroPadLen") > 0)
                        {
                            // Packs the CSV column and pad length into one int: column 3 with
                            // length 8 gives 308, which is later split by /100 and %100 back into
                            // 3 and 8.
                            dcFix.Add(idx, rw.Field<int>("CsvColumnIdx") * 100 + rw.Field<int>("ZeroPadLen"));
                        }

                        // ヘッダの折り返し表示
                        dgvClms[idx].HeaderCell.Style.WrapMode = trst;
                    }
                }
                // Suppresses width saving while the columns whose widths were just applied are
                // added.
                m_blnWidthChanging = true;
                this.dgvUpload.Columns.AddRange(dgvClms);
                m_blnWidthChanging = false;

                // Provisional value; UploadButtonSetEnable in finally sets the state that is
                // actually returned.
                btnUpload.Enabled = !(cntNoSet == m_dcClm.Count);
                #endregion

                // Sized to the filtered CSV rows, because the loop below skips the same header and
                // blank lines, so both grids hold matching rows in the same order.
                DataGridViewRow[] rows = new DataGridViewRow[dgvCsvRows.Length];

                rCnt = 0;
                skip = blnUseHeader;
                foreach (List<string> list in m_results)
                {
                    if (skip)
                    {
                        skip = false;
                        continue;
                    }

                    bool blankFg = true;
                    foreach (string s in list)
                    {
                        if (!s.Trim().Equals(string.Empty))
                        {
                            blankFg = false;
                            break;
                        }
                    }
                    if (blankFg) continue;

                    // Positions that receive no value stay as empty strings.
                    var strValues = Enumerable.Repeat(string.Empty, m_lsIdx.Count).ToArray();

                    int intIdx = 0;
                    foreach (int intClm in m_lsIdx)
                    {
                        bool blnSet = false;
                        if (intClm >= 0) blnSet = true;
                        else if (dcDef.ContainsKey(intIdx)) blnSet = true;

                        // For items with a default, intClm is negative and so always below
                        // list.Count; for mapped items, a line too short to reach the column
                        // leaves the value empty.
                        if (blnSet && intClm < list.Count)
                        {
                            // Branches are tried as date, numeric, padding, then default, so
                            // padding applies only to columns that are neither dates nor numbers.
                            if (intClm >= 0 && ymdClms.Contains(intClm))
                            {
                                // 日付テキストを日付化
                                strValues[intIdx] = tools.NormalizeDateString(list[intClm]);
                            }
                            else if (intClm >= 0 && numClms.Contains(intClm))
                            {
                                // 数値チェック、有効な値であれば0除外値をセット
                                decimal dVal;
                                // A successful parse drops leading zeros, so "007" becomes "7";
                                // parsing follows the current culture.
                                if (decimal.TryParse(list[intClm], out dVal))
                                {
                                    strValues[intIdx] = dVal.ToString();
                                }
                                else
                                {
                                    // 数値化失敗はそのままテキスト
                                    strValues[intIdx] = list[intClm];
                                }
                            }
                            else if (dcFix.ContainsKey(intIdx))
                            {
                                // 指定桁で先端部ゼロ編集
                                int intClmW = dcFix[intIdx] / 100;
                                int intDig = dcFix[intIdx] % 100;

                                // PadLeft only lengthens: "123" with length 8 becomes "00000123",
                                // longer values stay as they are, and blank stays empty.
                                var strData = list[intClmW].Trim();
                                if (!strData.Equals(string.Empty))
                                {
                                    strData = strData.PadLeft(intDig, '0');
                                }
                                strValues[intIdx] = strData;
                            }
                            else if (dcDef.ContainsKey(intIdx))
                            {
                                // 取込列無しで固定設定値があった場合、そのまま設定
                                strValues[intIdx] = dcDef[intIdx];
                            }
                            else
                            {
                                // あり得ないが通常通りの編集
                                strValues[intIdx] = list[intClm];
                            }
                        }

                        intIdx++;
                    }

                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dgvUpload);
                    row.SetValues(strValues);
                    rows[rCnt++] = row;
                }
                this.dgvUpload.Rows.AddRange(rows);

                // Reported after the rows are added, so the grids still show the data.
                if (cntNoSet == m_dcClm.Count)
                {
                    m_alllog.AppendLine(@"取込列がありません。");
                    tools.SetErrMsg(m_blnAuto, @"取込列がありません。", "取込エラー", string.Empty, this);
                }
            }
            finally
            {
                // Also runs on the early returns, so layout is resumed and the upload button is
                // re-evaluated on every path.
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();
                UploadButtonSetEnable();

                Cursor.Current = Cursors.Default;
            }
            // True only when a default-pattern row maps a CSV column and the lower grid has rows.
            return btnUpload.Enabled;
        }

        /// <summary>
        /// Resets both grids and the position labels; called before each rebuild and after a
        /// successful interactive upload.
        /// </summary>
        private void gridClear()
        {
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();
            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;
        }

        /// <summary>
        /// Copies lower-grid widths into the matching default-pattern rows and saves PATTERN_FILE
        /// on every width change. Hidden columns are skipped, so their stored width is not
        /// overwritten with the minimum.
        /// </summary>
        private void saveGridColumnsWidth()
        {
            bool blnChanged = false;
            foreach (DataGridViewColumn clm in dgvUpload.Columns)
            {
                foreach (DataRow rw in m_dtPtn.Select("PatternName = '' And ItemId = '" + clm.Name + "'"))
                {
                    // 取込対象の列のみ幅を保持
                    if (rw.Field<int>("CsvColumnIdx") >= 0 || !rw.Field<string>("DefVal").Equals(string.Empty))
                    {
                        rw["Width"] = clm.Width;
                        blnChanged = true;
                    }
                }
            }
            if (blnChanged)
            {
                try
                {
                    tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message,
                        @"列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Opens at the folder and name of the current path; the chosen 1-based FilterIndex, out of
        /// five entries, becomes the read mode for loading.
        /// </summary>
        private void DisplayFileSelectDialog()
        {
            txtUploadFile.Text = txtUploadFile.Text.Trim();

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = string.Empty;
            ofd.InitialDirectory = string.Empty;
            int intFilter = (int)m_intFilterIndex;
            if (!txtUploadFile.Text.Equals(string.Empty))
            {
                ofd.InitialDirectory = Path.GetDirectoryName(txtUploadFile.Text);
                ofd.FileName = Path.GetFileName(txtUploadFile.Text);
                ofd.FilterIndex = intFilter;
            }
            ofd.Filter = "CSVファイル[Unicode](*.csv)|*.csv|CSVファイル[Shitf-JIS](*.csv)|*.csv|CSVファイル[UTF-8](*.csv)|*.csv|CSVファイル[自動判定](*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            ofd.FilterIndex = intFilter;
            ofd.Title = "アップロードファイルを選択してください";
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtUploadFile.Text = ofd.FileName;
                m_intFilterIndex = (tools.FilterIndex)ofd.FilterIndex;
                ImportButtonSetEnable();
                LoadData(false);
            }
        }

        /// <summary>
        /// Validates the path in the text box, reads it into m_results and calls DispData. Returns
        /// 0 on success or an empty path, -2 for a non-CSV name, -1 for a missing file, -3 for a
        /// read failure and -4 for a zero-length file or a DispData failure. blnLock selects the
        /// GetData overload that uses m_fs.
        /// </summary>
        private int LoadData(bool blnLock)
        {
            string strFile = txtUploadFile.Text;
            string strErrMsg = string.Empty;

            // An empty path returns 0 without reading, the same code as success.
            if (strFile.Equals(string.Empty)) return 0;

            // The extension check ignores case.
            if (!strFile.ToLower().EndsWith(".csv"))
            {
                m_alllog.AppendLine("CSVファイルを指定してください。【" + strFile + "】");
                tools.SetErrMsg(m_blnAuto, "CSVファイルを指定してください。", "取込ファイルエラー", strFile, this);
                return -2;
            }

            if (!File.Exists(strFile))
            {
                m_alllog.AppendLine("ファイルが存在しません。【" + strFile + "】");
                tools.SetErrMsg(m_blnAuto, "ファイルが存在しません。", "取込ファイルエラー", strFile, this);
                return -1;
            }

            FileInfo fi = new FileInfo(strFile);
            if (fi.Length == 0)
            {
                m_alllog.AppendLine("ファイルが空でした。【" + strFile + "】");
                m_alllog.AppendLine(strErrMsg);
                tools.SetErrMsg(m_blnAuto, "ファイルが空でした。", "ファイル読み込み失敗", strErrMsg, this);
                return -4;
            }

            bool blnRead = false;
            if (blnLock)
            {
                blnRead = tools.GetData(ref m_results, strFile, m_intFilterIndex, m_dcClm, ref strErrMsg, ref m_fs);
            }
            else
            {
                blnRead = tools.GetData(ref m_results, strFile, m_intFilterIndex, m_dcClm, ref strErrMsg);
            }

            if (!blnRead)
            {
                m_alllog.AppendLine("ファイル読み込みが出来ませんでした。【" + strFile + "】");
                m_alllog.AppendLine(strErrMsg);
                tools.SetErrMsg(m_blnAuto, "ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strErrMsg, this);
                return -3;
            }

            if (!DispData(true)) return -4;

            return 0;
        }

        /// <summary>
        /// True only for accept_date, whose values are normalized as dates in DispData.
        /// </summary>
        private bool JudgYMD(string strId)
        {
            bool blnRtn = false;
            if (strId == "accept_date") blnRtn = true;
            return blnRtn;
        }

        /// <summary>
        /// The three amount and price ids, whose values DispData parses as decimals.
        /// </summary>
        private bool JudgNumeric(string strId)
        {
            bool blnRtn = false;
            if (strId == "accept_unit_price" || strId == "accept_amount" || strId == "accept_price") blnRtn = true;
            return blnRtn;
        }

        /// <summary>
        /// Static, so the pattern file's location is available without a form instance.
        /// </summary>
        public static string GetPatternFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }
        /// <summary>
        /// Depth-first list of every descendant control, each parent before its children; top
        /// itself is not included.
        /// </summary>
        public Control[] GetAllControls(Control top)
        {
            ArrayList buf = new ArrayList();
            foreach (Control con in top.Controls)
            {
                buf.Add(con);
                buf.AddRange(GetAllControls(con));
            }
            return (Control[])buf.ToArray(typeof(Control));
        }
        /// <summary>
        /// Runs through frmConfig's SaveConfig event. Even when saving fails, it refreshes both
        /// button states and rebuilds the grids from the already-read m_results without re-reading
        /// the file.
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message,
                    @"列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ImportButtonSetEnable();
            UploadButtonSetEnable();
            DispData(false);
        }

        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 対応するアップロード列へ移動
            int intIdx = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);
            if (intIdx >= 0 && intIdx < dgvUpload.ColumnCount)
            {
                dgvUpload.CurrentCell = dgvUpload[intIdx, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 対応するCSV列へ移動
            int intIdx = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];
            if (intIdx >= 0 && intIdx < dgvCsvData.ColumnCount)
            {
                dgvCsvData.CurrentCell = dgvCsvData[intIdx, dgvUpload.CurrentCell.RowIndex];
            }
        }

        private void ImportButtonSetEnable()
        {
            // Import needs at least one pattern row and a non-empty path; whether the file exists
            // is checked later by LoadData.
            btnImport.Enabled = !m_dtPtn.Rows.Count.Equals(0) && !txtUploadFile.Text.Equals(string.Empty);
        }

        private void UploadButtonSetEnable()
        {
            bool blnSet = false;
            // Only a real CSV mapping enables upload; items that have just a default value do not.
            foreach (DataRow rw in m_dtPtn.Select("PatternName = ''"))
            {
                if (rw.Field<int>("CsvColumnIdx") >= 0)
                {
                    blnSet = true;
                    break;
                }
            }
            btnUpload.Enabled = blnSet && dgvUpload.RowCount != 0;
        }

        /// <summary>
        /// Typed text does not otherwise update the import button, so it is re-evaluated when focus
        /// leaves the box.
        /// </summary>
        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            ImportButtonSetEnable();
        }
    }
}
