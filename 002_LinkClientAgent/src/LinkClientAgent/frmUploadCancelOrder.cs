/*
 * Loads a CSV file, shows it in two grids and sends its order slip numbers to the server to cancel
 * those orders. The file can come from the file dialog, from a drag-and-drop, or from the path
 * typed in the text box. LoadData parses the file into m_results, and DispData then fills two
 * grids. The upper grid shows the raw rows, and the lower grid shows the columns mapped by the
 * pattern rows in m_dtPtn. DispData also records the CSV source column of each lower column in
 * m_lsIdx, which the double-click handlers use to jump between grids. Load must run first, because
 * it builds m_dcClm, m_dtPtn and m_Cnf. btnUpload_Click sends only the first cell of each
 * lower-grid row.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using LinkClientAgent.Properties;

#endregion

namespace LinkClientAgent
{
    public partial class frmUploadCancelOrder : Form
    {
        /// <summary>
        /// Pattern file name: Load reads it, SaveConfig and saveGridColumnsWidth write it, and
        /// GetPatternFullPath joins it to the settings folder.
        /// </summary>
        private const string PATTERN_FILE = "UpPattern_CancelOrder.config";
        
        /// <summary>
        /// Upload item definitions, rebuilt in Load; DispData makes one lower-grid column per
        /// value, in the order of Values.
        /// </summary>
        private Dictionary<string, ItemProperty> m_dcClm     = new Dictionary<string, ItemProperty>();
        /// <summary>
        /// Column pattern table; only rows whose PatternName is empty are read here, using ItemId,
        /// CsvColumnIdx, DefVal, Width, ZeroPadLen and UseHeader.
        /// </summary>
        private DataTable                        m_dtPtn     = new DataTable("Ptn");
        /// <summary>
        /// Parsed CSV lines, filled by tools.GetData and null until a file has been read; inner
        /// lists may differ in length.
        /// </summary>
        private List<List<string>>               m_results  = null;
        private clsConnect                       cn          = null;
        public clsConnect Connect { get { return cn; } }
        /// <summary>
        /// One CSV column index per matched pattern row, in lower-grid column order; a negative
        /// value means the column has no CSV source.
        /// </summary>
        private List<int>                        m_lsIdx     = new List<int>();
        /// <summary>
        /// Set while code adds columns or saves widths, so that dgvUpload_ColumnWidthChanged does
        /// not run its save again.
        /// </summary>
        private bool                             m_blnWidthChanging = false;
        /// <summary>
        /// Encoding choice passed to tools.GetData: Auto after Load, UnKnownAuto after a drop,
        /// otherwise the filter picked in the file dialog.
        /// </summary>
        private tools.FilterIndex                m_intFilterIndex;
        /// <summary>
        /// Column settings form, created once in Load, reused by btnConfig_Click and disposed when
        /// this form closes.
        /// </summary>
        private frmConfig                        m_Cnf;
        
        /// <summary>
        /// Load and btnUpload_Click call into the connection given here.
        /// </summary>
        public frmUploadCancelOrder(clsConnect clsCn)
        {
            InitializeComponent();
            cn = clsCn;
        }

        private void frmUploadCancelOrder_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.App;
            cn.DispDbugInfo(true, this);
            pnlProgress.Visible = false;
            pnlProgress.Dock = DockStyle.Fill;
            m_blnWidthChanging= false;

            clsUploadCancelOrderSetting.LoadFromXmlFile();
            txtUploadFile.Text = clsUploadCancelOrderSetting.Instance.UploadFile;
            // Recentres the form on its old centre when applying the saved size: a form of 930x470
            // with a saved size of 1000x500 gives w = -35 and h = -15, so it moves 35 left and 15
            // up.
            int w = (Size.Width  - clsUploadCancelOrderSetting.Instance.FormSize.Width)  / 2;
            int h = (Size.Height - clsUploadCancelOrderSetting.Instance.FormSize.Height) / 2;
            Size = clsUploadCancelOrderSetting.Instance.FormSize;
            this.Location = new Point(this.Location.X + w, this.Location.Y + h);
            
            m_dcClm = new Dictionary<string, ItemProperty>();
            tools.AddDefaultSettingRecord(m_dcClm, "s_order_slip_no", "発注伝票No.", 0, "");

            // Sets up the pattern table's columns before the saved pattern file is read into it.
            tools.SetPatternColumn(m_dtPtn);
            tools.LoadXMLToDataTable(ref m_dtPtn, PATTERN_FILE);

            // Import stays disabled until the pattern has rows and a file path is entered.
            ImportButtonSetEnable();
            tools.InitData(m_dcClm, m_dtPtn);
            m_intFilterIndex = tools.FilterIndex.Auto;

            lblPosCSV.Text    = string.Empty;
            lblPosUpload.Text = string.Empty;

            // Hooks the config form's SaveConfig event to SaveConfig below, so a save there writes
            // the pattern file and rebuilds both grids.
            m_Cnf = new frmConfig(m_dcClm.Values.ToList(), m_dtPtn, string.Empty, false, false);
            m_Cnf.SaveConfig += () => SaveConfig();
        }

        /// <summary>
        /// Upload flow: checks there are rows, builds the JSON, fetches an access token, posts the
        /// cancel request and reports the result with cn.ResDetail.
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

                // While this panel is visible, FormClosing refuses to close the form; the finally
                // block hides it on every exit path.
                pnlProgress.Visible = true;

                // Builds a one-column table with one row per lower-grid row, taking the value of
                // cell 0.
                DataTable dtJson = new DataTable("DeleteOrder");
                dtJson.Columns.Add("s_order_slip_no");
                foreach (DataGridViewRow dgvr in dgvUpload.Rows)
                {
                    dtJson.Rows.Add(new[]
                    {
                        dgvr.Cells[0].Value.ToString()
                    });
                }

                // Serialises the rows as a JSON array, serialises the wrapper with a placeholder
                // string, then swaps the quoted placeholder for the array. This makes order_info
                // an array rather than a string, e.g.
                // {"response_type":"json","order_info":[{"s_order_slip_no":"123"}]}.
                string strJson = JsonConvert.SerializeObject(dtJson);
                Dictionary<string, string> dictJson = new Dictionary<string, string>();
                dictJson.Add("response_type", "json");
                dictJson.Add("order_info", "@@REP@@");
                strJson = JsonConvert.SerializeObject(dictJson).Replace("\"@@REP@@\"", strJson);

                // On token or upload failure the grids are kept, so the user can retry without
                // reloading.
                if (!await cn.GetAccessToken())
                {
                    using (frmInfoDlg f = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                        f.ShowDialog(this);
                    return;
                }

                if (!await cn.UploadCancelOrder(strJson))
                {
                    using (frmInfoDlg f = new frmInfoDlg("アップロード出来ませんでした。", "アップロード失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                        f.ShowDialog(this);
                    return;
                }

                using (frmInfoDlg f = new frmInfoDlg("アップロード成功しました。", "アップロード成功", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                    f.ShowDialog(this);

                // After a successful upload the grids are cleared and Upload is disabled, so the
                // same rows are not sent twice without a reload.
                gridClear();
                btnUpload.Enabled = false;
            }
            finally
            {
                pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// Accepts the drag only when it carries files.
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
        /// Shows the config form modelessly, and only if it is not already open.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (!m_Cnf.Visible)
                m_Cnf.Show(this);
        }

        /// <summary>
        /// Continues after a failed save, so the buttons and grids still reflect the pattern held
        /// in memory.
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
            }
            catch (Exception exp)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + exp.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            ImportButtonSetEnable();
            UploadButtonSetEnable();
            // false suppresses the "no rows" message when no file has been loaded yet.
            DispData(false);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds both grids from m_results and the pattern, and returns whether Upload ended up
        /// enabled; blnLoading decides whether a missing result set is reported.
        /// </summary>
        private bool DispData(bool blnLoading)
        {
            Cursor.Current  = Cursors.WaitCursor;
            dgvCsvData.SuspendLayout();
            dgvUpload.SuspendLayout();
            btnUpload.Enabled   = false;

            try
            {
                gridClear();

                //パターンの中にヘッダ行取込設定があればそれを確認する
                bool blnUseHeader = false;
                // If several pattern rows carry UseHeader, the last one decides.
                foreach (var r in m_dtPtn.Select(@"PatternName = ''"))
                {
                    //ヘッダ行有無
                    if (r["UseHeader"] != DBNull.Value)
                    {
                        int intData = (int)r["UseHeader"];
                        blnUseHeader = intData.Equals(1);
                    }
                }

                // With a header row and only one line, 1 - 1 = 0, so there is nothing to show. The
                // message appears when loading, or when results exist; a SaveConfig call before
                // any file is read stays silent.
                if ((m_results == null) || (m_results.Count - (blnUseHeader ? 1 : 0) <= 0))
                {
                    if (blnLoading || (m_results != null)) tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }

                // The upper grid is as wide as the longest line.
                int intMaxColumn = 0;
                foreach(List<string> l in m_results)
                {
                    if(intMaxColumn < l.Count) intMaxColumn = l.Count;
                }

                DataGridViewColumn[] dgvClms = new DataGridViewColumn[intMaxColumn];
                for (int i = 0; i < dgvClms.Length; i++)
                {
                    dgvClms[i] = new DataGridViewTextBoxColumn();
                    dgvClms[i].Name = i.ToString();
                    dgvClms[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                    // With a header row, its fields become the titles, and blank titles pad short
                    // headers; otherwise columns are numbered from 1.
                    if (blnUseHeader) dgvClms[i].HeaderText = m_results[0].Count > i ? m_results[0][i] : string.Empty;
                    else              dgvClms[i].HeaderText = (i + 1).ToString();
                }
                dgvCsvData.Columns.AddRange(dgvClms);

                // Sized for every data line; blank lines are skipped below and the array is
                // trimmed afterwards.
                DataGridViewRow[] dgvRows = new DataGridViewRow[m_results.Count - (blnUseHeader ? 1 : 0)];
                int               intIdx  = 0;
                bool              blnEmpty;
                bool              blnFirst    = blnUseHeader;
                foreach (List<string> lsResult in m_results)
                {
                    if (blnFirst)
                    {
                        blnFirst = false;
                        continue;
                    }
                    // A line counts as blank when every field is empty after trimming.
                    blnEmpty = true;
                    foreach (string S in lsResult)
                    {
                        if (!S.Trim().Equals(string.Empty))
                        {
                            blnEmpty = false;
                            break;
                        }
                    }
                    //取込行がない場合は入れない
                    if (blnEmpty) continue;
                    
                    DataGridViewRow dgvRow = new DataGridViewRow();
                    dgvRow.CreateCells(dgvCsvData);
                    dgvRow.SetValues(lsResult.ToArray());
                    dgvRows[intIdx] = dgvRow;
                    intIdx++;
                }

                if (intIdx == 0)
                {
                    tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }

                // For example, 5 data lines with 2 blank give intIdx 3, and the array is cut to 3
                // so AddRange gets no empty slots.
                if (dgvRows.Length > intIdx) Array.Resize<DataGridViewRow>(ref dgvRows, intIdx);

                dgvCsvData.Rows.AddRange(dgvRows);
                
                // Second pass: one lower-grid column per item definition, shaped by its pattern
                // rows.
                m_lsIdx = new List<int>();
                Dictionary<int, int>    dctmpPad    = new Dictionary<int, int>();
                Dictionary<int, string> dctmpDef    = new Dictionary<int, string>();
                dgvClms = new DataGridViewColumn[m_dcClm.Count];
                List<ItemProperty> lsItemProperty = m_dcClm.Values.ToList();
                int intDefColumns = 0;
                for (int i = 0; i < dgvClms.Length; i++)
                {
                    dgvClms[i]                  = new DataGridViewTextBoxColumn();
                    dgvClms[i].Name             = lsItemProperty[i].ItemId;
                    dgvClms[i].SortMode         = DataGridViewColumnSortMode.NotSortable;
                    dgvClms[i].HeaderText       = lsItemProperty[i].ItemName;
                    foreach (var r in m_dtPtn.Select(@"PatternName = '' And ItemId = '" + dgvClms[i].Name + @"'"))
                    {
                        //ヘッダモード指定
                        DataGridViewTriState dgvTrs = DataGridViewTriState.False;
                        // With no CSV source, a non-empty DefVal makes this a fixed-value column.
                        // Otherwise the column is shrunk to its minimum width and counted as
                        // undefined.
                        if ((int)r["CsvColumnIdx"] < 0)
                        {
                            string strDef = (string)r["DefVal"];
                            if (!strDef.Equals(string.Empty))
                            {
                                dctmpDef.Add(i, strDef);
                                if(r["Width"] != DBNull.Value)
                                {
                                    dgvClms[i].Width = (int)r["Width"];
                                    dgvTrs = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                dgvClms[i].Width = dgvClms[i].MinimumWidth;    // Windows では 0 は最小幅になる (Mono は例外)
                                intDefColumns++;
                            }
                        }
                        else
                        {
                            if (r["Width"] != DBNull.Value)
                            {
                                dgvClms[i].Width = (int)r["Width"];
                                dgvTrs = DataGridViewTriState.True;
                            }
                        }
                        // Added for every matched row, including those without a source, so the
                        // index lines up with the lower grid's columns.
                        m_lsIdx.Add((int)r["CsvColumnIdx"]);

                        //0埋め列設定
                        if ((int)r["CsvColumnIdx"] >= 0 && r["ZeroPadLen"] != DBNull.Value && ((int)r["ZeroPadLen"]) > 0)
                        {
                            // Packs the CSV index and pad length into one int, decoded at 706:
                            // column 3 with length 8 gives 308, so 308/100 = 3 and 308%100 = 8.
                            // Pad lengths must stay below 100 for this to hold.
                            dctmpPad.Add(i, ((int)r["CsvColumnIdx"]) * 100 + (int)r["ZeroPadLen"]);
                        }
                        
                        dgvClms[i].HeaderCell.Style.WrapMode = dgvTrs;
                    }
                }

                // Adding columns raises ColumnWidthChanged; the flag stops those events from
                // saving widths.
                m_blnWidthChanging = true;
                dgvUpload.Columns.AddRange(dgvClms);
                m_blnWidthChanging = false;

                // Provisional state; UploadButtonSetEnable in the finally block sets the final
                // value.
                btnUpload.Enabled = !(intDefColumns == m_dcClm.Count);

                // Uses the same header and blank-line skipping as the upper pass, so row n of both
                // grids comes from the same CSV line; the double-click handlers rely on this.
                DataGridViewRow[] dgvUpdRows = new DataGridViewRow[dgvRows.Length];
                intIdx = 0;
                blnFirst = blnUseHeader;        
                string[] arrstrTemp;
                foreach (List<string> lsResult in m_results)
                {
                    if (blnFirst)
                    {
                        blnFirst = false;
                        continue;
                    }
                    blnEmpty = true;
                    foreach (string S in lsResult)
                    {
                        if (!S.Trim().Equals(string.Empty))
                        {
                            blnEmpty = false;
                            break;
                        }
                    }
                    //取込行がない場合は入れない
                    if (blnEmpty) continue;

                    // Every cell starts empty, so a source index past the end of a short line
                    // leaves that cell blank.
                    arrstrTemp = Enumerable.ToArray( Enumerable.Repeat(string.Empty, m_lsIdx.Count));
                    int intIdx2 = 0;
                    foreach (int intSrc in m_lsIdx)
                    {
                        bool blnSrch = false;
                        if (intSrc >= 0) blnSrch = true;
                        else if (dctmpDef.ContainsKey(intIdx2)) blnSrch = true;

                        if (blnSrch && intSrc < lsResult.Count)
                        {
                            // Zero padding reads the packed CSV index and pads only non-empty
                            // values: "42" with length 6 becomes "000042", while a blank field
                            // stays blank.
                            if (dctmpPad.ContainsKey(intIdx2))
                            {
                                int intDst = dctmpPad[intIdx2] / 100;
                                int intPad = dctmpPad[intIdx2] % 100;
                                string strDst = lsResult[intDst].Trim();
                                if (!strDst.Equals(string.Empty)) strDst = strDst.PadLeft(intPad, '0');
                                arrstrTemp[intIdx2] = strDst;
                            }
                            else if (dctmpDef.ContainsKey(intIdx2)) arrstrTemp[intIdx2] = dctmpDef[intIdx2];
                            else arrstrTemp[intIdx2] = lsResult[intSrc];
                        }
                        intIdx2++;
                    }

                    DataGridViewRow dgvRow = new DataGridViewRow();
                    dgvRow.CreateCells(dgvUpload);
                    dgvRow.SetValues(arrstrTemp);
                    dgvUpdRows[intIdx] = dgvRow;
                    intIdx++;
                }
                dgvUpload.Rows.AddRange(dgvUpdRows);

                // Reported after the grids are filled, so the user still sees the raw data.
                if (intDefColumns == m_dcClm.Count)
                {
                    tools.SetErrMsg("取込列がありません。", "取込エラー", string.Empty, this);
                } 
            }
            finally
            {
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();
                UploadButtonSetEnable();
                Cursor.Current  = Cursors.Default;
            }

            return btnUpload.Enabled;
        }
        
        /// <summary>
        /// テキストグリッドのクリア
        /// </summary>
        private void gridClear()
        {
            // Columns are cleared as well as rows, because DispData rebuilds the column layout on
            // each call.
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();

            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();

            lblPosCSV.Text    = string.Empty;
            lblPosUpload.Text = string.Empty;
        }

        /// <summary>
        /// Saves the path and size that Load restores, then disposes the config form, which was
        /// shown without being owned for disposal.
        /// </summary>
        private void frmUploadCancelOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            clsUploadCancelOrderSetting.Instance.UploadFile = txtUploadFile.Text;
            clsUploadCancelOrderSetting.Instance.FormSize = Size;
            clsUploadCancelOrderSetting.SaveToXmlFile();
            
            m_Cnf.Dispose();
        }

        /// <summary>
        /// アップロード一覧の列幅を保存する
        /// </summary>
        private void saveGridColumnsWidth()
        {
            // Saves widths only for columns that have a CSV source or a default value; undefined
            // columns, shown at minimum width, keep their stored width.
            bool blnChange = false;
            foreach (DataGridViewColumn dgvClm in dgvUpload.Columns)
            {
                foreach (var r in m_dtPtn.Select(@"PatternName = '' And ItemId = '" + dgvClm.Name + @"'"))
                {
                    if ((int)r["CsvColumnIdx"] >= 0 || !((string)r["DefVal"]).Equals(string.Empty))
                    {
                        r["Width"] = dgvClm.Width;
                        blnChange = true;
                    }
                }
            }

            //ファイル保存
            if (blnChange)
            {
                try
                {
                    tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
                }
                catch (Exception exp)
                {
                    CustomMessageBox.Show(this, "列幅設定の保存に失敗しました。" + Environment.NewLine + exp.Message, "列幅設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After reporting the failure, the widths stay changed in memory only.
                    return;
                }
            }
        }
        
        /// <summary>
        /// アップロードグリッドの列幅変更
        /// </summary>
        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Skips events raised while columns are being added or widths are being saved.
            if (m_blnWidthChanging) return;

            m_blnWidthChanging = true;
            saveGridColumnsWidth();
            m_blnWidthChanging = false;
        }

        //ドラッグ＆ドロップ時
        private void Drop(object sender, DragEventArgs e)
        {
			//ドロップされたファイル名を配列で取得
            string[] strFile = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            //ディレクトリだったらリターン
            if (!File.Exists(strFile[0])) return;

            // Only the first dropped file is used; it is loaded at once with the encoding left to
            // UnKnownAuto.
            txtUploadFile.Text = strFile[0];
            m_intFilterIndex = tools.FilterIndex.UnKnownAuto;
            ImportButtonSetEnable();
            LoadData();
        }

        /// <summary>
        /// Returns 0 for an empty path or on success, -1 if the file is missing, -2 if it is not
        /// .csv (any case), -3 if reading fails and -4 if DispData ends with Upload disabled.
        /// </summary>
        private int LoadData()
        {
            string strFileName = txtUploadFile.Text;
            string strErrFile  = string.Empty;

            if (strFileName.Equals(string.Empty))
            {
                return 0;
            }

            if (!File.Exists(strFileName))
            {
                tools.SetErrMsg("ファイルが存在しません。", "取込ファイルエラー", strFileName, this);
                return -1;
            }

            if (!strFileName.ToLower().EndsWith(@".csv"))
            {
                tools.SetErrMsg("CSVファイルを指定してください。", "取込ファイルエラー", strFileName, this);
                return -2;
            }

            // Fills m_results by reference and reports the failing file through strErrFile.
            if (!tools.GetData(ref m_results, strFileName, m_intFilterIndex, m_dcClm, ref strErrFile))
            {
                tools.SetErrMsg("ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strErrFile, this);
                return -3;
            }

            if (!DispData(true))
            {
                return -4;
            }
            
            return 0;
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            txtUploadFile.Text = txtUploadFile.Text.Trim();

            OpenFileDialog ofdImport = new OpenFileDialog();

            ofdImport.FileName = String.Empty;
            ofdImport.InitialDirectory = String.Empty;

            // The encoding enum's numeric value is used as the dialog's 1-based FilterIndex: 1
            // Unicode, 2 Shift-JIS, 3 UTF-8, 4 automatic, 5 all files.
            int intFlt = (int)m_intFilterIndex;
            if (!txtUploadFile.Text.Equals(String.Empty))
            {
                ofdImport.InitialDirectory = Path.GetDirectoryName(txtUploadFile.Text);
                ofdImport.FileName  = Path.GetFileName(txtUploadFile.Text);
                ofdImport.FilterIndex = intFlt;
            }

            ofdImport.Filter =
                @"CSVファイル[Unicode](*.csv)|*.csv|CSVファイル[Shitf-JIS](*.csv)|*.csv|CSVファイル[UTF-8](*.csv)|*.csv|CSVファイル[自動判定](*.csv)|*.csv|すべてのファイル(*.*)|*.*";

            ofdImport.FilterIndex = intFlt;

            ofdImport.Title = @"アップロードファイルを選択してください";
            ofdImport.RestoreDirectory = true;
            ofdImport.CheckFileExists = true;
            ofdImport.CheckPathExists = true;

            if (ofdImport.ShowDialog() == DialogResult.OK)
            {
                txtUploadFile.Text = ofdImport.FileName;
                // Stores the chosen filter as the encoding for tools.GetData and for the next time
                // the dialog opens.
                m_intFilterIndex = (tools.FilterIndex)Enum.ToObject(typeof(tools.FilterIndex), ofdImport.FilterIndex);
                ImportButtonSetEnable();
                LoadData();
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void frmUploadCancelOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closing while an upload is in progress.
            if (pnlProgress.Visible)
            {
                e.Cancel = true;
            }
        }

        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the cell position as 1-based (column, row).
            lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1)  + ", " + (dgvCsvData.CurrentCell.RowIndex + 1) + " )";
        }

        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1) + ", " + (dgvUpload.CurrentCell.RowIndex + 1) + " )";
        }
        
        public static string GetPatternFullPath()
        {
            // Static, so the pattern path is available without creating the form.
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }

        /// <summary>
        /// Walks the control tree depth-first, listing each parent before its children.
        /// </summary>
        public Control[] GetAllControls(Control top)
        {
            ArrayList controls = new ArrayList();
            foreach (Control ctrl in top.Controls)
            {
                //このコントロールと、子コントロールをリストに追加
                controls.Add(ctrl);
                controls.AddRange(GetAllControls(ctrl));
            }
            return ((Control[])controls.ToArray(typeof(Control)));
        }

        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Finds the first lower-grid column fed by the clicked CSV column; IndexOf gives -1
            // when there is none, and nothing moves.
            int col = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);

            if (col >= 0 && col < dgvUpload.ColumnCount)
            {
                dgvUpload.CurrentCell = dgvUpload[col, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reverse lookup: a negative entry marks a column without a CSV source, and the range
            // check then leaves the upper grid alone.
            int col = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];

            if (col >= 0 && col < dgvCsvData.ColumnCount)
            {
                dgvCsvData.CurrentCell = dgvCsvData[col, dgvUpload.CurrentCell.RowIndex];
            }
        }

        private void ImportButtonSetEnable()
        {
            // Requires a loaded pattern and a non-empty path; whether the file exists is checked
            // only in LoadData.
            btnImport.Enabled = !(m_dtPtn.Rows.Count.Equals(0))
                                && !txtUploadFile.Text.Equals(String.Empty);
        }

        private void UploadButtonSetEnable()
        {
            bool blnBtnEnable = false;
            foreach(var r  in m_dtPtn.Select(@"PatternName = ''"))
            {
                if((int)r["CsvColumnIdx"] >= 0)
                {
                    blnBtnEnable = true;
                    break;
                }
            }

            btnUpload.Enabled = (blnBtnEnable && dgvUpload.RowCount != 0);
        }

        /// <summary>
        /// Re-evaluates Import after the path is edited by hand.
        /// </summary>
        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            ImportButtonSetEnable();
        }
        
    }
}
