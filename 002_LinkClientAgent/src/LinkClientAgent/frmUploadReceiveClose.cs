/*
 * Shows a CSV file in a form and uploads chosen columns of it as a JSON request. A file comes from
 * the dialog, a drop or the typed path, and LoadData has tools.GetData parse it into m_results.
 * DispData then fills the upper grid with the raw rows and the lower grid with the columns set in
 * the pattern table m_dtPtn, whose rows with an empty PatternName map each item to a CSV column, a
 * fixed value or nothing. ExecUpload turns each lower-grid row into a ReceiveCloseInfo, gets an
 * access token and posts the serialized body through clsConnect. Initialize must run first: it
 * builds m_dcClm, loads m_dtPtn and creates the config dialog that later calls SaveConfig.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LinkClientAgent
{
    public class frmUploadReceiveClose : Form
    {
        /// <summary>
        /// Name of the column-setting XML that Initialize loads into m_dtPtn and that
        /// saveGridColumnsWidth and SaveConfig write back.
        /// </summary>
        public const string PATTERN_FILE = "UpPattern_ReceiveClose.config";
        /// <summary>
        /// Used as the form's title text in InitializeComponent.
        /// </summary>
        const string cJobName = "受入を終わらせる";
        public const string cStrOperationKbnNm = "operation_kbn";

        public clsConnect Connect { get { return cn; } }
        public string ResulMsg { get { return m_ResulMsg; } }
        public List<frmTask.TaskInfo> lsTask { get { return m_lsTask; } }

        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();    //列辞書（KeyはプロパティID、Valueは出力設定と値のPropertyオブジェクト）
        /// <summary>
        /// Pattern table whose schema comes from tools.SetPatternColumn. Every lookup in this form
        /// filters on PatternName = '' and reads CsvColumnIdx, DefVal, Width, ZeroPadLen and
        /// UseHeader from the matching rows.
        /// </summary>
        private System.Data.DataTable m_dtPtn = new System.Data.DataTable("Ptn");

        /// <summary>
        /// Parsed CSV lines, one list of cell strings per line, filled through a ref argument of
        /// tools.GetData. It stays null until a load succeeds, and DispData treats null as "nothing
        /// loaded yet".
        /// </summary>
        private List<System.Collections.Generic.List<string>> m_results = null;
        private string m_ResulMsg = string.Empty;
        private clsConnect cn;

        /// <summary>
        /// Re-entrancy guard: set while columns are added or widths are saved, so that
        /// dgvUpload_ColumnWidthChanged does not save the pattern file again from inside itself.
        /// </summary>
        private bool m_blnWidthChanging;
        /// <summary>
        /// Encoding choice passed to tools.GetData. Initialize starts it at Auto, a drop sets
        /// UnKnownAuto, and the file dialog sets it from the filter the user picked.
        /// </summary>
        private tools.FilterIndex m_intFilterIndex;

        /// <summary>
        /// Log text gathered from load errors. Each failure message is appended here before the
        /// matching message box is shown.
        /// </summary>
        private StringBuilder m_alllog = new StringBuilder();

        /// <summary>
        /// True when the form runs without a user. It is passed to DispDbugInfo and
        /// tools.SetErrMsg, and it stops the settings save and config-dialog disposal on close.
        /// </summary>
        private bool m_blnAuto = false;
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();
        /// <summary>
        /// Column-setting dialog created in Initialize over the same m_dcClm items and m_dtPtn
        /// table, so any edits made in it change this form's table directly.
        /// </summary>
        private frmConfig m_Cnf;
        private System.IO.FileStream m_fs;
        /// <summary>
        /// For each lower-grid column in order, the CSV column index it reads from, or a negative
        /// value when the column has no CSV source. DispData fills it and the double-click handlers
        /// use it to move between the two grids.
        /// </summary>
        private List<int> m_lsIdx = new List<int>();

        public frmUploadReceiveClose(clsConnect clsCn, bool blnAuto = false)
        {
            // Designer controls must exist before anything touches the grids. The connection and
            // the auto flag are only stored here; the rest of the setup waits for the Load event.
            InitializeComponent();
            cn = clsCn;
            m_blnAuto = blnAuto;
        }

        //=================================
        // 内部クラス
        //=================================
        public class ReceiveCloseInfo
        {
            /// <summary>
            /// Property names double as keys: Initialize looks each one up in
            /// cn.dicUploadReciveClose, DispData names lower-grid columns after them, and
            /// ExecUpload matches them to those columns. Renaming one changes all three and also
            /// the JSON field name.
            /// </summary>
            public string s_order_slip_no { get; set; }
            public string s_order_d_no { get; set; }
            public string operation_kbn { get; set; }
        }

        /// <summary>
        /// Root object of the request body. Newtonsoft serializes it by property name, giving
        /// response_type plus an order_info array with one entry per lower-grid row.
        /// </summary>
        public class ReceiveClose
        {
            public string response_type { get; set; }
            public ReceiveCloseInfo[] order_info { get; set; }
        }
 

        //=================================
        // イベント処理
        //=================================
        //--- [自動] フォームLoad(アップロード画面) -->
        private void frmUploadReceiveClose_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        //--- [クリック] ファイル選択ボタン -->
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            DisplayFileSelectDialog();
        }

        //--- [クリック] 取込ボタン -->
        private void btnImport_Click(object sender, EventArgs e)
        {
            LoadData(false);
        }

        //--- [クリック] 設定ボタン -->
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The dialog is shown modelessly and is reused, so a second click while it is open
            // does nothing. It is disposed only in FormClosed.
            if (!m_Cnf.Visible)
            {
                m_Cnf.Show(this);
            }
        }

        //--- [クリック] アップロードボタン -->
        private void btnUpload_Click(object sender, EventArgs e)
        {
            ExecUpload();
        }

        //--- [クリック] 閉じるボタン -->
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        //--- [発生] ドラッグ&ドロップ --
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

        //--- [発生] ドロップ -->
        private void Drop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. If it is not an existing file, for example a
            // folder, the drop is ignored and the current path is kept.
            string[] lsPathName = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (!System.IO.File.Exists(lsPathName[0]))
            {
                return;
            }
            txtUploadFile.Text = lsPathName[0];
            // Dropped files have no filter choice, so the encoding falls back to UnKnownAuto
            // before loading.
            m_intFilterIndex = tools.FilterIndex.UnKnownAuto;

            this.ImportButtonSetEnable();

            LoadData(false);
        }

        //--- [発生] 列幅変更 -->
        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Widths are written back to m_dtPtn and saved to the XML file on every change, except
            // while DispData or this handler itself holds the guard.
            if (m_blnWidthChanging)
            {
                return;
            }
            m_blnWidthChanging = true;
            this.saveGridColumnsWidth();
            m_blnWidthChanging = false;
        }

        //--- [クローズ後] フォームクローズ -->
        private void frmUploadReceiveClose_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The file path and form size are kept for the next session only when a user ran the
            // form. In auto mode the config dialog is not disposed here either.
            if ( ! m_blnAuto)
            {
                clsUploadReceiveCloseSetting.Instance.UploadFile = this.txtUploadFile.Text;
                clsUploadReceiveCloseSetting.Instance.FormSize = this.Size;
                clsUploadReceiveCloseSetting.SaveToXmlFile();

                m_Cnf.Dispose();
            }
        }

        //--- [前] フォームクローズ -->
        private void frmReceiveClose_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The progress panel is visible only during ExecUpload, so this blocks closing while
            // an upload is in flight.
            if (pnlProgress.Visible)
            {
                e.Cancel = true;
            }
        }

        //--- [変化] CSVデータセル選択変更 -->
        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Grid indices are zero-based, and the label shows them one-based as (column, row).
            lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1).ToString()
                                               + ", " + (dgvCsvData.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        //--- [変化] アップロードデータセル選択変更 -->
        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1).ToString()
                                                 + ", " + (dgvUpload.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        //=================================
        // 内部メソッド
        //=================================
        //--- 初期化 -->
        private async void Initialize()
        {
            this.Icon = LinkClientAgent.Properties.Resources.App;
            // Also called when the form loads, before any other setup.
            cn.DispDbugInfo(!m_blnAuto, this);

            m_ResulMsg = string.Empty;

            pnlProgress.Visible = false;
            //進捗表示
            pnlProgress.Dock = DockStyle.Fill;

            m_blnWidthChanging = false;

            clsUploadReceiveCloseSetting.LoadFromXmlFile();
            this.txtUploadFile.Text = clsUploadReceiveCloseSetting.Instance.UploadFile;
            // Re-centres the window on its old centre after it is resized to the saved size.
            // Example: current width 930 and saved width 1000 give w = -35, so the left edge moves
            // 35 pixels left while the centre stays put.
            int w = (this.Size.Width - clsUploadReceiveCloseSetting.Instance.FormSize.Width) / 2;
            int h = (this.Size.Height - clsUploadReceiveCloseSetting.Instance.FormSize.Height) / 2;
            this.Size = clsUploadReceiveCloseSetting.Instance.FormSize;
            this.Location = new System.Drawing.Point(this.Location.X + w, this.Location.Y + h);

            //--- 画面で表示する内容を定義する --
            ReceiveCloseInfo orderInfo = new ReceiveCloseInfo();
            // One ItemProperty per ReceiveCloseInfo property, in the order reflection returns
            // them, with positions 0, 1, 2 taken from the count at the moment each is added. The
            // display settings come from cn.dicUploadReciveClose by property name.
            m_dcClm = new Dictionary<string, ItemProperty>();
            foreach (var pp in orderInfo.GetType().GetProperties())
            {
                m_dcClm.Add(pp.Name, new ItemProperty(pp.Name, m_dcClm.Count, cn.dicUploadReciveClose[pp.Name]));
            }

            //--- 列設定テーブルの生成 -->
            tools.SetPatternColumn(m_dtPtn);

            //--- 列設定XML取得 -->
            tools.LoadXMLToDataTable(ref m_dtPtn, PATTERN_FILE);

            //--- ボタン制御 -->
            ImportButtonSetEnable();

            //--- パターンカラムの生成（配列番号の格納） -->
            tools.InitData(m_dcClm, m_dtPtn);

            // The order matters: the table schema is set before the XML is read into it, and
            // InitData runs after both are in place.
            m_intFilterIndex = tools.FilterIndex.Auto;

            //--- 画面内容のクリア -->
            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;

            // The dialog gets the same column objects and table, and its SaveConfig event routes
            // back to this form's SaveConfig, which saves the file and rebuilds the grids.
            m_Cnf = new frmConfig(m_dcClm.Values.ToList(), m_dtPtn, string.Empty, false, false);
            m_Cnf.SaveConfig += new frmConfig.RefreshEventHandler(() => { SaveConfig(); });
        }

        //--- タスク情報を取って返す -->
        private void SetTaskResult(ref frmTask.TaskInfo ts)
        {
            ts.allLog = m_alllog;
            m_alllog = new StringBuilder();
            m_lsTask.Add(ts);
        }


        //--- アップロードの実行 -->
        private async void ExecUpload()
        {
            try
            {
                // Only the lower grid is sent. Its cells were built by DispData and hold strings,
                // with empty strings where a column has no value.
                if (dgvUpload.Rows.Count == 0)
                {
                    CustomMessageBox.Show(this, "アップロードデータがありません。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Covers the form while the awaits below run. The finally block hides it again on
                // every path, including the early returns after failure dialogs.
                pnlProgress.Visible = true;

                //--- リクエストデータ生成 -->
                //--- ここからDataGridViewで取り扱っている、CSV情報をアップロード情報に設定する --
                ReceiveClose bodyJSON = new ReceiveClose();      //送付するJSONの”body”以下

                List<ReceiveCloseInfo> lsOrder = new List<ReceiveCloseInfo>();
                ReceiveCloseInfo orderInfo = new ReceiveCloseInfo();

                foreach (DataGridViewRow dgvRowUpload in dgvUpload.Rows)
                {
                    orderInfo = new ReceiveCloseInfo();
                    // Each property is filled only if the lower grid has a column with the same
                    // name. Otherwise it stays null and is serialized as null.
                    foreach (var pp in orderInfo.GetType().GetProperties())
                    {
                        if (dgvUpload.Columns.Contains(pp.Name))
                        {
                            pp.SetValue(orderInfo, dgvRowUpload.Cells[pp.Name].Value.ToString());
                        }
                    }
                    lsOrder.Add(orderInfo);
                }

                bodyJSON.response_type = "json";
                bodyJSON.order_info = lsOrder.ToArray();

                //--- アクセストークン取得 -->
                if (!await cn.GetAccessToken())
                {
                    using (frmInfoDlg dlg = new frmInfoDlg("アクセストークン取得出来ませんでした。",
                                                           "アクセストークン取得失敗",
                                                           cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }

                //--- アップロード -->
                if (!await cn.UploadReceiveClose(Newtonsoft.Json.JsonConvert.SerializeObject(bodyJSON)))
                {
                    using (frmInfoDlg dlg = new frmInfoDlg("アップロード出来ませんでした。",
                                                           "アップロード失敗",
                                                           cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }


                using (frmInfoDlg dlg = new frmInfoDlg("アップロード成功しました。",
                                                       "アップロード成功",
                                                       cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    dlg.ShowDialog(this);
                }

                //--- 画面クリア -->
                gridClear();

                //--- ボタン制御 -->
                this.btnUpload.Enabled = false;
            }
            catch (Exception ex)
            {
                // Any exception in building or sending ends here with its message. No grid data is
                // cleared in this case.
                CustomMessageBox.Show(this,
                                      "アップロード出来ませんでした。" + System.Environment.NewLine + ex.Message,
                                      "例外エラー",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error);
            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }
        //--- リソース詳細の取得 -->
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
        //--- リソース詳細の取得 -->
        private void GetResDetail(bool blnOut)
        {
            if (blnOut)
            {
                this.GetResDetail();
            }
        }

        //--- データ表示 -->
        private bool DispData(bool blnLoading)
        {
            // Rebuilds both grids from scratch out of m_results and m_dtPtn. It returns true only
            // when the upload button was enabled by the column check, which means at least one
            // item is mapped or fixed.
            Cursor.Current = Cursors.WaitCursor;

            dgvCsvData.SuspendLayout();
            dgvUpload.SuspendLayout();

            this.btnUpload.Enabled = false;
            try
            {
                this.gridClear();

                //ヘッダの有無を確認する
                bool ynHeader = false;
                // If several pattern rows match, the last one with a UseHeader value decides. A
                // value of 1 means the first CSV line supplies the header texts and is not treated
                // as data.
                foreach (var dr in m_dtPtn.Select($"PatternName = ''"))
                {
                    if (dr["UseHeader"] != DBNull.Value)
                    {
                        int yn = dr.Field<int>("UseHeader");
                        ynHeader = yn.Equals(1);
                    }
                }

                // A file with only a header line counts as empty. When called from SaveConfig
                // before any file is loaded (m_results null, blnLoading false), it returns false
                // without a message.
                if (m_results == null || m_results.Count - (ynHeader ? 1 : 0) <= 0)
                {
                    if (blnLoading || m_results != null)
                    {
                        m_alllog.AppendLine("取込行がありません。");
                        tools.SetErrMsg(m_blnAuto, "取込行がありません。", "取込エラー", string.Empty, this);
                    }
                    return false;
                }

                //--- 上段 -->
                //--- 読込CSVの列数の最大値を取る -->
                int intMaxColumnCount = 0;
                // CSV lines may differ in length, so the upper grid gets as many columns as the
                // longest line. Shorter lines leave their trailing cells empty.
                foreach (var dr in m_results)
                {
                    if (intMaxColumnCount < dr.Count)
                    {
                        intMaxColumnCount = dr.Count;
                    }
                }

                //--- 列の生成 -->
                DataGridViewColumn[] cells = new DataGridViewTextBoxColumn[intMaxColumnCount];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = new DataGridViewTextBoxColumn();
                    cells[i].Name = i.ToString();
                    cells[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (ynHeader)
                    {
                        cells[i].HeaderText = m_results[0].Count > i ? m_results[0][i] : string.Empty;
                    }
                    else
                    {
                        cells[i].HeaderText = (i + 1).ToString();
                    }
                }
                dgvCsvData.Columns.AddRange(cells);

                //--- CSV行（List<string>）からDataGridViewRowを生成してList<DataGridViewRow>に入れる -->
                DataGridViewRow[] csvRows = new DataGridViewRow[m_results.Count - (ynHeader ? 1 : 0)];
                int rowcount = 0;
                bool ynAllSpace;
                bool first = ynHeader;
                foreach (var lsColumn in m_results)
                {
                    if (first)
                    {
                        first = false;
                        continue;
                    }

                    //--- 空行判定 -->
                    ynAllSpace = true;
                    // A line counts as blank when every cell trims to an empty string. Such lines
                    // are skipped here and again in the lower-grid loop, so both grids keep the
                    // same row order and count.
                    foreach (string wkStr in lsColumn)
                    {
                        if (!wkStr.Trim().Equals(string.Empty))
                        {
                            ynAllSpace = false;
                            break;
                        }
                    }

                    if (!ynAllSpace)
                    {
                        DataGridViewRow dgvRow = new DataGridViewRow();
                        dgvRow.CreateCells(dgvCsvData);
                        dgvRow.SetValues(lsColumn.ToArray());
                        csvRows[rowcount++] = dgvRow;
                    }
                }
                //空行の場合
                if (rowcount == 0)
                {
                    // Unlike the other error calls, this overload is given no m_blnAuto flag and
                    // writes nothing to m_alllog.
                    tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }

                //空白行が含まれている場合は、リサイズする
                if (csvRows.Length > rowcount)
                {
                    Array.Resize(ref csvRows, rowcount);
                }
                dgvCsvData.Rows.AddRange(csvRows);


                //--- ここから下段 -->
                m_lsIdx = new List<int>();
                List<int> lsYMD = new List<int>();      //年月日に該当する列一覧
                List<int> lsNum = new List<int>();      //数値に該当する列一覧
                Dictionary<int, int> lsZeroLen = new Dictionary<int, int>();   //ゼロ埋め指定列一覧    Key:列番号、Value:桁数（圧縮してある）
                Dictionary<int, string> lsDefault = new Dictionary<int, string>();   //固定値指定列一覧    Key:列番号、Value:固定値

                // One lower-grid column per m_dcClm item, named by ItemId and titled by ItemName.
                // Each column looks up its pattern row, and each matching row appends its
                // CsvColumnIdx to m_lsIdx.
                cells = new DataGridViewTextBoxColumn[m_dcClm.Count];
                var lsProp = m_dcClm.Values.ToList();

                int dc = 0;

                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = new DataGridViewTextBoxColumn();
                    cells[i].Name = lsProp[i].ItemId;
                    cells[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    cells[i].HeaderText = lsProp[i].ItemName;

                    foreach (var dr in m_dtPtn.Select($"PatternName = '' And ItemId = '{cells[i].Name}'"))
                    {
                        DataGridViewTriState dgvTri = DataGridViewTriState.False;
                        // A negative CsvColumnIdx means there is no CSV source. A non-empty DefVal
                        // then makes it a fixed-value column; otherwise the column is narrowed and
                        // counted in dc as unused.
                        if (dr.Field<int>("CsvColumnIdx") < 0)
                        {
                            //文字列取得
                            string wkStr = dr.Field<string>("DefVal");
                            if (!wkStr.Equals(string.Empty))
                            {
                                //固定値指定
                                lsDefault.Add(i, wkStr);
                                if (dr["Width"] != DBNull.Value)
                                {
                                    cells[i].Width = dr.Field<int>("Width");
                                    // The header wraps only when a saved width was applied.
                                    dgvTri = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                cells[i].Width = cells[i].MinimumWidth;  // Mono は最小幅未満で例外 (.NET は最小幅に丸める)
                                ++dc;
                            }
                        }
                        else
                        {
                            if (dr["Width"] != DBNull.Value)
                            {
                                cells[i].Width= dr.Field<int>("Width");
                                dgvTri = DataGridViewTriState.True;
                            }
                        }
                        m_lsIdx.Add(dr.Field<int>("CsvColumnIdx"));
                        if (JudgYMD(cells[i].Name))
                        {
                            lsYMD.Add(dr.Field<int>("CsvColumnIdx"));
                        }
                        if (JudgNumeric(cells[i].Name))
                        {
                            lsNum.Add(dr.Field<int>("CsvColumnIdx"));
                        }
                        //ゼロ埋め文字列がある場合は、圧縮してリストに追加
                        if (dr.Field<int>("CsvColumnIdx") >= 0 && dr["ZeroPadLen"] != DBNull.Value &&  dr.Field<int>("ZeroPadLen") > 0)
                        {
                            // Packs the source index and pad length into one int as index * 100 +
                            // length. Example: CSV column 3 padded to 8 digits is stored as 308
                            // and decoded as 308 / 100 = 3 and 308 % 100 = 8. This only works
                            // while ZeroPadLen stays below 100.
                            lsZeroLen.Add(i, dr.Field<int>("CsvColumnIdx") * 100 + dr.Field<int>("ZeroPadLen"));
                        }

                        cells[i].HeaderCell.Style.WrapMode = dgvTri;
                    }
                }
                // The guard keeps AddRange from firing width saves while the columns are being
                // created.
                m_blnWidthChanging = true;
                dgvUpload.Columns.AddRange(cells);
                m_blnWidthChanging = false;

                // When every item is unused (dc equals the item count), there is nothing to
                // upload. This value is what the method returns; the finally block then resets the
                // button through UploadButtonSetEnable.
                this.btnUpload.Enabled = !(dc == m_dcClm.Count);

                //　DataGridViewRow生成
                DataGridViewRow[] uploadRows = new DataGridViewRow[csvRows.Length];
                int rowcount2 = 0;
                first = ynHeader;
                foreach (var lsColumn in m_results)
                {
                    if (first)
                    {
                        first = false;
                        continue;
                    }

                    //--- 空行判定 -->
                    ynAllSpace = true;
                    foreach (string wkStr in lsColumn)
                    {
                        if (!wkStr.Trim().Equals(string.Empty))
                        {
                            ynAllSpace = false;
                            break;
                        }
                    }

                    if (!ynAllSpace)
                    {
                        //取込列一覧に対しループを回す（値をセットすると時に予期せず列が裏返ったりしないため）。
                        string[] cols = Enumerable.Repeat(string.Empty, m_lsIdx.Count).ToArray();
                        int i = 0;
                        foreach (var idx in m_lsIdx)
                        {
                            bool exec = false;
                            if (idx >= 0)
                            {
                                exec = true;
                            }
                            else if (lsDefault.ContainsKey(i))
                            {
                                exec = true;
                            }
                            // A negative index always passes the length check, so fixed-value
                            // columns get filled even on short lines.
                            if (exec && idx < lsColumn.Count)
                            {
                                if (idx >= 0 && lsYMD.Contains(idx))
                                {
                                    cols[i] = tools.NormalizeDateString(lsColumn[idx]);
                                }
                                else if (idx >= 0 && lsNum.Contains(idx))
                                {
                                    if (decimal.TryParse(lsColumn[idx], out decimal wk))
                                    {
                                        cols[i] = wk.ToString();
                                    }
                                    else
                                    {
                                        cols[i] = lsColumn[idx];
                                    }
                                }
                                else if (lsZeroLen.ContainsKey(i))
                                {
                                    //--- ゼロ詰め -->
                                    int intIdx = lsZeroLen[i]/100;
                                    int intZero = lsZeroLen[i] % 100;
                                    // Only non-empty values are padded. Example: " 42 " with
                                    // length 5 becomes "00042", while a blank cell stays empty.
                                    string wk = lsColumn[intIdx].Trim();
                                    if (!wk.Equals(string.Empty))
                                    {
                                        wk = wk.PadLeft(intZero, '0');
                                    }
                                    cols[i] = wk;
                                }
                                else if (lsDefault.ContainsKey(i))
                                {
                                    //--- デフォルト値 -->
                                    cols[i] = lsDefault[i];
                                }
                                else
                                {
                                    cols[i] = lsColumn[idx];
                                }
                            }
                            ++i;
                        }

                        DataGridViewRow dgvRow = new DataGridViewRow();
                        dgvRow.CreateCells(dgvUpload);
                        dgvRow.SetValues(cols.ToArray());
                        uploadRows[rowcount2++] = dgvRow;
                    }
                }
                dgvUpload.Rows.AddRange(uploadRows);

                // The grid is still filled and shown here. The message and log entry only report
                // that no column takes its value from the file.
                if (dc == m_dcClm.Count)
                {
                    m_alllog.AppendLine("取込列がありません。");
                    tools.SetErrMsg(m_blnAuto, "取込列がありません。", "取込エラー", string.Empty, this);
                }

                return this.btnUpload.Enabled;
            }
            finally
            {
                // Runs on every exit, including the early returns, so layout, cursor and
                // upload-button state are always restored.
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();
                //ボタンの制御
                UploadButtonSetEnable();

                Cursor.Current = Cursors.Default;
            }
        }

        //--- データグリッド及び関連情報のクリア -->
        private void gridClear()
        {
            // Columns are removed as well as rows, because DispData rebuilds the column set each
            // time.
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();
            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;
        }
        
        //--- 列設定の変更の場合の列幅保存処理 -->
        private void saveGridColumnsWidth()
        {
            bool wkBln = false;
            foreach (DataGridViewColumn cell in dgvUpload.Columns)
            {
                foreach (var dr in m_dtPtn.Select($"PatternName = '' And ItemId = '{cell.Name}'"))
                {
                    // Only columns fed from the CSV or holding a fixed value have their width
                    // stored. Narrowed unused columns keep whatever the pattern row has.
                    if (dr.Field<int>("CsvColumnIdx") >= 0 ||
                        !dr.Field<string>("DefVal").Equals(string.Empty))
                    {
                        dr["Width"] = cell.Width;
                        wkBln = true;
                    }
                }
            }
            if (wkBln)
            {
                //列設定XMLの上書き
                try
                {
                    // The file is rewritten only when at least one width was copied. A failure
                    // only shows a message, and the new widths remain in m_dtPtn.
                    tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this,
                                  "列設定の保存に失敗しました。" + System.Environment.NewLine + ex.Message,
                                  "列設定の保存失敗",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
                }
            }
        }

        //--- ファイル選択ダイアグを開く -->
        private void DisplayFileSelectDialog()
        {
            txtUploadFile.Text = txtUploadFile.Text.Trim();
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.FileName = string.Empty;
            ofd.InitialDirectory = string.Empty;

            // The last-used encoding choice becomes the preselected filter, so the dialog opens
            // with it.
            int intFilterIndex = (int)m_intFilterIndex;

            if (!txtUploadFile.Text.Equals(string.Empty))
            {
                ofd.InitialDirectory = System.IO.Path.GetDirectoryName(txtUploadFile.Text);
                ofd.FileName = System.IO.Path.GetFileName(txtUploadFile.Text);
                ofd.FilterIndex = intFilterIndex;
            }

            // The five filter entries are the ones the user picks from. The chosen 1-based
            // FilterIndex is converted directly into tools.FilterIndex after the dialog closes.
            ofd.Filter = "CSVファイル[Unicode](*.csv)|*.csv" +
                            "|CSVファイル[Shitf-JIS](*.csv)|*.csv" +
                            "|CSVファイル[UTF-8](*.csv)|*.csv" +
                            "|CSVファイル[自動判定](*.csv)|*.csv" +
                            "|すべてのファイル(*.*)|*.*";

            ofd.FilterIndex = intFilterIndex;
            ofd.Title = "アップロードファイルを選択してください";
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtUploadFile.Text = ofd.FileName;
                // The picked filter becomes the encoding setting for tools.GetData. The file is
                // then loaded at once, the same way the import button does it.
                m_intFilterIndex = (tools.FilterIndex)Enum.ToObject(typeof(tools.FilterIndex), ofd.FilterIndex);
                //--- ボタン制御 -->
                ImportButtonSetEnable();
                LoadData(false);
            }
        }

        //--- ファイルの読込実行 -->
        //### 戻り値 ###
        //　0  :  正常終了
        //　-1 :  ファイル存在エラー
        //　-2 :  拡張子エラー
        //　-3 :  読込エラー
        //  -4 :  取込行 or 列なし
        private int LoadData(bool blnLock)
        {
            // An empty path returns 0 without any message, which is the same code as success.
            string strPathName = txtUploadFile.Text;
            string wkErrMSG = string.Empty;
            if (strPathName.Equals(string.Empty))
            {
                return 0;
            }

            //--- ファイルなしチェック -->
            if (!System.IO.File.Exists(strPathName))
            {
                m_alllog.AppendLine("ファイルが存在しません。【" + strPathName + "】");
                tools.SetErrMsg(m_blnAuto, "ファイルが存在しません。", "取込ファイルエラー", strPathName, this);
                return -1;
            }
            // The extension check ignores case, so ".CSV" is accepted.
            if (!strPathName.ToLower().EndsWith(".csv"))
            {
                m_alllog.AppendLine("CSVファイルを指定してください。【" + strPathName + "】");
                tools.SetErrMsg(m_blnAuto, "CSVファイルを指定してください。", "取込ファイルエラー", strPathName, this);
                return -2;
            }

            //--- CSVから配列確保 -->
            bool blnYn = false;
            // With blnLock set, m_fs is passed to the other GetData overload as well. Every call
            // shown in this form passes false.
            if (blnLock)
            {
                blnYn = tools.GetData(ref m_results, strPathName, m_intFilterIndex, m_dcClm, ref wkErrMSG, ref m_fs);
            }
            else
            {
                blnYn = tools.GetData(ref m_results, strPathName, m_intFilterIndex, m_dcClm, ref wkErrMSG);
            }
            if (!blnYn)
            {
                m_alllog.AppendLine("ファイル読み込みが出来ませんでした。【" + strPathName + "】");
                m_alllog.AppendLine(wkErrMSG);
                tools.SetErrMsg(m_blnAuto, "ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", wkErrMSG, this);
                return -3;
            }

            //--- データ表示 -->
            if (!DispData(true))
            {
                return -4;
            }

            return 0;
        }


        /// <summary>
        /// 年月日指定又は時刻指定があるか判定する。
        /// </summary>
        /// <param name="strId">項目ID</param>
        /// <returns>判定結果</returns>
        private bool JudgYMD(string strId)
        {
            return false;
        }

        /// <summary>
        /// 数値指定があるか判定する。
        /// </summary>
        /// <param name="strId">項目ID</param>
        /// <returns>判定結果</returns>
        private bool JudgNumeric(string strId)
        {
            return false;
        }


        //==================================
        // 設定画面保存実行時の動作
        //==================================

        public void SaveConfig()
        {
            //列設定XMLの上書き
            try
            {
                // Saves the table the config dialog has just edited. Even if saving fails, the
                // buttons and grids below are still refreshed from the in-memory table.
                tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this,
                              "列設定の保存に失敗しました。" + System.Environment.NewLine + ex.Message,
                              "列設定の保存失敗",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
            }

            //--- ボタン制御 -->
            ImportButtonSetEnable();
            UploadButtonSetEnable();

            //--- データ表示 -->
            DispData(false);
        }


        //--- 設定保存ディレクトリ取得 -->
        public static string GetPatternFullPath()
        {
            // Gives the full location of the column-setting file inside the folder
            // tools.GetSettingPath returns.
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }


        //--- 指定したコンテナ内のすべてのコントロールを再帰的に取得 -->
        public Control[] GetAllControls(Control top)
        {
            // Collects controls depth-first, each parent before its children. Example: a panel
            // holding a button yields the panel, then the button.
            System.Collections.ArrayList ret = new System.Collections.ArrayList();

            //コンテナ1レベル内にあるコントロールを順に処理する
            foreach (Control ctrl in top.Controls)
            {
                ret.Add(ctrl);
                ret.AddRange(GetAllControls(ctrl));
            }

            return (Control[])ret.ToArray(typeof(Control));
        }

        //--- [ダブルクリック] -->
        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Finds the first lower-grid column fed from the clicked CSV column. The row index
            // carries over unchanged because both grids hold the same rows in the same order.
            int idx = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);
            if (idx >= 0 && idx < dgvUpload.ColumnCount)
            {
                dgvUpload.CurrentCell = dgvUpload[idx, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        //--- [ダブルクリック] -->
        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Lower-grid columns with a negative source, either fixed-value or unused, have no CSV
            // column to jump to, so the click does nothing.
            int idx = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];
            if (idx >= 0 && idx < dgvCsvData.ColumnCount)
            {
                dgvCsvData.CurrentCell = dgvCsvData[idx, dgvUpload.CurrentCell.RowIndex];
            }
        }

        //--- ボタン制御 -->
        private void ImportButtonSetEnable()
        {
            // Import needs both loaded pattern rows and a non-empty path. Whether the file exists
            // is checked only later, in LoadData.
            btnImport.Enabled = !(m_dtPtn.Rows.Count.Equals(0) || this.txtUploadFile.Text.Equals(string.Empty));
        }
        //--- ボタン制御 -->
        private void UploadButtonSetEnable()
        {
            // Upload needs at least one item mapped to a CSV column and at least one row in the
            // lower grid. Fixed-value items alone do not enable it.
            bool blnYn = false;
            foreach (var dr in m_dtPtn.Select("PatternName = ''"))
            {
                if (dr.Field<int>("CsvColumnIdx") >= 0)
                {
                    blnYn = true;
                    break;
                }
            }
            btnUpload.Enabled = blnYn && dgvUpload.RowCount != 0;
        }

        /// <summary>
        /// テキストボックスからフォーカスが離れた時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            //ボタンの制御
            ImportButtonSetEnable();
        }

        //=================================
        // 画面レイアウト
        //=================================
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvCsvData;
        private System.Windows.Forms.DataGridView dgvUpload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox imProgress;
        private RoundButton btnUpload;
        private RoundButton btnConfig;
        private RoundButton btnImport;
        private System.Windows.Forms.TextBox txtUploadFile;
        private RoundButton btnSelectFile;
        private RoundButton btnExit;
        private System.Windows.Forms.Label lblPosUpload;
        private System.Windows.Forms.Label lblPosCSV;

        /// <summary>
        /// Standard designer disposal of the component container. Control disposal is left to the
        /// base Form.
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
        /// Lays out the path box and buttons above a horizontal split, with the raw CSV grid on top
        /// and the read-only upload grid below, plus the hidden progress panel. It wires every
        /// event handler and sets the title from cJobName.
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
            this.dgvUpload.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUpload_ColumnWidthChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(7, 50);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvCsvData);
            this.splitContainer1.Panel2.Controls.Add(this.dgvUpload);
            this.splitContainer1.Size = new System.Drawing.Size(890, 322);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 50;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.tableLayoutPanel1);
            this.pnlProgress.Location = new System.Drawing.Point(842, 46);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(65, 84);
            this.pnlProgress.TabIndex = 54;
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
            this.imProgress.Image = ((System.Drawing.Image)(LinkClientAgent.Properties.Resources.Loading));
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
            this.txtUploadFile.TabIndex = 47;
            this.txtUploadFile.Leave += new System.EventHandler(this.txtUploadFile_Leave);
            // 
            // lblPosUpload
            // 
            this.lblPosUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosUpload.AutoSize = true;
            this.lblPosUpload.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosUpload.Location = new System.Drawing.Point(118, 402);
            this.lblPosUpload.Name = "lblPosUpload";
            this.lblPosUpload.Size = new System.Drawing.Size(39, 15);
            this.lblPosUpload.TabIndex = 55;
            this.lblPosUpload.Text = "(0, 0)";
            // 
            // lblPosCSV
            // 
            this.lblPosCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosCSV.AutoSize = true;
            this.lblPosCSV.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosCSV.Location = new System.Drawing.Point(118, 386);
            this.lblPosCSV.Name = "lblPosCSV";
            this.lblPosCSV.Size = new System.Drawing.Size(39, 15);
            this.lblPosCSV.TabIndex = 56;
            this.lblPosCSV.Text = "(0, 0)";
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
            this.btnUpload.Location = new System.Drawing.Point(698, 378);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(1);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Padding = new System.Windows.Forms.Padding(6);
            this.btnUpload.ShadowSize = 3;
            this.btnUpload.Size = new System.Drawing.Size(100, 42);
            this.btnUpload.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnUpload.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnUpload.TabIndex = 52;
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
            this.btnConfig.Location = new System.Drawing.Point(7, 378);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(1);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Padding = new System.Windows.Forms.Padding(6);
            this.btnConfig.ShadowSize = 3;
            this.btnConfig.Size = new System.Drawing.Size(100, 42);
            this.btnConfig.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnConfig.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnConfig.TabIndex = 51;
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
            this.btnImport.TabIndex = 49;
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
            this.btnSelectFile.TabIndex = 48;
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
            this.btnExit.Location = new System.Drawing.Point(800, 378);
            this.btnExit.Margin = new System.Windows.Forms.Padding(1);
            this.btnExit.Name = "btnExit";
            this.btnExit.Padding = new System.Windows.Forms.Padding(6);
            this.btnExit.ShadowSize = 3;
            this.btnExit.Size = new System.Drawing.Size(100, 42);
            this.btnExit.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.SurfaceColorD = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnExit.SurfaceColorF = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(181)))), ((int)(((byte)(158)))));
            this.btnExit.TabIndex = 53;
            this.btnExit.TextColorD = System.Drawing.Color.DimGray;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmUploadReceiveClose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(203)))));
            this.BackgroundImage = ((System.Drawing.Image)(LinkClientAgent.Properties.Resources.LoginBack));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(914, 431);
            this.Controls.Add(this.pnlProgress);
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
            this.Name = "frmUploadReceiveClose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = cJobName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReceiveClose_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUploadReceiveClose_FormClosed);
            this.Load += new System.EventHandler(this.frmUploadReceiveClose_Load);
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
