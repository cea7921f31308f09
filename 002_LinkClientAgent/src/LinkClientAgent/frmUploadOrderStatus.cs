/*
 * Loads a CSV file of order status rows, shows the raw rows in the upper grid and a mapped copy in
 * the lower grid, and uploads the mapped rows as JSON. On load, the item list m_dcClm is built by
 * reflection over the two info classes, and the column pattern table m_dtPtn is read from
 * PATTERN_FILE; its rows whose PatternName is empty drive every mapping. A file chosen by dialog,
 * by drop or by the import button goes through LoadData, which reads it into m_results and calls
 * DispData to fill both grids. The upload button groups consecutive lower-grid rows by their first
 * cell into OrderStatus objects, gets an access token and posts the serialized result through
 * clsConnect. Messages collected in m_alllog are handed to task entries by SetTaskResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using Newtonsoft.Json;

namespace LinkClientAgent
{
    public partial class frmUploadOrderStatus : Form
    {
        /// <summary>
        /// The connection object passed to the constructor, exposed so the caller can read its
        /// state after this form closes.
        /// </summary>
        public clsConnect Connect
        {
            get { return cn; }
        }

        /// <summary>
        /// Result message, reset to empty on every load; nothing shown here assigns any other
        /// value.
        /// </summary>
        public string ResulMsg
        {
            get { return m_ResulMsg; }
        }

        /// <summary>
        /// Task entries appended by SetTaskResult, each carrying the log text gathered up to that
        /// call.
        /// </summary>
        public List<frmTask.TaskInfo> lsTask
        {
            get { return m_lsTask; }
        }


        /// <summary>
        /// One detail line of an order. Newtonsoft uses these property names as JSON keys, and the
        /// same names serve as lower-grid column names and as keys into cn.dicOrderStatusDetail, so
        /// renaming one breaks all three lookups.
        /// </summary>
        public class OrderStatusDetailInfo
        {
            public string s_order_d_no { get; set; }
            public string cumu_deli_amnt { get; set; }
            public string deli_finish_kbn { get; set; }
            public string deli_finish_ymd { get; set; }
            public string cumu_deli_unit_accept_amnt { get; set; }
            public string accept_finish_kbn { get; set; }
            public string accept_finish_ymd { get; set; }
        }

        /// <summary>
        /// One order header. order_detail_info is excluded from the grid columns on load and is
        /// filled only when rows are grouped for upload.
        /// </summary>
        public class OrderStatusInfo
        {
            public string s_order_slip_no { get; set; }
            public OrderStatusDetailInfo[] order_detail_info { get; set; }
        }

        /// <summary>
        /// Root object serialized for the upload call; response_type is set to "json" only when at
        /// least one group was built.
        /// </summary>
        private class OrderStatus
        {
            public string response_type { get; set; }
            public OrderStatusInfo[] order_info { get; set; }
        }

        /// <summary>
        /// Item id to ItemProperty, filled on load with header items first and detail items after,
        /// each given its insertion position as its order. DispData creates one lower-grid column
        /// per entry in this order.
        /// </summary>
        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();
        /// <summary>
        /// Column pattern table loaded from PATTERN_FILE; only rows with PatternName '' are read,
        /// and their CsvColumnIdx, DefVal, Width and ZeroPadLen settings decide how each item is
        /// filled.
        /// </summary>
        private DataTable m_dtPtn = new DataTable("Ptn");
        private clsConnect cn;

        public const string PATTERN_FILE = "UpPattern_OrderStatus.config";
        private const string cJobName = "発注状況を登録する";
        /// <summary>
        /// Parsed CSV rows, one list of cell strings per line; rows may differ in length. Stays
        /// null until a file has been read.
        /// </summary>
        private List<List<string>> m_results;
        private string m_ResulMsg = string.Empty;
        /// <summary>
        /// Log text gathered during loading and display; SetTaskResult moves it into a task entry
        /// and starts a fresh builder.
        /// </summary>
        private StringBuilder m_alllog = new StringBuilder();
        private List<frmTask.TaskInfo> m_lsTask = new List<frmTask.TaskInfo>();
        /// <summary>
        /// Set while widths change through code, so dgvUpload_ColumnWidthChanged skips saving
        /// widths and does not re-enter itself.
        /// </summary>
        private bool m_blnWidthChanging;
        /// <summary>
        /// For each lower-grid column position, the CSV column index it is taken from, or a
        /// negative value when the item has no CSV column. Used by DispData and by both
        /// double-click handlers to jump between grids.
        /// </summary>
        private List<int> m_lsIdx = new List<int>();
        /// <summary>
        /// Encoding choice passed to tools.GetData; it follows the file dialog's filter number, and
        /// a dropped file sets it to UnKnownAuto.
        /// </summary>
        private tools.FilterIndex m_intFilterIndex;
        /// <summary>
        /// True when the form runs without a user; it is passed to cn.DispDbugInfo (inverted) and
        /// to tools.SetErrMsg, and it stops FormClosed from saving settings.
        /// </summary>
        private bool m_blnAuto;
        /// <summary>
        /// Column settings window, created once on load and reused by btnConfig_Click; its
        /// SaveConfig event reruns the mapping here.
        /// </summary>
        private frmConfig m_Cnf;
        /// <summary>
        /// Passed by reference to tools.GetData only when LoadData is called with blnLock true.
        /// </summary>
        private FileStream m_fs;

        /// <summary>
        /// Only stores the arguments; settings, item list and pattern table are loaded later in the
        /// Load handler.
        /// </summary>
        public frmUploadOrderStatus(clsConnect clsCn, bool blnAuto = false)
        {
            InitializeComponent();

            cn = clsCn;
            m_blnAuto = blnAuto;
        }

        /// <summary>
        /// Prepares all shared state before any file is read: saved settings, form size, item list,
        /// pattern table and the settings window.
        /// </summary>
        private async void frmUploadOrderStatus_Load(object sender, EventArgs e)
        {
            Icon = Properties.Resources.App;

            cn.DispDbugInfo(!m_blnAuto, this);

            m_ResulMsg = string.Empty;

            // The progress panel is set to fill the form here, so while shown during upload it
            // covers every control.
            pnlProgress.Visible = false;
            pnlProgress.Dock = DockStyle.Fill;

            m_blnWidthChanging = false;

            clsUploadOrderStatusSetting.LoadFromXmlFile();

            txtUploadFile.Text = clsUploadOrderStatusSetting.Instance.UploadFile;
            // Offsets keep the form centred when it is resized to the saved size. For example, at
            // width 914 with a saved width of 1014, intOffsetX is (914 - 1014) / 2 = -50, so the
            // form moves 50 pixels left while growing 100.
            Int32 intOffsetX = (this.Size.Width - clsUploadOrderStatusSetting.Instance.FormSize.Width) / 2;
            Int32 intOffsetY = (this.Size.Height - clsUploadOrderStatusSetting.Instance.FormSize.Height) / 2;
            this.Size = clsUploadOrderStatusSetting.Instance.FormSize;
            this.Location = new Point(this.Location.X + intOffsetX, this.Location.Y + intOffsetY);

            OrderStatusInfo lsS = new OrderStatusInfo();
            m_dcClm = new Dictionary<string, ItemProperty>();
            // Every header property except the nested detail array becomes an item; each property
            // name must be a key of cn.dicOrderStatus, or the indexer throws and loading stops.
            foreach (PropertyInfo p in lsS.GetType().GetProperties())
            {
                if (!p.Name.Equals("order_detail_info"))
                {
                    m_dcClm.Add(p.Name, new ItemProperty(p.Name, cn.dicOrderStatus[p.Name].name, m_dcClm.Count, cn.dicOrderStatus[p.Name].zero_pad_length, cn.dicOrderStatus[p.Name].def_val));
                }
            }

            OrderStatusDetailInfo lsD = new OrderStatusDetailInfo();
            // Detail properties follow the header items, so their order values continue from
            // m_dcClm.Count; each name must be a key of cn.dicOrderStatusDetail.
            foreach (PropertyInfo p in lsD.GetType().GetProperties())
            {
                m_dcClm.Add(p.Name, new ItemProperty(p.Name, cn.dicOrderStatusDetail[p.Name].name, m_dcClm.Count, cn.dicOrderStatusDetail[p.Name].zero_pad_length, cn.dicOrderStatusDetail[p.Name].def_val));
            }


            // Columns are defined before the XML is read so that the loaded rows fit the expected
            // schema.
            tools.SetPatternColumn(m_dtPtn);
            tools.LoadXMLToDataTable(ref m_dtPtn, PATTERN_FILE);

            // Called after the pattern table is loaded, because the import button needs at least
            // one pattern row and a non-empty path.
            ImportButtonSetEnable();

            tools.InitData(m_dcClm, m_dtPtn);

            m_intFilterIndex = tools.FilterIndex.Auto;

            lblPosCSV.Text = String.Empty;
            lblPosUpload.Text = String.Empty;

            // The settings window gets a snapshot list of the items and the shared pattern table
            // itself, so edits it makes to m_dtPtn are seen by SaveConfig.
            m_Cnf = new frmConfig(m_dcClm.Values.ToList(), m_dtPtn, string.Empty, false, false);
            m_Cnf.SaveConfig += delegate { SaveConfig(); };
        }

        /// <summary>
        /// Moves the current log into the task entry by reference, then replaces m_alllog so later
        /// messages start a new entry.
        /// </summary>
        private void SetTaskResult(ref frmTask.TaskInfo ts)
        {
            ts.allLog = m_alllog;
            m_alllog = new StringBuilder();
            m_lsTask.Add(ts);
        }

        /// <summary>
        /// Builds the upload payload from the lower grid, posts it and reports the outcome in a
        /// dialog. The progress panel stays visible until the finally block, and FormClosing
        /// refuses to close while it is visible.
        /// </summary>
        private async void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {

                if (dgvUpload.Rows.Count == 0)
                {
                    CustomMessageBox.Show(this, "アップロードデータがありません。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                pnlProgress.Visible = true;

                string WkColA = string.Empty;

                OrderStatus lsO = new OrderStatus();
                List<OrderStatusInfo> lsD = new List<OrderStatusInfo>();
                List<OrderStatusDetailInfo> lsL = new List<OrderStatusDetailInfo>();
                OrderStatusInfo lsI = new OrderStatusInfo();
                OrderStatusDetailInfo lsL2 = new OrderStatusDetailInfo();

                var bln1stRow = true;

                // Rows are grouped by runs of equal first-cell values, not by value overall. For
                // example, first cells A, A, B, A give three order entries: A with two details, B
                // with one, then A again with one.
                foreach (DataGridViewRow r in dgvUpload.Rows)
                {
                    // A new group starts on the first row or when the first cell changes; the
                    // previous group is closed first, taking its collected details.
                    if (bln1stRow || !r.Cells[0].Value.ToString().Equals(WkColA))
                    {
                        if (!bln1stRow)
                        {
                            lsI.order_detail_info = lsL.ToArray();
                            lsD.Add(lsI);
                        }

                        lsI = new OrderStatusInfo();
                        // Every string header property whose name is a lower-grid column is copied
                        // from this row; order_detail_info has no such column and is left for the
                        // group close.
                        foreach (PropertyInfo p in lsI.GetType().GetProperties())
                        {
                            if (dgvUpload.Columns.Contains(p.Name))
                            {
                                p.SetValue(lsI, r.Cells[p.Name].Value.ToString());
                            }
                        }

                        lsL = new List<OrderStatusDetailInfo>();

                        WkColA = r.Cells[0].Value.ToString();
                        bln1stRow = false;
                    }

                    // Each row, including the row that starts a group, adds one detail object
                    // built the same way from the detail property names.
                    lsL2 = new OrderStatusDetailInfo();
                    foreach (PropertyInfo p in lsL2.GetType().GetProperties())
                    {
                        if (dgvUpload.Columns.Contains(p.Name))
                        {
                            p.SetValue(lsL2, r.Cells[p.Name].Value.ToString());
                        }
                    }

                    lsL.Add(lsL2);
                }

                // The last group is closed here, since the loop only closes a group when the next
                // one starts.
                if (!WkColA.Equals(string.Empty))
                {
                    lsI.order_detail_info = lsL.ToArray();
                    lsD.Add(lsI);
                    lsO.response_type = "json";
                    lsO.order_info = lsD.ToArray();
                }


                bool blnRes;
                // A token is fetched before each upload; if that fails the upload is not attempted
                // and the grids are kept.
                blnRes = await cn.GetAccessToken();
                if (!blnRes)
                {
                    using (frmInfoDlg dlg = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Stop, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                    }
                    return;
                }

                blnRes = await cn.UploadOrderStatus(JsonConvert.SerializeObject(lsO));
                if (!blnRes)
                {
                    using (frmInfoDlg dlg = new frmInfoDlg("アップロード出来ませんでした。", "アップロード失敗", cn.ResDetail, MessageBoxIcon.Stop, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                    }

                    return;
                }
                using (frmInfoDlg dlg = new frmInfoDlg("アップロード成功しました。", "アップロード成功", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    dlg.ShowDialog(this);
                }

                // Grids are cleared only after success, so after a failure the same rows can be
                // sent again.
                gridClear();
                btnUpload.Enabled = false;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "アップロード出来ませんでした。" + Environment.NewLine + ex.Message, "例外エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }

        #region 管理関数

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

        private void GetResDetail(bool blnOut)
        {
            if (blnOut)
                GetResDetail();
        }
        #endregion

        #region コントロールイベント
        /// <summary>
        /// Accepts a drag only when it carries files, so Drop can cast the data to a file name
        /// array.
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

        /// <summary>
        /// Reuses the single settings window created on load, opening it only when it is not
        /// already showing.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (!m_Cnf.Visible)
            {
                m_Cnf.Show(this);
            }
        }

        /// <summary>
        /// Called when the settings window saves; writes the pattern table, then refreshes both
        /// buttons and rebuilds the grids from the rows already read, without reading the file
        /// again.
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            ImportButtonSetEnable();
            UploadButtonSetEnable();
            // Passing false means no error is shown when no file has been read yet, since
            // m_results is still null.
            DispData(false);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the upper grid with raw CSV rows and the lower grid with values mapped through the
        /// default pattern. The return value is the upload button state after UploadButtonSetEnable
        /// in the finally block, which runs even on early returns and can change what the mapping
        /// step set.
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
                // The header flag comes from the default pattern rows; when several rows have a
                // value, the last one read decides.
                foreach (DataRow r in m_dtPtn.Select("PatternName = ''"))
                {
                    if (r["UseHeader"] != DBNull.Value)
                    {
                        var w = r.Field<int>("UseHeader");
                        blnUseHeader = w.Equals(1);
                    }
                }

                // With a header row, a file needs at least two lines to have data. The error is
                // shown when loading, or when a file was read but is empty; a call with nothing
                // read stays silent.
                if (m_results == null || m_results.Count - (blnUseHeader ? 1 : 0) <= 0)
                {
                    if (blnLoading || m_results != null)
                    {
                        m_alllog.AppendLine("取込行がありません。");
                        tools.SetErrMsg(m_blnAuto, "取込行がありません。", "取込エラー", string.Empty, this);
                    }

                    return false;
                }

                // Rows may have different lengths, so the upper grid is as wide as the longest
                // row. For example, rows of 3, 5 and 4 cells give 5 columns, and shorter rows
                // leave the rest empty.
                Int32 intMaxColumn = 0;
                foreach (List<string> lsRow in m_results)
                {
                    if (intMaxColumn < lsRow.Count)
                    {
                        intMaxColumn = lsRow.Count;
                    }
                }

                DataGridViewColumn[] tColumns = new DataGridViewColumn[intMaxColumn];
                for (Int32 intColumn = 0; intColumn < tColumns.Length; intColumn++)
                {
                    tColumns[intColumn] = new DataGridViewTextBoxColumn();
                    tColumns[intColumn].Name = intColumn.ToString();
                    tColumns[intColumn].SortMode = DataGridViewColumnSortMode.NotSortable;


                    if (blnUseHeader)
                    {
                        // Header text comes from the first CSV line, or stays blank when that line
                        // is shorter than the widest row.
                        tColumns[intColumn].HeaderText = (m_results[0].Count > intColumn) ? m_results[0][intColumn] : string.Empty;
                    }
                    else
                    {
                        tColumns[intColumn].HeaderText = (intColumn + 1).ToString();
                    }
                }


                dgvCsvData.Columns.AddRange(tColumns);

                // Sized for every data line including blank ones; trimmed below once the blank
                // lines are skipped.
                DataGridViewRow[] tRows = new DataGridViewRow[m_results.Count - (blnUseHeader ? 1 : 0)];

                bool blnheader;

                Int32 intRow = 0;
                blnheader = blnUseHeader;
                foreach (List<string> lsRow in m_results)
                {
                    if (blnheader)
                    {
                        blnheader = false;
                        continue;
                    }

                    bool blnNull = true;
                    // A line whose cells are all empty or whitespace is skipped. The lower-grid
                    // pass skips lines the same way, so row i of one grid always matches row i of
                    // the other.
                    foreach (string s in lsRow)
                    {
                        if (!s.Trim().Equals(string.Empty))
                        {
                            blnNull = false;
                            break;
                        }
                    }
                    if (blnNull)
                        continue;

                    DataGridViewRow cRow = new DataGridViewRow();
                    cRow.CreateCells(dgvCsvData);
                    cRow.SetValues(lsRow.ToArray());
                    tRows[intRow++] = cRow;
                }

                if (intRow == 0)
                {
                    tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }

                if (tRows.Length > intRow)
                {
                    Array.Resize(ref tRows, intRow);
                }
                dgvCsvData.Rows.AddRange(tRows);

                m_lsIdx = new List<int>();
                List<int> lsDate = new List<int>();
                List<int> lsNumeric = new List<int>();

                Dictionary<int, int> lsPad = new Dictionary<int, int>();
                Dictionary<int, string> lsDef = new Dictionary<int, string>();

                // The lower grid has one column per item in m_dcClm order, named by item id so the
                // upload code can find cells by property name.
                tColumns = new DataGridViewColumn[m_dcClm.Count];
                var lsItem = m_dcClm.Values.ToList();

                int intNoData = 0;

                for (Int32 intColumn = 0; intColumn < tColumns.Length; intColumn++)
                {
                    tColumns[intColumn] = new DataGridViewTextBoxColumn();

                    tColumns[intColumn].Name = lsItem[intColumn].ItemId;
                    tColumns[intColumn].SortMode = DataGridViewColumnSortMode.NotSortable;
                    tColumns[intColumn].HeaderText = lsItem[intColumn].ItemName;

                    // One pass per matching default pattern row. m_lsIdx and the dictionaries
                    // keyed by intColumn stay aligned only when each item has exactly one such
                    // row.
                    foreach (DataRow r in m_dtPtn.Select("PatternName = '' And ItemId = '" + tColumns[intColumn].Name + "'"))
                    {
                        DataGridViewTriState tri = DataGridViewTriState.False;

                        // A negative CsvColumnIdx means the item is not read from the CSV; it is
                        // then filled with DefVal, or else shrunk and counted in intNoData.
                        if (r.Field<Int32>("CsvColumnIdx") < 0)
                        {
                            var w = r.Field<string>("DefVal");
                            if (!w.Equals(string.Empty))
                            {
                                lsDef.Add(intColumn, w);
                                if (r["Width"] != DBNull.Value)
                                {
                                    tColumns[intColumn].Width = r.Field<Int32>("Width");
                                    tri = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                tColumns[intColumn].Width = tColumns[intColumn].MinimumWidth;    // Windows では 0 は最小幅になる (Mono は例外)
                                intNoData++;
                            }
                        }
                        else
                        {
                            if (r["Width"] != DBNull.Value)
                            {
                                tColumns[intColumn].Width = r.Field<Int32>("Width");
                                tri = DataGridViewTriState.True;
                            }
                        }

                        // Records the CSV source for this lower-grid column; negative values are
                        // kept so positions still match column positions.
                        m_lsIdx.Add(r.Field<int>("CsvColumnIdx"));

                        // Date and numeric rules are stored as CSV column indexes, and the fill
                        // loop checks them against the source index i.
                        if (JudgYMD(tColumns[intColumn].Name))
                        {
                            lsDate.Add(r.Field<int>("CsvColumnIdx"));
                        }

                        if (JudgNumeric(tColumns[intColumn].Name))
                        {
                            lsNumeric.Add(r.Field<int>("CsvColumnIdx"));
                        }

                        // Padding is packed as CsvColumnIdx * 100 + ZeroPadLen, so the length must
                        // stay below 100. For example, CSV column 3 padded to 8 is stored as 308.
                        if (r.Field<Int32>("CsvColumnIdx") >= 0 && r["ZeroPadLen"] != DBNull.Value && r.Field<Int32>("ZeroPadLen") > 0)
                        {
                            lsPad.Add(intColumn, r.Field<Int32>("CsvColumnIdx") * 100 + r.Field<Int32>("ZeroPadLen"));
                        }

                        tColumns[intColumn].HeaderCell.Style.WrapMode = tri;
                    }
                }


                // Adding columns fires ColumnWidthChanged; the flag keeps those events from
                // writing widths back to the pattern file.
                m_blnWidthChanging = true;
                dgvUpload.Columns.AddRange(tColumns);
                m_blnWidthChanging = false;


                // Upload is possible only when at least one item has a CSV column or a default
                // value.
                btnUpload.Enabled = (intNoData != m_dcClm.Count);

                // Same size as the trimmed upper-grid rows, since the same lines are skipped
                // below.
                DataGridViewRow[] tUploadRows = new DataGridViewRow[tRows.Length];
                intRow = 0;
                blnheader = blnUseHeader;
                foreach (List<string> lsRow in m_results)
                {
                    if (blnheader)
                    {
                        blnheader = false;
                        continue;
                    }

                    bool blnNull = true;
                    foreach (string s in lsRow)
                    {
                        if (!s.Trim().Equals(string.Empty))
                        {
                            blnNull = false;
                            break;
                        }
                    }
                    if (blnNull)
                        continue;

                    // One value per mapped column, empty unless a rule below fills it.
                    string[] tCellValue = Enumerable.Repeat<string>(string.Empty, m_lsIdx.Count()).ToArray();
                    Int32 intIdx = 0;
                    foreach (int i in m_lsIdx)
                    {

                        bool blnSet = false;
                        // A cell is filled when it has a CSV source or a default; a negative i
                        // always passes the length check, so defaults reach their branch.
                        if (i >= 0)
                        {
                            blnSet = true;
                        }
                        else if (lsDef.ContainsKey(intIdx))
                        {
                            blnSet = true;
                        }

                        // A CSV index past the end of a short row leaves the cell empty.
                        if (blnSet && i < lsRow.Count)
                        {
                            // Rules are tried in order: date, number, zero padding, default, plain
                            // copy. A date or numeric column is therefore never padded.
                            if (i >= 0 && lsDate.Contains(i))
                            {
                                tCellValue[intIdx] = tools.NormalizeDateString(lsRow[i]);
                            }
                            else if (i >= 0 && lsNumeric.Contains(i))
                            {
                                decimal d;
                                // Numbers are normalised when they parse; for example "0012.50"
                                // becomes "12.50". Text that does not parse is copied unchanged.
                                if (decimal.TryParse(lsRow[i], out d))
                                {
                                    tCellValue[intIdx] = d.ToString();
                                }
                                else
                                {
                                    tCellValue[intIdx] = lsRow[i];
                                }
                            }
                            else if (lsPad.ContainsKey(intIdx))
                            {
                                // Unpacks the stored padding value: 308 gives column 308 / 100 = 3
                                // and length 308 % 100 = 8, so "123" becomes "00000123". A blank
                                // cell stays blank instead of turning into zeros.
                                Int32 intColNo = lsPad[intIdx] / 100;
                                Int32 intLen = lsPad[intIdx] % 100;

                                string w = lsRow[intColNo].Trim();
                                if (!w.Equals(string.Empty))
                                {
                                    w = w.PadLeft(intLen, '0');
                                }

                                tCellValue[intIdx] = w;
                            }
                            else if (lsDef.ContainsKey(intIdx))
                            {
                                tCellValue[intIdx] = lsDef[intIdx];
                            }
                            else
                            {
                                tCellValue[intIdx] = lsRow[i];
                            }
                        }
                        intIdx++;
                    }

                    DataGridViewRow cRow = new DataGridViewRow();
                    cRow.CreateCells(dgvUpload);
                    cRow.SetValues(tCellValue);


                    tUploadRows[intRow++] = cRow;
                }

                dgvUpload.Rows.AddRange(tUploadRows);

                // The grids are still filled, but the user is told that no item has a source.
                if (intNoData == m_dcClm.Count)
                {
                    m_alllog.AppendLine("取込列がありません。");
                    tools.SetErrMsg(m_blnAuto, "取込列がありません。", "取込エラー", string.Empty, this);
                }

            }
            finally
            {
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();

                // Sets the final upload button state from the pattern and the lower-grid row
                // count, replacing the value set during mapping.
                UploadButtonSetEnable();

                Cursor.Current = Cursors.Default;
            }

            return btnUpload.Enabled;
        }

        /// <summary>
        /// Removes both grids' columns and rows and blanks both cell-position labels; called before
        /// each rebuild and after a successful upload.
        /// </summary>
        private void gridClear()
        {
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();

            lblPosCSV.Text = String.Empty;
            lblPosUpload.Text = String.Empty;
        }

        /// <summary>
        /// Only an interactive session stores the path and form size for the next load and disposes
        /// the settings window.
        /// </summary>
        private void frmUploadOrderStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!m_blnAuto)
            {
                clsUploadOrderStatusSetting.Instance.UploadFile = txtUploadFile.Text;
                clsUploadOrderStatusSetting.Instance.FormSize = this.Size;
                clsUploadOrderStatusSetting.SaveToXmlFile();

                m_Cnf.Dispose();
            }
        }

        /// <summary>
        /// Writes the current lower-grid widths into the default pattern rows, but only for
        /// CSV-sourced items. The file is written only when at least one width was stored.
        /// </summary>
        private void saveGridColumnsWidth()
        {
            bool blnSaveColumnWidthToDataTable = false;
            foreach (DataGridViewColumn c in dgvUpload.Columns)
            {
                foreach (DataRow r in m_dtPtn.Select("PatternName = '' And ItemId = '" + c.Name + "'"))
                {
                    if (r.Field<Int32>("CsvColumnIdx") >= 0)
                    {
                        r["Width"] = c.Width;
                        blnSaveColumnWidthToDataTable = true;
                    }
                }
            }

            if (blnSaveColumnWidthToDataTable)
            {
                try
                {
                    tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Saves widths after a user resize; the flag blocks the nested events that saving could
        /// cause.
        /// </summary>
        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (m_blnWidthChanging)
            {
                return;
            }

            m_blnWidthChanging = true;

            saveGridColumnsWidth();

            m_blnWidthChanging = false;
        }

        /// <summary>
        /// Only the first dropped file is used; a path that does not exist is ignored with no
        /// message.
        /// </summary>
        private void Drop(object sender, DragEventArgs e)
        {
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            if (!File.Exists(fileNames[0]))
            {
                return;
            }

            txtUploadFile.Text = fileNames[0];
            // A dropped file has no filter choice, so the encoding is left to tools.GetData to
            // detect.
            m_intFilterIndex = tools.FilterIndex.UnKnownAuto;

            ImportButtonSetEnable();

            LoadData(false);
        }

        /// <summary>
        /// Reads the file named in the text box into m_results and displays it. Returns 0 for an
        /// empty path or success, -1 if the file is missing, -2 if the name does not end in .csv
        /// (any case), -3 if reading fails and -4 if DispData returns false.
        /// </summary>
        private Int32 LoadData(bool blnLock)
        {
            string strUploadFile = txtUploadFile.Text;
            string strErr = string.Empty;

            if (strUploadFile.Equals(string.Empty))
            {
                return 0;
            }
            else if (!File.Exists(strUploadFile))
            {
                m_alllog.AppendLine("ファイルが存在しません。【" + strUploadFile + "】");
                tools.SetErrMsg(m_blnAuto, "ファイルが存在しません。", "取込ファイルエラー", strUploadFile, this);
                return -1;
            }
            else if (!strUploadFile.ToLower().EndsWith(".csv"))
            {
                m_alllog.AppendLine("CSVファイルを指定してください。【" + strUploadFile + "】");
                tools.SetErrMsg(m_blnAuto, "CSVファイルを指定してください。", "取込ファイルエラー", strUploadFile, this);
                return -2;
            }

            bool blnGetData = false;
            // With blnLock the overload that also receives m_fs by reference is used; otherwise
            // the plain overload is used.
            if (blnLock)
            {
                blnGetData = tools.GetData(ref m_results, strUploadFile, m_intFilterIndex, m_dcClm, ref strErr, ref m_fs);
            }
            else
            {
                blnGetData = tools.GetData(ref m_results, strUploadFile, m_intFilterIndex, m_dcClm, ref strErr);
            }

            if (!blnGetData)
            {
                m_alllog.AppendLine("ファイル読み込みが出来ませんでした。【" + strUploadFile + "】");
                m_alllog.AppendLine(strErr);
                tools.SetErrMsg(m_blnAuto, "ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strErr, this);
                return -3;
            }

            if (!DispData(true))
            {
                return -4;
            }

            return 0;
        }

        /// <summary>
        /// The dialog opens at the current file and filter; choosing a file saves the selected
        /// filter number as the encoding and loads the file at once.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            txtUploadFile.Text = txtUploadFile.Text.Trim();

            OpenFileDialog f = new OpenFileDialog();

            f.FileName = string.Empty;
            f.InitialDirectory = string.Empty;

            Int32 intFilterIdx = (Int32)m_intFilterIndex;
            if (!txtUploadFile.Text.Equals(string.Empty))
            {
                f.InitialDirectory = Path.GetDirectoryName(txtUploadFile.Text);
                f.FileName = Path.GetFileName(txtUploadFile.Text);
                f.FilterIndex = intFilterIdx;
            }

            // Filter positions count from 1, and the chosen position is later turned into a
            // tools.FilterIndex value by number, so this order must match that enum.
            f.Filter = "CSVファイル[Unicode](*.csv)|*.csv|" +
                        "CSVファイル[Shitf-JIS](*.csv)|*.csv|" +
                        "CSVファイル[UTF-8](*.csv)|*.csv|" +
                        "CSVファイル[自動判定](*.csv)|*.csv|" +
                        "すべてのファイル(*.*)|*.*";
            f.FilterIndex = intFilterIdx;

            f.Title = "アップロードファイルを選択してください";
            f.RestoreDirectory = true;
            f.CheckFileExists = true;
            f.CheckPathExists = true;
            if (f.ShowDialog() == DialogResult.OK)
            {
                txtUploadFile.Text = f.FileName;
                // Maps the dialog's filter position to the enum member with the same number.
                m_intFilterIndex = (tools.FilterIndex)Enum.ToObject(typeof(tools.FilterIndex), f.FilterIndex);

                ImportButtonSetEnable();

                LoadData(false);
            }
        }

        /// <summary>
        /// Reloads the file from disk, so edits made to it since the last load are picked up.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            LoadData(false);
        }

        /// <summary>
        /// Blocks closing while the progress panel is shown, which is only during an upload.
        /// </summary>
        private void frmUploadOrderStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (pnlProgress.Visible)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Items listed here have their CSV text passed through tools.NormalizeDateString before
        /// display and upload.
        /// </summary>
        private bool JudgYMD(string strId)
        {
            bool blnDate = false;

            switch (strId)
            {
                case "deli_finish_ymd":
                case "accept_finish_ymd":
                    blnDate = true;
                    break;
            }

            return blnDate;
        }

        /// <summary>
        /// Items listed here are parsed as decimal when possible, as traced in DispData.
        /// </summary>
        private bool JudgNumeric(string strId)
        {
            bool blnNumeric = false;

            switch (strId)
            {
                case "cumu_deli_amnt":
                case "cumu_deli_unit_accept_amnt":
                    blnNumeric = true;
                    break;
            }

            return blnNumeric;
        }

        #endregion

        /// <summary>
        /// Shows the selected cell as 1-based (column, row) for the upper grid.
        /// </summary>
        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvCsvData.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvUpload.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// Full path of the pattern file inside the settings folder from tools.GetSettingPath.
        /// </summary>
        public static string GetPatternFullPath()
        {
            string create_path = Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
            return create_path;
        }

        /// <summary>
        /// Returns every control below top, each parent directly before its own descendants, found
        /// by recursion over Controls.
        /// </summary>
        public Control[] GetAllControls(Control top)
        {
            ArrayList list = new ArrayList();
            foreach (Control control in top.Controls)
            {
                list.Add(control);
                list.AddRange(GetAllControls(control));
            }

            return ((Control[])(list.ToArray(typeof(Control))));
        }

        /// <summary>
        /// Jumps to the first lower-grid column fed by this CSV column, keeping the row, since both
        /// grids list the same lines in the same order. CSV columns used by no item are ignored.
        /// </summary>
        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Int32 intIdx = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);

            if (intIdx >= 0 && intIdx < dgvUpload.ColumnCount)
            {
                dgvUpload.CurrentCell = dgvUpload[intIdx, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// The reverse jump: m_lsIdx gives the CSV column behind this lower-grid column;
        /// default-only columns have a negative index and are ignored.
        /// </summary>
        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Int32 intIdx = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];

            if (intIdx >= 0 && intIdx < dgvCsvData.ColumnCount)
            {
                dgvCsvData.CurrentCell = dgvCsvData[intIdx, dgvUpload.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// Import needs both a loaded pattern table with rows and a file name in the text box.
        /// </summary>
        private void ImportButtonSetEnable()
        {
            btnImport.Enabled = (!m_dtPtn.Rows.Count.Equals(0) && !txtUploadFile.Text.Equals(string.Empty));
        }

        /// <summary>
        /// Upload needs at least one default pattern row with a CSV column and at least one
        /// lower-grid row.
        /// </summary>
        private void UploadButtonSetEnable()
        {
            Boolean blnCsvColumn = false;

            foreach (DataRow r in m_dtPtn.Select("PatternName = ''"))
            {
                if (r.Field<int>("CsvColumnIdx") >= 0)
                {
                    blnCsvColumn = true;
                    break;
                }
            }

            btnUpload.Enabled = (blnCsvColumn && dgvUpload.RowCount != 0);
        }

        /// <summary>
        /// Rechecks the import button when the user leaves the text box after typing a path.
        /// </summary>
        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            ImportButtonSetEnable();
        }
    }
}
