/*
 * Lets the user pick or drop a CSV file and shows its raw rows in the upper grid. Through the
 * column pattern loaded from PATTERN_FILE, it maps those rows into the lower grid, whose columns
 * are the properties of AcceptCloseInfo. Initialize runs on Load and must come first, since it
 * builds m_dcClm, the pattern table and the settings dialog that later steps read. LoadData reads
 * the file into m_results, and DispData rebuilds both grids from it, recording in m_lsIdx which
 * CSV column feeds each upload column. ExecUpload turns the lower grid into an AcceptClose
 * payload, serializes it to JSON and sends it through the connection after fetching an access
 * token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using LinkClientAgent.Properties;

namespace LinkClientAgent
{
    public partial class frmUploadAcceptClose : Form
    {
        #region 定数
        /// <summary>列設定ファイル</summary>
        public const string PATTERN_FILE = "UpPattern_AcceptClose.config";
        /// <summary>ジョブ名</summary>
        private const string cJobName = "検収を確定する";
        #endregion

        #region フォーム変数
        /// <summary>
        /// Rows read from the CSV by tools.GetData, each a list of cell strings; rows may differ in
        /// length, and the first one is the header when the pattern says so. Stays null until a
        /// file has been read.
        /// </summary>
        private List<List<string>> m_results;
        /// <summary>
        /// Upload items keyed by AcceptCloseInfo property name; the key is also the Name of the
        /// matching upload grid column and the ItemId of its pattern rows, which is how DispData
        /// and ExecUpload connect the pattern, the grid and the payload.
        /// </summary>
        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();
        /// <summary>
        /// Column pattern table; DispData, saveGridColumnsWidth and UploadButtonSetEnable use only
        /// its rows whose PatternName is empty.
        /// </summary>
        private DataTable m_dtPtn = new DataTable("Ptn");
        /// csv列番号とアップロード列番号の対応
        private List<int> m_lsIdx = new List<int>();
        /// <summary>
        /// Connection given to the constructor, used for the access token, the upload call, debug
        /// display and the display names of the items.
        /// </summary>
        private clsConnect cn;
        /// <summary>
        /// Set while column widths change under program control, so dgvUpload_ColumnWidthChanged
        /// does not save widths during that time.
        /// </summary>
        private bool m_blnWidthChanging;
        /// <summary>
        /// Encoding choice that mirrors the file dialog's filter index; passed to tools.GetData
        /// when the file is read.
        /// </summary>
        private tools.FilterIndex m_intFilterIndex;
        /// <summary>
        /// Settings dialog created once in Initialize, shown modeless by btnConfig_Click and
        /// disposed when the form closes.
        /// </summary>
        private frmConfig m_Cnf;
        #endregion

        #region アップロードパラメータ構造体
        /// <summary>アップロードパラメータ構造体</summary>
        public class AcceptCloseInfo
        {
            /// <summary>検収番号</summary>
            public string accept_no { get; set; }
            /// <summary>外部検収ID</summary>
            public string ext_accept_id { get; set; }
            /// <summary>操作区分</summary>
            public string operation_kbn { get; set; }
        }

        /// <summary>
        /// アップロードパラメータ構造体
        /// </summary>
        class AcceptClose
        {
            /// <summary>レスポンスタイプ</summary>
            public string response_type { get; set; }
            /// <summary>処理対象一覧</summary>
            public AcceptCloseInfo[] accept_info { get; set; }
            /// <summary>存在チェック実施判定</summary>
            public string existence_check { get; set; }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Exposes the connection passed to the constructor.
        /// </summary>
        public clsConnect Connect { get { return cn; } }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Only stores the connection; the rest of the setup waits for Load, which needs cn to be
        /// set already.
        /// </summary>
        public frmUploadAcceptClose(clsConnect clsCn)
        {
            this.InitializeComponent();

            cn = clsCn;
        }
        #endregion

        #region イベント
        /// <summary>
        /// All form state is built here, so the other handlers depend on Load having run.
        /// </summary>
        private void frmUploadAcceptClose_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            this.DisplayFileSelectDialog();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The same dialog instance is reused; it is shown only while hidden, and passing this
            // makes it owned by this form.
            if (!m_Cnf.Visible)
            {
                m_Cnf.Show(this);
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            this.ExecUpload();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Offers a copy effect only when files are being dragged, so any other data gets the
        /// no-drop cursor.
        /// </summary>
        private void Drag(object sender, DragEventArgs e)
        {
            //ドラッグ中のファイルやディレクトリの取得
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;

            else e.Effect = DragDropEffects.None;
        }

        private void Drop(object sender, DragEventArgs e)
        {
            //ドラッグ＆ドロップされたファイル一覧を取得
            string[] buf = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Only the first dropped path is used; anything that is not an existing file, such as
            // a folder, ends the drop with no change.
            if (!File.Exists(buf[0]))
            {
                return;
            }
            txtUploadFile.Text = buf[0];
            // A dropped file comes with no dialog filter choice, so the encoding is set to
            // UnKnownAuto before reading.
            m_intFilterIndex = tools.FilterIndex.UnKnownAuto;
            // The import button depends on the text box, so it is refreshed before the load.
            this.ImportButtonSetEnable();
            this.LoadData();
        }

        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Skips saving while a width change is already being handled or while DispData is
            // adding columns with stored widths.
            if (m_blnWidthChanging)
            {
                return;
            }

            m_blnWidthChanging = true;
            this.saveGridColumnsWidth();
            m_blnWidthChanging = false;
        }

        private void frmUploadAcceptClose_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The last file path and window size are stored for the next Initialize.
            clsUploadAcceptCloseSetting.Instance.UploadFile = this.txtUploadFile.Text;
            clsUploadAcceptCloseSetting.Instance.FormSize = this.Size;
            clsUploadAcceptCloseSetting.SaveToXmlFile();
            // The settings dialog lives as long as this form and is released here.
            m_Cnf.Dispose();
        }

        private void frmUploadAcceptClose_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the progress panel is showing, an upload is running, so closing is refused
            // until ExecUpload's finally hides it.
            if (this.pnlProgress.Visible)
            {
                e.Cancel = true;
            }
        }

        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the current cell 1-based; for example, column index 2 and row index 0 show (
            // 3, 1 ).
            lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1) + ", " + (dgvCsvData.CurrentCell.RowIndex + 1) + " )";
        }

        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1) + ", " + (dgvUpload.CurrentCell.RowIndex + 1) + " )";
        }
        #endregion

        #region プライベート

        private async void Initialize()
        {
            this.Icon = Resources.App;
            this.cn.DispDbugInfo(true, this);
            pnlProgress.Visible = false;
            // Docked to fill, the panel covers the other controls whenever it is visible.
            pnlProgress.Dock = DockStyle.Fill;

            m_blnWidthChanging = false;

            // Settings must be loaded before UploadFile and FormSize are read from the instance.
            clsUploadAcceptCloseSetting.LoadFromXmlFile();

            this.txtUploadFile.Text = clsUploadAcceptCloseSetting.Instance.UploadFile;

            // Half the size difference shifts the location so the resized form stays centred on
            // the old one; a form 900 wide restored to 1000 gives leftSpace -100 and moves 50
            // pixels left.
            int leftSpace = this.Size.Width - clsUploadAcceptCloseSetting.Instance.FormSize.Width;
            int topSpace = this.Size.Height - clsUploadAcceptCloseSetting.Instance.FormSize.Height;

            this.Size = clsUploadAcceptCloseSetting.Instance.FormSize;
            this.Location = new Point(this.Location.X + (leftSpace / 2), this.Location.Y + (topSpace / 2));
            
            AcceptCloseInfo tmp = new AcceptCloseInfo();

            this.m_dcClm = new Dictionary<string, ItemProperty>();

            // Creates one ItemProperty per AcceptCloseInfo property, in the order GetProperties
            // returns them. Each gets a running index 0, 1, 2 and a name looked up in the
            // connection's dicUploadAcceptClose.
            foreach (PropertyInfo p in tmp.GetType().GetProperties())
            {
                this.m_dcClm.Add(p.Name, new ItemProperty(p.Name, this.m_dcClm.Count, this.cn.dicUploadAcceptClose[p.Name]));
            }

            // The table's columns are defined before the XML is loaded into it.
            tools.SetPatternColumn(this.m_dtPtn);
            tools.LoadXMLToDataTable(ref this.m_dtPtn, PATTERN_FILE);

            // Needs the loaded pattern, because the import button stays off while the pattern
            // table has no rows.
            this.ImportButtonSetEnable();

            tools.InitData(this.m_dcClm, this.m_dtPtn);

            // Auto is the starting encoding until the dialog or a drop changes it.
            this.m_intFilterIndex = tools.FilterIndex.Auto;

            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;

            // The dialog gets this same m_dtPtn instance, so the edits it makes are the ones
            // SaveConfig writes and DispData reads.
            this.m_Cnf = new frmConfig(this.m_dcClm.Values.ToList(), this.m_dtPtn, string.Empty, false, false);

            // Each save in the dialog runs SaveConfig here, which writes the pattern and
            // redisplays the grids.
            this.m_Cnf.SaveConfig += new frmConfig.RefreshEventHandler(() => { this.SaveConfig(); });
        }

        /// <summary>
        /// アップロード実行
        /// </summary>
        private async void ExecUpload()
        {
            try
            {
                if (this.dgvUpload.Rows.Count == 0)
                {
                    CustomMessageBox.Show(this, "アップロードデータがありません。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Showing the panel also makes FormClosing refuse to close until the finally block
                // hides it again.
                this.pnlProgress.Visible = true;

                AcceptClose aclos = new AcceptClose();
                List<AcceptCloseInfo> Infos = new List<AcceptCloseInfo>();
                AcceptCloseInfo Info;

                foreach (DataGridViewRow r in dgvUpload.Rows)
                {
                    Info = new AcceptCloseInfo();

                    // Each property is filled, as a string, from the cell in the column of the
                    // same name; a property without such a column stays null.
                    foreach (PropertyInfo p in Info.GetType().GetProperties())
                    {
                        if (dgvUpload.Columns.Contains(p.Name))
                        {
                            p.SetValue(Info, r.Cells[p.Name].Value.ToString());
                        }
                    }

                    Infos.Add(Info);
                }

                aclos.response_type = "json";
                aclos.accept_info = Infos.ToArray();
                // Sends "0" when the user chose not to check existence and "1" otherwise; the
                // radio pair starts with the check turned on.
                aclos.existence_check = rdbDisableExistCheck.Checked == true ? "0" : "1";

                // A token is requested before each upload; on failure the connection's response
                // detail is shown and no upload is attempted.
                if (!await cn.GetAccessToken())
                {
                    using (frmInfoDlg dlg = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }

                // The whole payload goes in one call as JSON, shaped like
                // {"response_type":"json","accept_info":[...],"existence_check":"1"}.
                if (!await cn.UploadAcceptClose(JsonConvert.SerializeObject(aclos)))
                {
                    using (frmInfoDlg dlg = new frmInfoDlg("アップロード出来ませんでした。", "アップロード失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }

                using (frmInfoDlg dlgok = new frmInfoDlg("アップロード成功しました。", "アップロード成功", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    dlgok.ShowDialog(this);
                }

                // After success the grids are emptied and the button disabled, so the same rows
                // can only be sent again after a new import.
                gridClear();
                btnUpload.Enabled = false;
            }
            catch (Exception ex)
            {
                // Any exception while building or sending ends here; the finally still hides the
                // panel.
                CustomMessageBox.Show(this, "アップロード出来ませんでした。" + Environment.NewLine + ex.Message, "例外エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// データを表示
        /// </summary>
        /// <param name="blnLoading">取込状態</param>
        /// <returns>状態</returns>
        private bool DispData(bool blnLoading)
        {
            // Rebuilds both grids from m_results: the upper grid mirrors the CSV and the lower one
            // maps it through the pattern. Layout is suspended and the upload button disabled
            // while this runs. blnLoading true makes an empty result report an error even before
            // any file has been read.
            Cursor.Current = Cursors.WaitCursor;
            this.dgvCsvData.SuspendLayout();
            this.dgvUpload.SuspendLayout();
            this.btnUpload.Enabled = false;
            try
            {
                // Both grids start empty, so a failed or empty load leaves nothing behind from the
                // previous file.
                gridClear();

                bool blnHasHeader = false;

                // The header flag comes from the UseHeader field of the empty-name pattern rows;
                // if several have a value, the last one read decides, and 1 means the first CSV
                // row is a header.
                foreach (DataRow drPtn in this.m_dtPtn.Select("PatternName = ''"))
                {
                    if (drPtn["UseHeader"] != DBNull.Value)
                    {
                        int sort_idx = drPtn.Field<int>("UseHeader");
                        blnHasHeader = sort_idx.Equals(1);
                    }
                }
                // With a header, a one-row file has no data: 1 row minus 1 gives 0, and the method
                // returns false.
                if (this.m_results == null || m_results.Count - (blnHasHeader ? 1 : 0) <= 0)
                {
                    // With no file read and outside a load, the method returns silently, so
                    // SaveConfig before any import shows no error.
                    if (blnLoading == true || this.m_results != null)
                    {
                        tools.SetErrMsg("取込行がありません。", "取込エラー", "", this);
                    }
                    return false;
                }

                // The upper grid gets as many columns as the longest row, so shorter rows leave
                // trailing cells empty.
                int intClmCount = 0;
                foreach (List<string> result in m_results)
                {
                    if (intClmCount < result.Count)
                    {
                        intClmCount = result.Count;
                    }
                }

                DataGridViewColumn[] clms;

                //Csv用ヘッダ作成
                clms = new DataGridViewColumn[intClmCount];
                for (int i = 0; i < clms.Length; i++)
                {
                    clms[i] = new DataGridViewTextBoxColumn();
                    clms[i].Name = i.ToString();
                    clms[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                    if (blnHasHeader)
                    {
                        // Header row cells name the columns; a header shorter than the widest row
                        // leaves the extra headers blank.
                        clms[i].HeaderText = (this.m_results[0].Count > i ? this.m_results[0][i] : string.Empty);
                    }
                    else
                    {
                        clms[i].HeaderText = (i + 1).ToString();
                    }
                }

                this.dgvCsvData.Columns.AddRange(clms);

                // Sized for every data row; blank rows are skipped below and the array is trimmed
                // to rowsIdx.
                DataGridViewRow[] rows = new DataGridViewRow[m_results.Count - (blnHasHeader ? 1 : 0)];
                int rowsIdx = 0;
                bool blnBlank;
                DataGridViewRow row;
                object[] objs;

                //Csv用値作成
                bool blnTmpHeader = blnHasHeader;
                foreach (List<string> results in m_results)
                {
                    if (blnTmpHeader)
                    {
                        blnTmpHeader = false;
                        continue;
                    }

                    // A row counts as blank when every cell is empty or whitespace. Such a row
                    // goes into neither grid, which keeps row indexes equal in both.
                    blnBlank = true;
                    foreach (string str in results)
                    {
                        if (!str.Trim().Equals(string.Empty))
                        {
                            blnBlank = false;
                            break;
                        }
                    }

                    if (!blnBlank)
                    {
                        row = new DataGridViewRow();
                        row.CreateCells(this.dgvCsvData);
                        objs = results.ToArray();
                        row.SetValues(objs);
                        rows[rowsIdx] = row;
                        rowsIdx++;
                    }
                }

                // If every row is blank, nothing is shown, and this is reported like an empty
                // file.
                if (rowsIdx == 0)
                {
                    tools.SetErrMsg("取込行がありません。", "取込エラー", "", this);
                    return false;
                }
                
                if (rows.Length > rowsIdx)
                {
                    Array.Resize(ref rows, rowsIdx);
                }
                this.dgvCsvData.Rows.AddRange(rows);

                this.m_lsIdx = new List<int>();
                List<int> lsYMD = new List<int>();
                List<int> lsNumeric = new List<int>();
                Dictionary<int, int> dicPad = new Dictionary<int, int>();
                Dictionary<int, string> dicDef = new Dictionary<int, string>();

                //Upload用ヘッダ作成
                clms = new DataGridViewColumn[this.m_dcClm.Count];
                // One upload column per item, in dictionary order, named by ItemId so ExecUpload
                // can match properties to columns.
                List<ItemProperty> lsProp = this.m_dcClm.Values.ToList();
                int intNoUse = 0;

                for (int i = 0; i < clms.Length; i++)
                {
                    clms[i] = new DataGridViewTextBoxColumn();
                    clms[i].Name = lsProp[i].ItemId;
                    clms[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    clms[i].HeaderText = lsProp[i].ItemName;

                    // Only this item's pattern rows are read. m_lsIdx gains one entry per matching
                    // row, so upload column n lines up with m_lsIdx[n] only when each item has
                    // exactly one row.
                    foreach (DataRow drPtn in this.m_dtPtn.Select("PatternName = '' And ItemId = '" + clms[i].Name + "'"))
                    {
                        DataGridViewTriState wrapMode = DataGridViewTriState.False;

                        // A negative CsvColumnIdx means no CSV source. The column then shows its
                        // DefVal text if one is set; otherwise it is shrunk to its minimum width
                        // and counted in intNoUse.
                        if (drPtn.Field<int>("CsvColumnIdx") < 0)
                        {
                            string intDefVal = drPtn.Field<string>("DefVal");

                            if (!intDefVal.Equals(string.Empty))
                            {
                                // Keyed by upload column position, which the row loop below
                                // compares with its position in m_lsIdx.
                                dicDef.Add(i, intDefVal);
                                //既定値表示列は励行列幅サイズ保存
                                if (drPtn["Width"] != DBNull.Value)
                                {
                                    clms[i].Width = drPtn.Field<int>("Width");
                                    wrapMode = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                //励行列は0サイズで未表示
                                clms[i].Width = clms[i].MinimumWidth;    // Windows は 0 を最小幅にする。Mono は例外
                                intNoUse++;
                            }
                        }
                        else if (drPtn["Width"] != DBNull.Value)
                        {
                            clms[i].Width = drPtn.Field<int>("Width");
                            wrapMode = DataGridViewTriState.True;
                        }

                        this.m_lsIdx.Add(drPtn.Field<int>("CsvColumnIdx"));

                        if (this.JudgYMD(clms[i].Name))
                        {
                            lsYMD.Add(drPtn.Field<int>("CsvColumnIdx"));
                        }

                        if (this.JudgNumeric(clms[i].Name))
                        {
                            lsNumeric.Add(drPtn.Field<int>("CsvColumnIdx"));
                        }

                        // Zero padding applies only to columns that have a CSV source and a
                        // positive length.
                        if (drPtn.Field<int>("CsvColumnIdx") >= 0 && drPtn["ZeroPadLen"] != DBNull.Value)
                        {
                            if (drPtn.Field<int>("ZeroPadLen") > 0)
                            {
                                // Packs the source column and pad length into one number: CSV
                                // column 3 with length 8 gives 308, later split back by /100 and
                                // %100. This holds only while the length stays under 100.
                                dicPad.Add(i, drPtn.Field<int>("CsvColumnIdx") * 100 + drPtn.Field<int>("ZeroPadLen"));
                            }
                        }

                        clms[i].HeaderCell.Style.WrapMode = wrapMode;
                    }
                }

                // The flag keeps ColumnWidthChanged from saving the widths that the pattern sets
                // as the columns are added.
                this.m_blnWidthChanging = true;
                this.dgvUpload.Columns.AddRange(clms);
                this.m_blnWidthChanging = false;

                // The upload button stays off when every item is unused; the finally block then
                // recomputes it.
                this.btnUpload.Enabled = !(intNoUse == this.m_dcClm.Count);

                {
                    string[] buf;
                    rows = new DataGridViewRow[rows.Length];
                    rowsIdx = 0;

                    blnTmpHeader = blnHasHeader;
                    foreach (List<string> results in m_results)
                    {
                        if (blnTmpHeader)
                        {
                            blnTmpHeader = false;
                            continue;
                        }

                        blnBlank = true;
                        foreach (string str in results)
                        {
                            if (!str.Trim().Equals(string.Empty))
                            {
                                blnBlank = false;
                                break;
                            }
                        }

                        if (!blnBlank)
                        {
                            // Every cell starts empty, so a column with no source and no default
                            // stays blank.
                            buf = Enumerable.Repeat<string>(string.Empty, this.m_lsIdx.Count).ToArray();

                            int idx = 0;
                            foreach (int i in this.m_lsIdx)
                            {
                                bool blnAssign = false;

                                // A cell is filled when its column has a CSV source or a default.
                                // The i < results.Count test then drops sources past the end of a
                                // short row, while negative default entries always pass it.
                                if (i >= 0)
                                {
                                    blnAssign = true;
                                }
                                else if (dicDef.ContainsKey(idx))
                                {
                                    blnAssign = true;
                                }

                                if (blnAssign && i < results.Count)
                                {
                                    // Order of precedence: date normalisation, decimal reformat,
                                    // zero padding, default, then the raw value.
                                    if (i >= 0 && lsYMD.Contains(i))
                                    {
                                        buf[idx] = tools.NormalizeDateString(results[i]);
                                    }
                                    else if (i >= 0 && lsNumeric.Contains(i))
                                    {
                                        decimal dcmTmp;
                                        // Text that parses as a decimal is rewritten in its
                                        // decimal form; text that does not parse is kept as it is.
                                        if (Decimal.TryParse(results[i], out dcmTmp))
                                        {
                                            buf[idx] = dcmTmp.ToString();
                                        }
                                        else
                                        {
                                            buf[idx] = results[i];
                                        }
                                    }
                                    else if (dicPad.ContainsKey(idx))
                                    {
                                        // Unpacks the value built above: 308 reads CSV column 3
                                        // and pads to 8, so "12" becomes "00000012". A blank cell
                                        // stays empty rather than turning into zeros.
                                        int intColCsv = dicPad[idx] / 100;
                                        int intPad = dicPad[idx] % 100;
                                        string strNum = results[intColCsv].Trim();

                                        if (!strNum.Equals(string.Empty))
                                        {
                                            strNum = strNum.PadLeft(intPad, '0');
                                        }

                                        buf[idx] = strNum;


                                    }
                                    else if (dicDef.ContainsKey(idx))
                                    {
                                        buf[idx] = dicDef[idx];
                                    }
                                    else
                                    {
                                        buf[idx] = results[i];
                                    }
                                }

                                idx++;
                            }

                            row = new DataGridViewRow();
                            row.CreateCells(this.dgvUpload);
                            objs = buf;
                            row.SetValues(objs);
                            rows[rowsIdx] = row;
                            rowsIdx++;
                        }
                    }
                    this.dgvUpload.Rows.AddRange(rows);

                    // Rows are still shown when no column is in use, but the user is told nothing
                    // will be uploaded.
                    if (intNoUse == this.m_dcClm.Count)
                    {
                        tools.SetErrMsg("取込列がありません。", "取込エラー", "", this);
                    }
                }
            }
            finally
            {
                this.dgvCsvData.ResumeLayout();
                this.dgvUpload.ResumeLayout();
                // Recomputed here on every exit, replacing the value set from intNoUse. The button
                // is on only when some pattern column has a CSV source and the lower grid has
                // rows.
                this.UploadButtonSetEnable();
                Cursor.Current = Cursors.Default;
            }
            // Returns the state just set in the finally block, so true means the lower grid can be
            // uploaded.
            return this.btnUpload.Enabled;
        }

        /// <summary>
        /// グリッドをクリア
        /// </summary>
        private void gridClear()
        {
            // Columns are cleared as well as rows, because DispData rebuilds the columns each
            // time.
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();
            lblPosCSV.Text = string.Empty;
            lblPosUpload.Text = string.Empty;
        }

        /// <summary>
        /// グリッドの列幅を保存
        /// </summary>
        private void saveGridColumnsWidth()
        {
            // Copies each upload column's current width into its pattern rows, and writes the
            // pattern file only if some width was stored.
            bool blnChanged = false;

            foreach(DataGridViewColumn clm in this.dgvUpload.Columns)
            {
                foreach(DataRow drPtn in this.m_dtPtn.Select("PatternName = '' And ItemId = '" + clm.Name + "'"))
                {
                    // Only columns that show data, from the CSV or a default, keep their width;
                    // hidden ones are skipped so their minimum width is not stored.
                    if(drPtn.Field<int>("CsvColumnIdx") >= 0 || !drPtn.Field<string>("DefVal").Equals(string.Empty))
                    {
                        drPtn["Width"] = clm.Width;
                        blnChanged = true;
                    }
                }
            }

            if(blnChanged)
            {
                try
                {
                    tools.SaveDataTableToXML(this.m_dtPtn, PATTERN_FILE);
                }
                catch(Exception ex)
                {
                    // A failed save is reported, but the widths stay changed in memory.
                    CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// ファイル選択ダイアログを表示
        /// </summary>
        private void DisplayFileSelectDialog()
        {
            // The trimmed path is written back so the check below and the dialog both see the same
            // text.
            this.txtUploadFile.Text = this.txtUploadFile.Text.Trim();

            OpenFileDialog o = new OpenFileDialog();

            o.FileName = string.Empty;
            o.InitialDirectory = string.Empty;

            int intFilterIndex = (int)m_intFilterIndex;

            // With a path present, the dialog opens in that file's folder with the file name
            // filled in.
            if (!this.txtUploadFile.Text.Equals(string.Empty))
            {
                o.InitialDirectory = Path.GetDirectoryName(this.txtUploadFile.Text);
                o.FileName = Path.GetFileName(this.txtUploadFile.Text);
                o.FilterIndex = intFilterIndex;
            }

            // Five entries; the selected position is cast to tools.FilterIndex, so reordering them
            // changes which encoding a choice means.
            o.Filter = @"CSVファイル[Unicode](*.csv)|*.csv|" +
                       @"CSVファイル[Shitf-JIS](*.csv)|*.csv|" +
                       @"CSVファイル[UTF-8](*.csv)|*.csv|" +
                       @"CSVファイル[自動判定](*.csv)|*.csv|" +
                       @"すべてのファイル(*.*)|*.*";

            o.FilterIndex = intFilterIndex;
            o.Title = @"アップロードファイルを選択してください";
            o.RestoreDirectory = true;
            o.CheckFileExists = true;
            o.CheckPathExists = true;

            if (o.ShowDialog() == DialogResult.OK)
            {
                this.txtUploadFile.Text = o.FileName;
                // Stores the chosen filter as the encoding for GetData; a file picked here is then
                // loaded at once.
                m_intFilterIndex = (tools.FilterIndex)Enum.ToObject(typeof(tools.FilterIndex), o.FilterIndex);
                this.ImportButtonSetEnable();
                this.LoadData();
            }
        }

        /// <summary>
        /// データを読み込み
        /// </summary>
        /// <returns>状態</returns>
        private int LoadData()
        {
            // Returns 0 for no path or success, -1 for a missing file, -2 for a name not ending in
            // .csv, -3 for a read failure and -4 when nothing can be shown. Each error path shows
            // its message first.
            string strFile = this.txtUploadFile.Text;
            string strCode = string.Empty;

            if (strFile.Equals(string.Empty))
            {
                return 0;
            }

            if (!File.Exists(strFile))
            {
                tools.SetErrMsg("ファイルが存在しません。", "取込ファイルエラー", strFile, this);
                return -1;
            }

            // The extension check ignores case, so "DATA.CSV" is accepted.
            if (!strFile.ToLower().EndsWith(".csv"))
            {
                tools.SetErrMsg("CSVファイルを指定してください。", "取込ファイルエラー", strFile, this);
                return -2;
            }

            // GetData fills m_results using the chosen encoding and the item set; on failure,
            // strCode is shown as the detail.
            if (!tools.GetData(ref this.m_results, strFile, this.m_intFilterIndex, this.m_dcClm, ref strCode))
            {
                tools.SetErrMsg("ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strCode, this);
                return -3;
            }

            if (!this.DispData(true))
            {
                return -4;
            }

            return 0;
        }
        
        //日付判定処理
        private bool JudgYMD(string strId)
        {
            return false;
        }

        //数値判定処理
        private bool JudgNumeric(string strId)
        {
            return false;
        }

        //設定保存
        public void SaveConfig()
        {
            try
            {
                // Runs after the settings dialog saves: it writes the pattern, refreshes both
                // buttons and redisplays from the rows already read, so a changed mapping applies
                // without reading the file again.
                tools.SaveDataTableToXML(this.m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.ImportButtonSetEnable();
            this.UploadButtonSetEnable();
            this.DispData(false);
        }

        //列設定ファイルのフルパス取得
        public static string GetPatternFullPath()
        {
            // Full path of the pattern file inside the folder given by tools.GetSettingPath.
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }

        public Control[] GetAllControls(Control top)
        {
            // Walks the tree depth first, each control followed by all its descendants; the top
            // control itself is not included.
            var stk = new System.Collections.ArrayList();
            foreach (Control ctl in top.Controls)
            {
                stk.Add(ctl);
                stk.AddRange(this.GetAllControls(ctl));
            }
            return (Control[])stk.ToArray(typeof(Control));
        }

        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Finds the first upload column fed by the clicked CSV column; the same row index is
            // used because both grids hold the same rows in the same order.
            int intIdx = this.m_lsIdx.IndexOf(this.dgvCsvData.CurrentCell.ColumnIndex);

            if (intIdx >= 0 && intIdx <= this.dgvUpload.ColumnCount)
            {
                this.dgvUpload.CurrentCell = this.dgvUpload[intIdx, this.dgvCsvData.CurrentCell.RowIndex];
            }
        }

        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Looks up the CSV source of the clicked upload column; a column with a negative
            // source, such as a default, does not move the selection.
            int intIdx = this.m_lsIdx[this.dgvUpload.CurrentCell.ColumnIndex];

            if (intIdx >= 0 && intIdx < this.dgvCsvData.ColumnCount)
            {
                this.dgvCsvData.CurrentCell = this.dgvCsvData[intIdx, this.dgvUpload.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// 取込ボタンのEnableを設定
        /// </summary>
        private void ImportButtonSetEnable()
        {
            // Import needs both a non-empty pattern table and a file path.
            btnImport.Enabled = !this.m_dtPtn.Rows.Count.Equals(0) && !this.txtUploadFile.Text.Equals(string.Empty);
        }

        /// <summary>
        /// アップロードボタンのEnableを設定
        /// </summary>
        private void UploadButtonSetEnable()
        {
            bool blnTmp = false;

            foreach (DataRow drPtn in this.m_dtPtn.Select("PatternName = ''"))
            {
                if (drPtn.Field<int>("CsvColumnIdx") >= 0)
                {
                    blnTmp = true;
                    break;
                }
            }

            this.btnUpload.Enabled = (blnTmp && this.dgvUpload.RowCount != 0);
        }

        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            // A typed path does not update the import button until the box loses focus.
            this.ImportButtonSetEnable();
        }
        #endregion
    }
}
