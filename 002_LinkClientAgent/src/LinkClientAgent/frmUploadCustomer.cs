/*
 * Lets the user pick or drop a CSV file of customer records, shows its raw rows in the upper grid
 * and the same rows remapped to twelve fixed customer items in the lower grid, then sends the
 * lower grid's rows to the server as JSON. The mapping lives in the m_dtPtn table, which is loaded
 * from and saved to PATTERN_FILE and edited through the frmConfig window. It holds, for each item,
 * the CSV column, default value, zero padding, header use and column width. LoadData reads the
 * file into m_results through tools.GetData, then calls DispData, which rebuilds both grids and
 * the m_lsIdx map from lower-grid column to CSV column. Saving the pattern or resizing a column
 * writes m_dtPtn back to disk, and a pattern save redraws the grids from the rows already read. An
 * upload first asks m_cn for an access token, and the progress panel stays visible throughout,
 * which also blocks closing the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using LinkClientAgent.Properties;

namespace LinkClientAgent
{
#pragma warning disable IDE1006 // スタイルガイド違反
#pragma warning disable 1591

    public partial class frmUploadCustomer : Form
    {
        /// <summary>
        /// Pattern file name; tools.LoadXMLToDataTable and tools.SaveDataTableToXML receive it as
        /// is, and GetPatternFullPath joins it to tools.GetSettingPath().
        /// </summary>
        const string PATTERN_FILE = "UpPattern_Customer.config";

        /// <summary>
        /// Rows read from the CSV, each a list of cell strings whose length may differ from row to
        /// row; null until LoadData has read a file, and DispData treats the first row as headers
        /// when the pattern's UseHeader is 1.
        /// </summary>
        private List<List<String>> m_results = null;

        /// <summary>
        /// Connection given to the constructor; used for the access token, the customer upload and
        /// the response detail shown in the result dialogs.
        /// </summary>
        private clsConnect m_cn;

        // 登録項目
        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();

        // 取込パターンDT（登録パターン保存）
        private DataTable m_dtPtn = new DataTable("Ptn");

        public clsConnect Connect { get { return m_cn; } }

        /// <summary>
        /// For each lower-grid column, in order, the CsvColumnIdx of its pattern row, negative when
        /// the item takes no CSV column; DispData fills it and the two double-click handlers use it
        /// to jump between matching cells of the grids.
        /// </summary>
        private List<int> m_lsIdx = new List<int>();

        /// <summary>
        /// Set while DispData adds columns and while a width change is being saved, so
        /// dgvUpload_ColumnWidthChanged ignores the width events those steps raise instead of
        /// saving again or recursing.
        /// </summary>
        private bool m_blnWidthChanging;

        /// <summary>
        /// Encoding choice handed to tools.GetData: Auto at load, UnKnownAuto after a drop, and the
        /// dialog's filter index after a file is chosen through btnSelectFile.
        /// </summary>
        tools.FilterIndex m_intFilterIndex;

        /// <summary>
        /// Pattern settings window, created once in Load and then only shown or hidden; disposed in
        /// FormClosed.
        /// </summary>
        frmConfig m_Cnf;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls are built before the connection is stored; Load, which runs later, relies on
        /// both.
        /// </summary>
        public frmUploadCustomer(clsConnect clsCn)
        {
            this.InitializeComponent();
            this.m_cn = clsCn;

        }

        /// <summary>
        /// Restores saved settings and the pattern, defines the twelve upload items and creates the
        /// settings window.
        /// </summary>
        private void frmUploadCustomer_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.App;

            this.m_cn.DispDbugInfo(true, this);

            // 処理中パネル
            this.pnlProgress.Visible = false;
            // Docked to fill so the loading image covers the whole form whenever the panel is
            // visible.
            this.pnlProgress.Dock = DockStyle.Fill;

            this.m_blnWidthChanging = false;

            // Settings must be loaded before Instance is read for the file name and saved form
            // size just below.
            clsUploadCustomerSetting.LoadFromXmlFile();

            // ファイル名
            this.txtUploadFile.Text = clsUploadCustomerSetting.Instance.UploadFile;

            // 位置を調整
            int wd = (this.Size.Width - clsUploadCustomerSetting.Instance.FormSize.Width) / 2;
            int hd = (this.Size.Height - clsUploadCustomerSetting.Instance.FormSize.Height) / 2;
            // wd and hd are half the size change, so shifting the location by them keeps the
            // window centred where CenterParent placed it; a form 930 wide restored to 1010 wide
            // gives wd = -40 and moves 40 pixels left.
            this.Size = clsUploadCustomerSetting.Instance.FormSize;
            this.Location = new Point(this.Location.X + wd, this.Location.Y + hd);

            // DBへ登録項目
            this.m_dcClm = new Dictionary<string, ItemProperty>();
            // The twelve items added here, in this order, become the lower grid's columns in
            // DispData and the cell positions read by btnUpload_Click.
            tools.AddDefaultSettingRecord(this.m_dcClm, "customer_cd", "取引先コード", 0, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "sellbuy_flg", "売買フラグ", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "customer_name", "取引先名", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "customer_name_kana", "取引先名カナ", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "customer_name_abbr", "取引先名略称", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "customer_fax", "取引先FAX", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "customer_op_name", "取引先担当者", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "customer_op_email", "取引先E-mail", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "private_op_code", "自社担当者コード", 0, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "private_op_name", "自社担当者", -1, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "supplier_group_cd", "仕入先グループコード", 0, "");
            tools.AddDefaultSettingRecord(this.m_dcClm, "supplier_group_name", "仕入先グループ名", -1, "");


            // The pattern table gets its columns before the XML is loaded into it, and
            // tools.InitData runs only after both the items and the loaded pattern exist.
            tools.SetPatternColumn(this.m_dtPtn);
            tools.LoadXMLToDataTable(ref this.m_dtPtn, PATTERN_FILE);
            // Done right after loading so the import button reflects the restored path and the
            // loaded pattern rows.
            this.ImportButtonSetEnable();

            tools.InitData(this.m_dcClm, this.m_dtPtn);

            this.m_intFilterIndex = tools.FilterIndex.Auto;

            // Clears the designer's placeholder text until a cell is entered.
            this.lblPosCSV.Text = String.Empty;
            this.lblPosUpload.Text = String.Empty;

            // 登録パターン
            this.m_Cnf = new frmConfig(this.m_dcClm.Values.ToList(), this.m_dtPtn, String.Empty, false, false);
            this.m_Cnf.SaveConfig += () =>
            {
                this.SaveConfig();
            };
        }

        /// <summary>
        /// Builds a DataTable from the lower grid, wraps it in the request JSON, gets an access
        /// token and posts through m_cn.UploadCustomer; each failure shows a dialog with
        /// m_cn.ResDetail and leaves the grids as they are, while success clears both grids.
        /// </summary>
        private async void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // 取込件数
                if (this.dgvUpload.Rows.Count == 0)
                {
                    CustomMessageBox.Show(this, "アップロードデータがありません。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // 画面にグルグル
                this.pnlProgress.Visible = true;

                // uploadデータ作成
                DataTable dtWk = new DataTable("Customer");
                // Names and order here match the items added in frmUploadCustomer_Load, because
                // the cells below are read by position.
                dtWk.Columns.Add("customer_cd");      // 取引先CD
                dtWk.Columns.Add("sellbuy_flg");      // 売買フラグ
                dtWk.Columns.Add("customer_name");      // 取引先名
                dtWk.Columns.Add("customer_name_kana");      // 取引先名カナ
                dtWk.Columns.Add("customer_name_abbr");      // 取引先名略称
                dtWk.Columns.Add("customer_fax");      // FAX
                dtWk.Columns.Add("customer_op_name");      // 取引先担当者
                dtWk.Columns.Add("customer_op_email");      // 取引先Email
                dtWk.Columns.Add("private_op_code");      // 自社担当者CD
                dtWk.Columns.Add("private_op_name");      // 自社担当者名
                dtWk.Columns.Add("supplier_group_cd");      // 仕入先グループCD
                dtWk.Columns.Add("supplier_group_name");      // 仕入先グループ名

                foreach (DataGridViewRow row in this.dgvUpload.Rows)
                {
                    // Each cell holds a string set by DispData, empty where the item had no CSV
                    // column, no default or no cell in a short row.
                    dtWk.Rows.Add(
                        row.Cells[0].Value.ToString(), // 取引先CD
                        row.Cells[1].Value.ToString(), // 売買フラグ
                        row.Cells[2].Value.ToString(), // 取引先名
                        row.Cells[3].Value.ToString(), // 取引先名カナ
                        row.Cells[4].Value.ToString(), // 取引先名略称
                        row.Cells[5].Value.ToString(), // 取引先fax
                        row.Cells[6].Value.ToString(), // 取引先担当者
                        row.Cells[7].Value.ToString(), // 取引先email
                        row.Cells[8].Value.ToString(), // 自社担当者CD
                        row.Cells[9].Value.ToString(), // 自社担当者名
                        row.Cells[10].Value.ToString(), // 仕入先グループCD
                        row.Cells[11].Value.ToString() // 仕入先グループ名
                        );
                }

                // Json.NET writes a DataTable as an array with one object per row, keyed by these
                // column names.
                string strDataTable = JsonConvert.SerializeObject(dtWk);

                Dictionary<string, string> dcWk = new Dictionary<string, string>();
                dcWk.Add("response_type", "json");
                dcWk.Add("customer_info", "@@REP@@");
                // The placeholder serializes as a quoted string, so replacing it together with its
                // quotes splices the row array in as real JSON, giving
                // {"response_type":"json","customer_info":[{...}]} rather than a string of escaped
                // JSON.
                string strJson = JsonConvert.SerializeObject(dcWk).Replace("\"@@REP@@\"", strDataTable);

                // A token is requested before every upload; on failure the method returns at once
                // and the finally block still hides the progress panel.
                if (!(await this.m_cn.GetAccessToken()))
                {
                    using (frmInfoDlg fi = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", this.m_cn.ResDetail, MessageBoxIcon.Error, this.m_cn.Debug, this))
                    {
                        fi.ShowDialog(this);
                    }

                    return;
                }

                // ComonApi処理
                if (!(await this.m_cn.UploadCustomer(strJson)))
                {
                    using (frmInfoDlg fi = new frmInfoDlg("アップロード出来ませんでした。", "アップロード失敗", this.m_cn.ResDetail, MessageBoxIcon.Error, this.m_cn.Debug, this))
                    {
                        fi.ShowDialog(this);
                    }

                    return;
                }
                else
                {
                    using (frmInfoDlg fi = new frmInfoDlg("アップロード成功しました。", "アップロード成功", this.m_cn.ResDetail, MessageBoxIcon.Information, this.m_cn.Debug, this))
                    {
                        fi.ShowDialog(this);
                    }
                }

                // 結果表示クリア
                gridClear();

                // Stays disabled until DispData fills the lower grid again.
                this.btnUpload.Enabled = false;
            }
            finally
            {
                // 画面にグルグル
                this.pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// ドラック
        /// </summary>
        private void Drag(object sender, DragEventArgs e)
        {
            // ドラッグされているデータがファイルならばドロップ効果を「Copy」に設定
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only file drops are accepted; anything else shows the no-drop cursor and the
                // drop is refused.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 設定
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The window is reused, so it is shown only when not already visible; Show with this
            // as owner keeps it non-modal.
            if (!this.m_Cnf.Visible)
            {
                this.m_Cnf.Show(this);
            }
        }

        /// <summary>
        /// 再読込み完了イベントハンドラ
        /// </summary>
        public void SaveConfig()
        {
            // Writes the pattern table to disk; a write error is reported, but the buttons are
            // still refreshed and the grids redrawn from the rows already in m_results.
            try
            {
                tools.SaveDataTableToXML(this.m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + System.Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.ImportButtonSetEnable();
            this.UploadButtonSetEnable();

            // false means an empty m_results is not reported when no file has been read yet.
            this.DispData(false);
        }

        /// <summary>
        /// 終了
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 取込データ表示
        /// </summary>
        /// <param name="blnLoading">初期ロード時</param>
        /// <returns>
        ///		true		取込データ表示成功
        ///		false		取込データ表示失敗
        /// </returns>
        private bool DispData(bool blnLoading)
        {
            // Shows the wait cursor and turns upload off before rebuilding; the finally block
            // restores layout and cursor and lets UploadButtonSetEnable set the button's final
            // state, which is also what this method returns.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.dgvCsvData.SuspendLayout();
            this.dgvUpload.SuspendLayout();
            this.btnUpload.Enabled = false;

            try
            {
                // データグリッドビューの表示列、行を全て解除
                this.gridClear();

                bool blnHead = false;
                // Only rows with an empty PatternName are read; UseHeader comes from the last such
                // row with a non-null value, and 1 means the first row of m_results is a header.
                foreach (DataRow row in this.m_dtPtn.Select("PatternName = ''"))
                {
                    if (!row["UseHeader"].Equals(DBNull.Value))
                    {
                        int intWk = row.Field<int>("UseHeader");
                        blnHead = intWk.Equals(1);
                    }
                }

                // Nothing to show when no file was read or only a header row exists; the message
                // appears on a file load, or on a redraw after a file was read, but not on a
                // redraw while m_results is still null.
                if (this.m_results == null || (this.m_results.Count - (blnHead ? 1 : 0)) <= 0)
                {
                    // 初期ロード時はシカトで
                    if (blnLoading || (this.m_results != null))
                    {
                        tools.SetErrMsg("取込行がありません。", "取込エラー", String.Empty, this);
                    }
                    return false;
                }

                // 取込ファイル
                int intMaxClm = 0;
                // The upper grid gets as many columns as the longest row, since CSV rows may
                // differ in length.
                foreach (List<String> lstPlm in this.m_results)
                {
                    if (intMaxClm < lstPlm.Count)
                    {
                        intMaxClm = lstPlm.Count;
                    }
                }

                DataGridViewColumn[] dvClm = new DataGridViewColumn[intMaxClm];
                for (int intL = 0; intL < dvClm.Length; intL++)
                {
                    dvClm[intL] = new DataGridViewTextBoxColumn();
                    dvClm[intL].Name = intL.ToString();
                    dvClm[intL].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (blnHead)
                    {
                        // A header row shorter than the widest row leaves the remaining headers
                        // empty; without headers, columns are numbered from 1.
                        dvClm[intL].HeaderText = (this.m_results[0].Count > intL ? this.m_results[0][intL] : string.Empty);
                    }
                    else
                    {
                        dvClm[intL].HeaderText = (intL + 1).ToString();
                    }
                }

                this.dgvCsvData.Columns.AddRange(dvClm);

                // Sized for every non-header row, then shrunk once blank rows are skipped; 10 rows
                // with a header and 2 blank rows start it at 9 and end it at 7.
                DataGridViewRow[] dvRow2 = new DataGridViewRow[this.m_results.Count - (blnHead ? 1 : 0)];
                int intRow = 0;
                bool blnHeadLoc = blnHead;
                foreach (List<String> lstPlm in this.m_results)
                {
                    if (blnHeadLoc)
                    {
                        blnHeadLoc = false;
                        continue;
                    }

                    // A row whose cells are all empty or whitespace is skipped, here and again in
                    // the value loop below, so both grids keep the same row numbers for the
                    // double-click jumps.
                    bool blnBreak = true;
                    foreach (string strCell in lstPlm)
                    {
                        if (!strCell.Trim().Equals(string.Empty))
                        {
                            blnBreak = false;
                            break;
                        }
                    }
                    if (blnBreak)
                    {
                        continue;
                    }

                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(this.dgvCsvData);
                    row.SetValues(lstPlm.ToArray());
                    dvRow2[intRow++] = row;
                }
                // Every data row was blank.
                if (intRow == 0)
                {
                    tools.SetErrMsg("取込行がありません。", "取込エラー", String.Empty, this);
                    return false;
                }
                if (dvRow2.Length > intRow)
                {
                    Array.Resize(ref dvRow2, intRow);
                }

                this.dgvCsvData.Rows.AddRange(dvRow2);

                // グリッドビューに表示する列(取引先マスタ)
                this.m_lsIdx = new List<int>();
                // dcZeroPad and dcDef are keyed by lower-grid column index; intCnt counts pattern
                // rows with neither a CSV column nor a default.
                Dictionary<int, int> dcZeroPad = new Dictionary<int, int>();
                Dictionary<int, string> dcDef = new Dictionary<int, string>();
                dvClm = new DataGridViewColumn[this.m_dcClm.Count];
                List<ItemProperty> lstIp = this.m_dcClm.Values.ToList();
                int intCnt = 0;
                for (int intL = 0; intL < dvClm.Length; intL++)
				{
                    dvClm[intL] = new DataGridViewTextBoxColumn();
                    dvClm[intL].Name = lstIp[intL].ItemId;
                    dvClm[intL].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dvClm[intL].HeaderText = lstIp[intL].ItemName;

                    // Looks up the item's row in the unnamed pattern by ItemId; each matching row
                    // adds one entry to m_lsIdx, so m_lsIdx lines up with the lower grid's columns
                    // only while every item has exactly one such row.
                    foreach(DataRow dr in this.m_dtPtn.Select("PatternName = '' And ItemId = '" + dvClm[intL].Name + "'"))
					{
                        DataGridViewTriState dgts = DataGridViewTriState.False;
                        // A negative CsvColumnIdx means the item is not read from the CSV: with a
                        // default it shows that value at its stored width, otherwise it is shrunk
                        // to its minimum width and counted in intCnt.
                        if (dr.Field<int>("CsvColumnIdx") < 0)
                        {
                            string strDef = dr.Field<string>("DefVal");
                            if (!strDef.Equals(string.Empty))
                            {
                                dcDef.Add(intL, strDef);
                                if (!dr["Width"].Equals(DBNull.Value))
                                {
                                    dvClm[intL].Width = dr.Field<int>("Width");
                                    dgts = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                dvClm[intL].Width = dvClm[intL].MinimumWidth;  // Mono は最小幅未満で例外 (.NET は最小幅に丸める)
                                intCnt++;
                            }
                        }
                        else
                        {
                            // Columns read from the CSV take their stored width when one has been
                            // saved.
                            if (!dr["Width"].Equals(DBNull.Value))
                            {
                                dvClm[intL].Width = dr.Field<int>("Width");
                                dgts = DataGridViewTriState.True;
                            }
                        }

                        this.m_lsIdx.Add(dr.Field<int>("CsvColumnIdx"));

                        // Zero padding applies only to columns read from the CSV that have a
                        // positive ZeroPadLen.
                        if ((dr.Field<int>("CsvColumnIdx") >= 0)
                         && (!dr["ZeroPadLen"].Equals(DBNull.Value))
                         && (0 < dr.Field<int>("ZeroPadLen")))
                        {
                            // CSV index and pad length are packed into one int as index*100+length
                            // and split again by /100 and %100 below; index 3 with length 8
                            // becomes 308 and reads back as 3 and 8, so the length must stay below
                            // 100.
                            dcZeroPad.Add(intL, (dr.Field<int>("CsvColumnIdx") * 100) + dr.Field<int>("ZeroPadLen"));
                        }

                        // Header text wraps only for columns given a stored width.
                        dvClm[intL].HeaderCell.Style.WrapMode = dgts;
                    }
                }

                // 列表示変更中
                this.m_blnWidthChanging = true;
                // AddRange with stored widths raises ColumnWidthChanged, and the flag keeps those
                // events from writing widths back to the pattern file.
                this.dgvUpload.Columns.AddRange(dvClm);                 
                this.m_blnWidthChanging = false;

                // When every item lacks both a CSV column and a default there is nothing to
                // upload; the message for that case is shown after the rows are filled.
                if (intCnt == this.m_dcClm.Count)
                {
                    this.btnUpload.Enabled = false;
                }
                else
                {
                    this.btnUpload.Enabled = true;
                }

                // 値セット
                DataGridViewRow[] dvRow = new DataGridViewRow[dvRow2.Length];
                intRow = 0;
                blnHeadLoc = blnHead;
                foreach (List<String> lstPlm in this.m_results)
                {
                    if (blnHeadLoc)
                    {
                        blnHeadLoc = false;
                        continue;
                    }

                    bool blnBreak = true;
                    foreach (string strCell in lstPlm)
                    {
                        if (!strCell.Trim().Equals(string.Empty))
                        {
                            blnBreak = false;
                            break;
                        }
                    }
                    if (blnBreak)
                    {
                        continue;
                    }

                    // Every cell starts empty, so items with no source, and CSV indexes past the
                    // end of a short row, stay empty.
                    string[] arrRow = Enumerable.Repeat(string.Empty, this.m_lsIdx.Count).ToArray();
                    int intL = 0;
                    foreach (int i in this.m_lsIdx)
                    {
                        bool blnAdd = false;
                        if (i >= 0)
                        {
                            blnAdd = true;
                        }
                        else if (dcDef.ContainsKey(intL))
                        {
                            blnAdd = true;
                        }
                        // A negative index always passes the length check, so default columns are
                        // filled for every row, while a CSV column is read only when the row is
                        // long enough.
                        if (blnAdd && i < lstPlm.Count)
                        {
                            if (dcZeroPad.ContainsKey(intL))
                            {
                                // Pads only non-empty trimmed values; "42" with length 5 becomes
                                // "00042", and a value longer than intLen stays as it is, since
                                // PadLeft never shortens.
                                int intIndex = dcZeroPad[intL] / 100;
                                int intLen = dcZeroPad[intL] % 100;
                                string strWk = lstPlm[intIndex].Trim();
                                if (!strWk.Equals(string.Empty))
                                {
                                    strWk = strWk.PadLeft(intLen, '0');
                                }
                                arrRow[intL] = strWk;
                            }
                            else if (dcDef.ContainsKey(intL))
                            {
                                // The default replaces the cell in every row.
                                arrRow[intL] = dcDef[intL];
                            }
                            else
                            {
                                // Copied untrimmed, unlike the zero-padded case.
                                arrRow[intL] = lstPlm[i];
                            }
                        }
                        intL++;
                    }
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(this.dgvUpload);
                    row.SetValues(arrRow);
                    dvRow[intRow++] = row;
                }
                this.dgvUpload.Rows.AddRange(dvRow);

                if (intCnt == this.m_dcClm.Count)
                {
                    tools.SetErrMsg("取込列がありません。", "取込エラー", String.Empty, this);
                }
            }
            finally
            {
                this.dgvCsvData.ResumeLayout();
                this.dgvUpload.ResumeLayout();

                this.UploadButtonSetEnable();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            return btnUpload.Enabled;
        }

        /// <summary>
        /// データグリッドビューの表示列、行を全て解除
        /// </summary>
        private void gridClear()
        {
            // DispData calls this first, so each redraw starts from empty grids and position
            // labels.
            this.dgvCsvData.Columns.Clear();
            this.dgvCsvData.Rows.Clear();

            this.dgvUpload.Columns.Clear();
            this.dgvUpload.Rows.Clear();

            this.lblPosCSV.Text = String.Empty;
            this.lblPosUpload.Text = String.Empty;
        }

        /// <summary>
        /// フォームクローズ
        /// </summary>
        private void frmUploadCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 取込ファイル保存
            clsUploadCustomerSetting.Instance.UploadFile = this.txtUploadFile.Text;

            // フォームサイズ保管
            clsUploadCustomerSetting.Instance.FormSize = this.Size;

            // Writes the path and size just stored on Instance, which Load reads back the next
            // time the form opens; m_Cnf is disposed here because Load created it once and it was
            // only hidden.
            clsUploadCustomerSetting.SaveToXmlFile();

            // 設定画面
            this.m_Cnf.Dispose();
        }

        /// <summary>
        /// グリッドの列の表示幅を保存
        /// </summary>
        private void saveGridColumnsWidth()
        {
            // Copies the width of each lower-grid column that is read from the CSV or has a
            // default into its pattern row, the same columns whose stored width DispData applies,
            // and writes the file only if at least one width was copied.
            bool blnSave = false;
            foreach (DataGridViewColumn dvClm in this.dgvUpload.Columns)
            {
                foreach (DataRow dr in this.m_dtPtn.Select("PatternName = '' And ItemId = '" + dvClm.Name + "'"))
                {
                    if ((dr.Field<int>("CsvColumnIdx") >= 0)
                     || (!dr.Field<string>("DefVal").Equals(string.Empty)))
                    {
                        dr["Width"] = dvClm.Width;
                        blnSave = true;
                    }
                }
            }

            if (blnSave)
            {
                try
                {
                    tools.SaveDataTableToXML(this.m_dtPtn, PATTERN_FILE);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this, "列幅設定の保存に失敗しました。" + System.Environment.NewLine + ex.Message, "列幅設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// データグリッドビュー列幅変更イベントハンドラ
        /// </summary>
        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Ignores events raised while DispData adds columns or while a save is in progress.
            if (this.m_blnWidthChanging)
            {
                return;
            }

            this.m_blnWidthChanging = true;

            this.saveGridColumnsWidth();

            this.m_blnWidthChanging = false;
        }

        /// <summary>
        /// ドロップ
        /// </summary>
        private void Drop(object sender, DragEventArgs e)
        {
            // ドロップされたファイル名
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Only the first dropped path is used, and a path that is not an existing file, such
            // as a folder, is ignored.
            if (!System.IO.File.Exists(s[0]))
            {
                return;
            }

            this.txtUploadFile.Text = s[0];
            // A dropped file has no chosen encoding, so UnKnownAuto is what tools.GetData
            // receives.
            this.m_intFilterIndex = tools.FilterIndex.UnKnownAuto;

            this.ImportButtonSetEnable();

            this.LoadData();
        }

        /// <summary>
        /// データ取得
        /// <para>戻り値は、0：未指定または取込データあり、-1：存在しない、-2：csvファイル以外、-3：データ読み込み失敗、-4：取込データ表示失敗</para>
        /// </summary>
        private int LoadData()
        {

            // アップロードファイルあるかチェック
            string strFileName = this.txtUploadFile.Text;
            // Filled by tools.GetData for the read-failure message.
            string strOutFile = string.Empty;
            if (strFileName.Equals(string.Empty))
            {
                // An empty path is not treated as an error; the grids are left as they are.
                return 0;
            }

            if (!System.IO.File.Exists(strFileName))
            {
                tools.SetErrMsg("ファイルが存在しません。", "取込ファイルエラー", strFileName, this);
                return -1;
            }

            // ToLower makes the extension check case-insensitive; any other file is refused before
            // reading.
            if (!strFileName.ToLower().EndsWith(".csv"))
            {
                tools.SetErrMsg("CSVファイルを指定してください。", "取込ファイルエラー", strFileName, this);
                return -2;
            }

            // On success m_results holds the new rows, and DispData(true) then reports a file with
            // no usable rows.
            if (!tools.GetData(ref this.m_results, strFileName, this.m_intFilterIndex, this.m_dcClm, ref strOutFile))
            {
                tools.SetErrMsg("ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strOutFile, this);
                return -3;
            }

            if (!this.DispData(true))
            {
                return -4;
            }

            return 0;
        }

        /// <summary>
        /// ファイル選択
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // Trimmed first so the folder and name split below carry no stray spaces.
            this.txtUploadFile.Text = this.txtUploadFile.Text.Trim();

            // ファイル選択
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.FileName = string.Empty;
            fileDialog.InitialDirectory = string.Empty;
            // The stored encoding choice is cast to the dialog's filter index, whose entries below
            // are numbered from 1 in order.
            int intWk = (int)this.m_intFilterIndex;
            if (!this.txtUploadFile.Text.Equals(string.Empty))
            {
                fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.txtUploadFile.Text);
                fileDialog.FileName = System.IO.Path.GetFileName(this.txtUploadFile.Text);
                fileDialog.FilterIndex = intWk;
            }
            fileDialog.Filter = "CSVファイル[Unicode](*.csv)|*.csv|"
                              + "CSVファイル[Shitf-JIS](*.csv)|*.csv|"
                              + "CSVファイル[UTF-8](*.csv)|*.csv|"
                              + "CSVファイル[自動判定](*.csv)|*.csv|"
                              + "すべてのファイル(*.*)|*.*";
            fileDialog.FilterIndex = intWk;
            fileDialog.Title = "アップロードファイルを選択してください";
            fileDialog.RestoreDirectory = true;
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;

            // On OK the chosen filter index becomes the encoding choice for tools.GetData, and the
            // file is read at once.
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtUploadFile.Text = fileDialog.FileName;
                this.m_intFilterIndex = (tools.FilterIndex)fileDialog.FilterIndex;

                this.ImportButtonSetEnable();

                this.LoadData();
            }
        }

        /// <summary>
        /// 再読込み
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Re-reads the file named in the text box, picking up changes to the file or to a
            // typed path.
            this.LoadData();
        }

        /// <summary>
        /// フォームのクローズ許可
        /// </summary>
        private void frmUploadCustomer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The progress panel is visible only during an upload, so closing is refused until the
            // upload's finally block hides it.
            if (this.pnlProgress.Visible)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// CSV表示のデータグリッドビューのセルエンター
        /// </summary>
        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column and row are shown 1-based.
            this.lblPosCSV.Text = "上段選択セル位置： ( " + (this.dgvCsvData.CurrentCell.ColumnIndex + 1).ToString() + ", "
                                                          + (this.dgvCsvData.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// Upload表示のデータグリッドビューのセルエンター
        /// </summary>
        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.lblPosUpload.Text = "下段選択セル位置： ( " + (this.dgvUpload.CurrentCell.ColumnIndex + 1).ToString() + ", "
                                                            + (this.dgvUpload.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// 取込パターンファイルのフルパスを取得
        /// </summary>
        public static string GetPatternFullPath()
        {
            // Lets other code find the pattern file without an instance of this form.
            return System.IO.Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }

        /// <summary>
        /// 子を含むフォーム上のすべてのコントロールを取得する
        /// </summary>
        /// <param name="top">最上位のコントロール（フォーム自身）</param>
        public System.Windows.Forms.Control[] GetAllControls(System.Windows.Forms.Control top)
        {
            // Depth first: each control is listed before its own children, recursing through
            // nested containers.
            ArrayList list = new ArrayList();
            foreach (System.Windows.Forms.Control control in top.Controls)
            {
                list.Add(control);
                list.AddRange(GetAllControls(control));
            }
            return (System.Windows.Forms.Control[])list.ToArray(typeof(System.Windows.Forms.Control));
        }

        /// <summary>
        /// CSV表示のデータグリッドビューのダブルクリック
        /// </summary>
        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Finds the first lower-grid column whose item reads the selected CSV column and
            // selects the same row there; IndexOf gives -1 when no item reads it.
            int intWk = this.m_lsIdx.IndexOf(this.dgvCsvData.CurrentCell.ColumnIndex);
            if (intWk >= 0 && intWk <= this.dgvUpload.ColumnCount)
            {
                this.dgvUpload.CurrentCell = this.dgvUpload[intWk, this.dgvCsvData.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// Upload表示のデータグリッドビューのダブルクリック
        /// </summary>
        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reverse jump: the lower-grid column's CSV index picks the upper-grid column, and
            // items without a CSV column, whose index is negative, do nothing.
            int intWk = this.m_lsIdx[this.dgvUpload.CurrentCell.ColumnIndex];
            if (intWk >= 0 && intWk < this.dgvCsvData.ColumnCount)
            {
                this.dgvCsvData.CurrentCell = this.dgvCsvData[intWk, this.dgvUpload.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// 取込ボタンのアクティブ変更
        /// </summary>
        private void ImportButtonSetEnable()
        {
            // Import needs at least one pattern row and a non-empty path; whether the file exists
            // is checked in LoadData.
            this.btnImport.Enabled = (!this.m_dtPtn.Rows.Count.Equals(0) && !this.txtUploadFile.Text.Equals(string.Empty));
        }

        /// <summary>
        /// アップロードボタンのアクティブ変更
        /// </summary>
        private void UploadButtonSetEnable()
        {
            // Upload needs a row in the unnamed pattern that reads a CSV column and at least one
            // row in the lower grid; an item filled only from a default does not count.
            bool blnEnable = false;
            foreach (DataRow row in this.m_dtPtn.Select("PatternName = ''"))
            {
                if (row.Field<int>("CsvColumnIdx") >= 0)
                {
                    blnEnable = true;
                    break;
                }
            }

            this.btnUpload.Enabled = blnEnable && (this.dgvUpload.RowCount != 0);
        }

        /// <summary>
        /// 取込ファイルからのフォーカス喪失
        /// </summary>
        private void txtUploadFile_Leave(object sender, EventArgs e)
        {
            // A typed path updates the import button only when the text box loses focus.
            this.ImportButtonSetEnable();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // m_Cnf is disposed in FormClosed, not here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUpload = new RoundButton();
            this.dgvCsvData = new System.Windows.Forms.DataGridView();
            this.btnConfig = new RoundButton();
            this.dgvUpload = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnExit = new RoundButton();
            this.txtUploadFile = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new RoundButton();
            this.btnImport = new RoundButton();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imProgress = new System.Windows.Forms.PictureBox();
            this.lblPosUpload = new System.Windows.Forms.Label();
            this.lblPosCSV = new System.Windows.Forms.Label();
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
            this.btnUpload.TabIndex = 6;
            this.btnUpload.TextColorD = System.Drawing.Color.DimGray;
            this.btnUpload.Zoom = 1D;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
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
            this.btnConfig.TabIndex = 5;
            this.btnConfig.TextColorD = System.Drawing.Color.DimGray;
            this.btnConfig.Zoom = 1D;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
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
            this.splitContainer1.Location = new System.Drawing.Point(12, 50);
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
            this.splitContainer1.TabIndex = 4;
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
            this.btnExit.TabIndex = 7;
            this.btnExit.TextColorD = System.Drawing.Color.DimGray;
            this.btnExit.Zoom = 1D;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // txtUploadFile
            // 
            this.txtUploadFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUploadFile.Font = new System.Drawing.Font("MS UI Gothic", 14.25F);
            this.txtUploadFile.Location = new System.Drawing.Point(12, 12);
            this.txtUploadFile.Name = "txtUploadFile";
            this.txtUploadFile.Size = new System.Drawing.Size(680, 26);
            this.txtUploadFile.TabIndex = 1;
            this.txtUploadFile.Leave += new System.EventHandler(this.txtUploadFile_Leave);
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
            this.btnSelectFile.TabIndex = 2;
            this.btnSelectFile.TextColorD = System.Drawing.Color.DimGray;
            this.btnSelectFile.Zoom = 1D;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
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
            this.btnImport.TabIndex = 3;
            this.btnImport.TextColorD = System.Drawing.Color.DimGray;
            this.btnImport.Zoom = 1D;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.tableLayoutPanel1);
            this.pnlProgress.Location = new System.Drawing.Point(846, 46);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(65, 84);
            this.pnlProgress.TabIndex = 11;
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
            // lblPosUpload
            // 
            this.lblPosUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosUpload.AutoSize = true;
            this.lblPosUpload.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosUpload.Location = new System.Drawing.Point(123, 402);
            this.lblPosUpload.Name = "lblPosUpload";
            this.lblPosUpload.Size = new System.Drawing.Size(39, 15);
            this.lblPosUpload.TabIndex = 13;
            this.lblPosUpload.Text = "(0, 0)";
            // 
            // lblPosCSV
            // 
            this.lblPosCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosCSV.AutoSize = true;
            this.lblPosCSV.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPosCSV.Location = new System.Drawing.Point(123, 386);
            this.lblPosCSV.Name = "lblPosCSV";
            this.lblPosCSV.Size = new System.Drawing.Size(39, 15);
            this.lblPosCSV.TabIndex = 14;
            this.lblPosCSV.Text = "(0, 0)";
            // 
            // frmUploadCustomer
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
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUpload);
            this.DoubleBuffered = true;
            this.Name = "frmUploadCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新規の取引先を登録する";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadCustomer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUploadCustomer_FormClosed);
            this.Load += new System.EventHandler(this.frmUploadCustomer_Load);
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

        #endregion

        /// <summary>
        /// Enabled is changed by DispData, UploadButtonSetEnable, SaveConfig and btnUpload_Click.
        /// </summary>
        private RoundButton btnUpload;
        private System.Windows.Forms.DataGridView dgvCsvData;
        private RoundButton btnConfig;
        /// <summary>
        /// Lower grid; its columns follow the order of m_dcClm, and its rows are what
        /// btnUpload_Click sends.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvUpload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private RoundButton btnExit;
        private System.Windows.Forms.TextBox txtUploadFile;
        private RoundButton btnSelectFile;
        private RoundButton btnImport;
        /// <summary>
        /// Its Visible state also serves as the busy flag read by frmUploadCustomer_FormClosing.
        /// </summary>
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox imProgress;
        private System.Windows.Forms.Label lblPosUpload;
        private System.Windows.Forms.Label lblPosCSV;
    }

#pragma warning restore 1591
#pragma warning restore IDE1006 // スタイルガイド違反
}
