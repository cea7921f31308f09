/*
 * Reads a CSV file, maps its columns to receive, close, accept and immediate-shipment items
 * through a saved pattern table, shows raw and mapped rows in two grids, and posts the mapped rows
 * as JSON through clsConnect. Initialize builds the item dictionary and pattern table. LoadData
 * reads the file into m_results, and DispData fills dgvCsvData and dgvUpload, recording the CSV
 * source of each upload column in m_lsIdx. ExecUpload (interactive) and AutoUploadReceive
 * (unattended) turn upload rows into request lists and send them in a fixed order. In auto mode
 * Initialize loops over folder files, moves each one, records TaskInfo results, then closes the
 * form.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LinkClientAgent
{
    public class frmUploadReceive : Form
    {
        #region 変数宣言
        /// <summary>
        /// File name of the XML pattern table; Initialize loads it into m_dtPtn, and
        /// saveGridColumnsWidth and SaveConfig write it back. GetPatternFullPath joins it to the
        /// settings path.
        /// </summary>
        public const string PATTERN_FILE = "UpPattern_Receive.config";

        /// <summary>
        /// Used as the form title and as job_name on every TaskInfo that the auto-mode loop in
        /// Initialize records.
        /// </summary>
        private const string cJobName = "受入情報を登録する";
        /// <summary>
        /// Grid column that drives close handling. Initialize admits this ID even though none of
        /// the three info classes has such a property, and the upload methods read it per row to
        /// fill the close and close-cancel lists.
        /// </summary>
        public const string cStrCloseKbnColumnNm = "close_kbn";

        /// <summary>
        /// Rows of CSV cell strings filled by tools.GetData. It stays null until a file is read,
        /// and DispData treats element 0 as a header row when the default pattern's UseHeader is 1.
        /// </summary>
        private List<List<string>> m_results;

        /// <summary>
        /// Upload item ID to ItemProperty. Insertion order fixes the upload grid's column order,
        /// because DispData builds columns from Values in that order and each ItemProperty receives
        /// the dictionary count at the time it is added.
        /// </summary>
        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();
        /// <summary>
        /// Pattern table; every lookup in this form filters on PatternName = '' and reads ItemId,
        /// CsvColumnIdx, DefVal, Width, ZeroPadLen and UseHeader.
        /// </summary>
        private DataTable m_dtPtn = new DataTable("Ptn");
        /// <summary>
        /// Notes from each auto-mode result, concatenated without separators and exposed as
        /// ResulMsg.
        /// </summary>
        private String m_ResulMsg = String.Empty;
        private clsConnect cn;
        /// <summary>
        /// Running log for the current file or upload. SetTaskResult hands the builder to a
        /// TaskInfo and starts a new one, so each recorded task carries only its own lines.
        /// </summary>
        private StringBuilder m_alllog = new StringBuilder();
        /// <summary>
        /// Reentrancy guard for dgvUpload_ColumnWidthChanged. DispData also raises it while adding
        /// columns so that building the grid does not write widths back to the pattern file.
        /// </summary>
        private bool m_blnWidthChanging;
        /// <summary>
        /// Encoding choice passed to tools.GetData. It comes from the file dialog's filter
        /// position, is set to Auto at start, and is set to UnKnownAuto for dropped files.
        /// </summary>
        private tools.FilterIndex m_intFilterIndex;
        /// <summary>
        /// True when the form runs unattended: Initialize then processes folder files and closes
        /// the form, and FormClosed skips saving settings.
        /// </summary>
        private bool m_blnAuto;
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();
        /// <summary>
        /// Column settings dialog. It is created only on the interactive path of Initialize,
        /// because the auto branch returns before reaching that point.
        /// </summary>
        private frmConfig m_Cnf;
        /// <summary>
        /// For each upload column in order, the CSV column index it takes its value from, or a
        /// negative value when it has no CSV column. Row building and the double-click jumps
        /// between grids rely on this alignment.
        /// </summary>
        private List<int> m_lsIdx = new List<int>();
        /// <summary>
        /// Stream handed by ref to tools.GetData in locked mode and to tools.MoveFile. The
        /// auto-mode finally block closes it.
        /// </summary>
        private FileStream m_fs;

        private System.ComponentModel.IContainer components = null;
        private RoundButton btnUpload;
        private System.Windows.Forms.DataGridView dgvCsvData;
        private RoundButton btnConfig;
        private System.Windows.Forms.DataGridView dgvUpload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox imProgress;
        private RoundButton btnImport;
        private System.Windows.Forms.TextBox txtUploadFile;
        private RoundButton btnSelectFile;
        private RoundButton btnExit;
        private System.Windows.Forms.Label lblPosUpload;
        private System.Windows.Forms.Label lblPosCSV;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbImmediateUpload;
        private System.Windows.Forms.CheckBox cbExNoShipUpload;
        #endregion 変数宣言

        #region プロパティ
        public clsConnect Connect
        {
            get
            {
                return cn;
            }
        }
        /// <summary>
        /// Holds the auto-mode notes appended in order; it is reset to empty at each Initialize.
        /// </summary>
        public string ResulMsg
        {
            get
            {
                return m_ResulMsg;
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so the caller sees every entry Initialize
        /// added before the form closed.
        /// </summary>
        public List<frmTask.TaskInfo> lsTask
        {
            get
            {
                return m_lsTask;
            }
        }
        #endregion プロパティ

        #region コントロールイベント
        /// <summary>
        /// Only stores the connection and mode; all setup happens in Initialize at Load, which
        /// dereferences cn immediately, so clsCn must not be null.
        /// </summary>
        public frmUploadReceive(clsConnect clsCn, bool blnAuto = false)
        {
            this.InitializeComponent();
            this.cn = clsCn;
            this.m_blnAuto = blnAuto;
        }

        /// <summary>
        /// Load is the single entry point for both modes; in auto mode the whole batch runs from
        /// here.
        /// </summary>
        private void frmUploadReceive_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // ファイル選択ダイアログ表示
            this.DisplayFileSelectDialog();
        }

        /// <summary>
        /// Re-reads the file named in the text box without the lock overload and redisplays both
        /// grids.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            LoadData(false);
        }

        /// <summary>
        /// m_Cnf is shown modeless with this form as owner. Its SaveConfig event, wired in
        /// Initialize, triggers SaveConfig here after the user edits columns.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // 項目設定処理
            if (!this.m_Cnf.Visible)
            {
                this.m_Cnf.Show(this);
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Runs the interactive upload; the progress panel shown there also blocks closing the
            // form until it finishes.
            this.ExecUpload();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Accepts only file drops, so dragged text or other data shows the no-drop cursor.
        /// </summary>
        private void Drag(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void Drop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. A path that is not an existing file, such as a
            // folder, is ignored without a message.
            string[] sFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (!System.IO.File.Exists(sFiles[0]))
            {
                return;
            }
            txtUploadFile.Text = sFiles[0];
            // A dropped file has no dialog filter choice, so the UnKnownAuto encoding mode is used
            // for the read.
            this.m_intFilterIndex = tools.FilterIndex.UnKnownAuto;
            this.ImportButtonSetEnable();

            // ファイル内容取り込みと画面表示処理
            this.LoadData(false);
        }

        /// <summary>
        /// Fired for user resizing and for programmatic width changes; the flag drops nested events
        /// raised while widths are saved.
        /// </summary>
        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.m_blnWidthChanging)
            {
                return;
            }
            // Raised before saving and lowered after it, so a width change caused during the save
            // does not re-enter.
            this.m_blnWidthChanging = true;
            // DataGrid列幅保存処理
            this.saveGridColumnsWidth();
            this.m_blnWidthChanging = false;
        }

        /// <summary>
        /// In interactive mode persists the file path, form size and both checkbox states. Auto
        /// mode leaves the settings files untouched, since its loop overwrote txtUploadFile with
        /// each processed file.
        /// </summary>
        private void frmUploadReceive_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!m_blnAuto)
            {
                //フォームサイズ保存
                clsUploadReceiveSetting.Instance.UploadFile = txtUploadFile.Text;
                clsUploadReceiveSetting.Instance.FormSize = this.Size;
                clsUploadReceiveSetting.SaveToXmlFile();
                //チェック状態保存
                clsUpTaskSetting.Instance.UploadImmediate = cbImmediateUpload.Checked;
                clsUpTaskSetting.Instance.UploadExNoShip = cbExNoShipUpload.Checked;
                clsUpTaskSetting.SaveToXmlFile("Receive");

                m_Cnf.Dispose();
            }
        }

        /// <summary>
        /// pnlProgress is visible only while an upload method is running, so closing is refused
        /// mid-upload; it is hidden in their finally blocks before the auto loop calls Close.
        /// </summary>
        private void frmUploadReceive_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.pnlProgress.Visible)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// CSVグリッド カーソル移動時 カーソル位置ラベルにセット
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows 1-based column and row of the current cell; CurrentCell is expected to be set
            // when CellEnter fires.
            this.lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1) + ", " + (dgvCsvData.CurrentCell.RowIndex + 1) + " )";
        }

        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1) + ", " + (dgvUpload.CurrentCell.RowIndex + 1) + " )";
        }
        #endregion コントロールイベント

        #region メソッド
        /// <summary>
        /// async void so the auto branch can await uploads on the UI thread while the message loop
        /// keeps running. The order matters: settings, item dictionary and pattern table must exist
        /// before any LoadData call, and in auto mode the method ends by closing the form.
        /// </summary>
        private async void Initialize()
        {
            this.Icon = Properties.Resources.App;
            // The debug display is enabled only for interactive use.
            this.cn.DispDbugInfo(!this.m_blnAuto, this);
            this.m_ResulMsg = string.Empty;

            // The progress panel is docked to fill the form so it covers the controls while an
            // upload runs.
            this.pnlProgress.Visible = false;
            this.pnlProgress.Dock = DockStyle.Fill;
            this.m_blnWidthChanging = false;

            // The saved file path pre-fills the text box; in auto mode the loop overwrites it per
            // file.
            clsUploadReceiveSetting.LoadFromXmlFile();
            txtUploadFile.Text = clsUploadReceiveSetting.Instance.UploadFile;

            // 画面のサイズを記憶したサイズに設定
            var dif1 = this.Size.Width - clsUploadReceiveSetting.Instance.FormSize.Width;
            // Moves the form by half of the size change so its centre stays put; e.g. current
            // width 930 and saved 1030 give dif1 = -100, so X shifts left by 50 while the width
            // grows by 100.
            var dif2 = this.Size.Height - clsUploadReceiveSetting.Instance.FormSize.Height;
            this.Size = clsUploadReceiveSetting.Instance.FormSize;
            //　画面ロード位置を設定
            this.Location = new Point(this.Location.X + dif1 / 2, this.Location.Y + dif2 / 2);

            // 項目一覧を作成
            var cnf = new ReceiveInfo();
            // Instances exist only so their property names can be listed by reflection below.
            var cnf2 = new frmUploadAccept.AcceptInfo();
            var cni = new ReceiveImmediateInfo();
            m_dcClm = new Dictionary<string, ItemProperty>();

            // Checkbox states come from the "Receive" task settings; the checkbox handlers keep at
            // most one of them checked.
            clsUpTaskSetting.LoadFromXmlFile("Receive");
            cbImmediateUpload.Checked = clsUpTaskSetting.Instance.UploadImmediate ?? false;
            cbExNoShipUpload.Checked = clsUpTaskSetting.Instance.UploadExNoShip ?? false;

            // Allowed item IDs are the property names of ReceiveInfo and ReceiveImmediateInfo,
            // plus AcceptInfo names with an "acc_" prefix, so an accept property X appears as
            // column acc_X.
            List<String> lsI = cnf.GetType().GetProperties().Select(p => p.Name).ToList();
            List<String> lsI2 = cnf2.GetType().GetProperties().Select(p => "acc_" + p.Name).ToList();
            List<String> lsI3 = cni.GetType().GetProperties().Select(p => p.Name).ToList();
            // Keys of cn.dicUploadRecive are walked in its enumeration order and kept only if
            // allowed. Upload code reads columns such as ext_receive_id, acc_ext_accept_id,
            // unit_name and close_kbn by name, so those IDs need to be present in the connection
            // dictionary.
            foreach (var itemId in cn.dicUploadRecive.Keys)
            {
                if (lsI.Contains(itemId) || lsI2.Contains(itemId) || lsI3.Contains(itemId) || cStrCloseKbnColumnNm.Equals(itemId))
                {
                    // The index argument is the count before adding, giving 0, 1, 2 … in the order
                    // items are accepted.
                    m_dcClm.Add(itemId, new ItemProperty(itemId, this.m_dcClm.Count, cn.dicUploadRecive[itemId]));
                }
            }

            // パターンテーブル作成
            tools.SetPatternColumn(m_dtPtn);
            tools.LoadXMLToDataTable(ref m_dtPtn, PATTERN_FILE);

            // 取込可否チェック
            ImportButtonSetEnable();

            // 表示処理初期化
            tools.InitData(m_dcClm, m_dtPtn);

            // Encoding mode for files read by the auto loop and by the text-box path until a
            // dialog or drop changes it.
            this.m_intFilterIndex = tools.FilterIndex.Auto;
            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;

            // Auto branch: every path through the try returns, and the finally block closes the
            // stream and the form.
            if (m_blnAuto)
            {
                // One timestamp string is stamped on every TaskInfo of this run.
                string strRunDt = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                try
                {
                    //ファイル存在チェック
                    clsUpTaskSetting.LoadFromXmlFile("Receive");

                    // Stays true only when no file matched, which produces a single "no data"
                    // success entry below.
                    bool blnNothing = true;
                    // UploadFile from task settings acts as a search pattern; matches are
                    // processed oldest write time first, ties broken by name.
                    DirectoryInfo stDic = new DirectoryInfo(clsUpTaskSetting.Instance.LinkFolder);
                    var stFiles = stDic.GetFiles(clsUpTaskSetting.Instance.UploadFile + ".csv").OrderBy(n => n.LastWriteTime).ThenBy(n => n.Name).ToArray();
                    var stTarget = new List<string>();
                    foreach (var stFi in stFiles)
                    {
                        // A three-letter extension in a search pattern also matches longer
                        // extensions such as .csvx, so the name is checked again.
                        if (stFi.FullName.ToLower().EndsWith(".csv"))
                        {
                            stTarget.Add(stFi.FullName);
                        }
                    }

                    foreach (var strFile in stTarget)
                    {
                        // Filled by tools.MoveFile when a move fails and used in the follow-up
                        // failure entry.
                        string strErrorMsg = string.Empty;
                        blnNothing = false;
                        string strFileName = Path.GetFileName(strFile);
                        // Target base name gets a local timestamp before the extension, e.g.
                        // "recv.csv" becomes "recv_<yyyyMMddHHmmss>.csv"; ".log", ".Error",
                        // ".Warning" or ".Processed" are appended to that.
                        string strCsvBase = Path.GetFileNameWithoutExtension(strFile) + DateTime.Now.ToString("_yyyyMMddHHmmss") + Path.GetExtension(strFile);

                        frmTask.TaskInfo fi = new frmTask.TaskInfo();
                        fi.job_name = cJobName;
                        fi.run_datetime = strRunDt;
                        fi.file_name = strFileName;

                        // LoadData reads the path from the text box, so it is set before the call.
                        this.txtUploadFile.Text = strFile;
                        // Locked read through m_fs. Negative results: -1 missing, -2 not .csv, -3
                        // read failure, -4 empty file or nothing to display.
                        var res = LoadData(true);
                        // Read failures end the loop. Only -4 moves the file to the error folder;
                        // other failures leave it where it was.
                        if (res < 0)
                        {
                            fi.result = "失敗";
                            fi.notes = "ファイル読み込み失敗";
                            m_ResulMsg += fi.notes;

                            fi.log_file_name = Path.Combine(clsUpTaskSetting.Instance.ErrorFolder, strCsvBase + ".log");

                            // Starts true so that a failure without a move attempt never records a
                            // move-failure entry.
                            bool moveRtn = true;
                            if (res == -4)
                            {
                                // ファイル移動処理（Errorファイル作成）
                                var strErrorBasePath = Path.Combine(clsUpTaskSetting.Instance.ErrorFolder, strCsvBase + ".Error");
                                moveRtn = tools.MoveFile(strFile, strErrorBasePath, ref strErrorMsg, ref m_fs);
                                if (moveRtn)
                                {
                                    fi.file_name = Path.GetFileName(strErrorBasePath);
                                    fi.moved_file_path = strErrorBasePath;
                                }
                            }
                            // Records this file's result and log; the log builder is replaced, so
                            // the move-failure entry below has no log.
                            SetTaskResult(ref fi);

                            // A failed move adds a second entry for the same file, so one file can
                            // produce two TaskInfo records.
                            if (!moveRtn)
                            {
                                fi = new frmTask.TaskInfo();
                                fi.job_name = cJobName;
                                fi.run_datetime = strRunDt;
                                fi.file_name = strFileName;
                                fi.result = "失敗";
                                fi.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                                m_ResulMsg += fi.notes;
                                m_lsTask.Add(fi);
                            }

                            // Both branches leave the loop after a read failure; the Stop setting
                            // additionally sets DialogResult to Abort for the caller.
                            if (clsUpTaskSetting.Instance.MultipleSlipAactionNew == (int)frmUpTaskSetting.eMultipleSlipAction.Stop)
                            {
                                DialogResult = DialogResult.Abort;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }

                        // Upload results: 0 full success, -10 success after dropping unshipped
                        // lines, -4 token failure, -1 or -2 failure (also -1 for an empty grid or
                        // an exception).
                        res = await AutoUploadReceive();
                        if (res == 0)
                        {
                            // Full success: the file is moved to the processed folder with a
                            // ".Processed" suffix.
                            fi.result = "成功";
                            fi.notes = "受入登録正常終了";
                            m_ResulMsg += fi.notes;

                            fi.log_file_name = Path.Combine(clsUpTaskSetting.Instance.ProcessedFolder, strCsvBase + ".log");

                            //ファイル移動処理（Processedファイル作成）
                            var strProcessedBasePath = Path.Combine(clsUpTaskSetting.Instance.ProcessedFolder, strCsvBase + ".Processed");
                            bool moveRtn = tools.MoveFile(strFile, strProcessedBasePath, ref strErrorMsg, ref m_fs);
                            if (moveRtn)
                            {
                                // Task entry shows the moved name and path only when the move
                                // succeeded; otherwise it keeps the original file name.
                                fi.file_name = Path.GetFileName(strProcessedBasePath);
                                fi.moved_file_path = strProcessedBasePath;
                            }

                            SetTaskResult(ref fi);

                            if (!moveRtn)
                            {
                                fi = new frmTask.TaskInfo();
                                fi.job_name = cJobName;
                                fi.run_datetime = strRunDt;
                                fi.file_name = strFileName;
                                fi.result = "失敗";
                                fi.notes = "処理済みファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                                m_ResulMsg += fi.notes;
                                m_lsTask.Add(fi);
                                continue;
                            }
                        }
                        else if (res == -4)
                        {
                            // Token failure stops the whole loop and leaves the file in place; the
                            // log name points to the error folder.
                            fi.result = "失敗";
                            fi.notes = "アクセストークン取得失敗";
                            m_ResulMsg += fi.notes;

                            fi.log_file_name = Path.Combine(clsUpTaskSetting.Instance.ErrorFolder, strCsvBase + ".log");

                            SetTaskResult(ref fi);
                            break;
                        }
                        else if (res == -10)
                        {
                            // Reached only when AutoUploadReceive succeeded through the
                            // exclude-unshipped branch. The result counts as success with a
                            // warning, yet the file goes to the error folder with a ".Warning"
                            // suffix.
                            fi.result = "成功";
                            fi.warning = "警告あり";
                            fi.notes = "受入登録正常終了(未出荷明細以外)";
                            m_ResulMsg += fi.notes;

                            fi.log_file_name = Path.Combine(clsUpTaskSetting.Instance.ErrorFolder, strCsvBase + ".log");

                            //ファイル移動処理（Warningファイル作成）
                            var strErrorBasePath = Path.Combine(clsUpTaskSetting.Instance.ErrorFolder, strCsvBase + ".Warning");
                            bool moveRtn = tools.MoveFile(strFile, strErrorBasePath, ref strErrorMsg, ref m_fs);
                            if (moveRtn)
                            {
                                fi.file_name = Path.GetFileName(strErrorBasePath);
                                fi.moved_file_path = strErrorBasePath;
                            }
                            SetTaskResult(ref fi);

                            if (!moveRtn)
                            {
                                fi = new frmTask.TaskInfo();
                                fi.job_name = cJobName;
                                fi.run_datetime = strRunDt;
                                fi.file_name = strFileName;
                                fi.result = "失敗";
                                fi.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                                m_ResulMsg += fi.notes;
                                m_lsTask.Add(fi);
                                continue;
                            }
                        }
                        else if (res == -1 || res == -2)
                        {
                            // Upload failures move the file to the error folder as ".Error", then
                            // either stop (Stop setting, DialogResult Abort) or go on to the next
                            // file.
                            fi.result = "失敗";
                            fi.notes = "受入登録失敗";
                            m_ResulMsg += fi.notes;

                            fi.log_file_name = Path.Combine(clsUpTaskSetting.Instance.ErrorFolder, strCsvBase + ".log");

                            //ファイル移動処理（Errorファイル作成）
                            var strErrorBasePath = Path.Combine(clsUpTaskSetting.Instance.ErrorFolder, strCsvBase + ".Error");
                            bool moveRtn = tools.MoveFile(strFile, strErrorBasePath, ref strErrorMsg, ref m_fs);
                            if (moveRtn)
                            {
                                fi.file_name = Path.GetFileName(strErrorBasePath);
                                fi.moved_file_path = strErrorBasePath;
                            }
                            SetTaskResult(ref fi);

                            if (!moveRtn)
                            {
                                fi = new frmTask.TaskInfo();
                                fi.job_name = cJobName;
                                fi.run_datetime = strRunDt;
                                fi.file_name = strFileName;
                                fi.result = "失敗";
                                fi.notes = "エラーファイル移動失敗。" + Environment.NewLine + strErrorMsg;
                                m_ResulMsg += fi.notes;
                                m_lsTask.Add(fi);
                            }

                            if (clsUpTaskSetting.Instance.MultipleSlipAactionNew == (int)frmUpTaskSetting.eMultipleSlipAction.Stop)
                            {
                                DialogResult = DialogResult.Abort;
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    // No file matched: one success entry without a log, added directly rather than
                    // through SetTaskResult.
                    if (blnNothing)
                    {
                        frmTask.TaskInfo fi = new frmTask.TaskInfo();
                        fi.job_name = cJobName;
                        fi.run_datetime = strRunDt;
                        fi.result = "成功";
                        fi.notes = "受入登録データなし";
                        m_ResulMsg += fi.notes;

                        m_lsTask.Add(fi);
                        return;
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Any exception in the batch ends it with one failure entry holding the
                    // exception message and the current log.
                    frmTask.TaskInfo fi = new frmTask.TaskInfo();
                    fi.job_name = cJobName;
                    fi.run_datetime = strRunDt;
                    fi.result = "失敗";
                    fi.notes = "例外が発生しました。" + Environment.NewLine + ex.Message;
                    m_ResulMsg += fi.notes;
                    SetTaskResult(ref fi);
                    return;
                }
                finally
                {
                    // The stream may still be held from the last locked read or move. Closing the
                    // form here means an auto-mode form ends by itself once the awaited uploads
                    // complete.
                    if (this.m_fs != null)
                    {
                        this.m_fs.Close();
                    }
                    this.Close();
                }
            }
            // Interactive path only: the config dialog edits the same item list and pattern table
            // instances this form uses.
            this.m_Cnf = new frmConfig(this.m_dcClm.Values.ToList(), m_dtPtn, string.Empty, false, false);
            // Saving in the dialog writes the pattern file and redisplays the cached CSV rows.
            this.m_Cnf.SaveConfig += new frmConfig.RefreshEventHandler(() => { SaveConfig(); });
        }

        /// <summary>
        /// Attaches the current log to the task, starts a fresh builder for the next task, and
        /// appends the task to m_lsTask.
        /// </summary>
        private void SetTaskResult(ref frmTask.TaskInfo ts)
        {
            ts.allLog = m_alllog;
            this.m_alllog = new StringBuilder();
            m_lsTask.Add(ts);
        }

        /// <summary>
        /// Interactive upload. It builds request lists from dgvUpload, then sends token,
        /// close-cancel, receive (with retry branches), close and accept in that order. Any failure
        /// shows a dialog and stops later steps, while requests already sent stay sent. success
        /// suffixes accumulate into one message.
        /// </summary>
        private async void ExecUpload()
        {
            try
            {
                // Nothing to send when no rows were loaded; the message is shown before the
                // progress panel appears.
                if (dgvUpload.Rows.Count == 0)
                {
                    CustomMessageBox.Show(this, "アップロードデータがありません。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Shown before the first await so FormClosing refuses to close; hidden again in
                // finally.
                this.pnlProgress.Visible = true;
                Receive ladjust = new Receive();
                List<ReceiveInfo> lsI = new List<ReceiveInfo>();
                List<frmUploadReceiveClose.ReceiveCloseInfo> lsClose = new List<frmUploadReceiveClose.ReceiveCloseInfo>();
                List<frmUploadReceiveClose.ReceiveCloseInfo> lsCloseCancel = new List<frmUploadReceiveClose.ReceiveCloseInfo>();
                List<frmUploadAccept.AcceptInfo> lsAccept = new List<frmUploadAccept.AcceptInfo>();
                var rc = new frmUploadReceive.ReceiveInfo();
                frmUploadAccept.AcceptInfo rcc;
                List<clsConnect.ResponseDetailInfo> lResDetail = new List<clsConnect.ResponseDetailInfo>();
                //即仕
                List<ReceiveImmediateInfo> lsImmediate = new List<ReceiveImmediateInfo>();

                //ヘッダの値セット
                foreach (DataGridViewRow dr in (System.Collections.IEnumerable)dgvUpload.Rows)
                {
                    //外部受入ID or 外部検収IDはどちらかのみ入力
                    if (!string.IsNullOrEmpty(dr.Cells["ext_receive_id"].Value.ToString()) && !string.IsNullOrEmpty(dr.Cells["acc_ext_accept_id"].Value.ToString()))
                    {
                        // A row with both an external receive ID and an external accept ID stops
                        // the whole upload before any request is sent.
                        CustomMessageBox.Show(this, "外部受入IDと外部検収IDは、どちらかのみ設定可能です。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // ②　REQUEST部レコードセット処理
                    rc = new ReceiveInfo();
                    // Each ReceiveInfo property is copied from the grid column of the same name;
                    // properties without a column stay null.
                    foreach (System.Reflection.PropertyInfo p in rc.GetType().GetProperties())
                    {
                        if (dgvUpload.Columns.Contains(p.Name))
                        {
                            p.SetValue(rc, dr.Cells[p.Name].Value.ToString());
                        }
                    }

                    lsI.Add(rc);

                    // close_kbn "1" adds a close record with operation_kbn "1", "2" adds a cancel
                    // record with operation_kbn "0", "0" or empty adds nothing, and any other
                    // value stops the upload before sending.
                    switch (dr.Cells[cStrCloseKbnColumnNm].Value.ToString())
                    {
                        case "1":
                            {
                                // ③　REQUEST部レコードセット処理(受入完了)
                                frmUploadReceiveClose.ReceiveCloseInfo rcClose = new frmUploadReceiveClose.ReceiveCloseInfo();
                                // Same reflection copy as above, except operation_kbn is forced
                                // from the close_kbn value.
                                foreach (System.Reflection.PropertyInfo p in rcClose.GetType().GetProperties())
                                {
                                    if (p.Name.Equals("operation_kbn"))
                                    {
                                        p.SetValue(rcClose, "1");
                                    }
                                    else if (dgvUpload.Columns.Contains(p.Name))
                                    {
                                        p.SetValue(rcClose, dr.Cells[p.Name].Value.ToString());
                                    }
                                }
                                lsClose.Add(rcClose);
                                break;
                            }
                        case "2":
                            {
                                // ③　REQUEST部レコードセット処理(受入完了取消)
                                frmUploadReceiveClose.ReceiveCloseInfo rcClose = new frmUploadReceiveClose.ReceiveCloseInfo();
                                foreach (System.Reflection.PropertyInfo p in rcClose.GetType().GetProperties())
                                {
                                    if (p.Name.Equals("operation_kbn"))
                                    {
                                        p.SetValue(rcClose, "0");
                                    }
                                    else if (dgvUpload.Columns.Contains(p.Name))
                                    {
                                        p.SetValue(rcClose, dr.Cells[p.Name].Value.ToString());
                                    }
                                }
                                lsCloseCancel.Add(rcClose);
                                break;
                            }
                        case "0":
                        case "":
                            break;
                        default:
                            CustomMessageBox.Show(this, "完了区分は[0,1,2]の値を設定してください。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                    }

                    // ③　REQUEST部レコードセット処理(検収)
                    if (!string.IsNullOrEmpty(dr.Cells["acc_accept_unit_price"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_accept_price"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_message"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_ext_accept_id"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_ext_accept_no"].Value.ToString()))
                    {
                        // An accept record is built when any of the five acc_ columns has a value.
                        // accept_date and accept_amount come from receive_date and receive_amount.
                        rcc = new frmUploadAccept.AcceptInfo();
                        foreach (System.Reflection.PropertyInfo p in rcc.GetType().GetProperties())
                        {
                            switch (p.Name)
                            {
                                case "accept_date":
                                    p.SetValue(rcc, dr.Cells["receive_date"].Value.ToString());
                                    break;
                                case "accept_amount":
                                    p.SetValue(rcc, dr.Cells["receive_amount"].Value.ToString());
                                    break;
                                default:
                                    // Other accept properties prefer the acc_-prefixed column and
                                    // fall back to the plain column only when no acc_ column
                                    // exists; e.g. message is taken from acc_message, not from the
                                    // receive message.
                                    string acc = "acc_" + p.Name;
                                    if (dgvUpload.Columns.Contains(p.Name) && !dgvUpload.Columns.Contains(acc))
                                    {
                                        p.SetValue(rcc, dr.Cells[p.Name].Value.ToString());
                                    }
                                    else if (dgvUpload.Columns.Contains(acc))
                                    {
                                        p.SetValue(rcc, dr.Cells[acc].Value.ToString());
                                    }
                                    break;
                            }
                        }

                        lsAccept.Add(rcc);
                    }

                    //チェックON(未出荷時出荷も同時に作成)
                    if (cbImmediateUpload.Checked)
                    {
                        //即仕追加項目取得可の場合
                        if (!string.IsNullOrEmpty(dr.Cells["unit_name"].Value.ToString()) ||
                            !string.IsNullOrEmpty(dr.Cells["order_up"].Value.ToString()) ||
                            !string.IsNullOrEmpty(dr.Cells["sum_money"].Value.ToString()))
                        {
                            // Built only when the immediate checkbox is on and at least one of
                            // unit_name, order_up or sum_money is filled. Unfilled rows get no
                            // immediate record, which matters when a Retry response names them.
                            var lis = new ReceiveImmediateInfo();
                            foreach (System.Reflection.PropertyInfo p in lis.GetType().GetProperties())
                            {
                                switch (p.Name)
                                {
                                    case "ext_receive_id":
                                        // An empty external receive ID or number falls back to the
                                        // accept ID or number of the same row.
                                        string str = dr.Cells["ext_receive_id"].Value.ToString();
                                        if (string.IsNullOrEmpty(str))
                                        {
                                            str = dr.Cells["acc_ext_accept_id"].Value.ToString();
                                        }
                                        p.SetValue(lis, str);
                                        break;

                                    case "ext_receive_no":
                                        string str2 = dr.Cells["ext_receive_no"].Value.ToString();
                                        if (string.IsNullOrEmpty(str2))
                                        {
                                            str2 = dr.Cells["acc_ext_accept_no"].Value.ToString();
                                        }
                                        p.SetValue(lis, str2);
                                        break;

                                    case "shipment_date":
                                        p.SetValue(lis, dr.Cells["receive_date"].Value.ToString());
                                        break;

                                    case "item_amount":
                                        p.SetValue(lis, dr.Cells["receive_amount"].Value.ToString());
                                        break;

                                    default:
                                        // Other properties read the same-named column directly; a
                                        // missing column makes the cell lookup throw, which the
                                        // outer catch reports as an exception.
                                        p.SetValue(lis, dr.Cells[p.Name].Value.ToString());
                                        break;
                                }
                            }
                            lsImmediate.Add(lis);
                        }
                    }
                }
                // The full receive list is the first payload; the retry branches later reuse this
                // object with reduced lists.
                ladjust.response_type = "json";
                ladjust.receive_regist_info = lsI.ToArray();

                m_alllog.AppendLine("◆アクセストークン取得中・・・");
                //③　トークン取得(POST)
                if (!await cn.GetAccessToken())
                {
                    // The token response is logged only in debug mode; the dialog below receives
                    // the single response detail.
                    GetResDetail(cn.Debug);
                    m_alllog.AppendLine("▲アクセストークン取得失敗");
                    using (frmInfoDlg frmInfo = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                    {
                        frmInfo.ShowDialog(this);
                        return;
                    }
                }
                GetResDetail(cn.Debug);
                m_alllog.AppendLine("●アクセストークン取得成功");

                // Each completed step appends a suffix, e.g. rows with close_kbn 2 and 1 give
                // "...(受入完了取消)(受入)(受入完了)".
                string strSuccess = "アップロード成功しました。";

                // 受入完了取消
                if (lsCloseCancel.Count() != 0)
                {
                    // Close-cancel requests go out before the receive upload; close requests go
                    // out only after it.
                    m_alllog.AppendLine("◆受入完了取消開始");
                    frmUploadReceiveClose.ReceiveClose rladjust = new frmUploadReceiveClose.ReceiveClose();
                    rladjust.response_type = "json";
                    rladjust.order_info = lsCloseCancel.ToArray();

                    // lResDetail collects each step's response so failure and success dialogs can
                    // show all responses so far.
                    if ((!await this.cn.UploadReceiveClose(JsonConvert.SerializeObject(rladjust))))
                    {
                        GetResDetail();
                        lResDetail.Add(this.cn.ResDetail);
                        m_alllog.AppendLine("▲受入完了取消失敗");
                        using (frmInfoDlg frmInfo = new frmInfoDlg("受入完了取消出来ませんでした。", "受入完了取消失敗", lResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                        {
                            frmInfo.ShowDialog(this);
                            return;
                        }
                    }
                    strSuccess += "(受入完了取消)";
                    GetResDetail();
                    lResDetail.Add(cn.ResDetail);
                    m_alllog.AppendLine("●受入完了取消成功");
                }

                //④　受入情報アップロード(POST)
                m_alllog.AppendLine("◆受入情報送信中・・・");
                // UploadReceive returns one of three states: OK, NG (fail now) or Retry (the
                // branches below may resend).
                var resUploadReceive = await cn.UploadReceive(JsonConvert.SerializeObject(ladjust));
                if (resUploadReceive == clsConnect.enumUploadReceiveResult.Result_NG)
                {
                    // NG is a hard failure: closes and accepts are not sent.
                    m_alllog.AppendLine("◆受入登録開始");
                    GetResDetail();
                    m_alllog.AppendLine("▲受入情報送失敗");
                    using (frmInfoDlg frmInfo = new frmInfoDlg("受入登録出来ませんでした。", "受入登録失敗", cn.ResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                    {
                        frmInfo.ShowDialog(this);
                        return;
                    }
                }
                
                //未出荷による受入アップロードエラー時
                if (resUploadReceive == clsConnect.enumUploadReceiveResult.Result_Retry)
                {
                    //未出荷明細以外受入チェックON
                    if (cbExNoShipUpload.Checked)
                    {
                        // Exclude-unshipped branch: rows named by the server's ODR17_002 errors
                        // are dropped from receive, close and accept, and the remaining receive
                        // rows are sent again.
                        m_alllog.AppendLine("◆受入登録開始");
                        GetResDetail();
                        lResDetail.Add(cn.ResDetail);
                        m_alllog.AppendLine("▲未出荷明細以外の受入処理開始");

                        //エラー情報取得
                        var lsUploadReceiveResult = JsonConvert.DeserializeObject<clsConnect.UploadReceiveResult>(cn.ResDetail.body.Replace("ボディ：", string.Empty));
                        var lsErrOrder = (lsUploadReceiveResult.error_list.Where(x => x.errorCode.Equals("ODR17_002"))).ToList();

                        // Copies let removal happen without changing the list being iterated:
                        // receive rows are removed from the copy, closes and accepts from the
                        // originals while the copies are walked.
                        var lsIClone = new List<ReceiveInfo>(lsI);
                        var lsCloseClone = new List<frmUploadReceiveClose.ReceiveCloseInfo>(lsClose);
                        var lsAcceptClone = new List<frmUploadAccept.AcceptInfo>(lsAccept);
                        foreach (var o in lsErrOrder)
                        {
                            //受入
                            foreach (var i in lsI)
                            {
                                if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                {
                                    lsIClone.Remove(i);
                                }
                            }
                            //完了
                            if (lsCloseClone.Count() != 0)
                            {
                                foreach (var i in lsCloseClone)
                                {
                                    if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                    {
                                        lsClose.Remove(i);
                                    }
                                }
                            }
                            //検収
                            if (lsAcceptClone.Count() != 0)
                            {
                                foreach (var i in lsAcceptClone)
                                {
                                    if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                    {
                                        lsAccept.Remove(i);
                                    }
                                }
                            }
                        }

                        // Every receive row was excluded, so there is nothing left to send and the
                        // upload fails.
                        if (lsIClone.Count == 0)
                        {
                            m_alllog.AppendLine("◆受入登録開始");
                            GetResDetail();
                            m_alllog.AppendLine("▲受入情報送失敗");
                            using (frmInfoDlg frmInfo = new frmInfoDlg("受入登録出来ませんでした。", "受入登録失敗", cn.ResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                            {
                                frmInfo.ShowDialog(this);
                                return;
                            }
                        }
                        
                        m_alllog.AppendLine("◆受入登録開始(未出荷明細以外)");
                        // Only remaining rows are resent. Excluded rows' closes and accepts were
                        // already removed above, so the later steps skip them too.
                        ladjust.receive_regist_info = lsIClone.ToArray();

                        if ((await cn.UploadReceive(JsonConvert.SerializeObject(ladjust))) != clsConnect.enumUploadReceiveResult.Result_OK)
                        {
                            GetResDetail();
                            lResDetail.Add(cn.ResDetail);
                            m_alllog.AppendLine("▲受入登録失敗(未出荷明細以外)");
                            using (frmInfoDlg frmInfo = new frmInfoDlg("受入登録(未出荷明細以外)出来ませんでした。", "受入登録(未出荷明細以外)失敗", lResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                            {
                                frmInfo.ShowDialog(this);
                                return;
                            }
                        }
                        strSuccess += "(受入(未出荷明細以外))";
                        GetResDetail();
                        lResDetail.Add(cn.ResDetail);
                        m_alllog.AppendLine("●受入登録成功(未出荷明細以外)");
                    }
                    //即仕入チェックONかつ追加項目ありの場合
                    else if (cbImmediateUpload.Checked && lsImmediate.Count > 0)
                    {
                        //エラー情報取得
                        var lsUploadReceiveResult = JsonConvert.DeserializeObject<clsConnect.UploadReceiveResult>(cn.ResDetail.body.Replace("ボディ：", string.Empty));
                        var lsErrOrder = (lsUploadReceiveResult.error_list.Where(x => x.errorCode.Equals("ODR17_002"))).ToList();

                        var lsReceiveImmediate = new List<ReceiveImmediateInfo>();
                        bool blnIC;
                        foreach (var o in lsErrOrder)
                        {
                            blnIC = false;
                            foreach (var i in lsImmediate)
                            {
                                // The first immediate record whose slip and line number appear in
                                // the error detail is taken; one unmatched error fails the whole
                                // upload.
                                if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                {
                                    lsReceiveImmediate.Add(i);
                                    blnIC = true;
                                    break;
                                }
                            }
                            if (!blnIC)
                            {
                                m_alllog.AppendLine("◆受入登録開始");
                                GetResDetail();
                                m_alllog.AppendLine("▲受入情報送失敗");
                                using (frmInfoDlg frmInfo = new frmInfoDlg("受入登録出来ませんでした。", "受入登録失敗", cn.ResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                                {
                                    frmInfo.ShowDialog(this);
                                    return;
                                }
                            }
                        }

                        // Only records named by errors are sent; immediate records for rows that
                        // did not fail are not used.
                        m_alllog.AppendLine("◆即仕入登録開始");
                        ReceiveImmediate rList = new ReceiveImmediate();
                        rList.response_type = "json";
                        rList.receive_regist_info = lsReceiveImmediate.ToArray();
                        //④　受入情報アップロード(POST)
                        if (!await cn.UploadReceiveImmediate(JsonConvert.SerializeObject(rList)))
                        {
                            GetResDetail();
                            m_alllog.AppendLine("▲即仕入登録失敗");
                            using (frmInfoDlg frmInfo = new frmInfoDlg("即仕入登録出来ませんでした。", "即仕入登録失敗", cn.ResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                            {
                                frmInfo.ShowDialog(this);
                                return;
                            }
                        }
                        strSuccess += "(即仕入)";
                        GetResDetail();
                        lResDetail.Add(cn.ResDetail);
                        m_alllog.AppendLine("●即仕入登録成功");

                        //即仕登録以外の件で再受入登録
                        List<ReceiveInfo> lsIRetryXori = new List<ReceiveInfo>();
                        // Rows already covered by an immediate record are left out of the resend
                        // by exact slip and line equality.
                        foreach (var i in lsI)
                        {
                            bool blnAdd = true;
                            foreach (var o in lsReceiveImmediate)
                            {
                                if (i.s_order_slip_no == o.s_order_slip_no && i.s_order_d_no == o.s_order_d_no)
                                {
                                    blnAdd = false;
                                    break;
                                }
                            }
                            if (blnAdd)
                            {
                                lsIRetryXori.Add(i);
                            }
                        }

                        if (lsIRetryXori.Count() != 0)
                        {
                            // Skipped when every row was covered by immediate records; closes and
                            // accepts are not filtered in this branch.
                            m_alllog.AppendLine("◆再受入登録開始");
                            ladjust.receive_regist_info = lsIRetryXori.ToArray();
                            if (await cn.UploadReceive(JsonConvert.SerializeObject(ladjust)) != clsConnect.enumUploadReceiveResult.Result_OK)
                            {
                                GetResDetail();
                                lResDetail.Add(cn.ResDetail);
                                m_alllog.AppendLine("▲再受入登録失敗");
                                using (frmInfoDlg frmInfo = new frmInfoDlg("再受入登録出来ませんでした。", "再受入登録失敗", lResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                                {
                                    frmInfo.ShowDialog(this);
                                    return;
                                }
                            }
                            strSuccess += "(再受入)";
                            lResDetail.Add(this.cn.ResDetail);
                            m_alllog.AppendLine("●再受入登録成功");
                        }
                    }
                    else
                    {
                        // A Retry result with neither option applicable is treated as a failed
                        // upload.
                        m_alllog.AppendLine("◆受入登録開始");
                        GetResDetail();
                        m_alllog.AppendLine("▲受入情報送失敗");
                        using (frmInfoDlg frmInfo = new frmInfoDlg("受入登録出来ませんでした。", "受入登録失敗", cn.ResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                        {
                            frmInfo.ShowDialog(this);
                            return;
                        }
                    }
                }
                else
                {
                    // OK on the first attempt: only the success detail is logged before closes and
                    // accepts.
                    strSuccess += "(受入)";
                    m_alllog.AppendLine("◆受入登録開始");
                    GetResDetail();
                    lResDetail.Add(cn.ResDetail);
                    m_alllog.AppendLine("●受入登録成功");
                }

                //⑤　受入完了アップロード(POST)
                if (lsClose.Count() != 0)
                {
                    // Close records go out after receive registration, possibly reduced by the
                    // exclude-unshipped branch.
                    m_alllog.AppendLine("◆受入完了登録開始");
                    frmUploadReceiveClose.ReceiveClose rladjust = new frmUploadReceiveClose.ReceiveClose();
                    rladjust.response_type = "json";
                    rladjust.order_info = lsClose.ToArray();

                    if ((!await this.cn.UploadReceiveClose(JsonConvert.SerializeObject(rladjust))))
                    {
                        GetResDetail();
                        lResDetail.Add(this.cn.ResDetail);
                        m_alllog.AppendLine("▲受入完了登録失敗");
                        using (frmInfoDlg frmInfo = new frmInfoDlg("受入完了登録出来ませんでした。", "受入完了登録失敗", lResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                        {
                            frmInfo.ShowDialog(this);
                            return;
                        }
                    }
                    strSuccess += "(受入完了)";
                    GetResDetail();
                    lResDetail.Add(cn.ResDetail);
                    m_alllog.AppendLine("●受入完了登録成功");
                }

                //⑥　検収アップロード(POST)
                if (lsAccept.Count() != 0)
                {
                    // Accept registration is the last request; its failure leaves all earlier
                    // steps registered.
                    m_alllog.AppendLine("◆検収登録開始");
                    frmUploadAccept.Accept rla = new frmUploadAccept.Accept();
                    rla.response_type = "json";
                    rla.accept_regist_info = lsAccept.ToArray();

                    if ((!await cn.UploadAccept(JsonConvert.SerializeObject(rla))))
                    {
                        GetResDetail();
                        lResDetail.Add(cn.ResDetail);
                        m_alllog.AppendLine("▲検収登録失敗");
                        using (frmInfoDlg frmInfo = new frmInfoDlg("検収登録出来ませんでした。", "検収登録失敗", lResDetail, MessageBoxIcon.Error, this.cn.Debug, this))
                        {
                            frmInfo.ShowDialog(this);
                            return;
                        }
                    }
                    strSuccess += "(検収)";
                    GetResDetail();
                    lResDetail.Add(cn.ResDetail);
                    m_alllog.AppendLine("●検収登録成功");
                }

                m_alllog.AppendLine("●受入情報送信成功");

                using (frmInfoDlg frmInfo = new frmInfoDlg(strSuccess, "アップロード成功", lResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    frmInfo.ShowDialog(this);
                }
                // After success both grids are emptied and upload is disabled, so the same data
                // cannot be sent twice without reloading.
                gridClear();

                //アップロードボタン使用不可化
                btnUpload.Enabled = false;

                return;
            }
            catch (Exception ex)
            {
                // Covers missing grid columns, JSON parse errors and connection exceptions; the
                // finally block still hides the progress panel.
                CustomMessageBox.Show(this, "アップロード出来ませんでした。" + Environment.NewLine + ex.Message, "例外エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                this.pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// Appends the last response's file name, status and body to the log; the message and raw
        /// response are added only in debug mode.
        /// </summary>
        private void GetResDetail()
        {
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
        /// Used for the token response so it is logged only when blnOut (cn.Debug) is true.
        /// </summary>
        private void GetResDetail(bool blnOut)
        {
            if (blnOut)
            {
                GetResDetail();
            }
        }

        /// <summary>
        /// Unattended twin of ExecUpload with the same request order and retry branches, but it
        /// reports through return codes and m_alllog instead of dialogs. Returns -1 for an empty
        /// grid or exception, -2 for any rejected row or failed step, -4 for a token failure, -10
        /// after the exclude-unshipped retry, and 0 otherwise.
        /// </summary>
        private async Task<int> AutoUploadReceive()
        {
            try
            {
                if (dgvUpload.Rows.Count == 0)
                {
                    m_alllog.AppendLine("更新データがありません");
                    return -1;
                }
                this.pnlProgress.Visible = true;
                clsUpTaskSetting.LoadFromXmlFile("Receive");
                Receive ladjust = new Receive();
                List<ReceiveInfo> lsI = new List<ReceiveInfo>();
                // Set only by the exclude-unshipped branch; it turns the final 0 into -10 so the
                // caller marks the file with a warning.
                bool blnRetrySuccess = false;
                List<frmUploadReceiveClose.ReceiveCloseInfo> lsClose = new List<frmUploadReceiveClose.ReceiveCloseInfo>();
                List<frmUploadReceiveClose.ReceiveCloseInfo> lsCloseCancel = new List<frmUploadReceiveClose.ReceiveCloseInfo>();
                List<frmUploadAccept.AcceptInfo> lsAccept = new List<frmUploadAccept.AcceptInfo>();
                List<ReceiveImmediateInfo> lsImmediate = new List<ReceiveImmediateInfo>();
                var ion = new frmUploadReceive.ReceiveInfo();
                frmUploadReceiveClose.ReceiveCloseInfo ioc;
                frmUploadAccept.AcceptInfo ioa;

                //ヘッダの値セット
                foreach (DataGridViewRow dr in (System.Collections.IEnumerable)dgvUpload.Rows)
                {
                    //外部受入ID or 外部検収IDはどちらかのみ入力
                    if (!string.IsNullOrEmpty(dr.Cells["ext_receive_id"].Value.ToString()) && !string.IsNullOrEmpty(dr.Cells["acc_ext_accept_id"].Value.ToString()))
                    {
                        // Both external IDs on one row fail the file before any request is sent.
                        return -2;
                    }

                    // ②　REQUEST部レコードセット処理
                    ion = new ReceiveInfo();
                    foreach (System.Reflection.PropertyInfo p in ion.GetType().GetProperties())
                    {
                        if (dgvUpload.Columns.Contains(p.Name))
                        {
                            p.SetValue(ion, dr.Cells[p.Name].Value.ToString());
                        }
                    }
                    lsI.Add(ion);

                    // ③　REQUEST部レコードセット処理(受入完了)
                    if (dr.Cells[cStrCloseKbnColumnNm].Value.ToString().Equals("1"))
                    {
                        // Unlike ExecUpload, close_kbn values other than "1" and "2" are ignored
                        // here instead of stopping the upload.
                        ioc = new frmUploadReceiveClose.ReceiveCloseInfo();
                        foreach (System.Reflection.PropertyInfo p in ioc.GetType().GetProperties())
                        {
                            if (p.Name.Equals("operation_kbn"))
                            {
                                p.SetValue(ioc, "1");
                            }
                            else if (dgvUpload.Columns.Contains(p.Name))
                            {
                                p.SetValue(ioc, dr.Cells[p.Name].Value.ToString());
                            }
                        }
                        lsClose.Add(ioc);
                    }

                    // ③　REQUEST部レコードセット処理(受入完了取消)
                    if (dr.Cells[cStrCloseKbnColumnNm].Value.ToString().Equals("2"))
                    {
                        ioc = new frmUploadReceiveClose.ReceiveCloseInfo();
                        foreach (System.Reflection.PropertyInfo p in ioc.GetType().GetProperties())
                        {
                            if (p.Name.Equals("operation_kbn"))
                            {
                                p.SetValue(ioc, "0");
                            }
                            else if (dgvUpload.Columns.Contains(p.Name))
                            {
                                p.SetValue(ioc, dr.Cells[p.Name].Value.ToString());
                            }
                        }
                        lsCloseCancel.Add(ioc);
                    }

                    // ③　REQUEST部レコードセット処理(検収)
                    if (!string.IsNullOrEmpty(dr.Cells["acc_accept_unit_price"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_accept_price"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_message"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_ext_accept_id"].Value.ToString()) ||
                                !string.IsNullOrEmpty(dr.Cells["acc_ext_accept_no"].Value.ToString()))
                    {
                        // Same accept mapping as the interactive path: dates and amounts come from
                        // the receive columns, and acc_ columns win over plain ones.
                        ioa = new frmUploadAccept.AcceptInfo();
                        foreach (System.Reflection.PropertyInfo p in ioa.GetType().GetProperties())
                        {
                            switch (p.Name)
                            {
                                case "accept_date":
                                    p.SetValue(ioa, dr.Cells["receive_date"].Value.ToString());
                                    break;
                                case "accept_amount":
                                    p.SetValue(ioa, dr.Cells["receive_amount"].Value.ToString());
                                    break;
                                default:
                                    string acc = "acc_" + p.Name;
                                    if (dgvUpload.Columns.Contains(p.Name) && !dgvUpload.Columns.Contains(acc))
                                    {
                                        p.SetValue(ioa, dr.Cells[p.Name].Value.ToString());
                                    }
                                    else if (dgvUpload.Columns.Contains(acc))
                                    {
                                        p.SetValue(ioa, dr.Cells[acc].Value.ToString());
                                    }
                                    break;
                            }
                        }

                        lsAccept.Add(ioa);
                    }

                    //チェックON(未出荷時出荷も同時に作成)
                    if (cbImmediateUpload.Checked)
                    {
                        //即仕追加項目取得可の場合
                        if (!string.IsNullOrEmpty(dr.Cells["unit_name"].Value.ToString()) ||
                            !string.IsNullOrEmpty(dr.Cells["order_up"].Value.ToString()) ||
                            !string.IsNullOrEmpty(dr.Cells["sum_money"].Value.ToString()))
                        {
                            // Same immediate-record build as the interactive path; the checkbox
                            // state was restored from task settings in Initialize.
                            var lis = new ReceiveImmediateInfo();
                            foreach (System.Reflection.PropertyInfo p in lis.GetType().GetProperties())
                            {
                                switch (p.Name)
                                {
                                    case "ext_receive_id":
                                        string str = dr.Cells["ext_receive_id"].Value.ToString();
                                        if (string.IsNullOrEmpty(str))
                                        {
                                            str = dr.Cells["acc_ext_accept_id"].Value.ToString();
                                        }
                                        p.SetValue(lis, str);
                                        break;

                                    case "ext_receive_no":
                                        string str2 = dr.Cells["ext_receive_no"].Value.ToString();
                                        if (string.IsNullOrEmpty(str2))
                                        {
                                            str2 = dr.Cells["acc_ext_accept_no"].Value.ToString();
                                        }
                                        p.SetValue(lis, str2);
                                        break;

                                    case "shipment_date":
                                        p.SetValue(lis, dr.Cells["receive_date"].Value.ToString());
                                        break;

                                    case "item_amount":
                                        p.SetValue(lis, dr.Cells["receive_amount"].Value.ToString());
                                        break;

                                    default:
                                        p.SetValue(lis, dr.Cells[p.Name].Value.ToString());
                                        break;
                                }
                            }
                            lsImmediate.Add(lis);
                        }
                    }
                }
                ladjust.response_type = "json";
                ladjust.receive_regist_info = lsI.ToArray();

                m_alllog.AppendLine("◆アクセストークン取得中・・・");
                //③　トークン取得(POST)
                if (!await cn.GetAccessToken())
                {
                    // -4 here means a token failure; the caller tells it apart from LoadData's -4
                    // because the two codes come from different stages.
                    GetResDetail(cn.Debug);
                    m_alllog.AppendLine("▲アクセストークン取得失敗");
                    return -4;
                }
                GetResDetail(cn.Debug);
                m_alllog.AppendLine("●アクセストークン取得成功");

                // 受入完了取消
                if (lsCloseCancel.Count() != 0)
                {
                    m_alllog.AppendLine("◆受入完了取消開始");
                    frmUploadReceiveClose.ReceiveClose rladjust = new frmUploadReceiveClose.ReceiveClose();
                    rladjust.response_type = "json";
                    rladjust.order_info = lsCloseCancel.ToArray();

                    // A failed cancel returns -2 before the receive upload, so no receive data is
                    // sent for this file.
                    if ((!await cn.UploadReceiveClose(JsonConvert.SerializeObject(rladjust))))
                    {
                        GetResDetail();
                        m_alllog.AppendLine("▲受入完了取消失敗");
                        return -2;
                    }
                    GetResDetail();
                    m_alllog.AppendLine("●受入完了取消成功");
                }

                //④　受入情報アップロード(POST)
                m_alllog.AppendLine("◆受入情報送信中・・・");
                // Same three-state result as in ExecUpload; NG returns -2 straight away.
                var resUploadReceive = await cn.UploadReceive(JsonConvert.SerializeObject(ladjust));
                if (resUploadReceive == clsConnect.enumUploadReceiveResult.Result_NG)
                {
                    m_alllog.AppendLine("◆受入登録開始");
                    GetResDetail();
                    m_alllog.AppendLine("▲受入情報送失敗");
                    return -2;
                }

                //未出荷による受入アップロードエラー時
                if (resUploadReceive == clsConnect.enumUploadReceiveResult.Result_Retry)
                {
                    //未出荷明細以外受入チェックON
                    if (cbExNoShipUpload.Checked)
                    {
                        // Exclude-unshipped branch, identical in matching and removal to
                        // ExecUpload.
                        m_alllog.AppendLine("◆受入登録開始");
                        GetResDetail();
                        m_alllog.AppendLine("▲未出荷明細以外の受入処理開始");

                        //エラー情報取得
                        var lsUploadReceiveResult = JsonConvert.DeserializeObject<clsConnect.UploadReceiveResult>(cn.ResDetail.body.Replace("ボディ：", string.Empty));
                        var lsErrOrder = (lsUploadReceiveResult.error_list.Where(x => x.errorCode.Equals("ODR17_002"))).ToList();

                        var lsIClone = new List<ReceiveInfo>(lsI);
                        var lsCloseClone = new List<frmUploadReceiveClose.ReceiveCloseInfo>(lsClose);
                        var lsAcceptClone = new List<frmUploadAccept.AcceptInfo>(lsAccept);
                        foreach (var o in lsErrOrder)
                        {
                            //受入
                            foreach (var i in lsI)
                            {
                                if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                {
                                    lsIClone.Remove(i);
                                }
                            }
                            //完了
                            if (lsCloseClone.Count() != 0)
                            {
                                foreach (var i in lsCloseClone)
                                {
                                    if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                    {
                                        lsClose.Remove(i);
                                    }
                                }
                            }
                            //検収
                            if (lsAcceptClone.Count() != 0)
                            {
                                foreach (var i in lsAcceptClone)
                                {
                                    if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                    {
                                        lsAccept.Remove(i);
                                    }
                                }
                            }
                        }

                        //受入チェック
                        if (lsIClone.Count == 0)
                        {
                            // Every row excluded: nothing to resend, so the file fails.
                            m_alllog.AppendLine("◆受入登録開始");
                            GetResDetail();
                            m_alllog.AppendLine("▲受入情報送失敗");
                            return -2;
                        }

                        m_alllog.AppendLine("◆受入登録開始(未出荷明細以外)");
                        ladjust.receive_regist_info = lsIClone.ToArray();

                        if ((await cn.UploadReceive(JsonConvert.SerializeObject(ladjust))) != clsConnect.enumUploadReceiveResult.Result_OK)
                        {
                            GetResDetail();
                            m_alllog.AppendLine("▲受入登録失敗(未出荷明細以外)");
                            return -2;
                        }
                        GetResDetail();
                        m_alllog.AppendLine("●受入登録成功(未出荷明細以外)");
                        // Marks the partial success; close and accept steps still run below with
                        // the reduced lists.
                        blnRetrySuccess = true;
                    }
                    //即仕入チェックONかつ追加項目ありの場合
                    else if (cbImmediateUpload.Checked && lsImmediate.Count > 0)
                    {
                        //エラー情報取得
                        var lsUploadReceiveResult = JsonConvert.DeserializeObject<clsConnect.UploadReceiveResult>(cn.ResDetail.body.Replace("ボディ：", string.Empty));
                        var lsErrOrder = (lsUploadReceiveResult.error_list.Where(x => x.errorCode.Equals("ODR17_002"))).ToList();

                        var lsReceiveImmediate = new List<ReceiveImmediateInfo>();
                        bool blnIC;
                        foreach (var o in lsErrOrder)
                        {
                            blnIC = false;
                            foreach (var i in lsImmediate)
                            {
                                if (o.errorDetail.Contains(string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", i.s_order_slip_no, i.s_order_d_no)))
                                {
                                    lsReceiveImmediate.Add(i);
                                    blnIC = true;
                                    break;
                                }
                            }
                            if (!blnIC)
                            {
                                m_alllog.AppendLine("◆受入登録開始");
                                GetResDetail();
                                m_alllog.AppendLine("▲受入情報送失敗");
                                return -2;
                            }
                        }

                        m_alllog.AppendLine("◆即仕入登録開始");
                        ReceiveImmediate rList = new ReceiveImmediate();
                        rList.response_type = "json";
                        rList.receive_regist_info = lsReceiveImmediate.ToArray();
                        //④　受入情報アップロード(POST)
                        if (!await cn.UploadReceiveImmediate(JsonConvert.SerializeObject(rList)))
                        {
                            GetResDetail();
                            m_alllog.AppendLine("▲即仕入登録失敗");
                            return -2;
                        }
                        GetResDetail();
                        m_alllog.AppendLine("●即仕入登録成功");

                        //即仕登録以外の件で再受入登録
                        List<ReceiveInfo> lsIRetryXori = new List<ReceiveInfo>();
                        foreach (var i in lsI)
                        {
                            bool blnAdd = true;
                            foreach (var o in lsReceiveImmediate)
                            {
                                if (i.s_order_slip_no == o.s_order_slip_no && i.s_order_d_no == o.s_order_d_no)
                                {
                                    blnAdd = false;
                                    break;
                                }
                            }
                            if (blnAdd)
                            {
                                lsIRetryXori.Add(i);
                            }
                        }

                        if (lsIRetryXori.Count() != 0)
                        {
                            // Resend of rows not covered by immediate records; success here still
                            // ends in 0, not -10.
                            m_alllog.AppendLine("◆再受入登録開始");
                            ladjust.receive_regist_info = lsIRetryXori.ToArray();
                            if (await cn.UploadReceive(JsonConvert.SerializeObject(ladjust)) != clsConnect.enumUploadReceiveResult.Result_OK)
                            {
                                GetResDetail();
                                m_alllog.AppendLine("▲再受入登録失敗");
                                return -2;
                            }
                            m_alllog.AppendLine("●再受入登録成功");
                        }
                    }
                    else
                    {
                        // Retry without an applicable option counts as failure.
                        m_alllog.AppendLine("◆受入登録開始");
                        GetResDetail();
                        m_alllog.AppendLine("▲受入情報送失敗");
                        return -2;
                    }
                }
                else
                {
                    m_alllog.AppendLine("◆受入登録開始");
                    GetResDetail();
                    m_alllog.AppendLine("●受入登録成功");
                }

                //⑤　受入完了アップロード(POST)
                if (lsClose.Count() != 0)
                {
                    // Close records are sent after receive registration succeeded.
                    m_alllog.AppendLine("◆受入完了登録開始");
                    frmUploadReceiveClose.ReceiveClose rladjust = new frmUploadReceiveClose.ReceiveClose();
                    rladjust.response_type = "json";
                    rladjust.order_info = lsClose.ToArray();

                    if ((!await cn.UploadReceiveClose(JsonConvert.SerializeObject(rladjust))))
                    {
                        GetResDetail();
                        m_alllog.AppendLine("▲受入完了登録失敗");
                        return -2;
                    }
                    GetResDetail();
                    m_alllog.AppendLine("●受入完了登録成功");
                }

                //⑥　検収アップロード(POST)
                if (lsAccept.Count() != 0)
                {
                    // Accept records are the last request.
                    m_alllog.AppendLine("◆検収登録開始");
                    frmUploadAccept.Accept rla = new frmUploadAccept.Accept();
                    rla.response_type = "json";
                    rla.accept_regist_info = lsAccept.ToArray();
                    if ((!await cn.UploadAccept(JsonConvert.SerializeObject(rla))))
                    {
                        GetResDetail();
                        m_alllog.AppendLine("▲検収登録失敗");
                        return -2;
                    }

                    GetResDetail();
                    m_alllog.AppendLine("●検収登録成功");
                }

                m_alllog.AppendLine("●受入情報送信成功");
                if (blnRetrySuccess)
                {
                    return -10;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes -1 with its message in the log, so the caller moves the
                // file to the error folder.
                m_alllog.AppendLine("AutoUploadReceive:例外エラー。" + Environment.NewLine + ex.Message);
                return -1;
            }
            finally
            {
                // Hidden before returning so the auto loop's Close is not refused by FormClosing.
                this.pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// 読み込んだデータを画面に表示する
        /// </summary>
        /// <returns></returns>
        private bool DispData(bool blnLoading)
        {
            // Rebuilds both grids from m_results. It returns whether upload is enabled after the
            // final check in finally, and returns false for no data rows, all-blank rows or
            // (through the button state) no mapped column.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            dgvCsvData.SuspendLayout();
            dgvUpload.SuspendLayout();
            // Disabled while rebuilding; UploadButtonSetEnable in finally sets the final state
            // that is returned.
            btnUpload.Enabled = false;
            try
            {
                // Old columns and rows are dropped so each display starts from scratch.
                gridClear();
                bool blnUseHeader = false;
                
                // UseHeader comes from the default pattern rows; when several rows carry it, the
                // last non-null value wins.
                foreach (var dr in m_dtPtn.Select("PatternName = ''"))
                {
                    if (dr["UseHeader"] != DBNull.Value)
                    {
                        var tmp = dr.Field<int>("UseHeader");
                        blnUseHeader = tmp.Equals(1);
                    }
                }

                // 取込できる件数がないか判定
                if (m_results == null || m_results.Count - (blnUseHeader == true ? 1 : 0) <= 0)
                {
                    // With one header row and nothing else, 1 - 1 = 0 rows, so the message is
                    // shown. A call from SaveConfig before any file is read (m_results null,
                    // blnLoading false) returns quietly.
                    if (blnLoading || m_results != null)
                    {
                        this.m_alllog.AppendLine("取込行がありません。");
                        tools.SetErrMsg(this.m_blnAuto, "取込行がありません。", "取込エラー", string.Empty, this);
                    }
                    return false;
                }

                // CSV取込内容表示 カラム作成
                int rows1 = 0;
                // CSV rows can be ragged, so the widest row sets the raw grid's column count.
                foreach (var r in m_results)
                {
                    if (rows1 < r.Count)
                    {
                        rows1 = r.Count;
                    }
                }
                DataGridViewColumn[] columns = new DataGridViewColumn[rows1];

                for (var idx = 0; idx < columns.Length; idx++)
                {
                    columns[idx] = new DataGridViewTextBoxColumn();
                    // Columns are named by zero-based index; headers come from the header row
                    // (blank where it is shorter) or are 1-based numbers.
                    columns[idx].Name = idx.ToString();
                    columns[idx].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (blnUseHeader)
                    {
                        columns[idx].HeaderText =
                            (m_results[0].Count > idx ? m_results[0][idx] : string.Empty);
                    }
                    else
                    {
                        columns[idx].HeaderText = (idx + 1).ToString();
                    }
                }
                dgvCsvData.Columns.AddRange(columns);

                // CSV取込内容表示 明細行追加
                DataGridViewRow[] rows =
                    new DataGridViewRow[m_results.Count - (blnUseHeader == true ? 1 : 0)];

                // The array is sized for every data row; rows whose cells are all blank after
                // trimming are skipped and the array is trimmed afterwards.
                var rowCnt = 0;
                // Local copy of the header flag so only the first row is skipped in each pass.
                bool blnH = blnUseHeader;
                foreach (var r in m_results)
                {
                    if (blnH)
                    {
                        blnH = false;
                        continue;
                    }
                    // CSV内容取込対象か判定
                    bool blnIsEmptyRow = true;
                    foreach (var c in r)
                    {
                        if (!c.Trim().Equals(string.Empty))
                        {
                            blnIsEmptyRow = false;
                            break;
                        }
                    }

                    // 空白行でなかったら明細行に追加
                    if (!blnIsEmptyRow)
                    {
                        var dr = new DataGridViewRow();
                        dr.CreateCells(dgvCsvData);
                        // Rows shorter than the widest row fill only their leading cells.
                        dr.SetValues(r.ToArray());
                        rows[rowCnt++] = dr;
                    }
                }

                // Every row was blank, so nothing can be uploaded.
                if (rowCnt == 0)
                {
                    tools.SetErrMsg(this.m_blnAuto, "取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }
                if (rows.Length > rowCnt)
                {
                    Array.Resize(ref rows, rowCnt);
                }
                dgvCsvData.Rows.AddRange(rows);

                // パターンテーブルを参照し取込対象のカラムのインデックスを求める
                m_lsIdx = new List<int>();
                // These three lists and the default map below are keyed by CSV column index,
                // except lsZeroPadLen and lsDefVal, which are keyed by upload column index.
                List<int> lsDate = new List<int>(); // 出力フォーマット（yyyymmdd）
                List<int> lsNumeric = new List<int>(); // 数値型
                // Encodes source column and pad width as column*100 + width, e.g. CSV column 3
                // padded to 8 digits is stored as 308; widths must stay below 100.
                Dictionary<int, int> lsZeroPadLen = new Dictionary<int, int>(); // ゼロ埋め（CSV列位置×100＋桁数）
                Dictionary<int, string> lsDefVal = new Dictionary<int, string>(); // 既定値

                // アップロード内容表示 カラム作成
                columns = new DataGridViewColumn[this.m_dcClm.Count];
                // Values are listed in dictionary order, matching the order of the upload columns
                // built here.
                var lsCsvMode = this.m_dcClm.Values.ToList();

                // Counts upload columns with neither a CSV column nor a default; if that is every
                // column, nothing can be uploaded.
                var clmCnt = 0;
                for (var idx = 0; idx < columns.Length; idx++)
                {
                    columns[idx] = new DataGridViewTextBoxColumn();
                    columns[idx].Name = lsCsvMode[idx].ItemId;
                    columns[idx].SortMode = DataGridViewColumnSortMode.NotSortable;
                    columns[idx].HeaderText = lsCsvMode[idx].ItemName;
                    // Each upload column finds its default-pattern row by ItemId; the ID is
                    // concatenated into the filter expression.
                    foreach (var dr in this.m_dtPtn.Select("PatternName = '' And ItemId = '" + columns[idx].Name + "'"))
                    {
                        var strft = DataGridViewTriState.False; // 折り返しフラグ
                        // Negative CsvColumnIdx means no CSV source; a non-empty DefVal then
                        // supplies a constant for every row.
                        if (dr.Field<int>("CsvColumnIdx") < 0) // CSV不明
                        {
                            string strVal = dr.Field<string>("DefVal");
                            if (!strVal.Equals(string.Empty))
                            {
                                lsDefVal.Add(idx, strVal);
                            }
                            // Unmapped columns without a default are narrowed; those with a
                            // default use their saved width.
                            if (dr.Field<int>("CsvColumnIdx") < 0 && strVal.Equals(string.Empty))
                            {
                                columns[idx].Width = columns[idx].MinimumWidth;    // Windows は 0 を最小幅にする。Mono は例外
                                clmCnt++;
                            }
                            else if (dr["Width"] != DBNull.Value)
                            {
                                columns[idx].Width = dr.Field<int>("Width");
                                strft = DataGridViewTriState.True;
                            }
                        }
                        else if (dr["Width"] != DBNull.Value)
                        {
                            columns[idx].Width = dr.Field<int>("Width");
                            strft = DataGridViewTriState.True;
                        }
                        // One entry per pattern row found, so exactly one default row per item
                        // keeps m_lsIdx aligned with upload column positions; row values are
                        // placed by position in this list.
                        m_lsIdx.Add(dr.Field<int>("CsvColumnIdx"));
                        // Date and numeric handling are keyed by CSV column, so a CSV column used
                        // for receive_date is normalised in any upload column that reads it.
                        if (JudgYMD(columns[idx].Name))
                        {
                            lsDate.Add(dr.Field<int>("CsvColumnIdx"));
                        }
                        if (JudgNumeric(columns[idx].Name))
                        {
                            lsNumeric.Add(dr.Field<int>("CsvColumnIdx"));
                        }
                        // Padding applies only to mapped columns with a positive ZeroPadLen.
                        if (dr.Field<int>("CsvColumnIdx") >= 0 && dr["ZeroPadLen"] != DBNull.Value && dr.Field<int>("ZeroPadLen") > 0)
                        {
                            lsZeroPadLen.Add(idx, dr.Field<int>("CsvColumnIdx") * 100 + dr.Field<int>("ZeroPadLen"));
                        }

                        columns[idx].HeaderCell.Style.WrapMode = strft;
                    }
                }

                // Adding columns raises width-changed events; the raised flag stops them from
                // saving widths.
                this.m_blnWidthChanging = true;
                this.dgvUpload.Columns.AddRange(columns);
                this.m_blnWidthChanging = false;

                // Provisional value only; the finally block recalculates it from the pattern table
                // and row count.
                btnUpload.Enabled = (!(clmCnt == this.m_dcClm.Count));

                // アップロード内容表示 明細行追加
                DataGridViewRow[] rows2 = new DataGridViewRow[rows.Length];//明細
                rowCnt = 0;
                blnH = blnUseHeader;
                foreach (var r in m_results)
                {
                    if (blnH)
                    {
                        blnH = false;
                        continue;
                    }
                    // CSV内容取込対象か判定
                    bool blnIsEmptyRow = true;
                    foreach (var c in r)
                    {
                        if (!c.Trim().Equals(string.Empty))
                        {
                            blnIsEmptyRow = false;
                            break;
                        }
                    }

                    // 空白行でなかったら明細行に追加
                    if (!blnIsEmptyRow)
                    {
                        // One value per m_lsIdx entry, defaulting to empty for columns that are
                        // not filled.
                        string[] vals = Enumerable.Repeat(string.Empty, this.m_lsIdx.Count).ToArray();
                        var fromColIdx = 0;
                        foreach (int r1 in this.m_lsIdx)
                        {
                            var isTarget = false; // 取込対象項目か判定用
                            // A column is filled when it has a CSV source or a default; a source
                            // past the end of a short row leaves the cell empty.
                            if (r1 >= 0)
                            {
                                isTarget = true;
                            }
                            else if (lsDefVal.ContainsKey(fromColIdx))
                            {
                                isTarget = true;
                            }

                            if (isTarget && r1 < r.Count)
                            {
                                // Precedence: date normalisation, then numeric parse, then zero
                                // padding, then default, then the raw cell.
                                if (r1 >= 0 && lsDate.Contains(r1))
                                {
                                    vals[fromColIdx] = tools.NormalizeDateString(r[r1]);
                                }
                                else if (r1 >= 0 && lsNumeric.Contains(r1))
                                {
                                    decimal outdec;
                                    // Numeric text is reparsed with decimal rules and the current
                                    // culture, e.g. "010" becomes "10" and "1,200.50" becomes
                                    // "1200.50"; text that does not parse is kept as is.
                                    if (decimal.TryParse(r[r1], out outdec))
                                    {
                                        vals[fromColIdx] = outdec.ToString();
                                    }
                                    else
                                    {
                                        vals[fromColIdx] = r[r1];
                                    }
                                }
                                else if (lsZeroPadLen.ContainsKey(fromColIdx))
                                {
                                    // Decodes the packed value, e.g. 308 gives CSV column 3 and
                                    // width 8, so "123" becomes "00000123"; blank stays blank and
                                    // longer values are unchanged.
                                    int zeroPadIdx = lsZeroPadLen[fromColIdx] / 100;
                                    int zeroPad = lsZeroPadLen[fromColIdx] % 100;
                                    var strZero = r[zeroPadIdx].Trim();
                                    if (!strZero.Equals(string.Empty))
                                    {
                                        strZero = strZero.PadLeft(zeroPad, '0');
                                    }
                                    vals[fromColIdx] = strZero;
                                }
                                else if (lsDefVal.ContainsKey(fromColIdx))
                                {
                                    // Defaults only reach this branch for unmapped columns, since
                                    // DispData records them only when CsvColumnIdx is negative.
                                    vals[fromColIdx] = lsDefVal[fromColIdx];
                                }
                                else
                                {
                                    vals[fromColIdx] = r[r1];
                                }
                            }
                            fromColIdx++;
                        }

                        var dr = new DataGridViewRow();
                        dr.CreateCells(dgvUpload);
                        dr.SetValues(vals.ToArray());
                        rows2[rowCnt++] = dr;
                    }
                }
                dgvUpload.Rows.AddRange(rows2);
                // Rows are still shown (all empty) when nothing is mapped, but the message tells
                // the user no column is imported.
                if (clmCnt == this.m_dcClm.Count)
                {
                    this.m_alllog.AppendLine("取込列がありません。");
                    tools.SetErrMsg(this.m_blnAuto, "取込列がありません。", "取込エラー", string.Empty, this);
                }
            }
            finally
            {
                // Runs on every exit, including the early returns, so the grids resume layout and
                // the upload button gets its final state.
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();
                UploadButtonSetEnable();
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return btnUpload.Enabled;
        }

        /// <summary>
        /// 各グリッドの内容をクリアする。
        /// </summary>
        private void gridClear()
        {
            // Columns are cleared before rows and both position labels are reset; used before each
            // redisplay and after a successful upload.
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();
            this.lblPosCSV.Text = string.Empty;
            this.lblPosUpload.Text = string.Empty;
        }

        // DataGridの列情報をパターン情報に退避して、XML出力する
        private void saveGridColumnsWidth()
        {
            // Copies upload grid widths into the default pattern rows, but only for columns with a
            // CSV source or default, so narrowed placeholder columns never overwrite stored
            // widths.
            bool blnGetWidth = false;
            foreach (DataGridViewColumn c in this.dgvUpload.Columns)
            {
                foreach (var r in m_dtPtn.Select("PatternName = '' And ItemId = '" + c.Name + "'"))
                {
                    if (r.Field<int>("CsvColumnIdx") >= 0 || !r.Field<string>("DefVal").Equals(string.Empty))
                    {
                        r["Width"] = c.Width;
                        blnGetWidth = true;
                    }
                }
            }
            if (blnGetWidth)
            {
                try
                {
                    // A save failure is reported and the in-memory widths stay updated.
                    tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }


            }
        }

        /// <summary>
        /// ファイル選択ダイアログを表示し、選択されたらファイル内容取り込み と 画面表示を行う
        /// </summary>
        private void DisplayFileSelectDialog()
        {
            // Dialog starts in the folder of the current path with that file preselected and the
            // last encoding filter.
            txtUploadFile.Text = txtUploadFile.Text.Trim();

            //OpenFileDialogクラスのインスタンスを作成
            OpenFileDialog ds = new OpenFileDialog();

            ds.FileName = string.Empty;
            ds.InitialDirectory = String.Empty;
            // The filter position is the numeric value of the stored enum, so enum values must
            // match the 1-based order of the five filter entries below.
            int cFilterIndex = (int)this.m_intFilterIndex;
            if (!txtUploadFile.Text.Equals(string.Empty))
            {
                ds.InitialDirectory = Path.GetDirectoryName(txtUploadFile.Text);
                ds.FileName = Path.GetFileName(txtUploadFile.Text);
                ds.FilterIndex = cFilterIndex;
            }

            //[ファイルの種類] ボックスに表示される選択肢を指定する
            ds.Filter =
                 "CSVファイル[Unicode](*.csv)|*.csv|CSVファイル[Shitf-JIS](*.csv)|*.csv|CSVファイル[UTF-8](*.csv)|*.csv|CSVファイル[自動判定](*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            ds.FilterIndex = cFilterIndex;
            //タイトルを設定する
            ds.Title = "アップロードファイルを選択してください";
            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ds.RestoreDirectory = true;
            //存在しないファイルの名前が指定されたとき警告を表示する
            //デフォルトでTrueなので指定する必要はない
            ds.CheckFileExists = true;
            //存在しないパスが指定されたとき警告を表示する
            //デフォルトでTrueなので指定する必要はない
            ds.CheckPathExists = true;

            //ダイアログを表示する
            if (ds.ShowDialog() == DialogResult.OK)
            {
                //OKボタンがクリックされたとき
                txtUploadFile.Text = ds.FileName;
                // The chosen filter position becomes the encoding mode for the read that follows.
                this.m_intFilterIndex = (tools.FilterIndex)Enum.ToObject(typeof(tools.FilterIndex), ds.FilterIndex);
                this.ImportButtonSetEnable();

                // ファイル内容取り込みと画面表示処理
                this.LoadData(false);
            }
        }

        /// <summary>
        /// Validates and reads txtUploadFile into m_results, then displays it. Returns 0 for an
        /// empty path or success, -2 for a non-.csv name, -1 for a missing file, -3 for a read
        /// failure, and -4 for an empty file or nothing displayable. blnLock selects the overload
        /// that keeps the file open in m_fs for the auto loop's later move.
        /// </summary>
        private int LoadData(bool blnLock)
        {
            string fileNameString = this.txtUploadFile.Text;
            var strExMsg = string.Empty;
            if (fileNameString.Equals(string.Empty))
            {
                return 0;
            }

            //ファイル名に.csvを含むか判定
            if (!fileNameString.ToLower().EndsWith(".csv"))
            {
                // The extension check is case-insensitive and comes before the existence check, so
                // a missing .txt file reports -2.
                this.m_alllog.AppendLine("CSVファイルを指定してください。【" + fileNameString + "】");
                tools.SetErrMsg(this.m_blnAuto, "CSVファイルを指定してください。", "取込ファイルエラー", fileNameString, this);
                return -2;
            }

            if (!File.Exists(fileNameString))
            {
                this.m_alllog.AppendLine("ファイルが存在しません。【" + fileNameString + "】");
                tools.SetErrMsg(this.m_blnAuto, "ファイルが存在しません。", "取込ファイルエラー", fileNameString, this);
                return -1;
            }

            FileInfo fi = new System.IO.FileInfo(fileNameString);
            // A zero-byte file is rejected before parsing with the same -4 code as an empty
            // display.
            if (fi.Length == 0)
            {
                this.m_alllog.AppendLine("ファイルが空でした。【" + fileNameString + "】");
                this.m_alllog.AppendLine(strExMsg);
                tools.SetErrMsg(this.m_blnAuto, "ファイルが空でした。", "ファイル読み込み失敗", strExMsg, this);
                return -4;
            }
            bool blnRead = false;
            if (blnLock)
            {
                // Locked read used by the auto loop; the stream stays in m_fs until a move or the
                // final close.
                blnRead = tools.GetData(ref m_results, fileNameString, this.m_intFilterIndex, this.m_dcClm, ref strExMsg, ref m_fs);
            }
            else
            {
                blnRead = tools.GetData(ref m_results, fileNameString, this.m_intFilterIndex, this.m_dcClm, ref strExMsg);
            }
            if (!blnRead)
            {
                this.m_alllog.AppendLine("ファイル読み込みが出来ませんでした。【" + fileNameString + "】");
                this.m_alllog.AppendLine(strExMsg);
                tools.SetErrMsg(this.m_blnAuto, "ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strExMsg, this);
                return -3;
            }

            // Passes true so "no rows" is reported even when m_results was just filled.
            if (!DispData(true))
            {
                return -4;
            }
            return 0;
        }

        /// <summary>
        /// Only receive_date gets date normalisation in DispData.
        /// </summary>
        private bool JudgYMD(string strId)
        {
            bool blnYMD = false;
            if (strId == "receive_date")
            {
                blnYMD = true;
            }
            return blnYMD;
        }

        /// <summary>
        /// Only receive_amount is parsed as a number in DispData.
        /// </summary>
        private bool JudgNumeric(string strId)
        {
            bool blnNumeric = false;
            if (strId == "receive_amount")
            {
                blnNumeric = true;
            }
            return blnNumeric;
        }

        // 項目設定画面の内容を退避と表示更新
        public void SaveConfig()
        {
            // Called when the config dialog saves. It writes the pattern table, refreshes both
            // buttons and redisplays the cached m_results without rereading the file, so new
            // mappings or header settings apply to the rows already read.
            try
            {
                tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // 取込可否チェック
            ImportButtonSetEnable();
            UploadButtonSetEnable();
            DispData(false);
        }

        public static string GetPatternFullPath()
        {
            // Full path of the pattern file in the settings folder.
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }

        public Control[] GetAllControls(Control top)
        {
            // Depth-first list of every descendant control, each parent placed before its
            // children; the top control itself is not included.
            ArrayList controls = new ArrayList();

            foreach (Control c in top.Controls)
            {
                controls.Add(c);
                controls.AddRange(GetAllControls(c));
            }

            return (Control[])controls.ToArray(typeof(Control));
        }
        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Finds the first upload column fed by the clicked CSV column and selects the same row
            // there; the row index carries over because both grids hold the same rows.
            var rtn = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);
            if (rtn >= 0 && rtn <= dgvUpload.ColumnCount)
            {
                dgvUpload.CurrentCell = dgvUpload[rtn, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Looks up the CSV source of the clicked upload column; unmapped columns (negative
            // index) do not move the selection.
            var rtn = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];
            if (rtn >= 0 && rtn < dgvCsvData.ColumnCount)
            {
                dgvCsvData.CurrentCell = dgvCsvData[rtn, dgvUpload.CurrentCell.RowIndex];
            }
        }

        private void ImportButtonSetEnable()
        {
            // Import needs at least one pattern row and a non-empty path; the file itself is not
            // checked here.
            btnImport.Enabled = (!m_dtPtn.Rows.Count.Equals(0) && !this.txtUploadFile.Text.Equals(string.Empty));
        }

        private void UploadButtonSetEnable()
        {
            // Upload needs at least one default-pattern row with a CSV column and at least one
            // upload row.
            bool blnActive = false;

            foreach (var dr in m_dtPtn.Select("PatternName = ''"))
            {
                if (dr.Field<int>("CsvColumnIdx") >= 0)
                {
                    blnActive = true;
                    break;
                }
            }
            btnUpload.Enabled = (blnActive && dgvUpload.RowCount != 0);
        }

        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            // Typed paths only update the import button when focus leaves the box.
            ImportButtonSetEnable();
        }
        #endregion メソッド

        private void cbImmediateUpload_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two options exclusive; unchecking the other box raises its handler, which
            // does nothing when unchecked.
            if (this.cbImmediateUpload.Checked)
            {
                this.cbExNoShipUpload.Checked = false;
            }
        }

        private void cbExNoShipUpload_CheckedChanged(object sender, EventArgs e)
        {
            if (cbExNoShipUpload.Checked)
            {
                cbImmediateUpload.Checked = false;
            }
        }

        /// <summary>
        /// Disposes designer components; m_Cnf is disposed separately in FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the grid, button, checkbox and form events used above,
        /// including AllowDrop for Drag and Drop, and titles the form with cJobName.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvCsvData = new System.Windows.Forms.DataGridView();
            this.dgvUpload = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imProgress = new System.Windows.Forms.PictureBox();
            this.txtUploadFile = new System.Windows.Forms.TextBox();
            this.lblPosUpload = new System.Windows.Forms.Label();
            this.lblPosCSV = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbExNoShipUpload = new System.Windows.Forms.CheckBox();
            this.cbImmediateUpload = new System.Windows.Forms.CheckBox();
            this.btnUpload = new RoundButton();
            this.btnConfig = new RoundButton();
            this.btnImport = new RoundButton();
            this.btnSelectFile = new RoundButton();
            this.btnExit = new RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCsvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).BeginInit();
            this.panel1.SuspendLayout();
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
            this.dgvCsvData.TabIndex = 20;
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
            this.dgvUpload.TabIndex = 30;
            this.dgvUpload.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpload_CellDoubleClick);
            this.dgvUpload.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpload_CellEnter);
            this.dgvUpload.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUpload_ColumnWidthChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(7, 72);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgvCsvData);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgvUpload);
            this.splitContainer1.Size = new System.Drawing.Size(890, 322);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 40;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.tableLayoutPanel1);
            this.pnlProgress.Location = new System.Drawing.Point(842, 46);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(65, 84);
            this.pnlProgress.TabIndex = 44;
            this.pnlProgress.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.imProgress, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(65, 84);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // imProgress
            // 
            this.imProgress.BackColor = System.Drawing.Color.Transparent;
            this.imProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imProgress.Image = global::LinkClientAgent.Properties.Resources.Loading;
            this.imProgress.Location = new System.Drawing.Point(-14, -5);
            this.imProgress.Name = "imProgress";
            this.imProgress.Size = new System.Drawing.Size(94, 94);
            this.imProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imProgress.TabIndex = 0;
            this.imProgress.TabStop = false;
            // 
            // txtUploadFile
            // 
            this.txtUploadFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUploadFile.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtUploadFile.Location = new System.Drawing.Point(7, 12);
            this.txtUploadFile.Name = "txtUploadFile";
            this.txtUploadFile.Size = new System.Drawing.Size(680, 26);
            this.txtUploadFile.TabIndex = 1;
            this.txtUploadFile.Leave += new System.EventHandler(this.txtUploadFile_Leave);
            // 
            // lblPosUpload
            // 
            this.lblPosUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosUpload.AutoSize = true;
            this.lblPosUpload.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosUpload.Location = new System.Drawing.Point(118, 422);
            this.lblPosUpload.Name = "lblPosUpload";
            this.lblPosUpload.Size = new System.Drawing.Size(39, 15);
            this.lblPosUpload.TabIndex = 45;
            this.lblPosUpload.Text = "(0, 0)";
            // 
            // lblPosCSV
            // 
            this.lblPosCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosCSV.AutoSize = true;
            this.lblPosCSV.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosCSV.Location = new System.Drawing.Point(118, 406);
            this.lblPosCSV.Name = "lblPosCSV";
            this.lblPosCSV.Size = new System.Drawing.Size(39, 15);
            this.lblPosCSV.TabIndex = 46;
            this.lblPosCSV.Text = "(0, 0)";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(216)))), ((int)(((byte)(114)))));
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 19);
            this.label1.TabIndex = 47;
            this.label1.Text = "出荷登録";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.cbExNoShipUpload);
            this.panel1.Controls.Add(this.cbImmediateUpload);
            this.panel1.Location = new System.Drawing.Point(121, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(459, 20);
            this.panel1.TabIndex = 10;
            // 
            // cbExNoShipUpload
            // 
            this.cbExNoShipUpload.AutoSize = true;
            this.cbExNoShipUpload.Location = new System.Drawing.Point(239, 4);
            this.cbExNoShipUpload.Name = "cbExNoShipUpload";
            this.cbExNoShipUpload.Size = new System.Drawing.Size(167, 16);
            this.cbExNoShipUpload.TabIndex = 2;
            this.cbExNoShipUpload.Text = "未出荷明細を除いて登録する";
            this.cbExNoShipUpload.UseVisualStyleBackColor = true;
            this.cbExNoShipUpload.CheckedChanged += new System.EventHandler(this.cbExNoShipUpload_CheckedChanged);
            // 
            // cbImmediateUpload
            // 
            this.cbImmediateUpload.AutoSize = true;
            this.cbImmediateUpload.Location = new System.Drawing.Point(3, 4);
            this.cbImmediateUpload.Name = "cbImmediateUpload";
            this.cbImmediateUpload.Size = new System.Drawing.Size(215, 16);
            this.cbImmediateUpload.TabIndex = 1;
            this.cbImmediateUpload.Text = "未出荷時は出荷情報も同時に登録する";
            this.cbImmediateUpload.UseVisualStyleBackColor = true;
            this.cbImmediateUpload.CheckedChanged += new System.EventHandler(this.cbImmediateUpload_CheckedChanged);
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
            this.btnUpload.Location = new System.Drawing.Point(698, 398);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(1);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Padding = new System.Windows.Forms.Padding(6);
            this.btnUpload.ShadowSize = 3;
            this.btnUpload.Size = new System.Drawing.Size(100, 42);
            this.btnUpload.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUpload.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.TabIndex = 42;
            this.btnUpload.TextColorD = System.Drawing.Color.DimGray;
            this.btnUpload.Zoom = 1D;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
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
            this.btnConfig.Location = new System.Drawing.Point(7, 398);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(1);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Padding = new System.Windows.Forms.Padding(6);
            this.btnConfig.ShadowSize = 3;
            this.btnConfig.Size = new System.Drawing.Size(100, 42);
            this.btnConfig.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnConfig.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.TabIndex = 41;
            this.btnConfig.TextColorD = System.Drawing.Color.DimGray;
            this.btnConfig.Zoom = 1D;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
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
            this.btnImport.Location = new System.Drawing.Point(797, 10);
            this.btnImport.Margin = new System.Windows.Forms.Padding(1);
            this.btnImport.Name = "btnImport";
            this.btnImport.Padding = new System.Windows.Forms.Padding(6);
            this.btnImport.ShadowSize = 3;
            this.btnImport.Size = new System.Drawing.Size(100, 32);
            this.btnImport.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnImport.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnImport.TabIndex = 3;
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
            this.btnSelectFile.Location = new System.Drawing.Point(693, 10);
            this.btnSelectFile.Margin = new System.Windows.Forms.Padding(1);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Padding = new System.Windows.Forms.Padding(6);
            this.btnSelectFile.ShadowSize = 3;
            this.btnSelectFile.Size = new System.Drawing.Size(100, 32);
            this.btnSelectFile.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnSelectFile.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnSelectFile.TabIndex = 2;
            this.btnSelectFile.TextColorD = System.Drawing.Color.DimGray;
            this.btnSelectFile.Zoom = 1D;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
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
            this.btnExit.Location = new System.Drawing.Point(800, 398);
            this.btnExit.Margin = new System.Windows.Forms.Padding(1);
            this.btnExit.Name = "btnExit";
            this.btnExit.Padding = new System.Windows.Forms.Padding(6);
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 43;
            this.btnExit.TextColorD = System.Drawing.Color.DimGray;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmUploadReceive
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = global::LinkClientAgent.Properties.Resources.LoginBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(914, 451);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtUploadFile);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblPosUpload);
            this.Controls.Add(this.lblPosCSV);
            this.DoubleBuffered = true;
            this.Name = "frmUploadReceive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = cJobName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadReceive_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUploadReceive_FormClosed);
            this.Load += new System.EventHandler(this.frmUploadReceive_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Drop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Drag);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCsvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imProgress)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 受入アップロード内容
        /// </summary>
        public class ReceiveInfo
        {
            /// <summary>
            /// Receive payload fields. Property names double as grid column names for the
            /// reflection copy and as JSON keys, so renaming one changes both; s_order_slip_no and
            /// s_order_d_no also drive the retry matching.
            /// </summary>
            public string s_order_slip_no {
                get;
                set;
            }

            public string s_order_d_no {
                get;
                set;
            }

            public string receive_date {
                get;
                set;
            }

            public string receive_amount {
                get;
                set;
            }

            public string message {
                get;
                set;
            }

            public string ext_receive_id {
                get;
                set;
            }

            public string ext_receive_no {
                get;
                set;
            }
        }

        /// <summary>
        /// アップロードデータ
        /// </summary>
        private class Receive
        {
            /// <summary>
            /// Request body for receive uploads; response_type is always "json", and
            /// receive_regist_info holds the full or reduced row list.
            /// </summary>
            public string response_type
            {
                get;
                set;
            }

            public ReceiveInfo[] receive_regist_info
            {
                get;
                set;
            }
        }

        /// <summary>
        /// JSONデータ(即仕)
        /// </summary>
        public class ReceiveImmediateInfo
        {
            /// <summary>
            /// Immediate-registration fields. Apart from the four remapped properties, each is read
            /// from a same-named grid column, so all of them need columns when the immediate
            /// checkbox is on.
            /// </summary>
            public string s_order_slip_no
            {
                get;
                set;
            }

            public string s_order_d_no
            {
                get;
                set;
            }

            public string shipment_date
            {
                get;
                set;
            }

            public string item_amount
            {
                get;
                set;
            }

            public string order_up
            {
                get;
                set;
            }

            public string unit_name
            {
                get;
                set;
            }

            public string sum_money
            {
                get;
                set;
            }

            public string receive_date
            {
                get;
                set;
            }

            public string receive_amount
            {
                get;
                set;
            }

            public string message
            {
                get;
                set;
            }

            public string ext_receive_id
            {
                get;
                set;
            }

            public string ext_receive_no
            {
                get;
                set;
            }
        }

        /// <summary>
        /// JSONデータ(即仕)
        /// </summary>
        private class ReceiveImmediate
        {
            /// <summary>
            /// Request body for immediate registration, holding only the records matched to error
            /// entries.
            /// </summary>
            public string response_type
            {
                get;
                set;
            }

            public ReceiveImmediateInfo[] receive_regist_info
            {
                get;
                set;
            }
        }
    }
}
