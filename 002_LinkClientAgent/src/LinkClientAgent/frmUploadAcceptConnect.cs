/*
 * Loads a CSV file chosen by dialog, by drag and drop or from the saved path, shows its raw rows
 * in the upper grid and a mapped view in the lower grid, then sends the lower grid's rows as JSON
 * through the shared connection object. The mapping comes from the pattern table m_dtPtn, which is
 * read from PATTERN_FILE and edited in a frmConfig window; that window's SaveConfig event writes
 * the table back and redraws both grids. Parsed rows live in m_results between LoadData and
 * DispData. m_lsIdx maps each lower column to a CSV column, so double-clicks can jump between the
 * grids. Initialize, run from Load, builds m_dcClm, m_dtPtn and m_Cnf, which the other handlers
 * then use.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace LinkClientAgent
{
    public partial class frmUploadAcceptConnect : Form
    {
        /// <summary>
        /// File name of the pattern table: Initialize reads it, saveGridColumnsWidth and SaveConfig
        /// write it, and GetPatternFullPath joins it to the settings directory.
        /// </summary>
        public const string PATTERN_FILE = "UpPattern_AcceptConnect.config";
        /// <summary>
        /// The designer code uses this as the form's title text.
        /// </summary>
        private const string cJobName = "検収情報の関連付けをする";

        /// <summary>
        /// Json用クラス
        /// </summary>
        public class AcceptConnectInfo
        {
            /// <summary>
            /// Property names serve as the m_dcClm keys, the lower grid's column names, the keys
            /// looked up in cn.dicUploadAcceptConnect and, through JsonConvert, the JSON field
            /// names. Renaming one changes all four.
            /// </summary>
            public string accept_no { get; set; }
            public string ext_accept_id { get; set; }
            public string ext_accept_no { get; set; }
        }
        /// <summary>
        /// Json用クラス
        /// </summary>
        private class AcceptConnect
        {
            /// <summary>
            /// ExecUpload sets this to "json" and fills accept_info with one entry per lower grid
            /// row.
            /// </summary>
            public string response_type { get; set; }
            public AcceptConnectInfo[] accept_info { get; set; }
        }
        /// <summary>
        /// 取込内容
        /// </summary>
        private List<List<string>> m_results = null;
        /// <summary>
        /// 汎用コネクトクラス
        /// </summary>
        private clsConnect cn;					// コネクト
        /// <summary>
        /// Exposes the connection passed to the constructor.
        /// </summary>
        public clsConnect Connect { get { return cn; } }
        /// <summary>
        /// 列情報格納配列
        /// ItemId, ItemName, IdNo
        /// </summary>
        private Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();
        /// <summary>
        /// パターン情報格納配列
        /// PatternName, FileType, ItemId, ItemName, CsvColumnIdx, UseHeader, FlgHmd, ExtStart, ExtLen, DefVal, Width
        /// </summary>
        private DataTable m_dtPtn = new DataTable("Ptn");
        /// <summary>
        /// 取込有効列情報格納配列
        /// </summary>
        private List<int> m_lsIdx = new List<int>();
        /// <summary>
        /// 列幅変更処理中か
        /// true: 処理中
        /// </summary>
        private bool m_blnWidthChanging = false;
        /// <summary>
        /// ファイルフィルターインデックス
        /// </summary>
        private tools.FilterIndex m_intFilterIndex = 0;
        /// <summary>
        /// 設定情報インスタンス
        /// </summary>
        private frmConfig m_Cnf;				// 設定情報

        /// <summary>
        /// ロックファイル用ストリーム
        /// </summary>
        private FileStream m_fs;                // ロックファイル用ストリーム

        /// <summary>
        /// The connection must not be null, because Initialize calls into it as soon as the form
        /// loads.
        /// </summary>
        public frmUploadAcceptConnect(clsConnect clsCn)
        {
            InitializeComponent();
            this.cn = clsCn;
        }
        private void frmUploadAcceptConnect_Load(object sender, EventArgs e)
        {
            // Initialize is async void but contains no await, so it runs to completion before Load
            // returns.
            Initialize();										// 初期化処理
        }
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // ファイル選択ダイアログ表示
            DisplayFileSelectDialog();
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            // 取込処理
            LoadData(false);
        }
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // 設定情報ダイアログ表示
            if (!m_Cnf.Visible)
            {
                // The config window is modeless and owned by this form. While it is visible, a
                // second click does nothing, so only one copy is shown.
                m_Cnf.Show(this);
            }
        }
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // アップロード処理
            ExecUpload();
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            // 終了
            Close();
        }
        private void Drag(object sender, DragEventArgs e)
        {
            // ドラッグ イベント
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only file drops are accepted; anything else shows the no-drop cursor.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void Drop(object sender, DragEventArgs e)
        {
            // ドロップ イベント
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Only the first dropped file is used. Dropped files skip the dialog, so the filter
            // index is set to UnKnownAuto before loading.
            if (File.Exists(files[0]))
            {
                txtUploadFile.Text = files[0];
                m_intFilterIndex = tools.FilterIndex.UnKnownAuto;
                ImportButtonSetEnable();
                LoadData(false);
            }
        }
        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // 下段選択列セルの幅変更
            if (m_blnWidthChanging)
            {
                // The flag stops re-entry while widths are being saved. DispData also sets it
                // around adding columns, so building the grid does not overwrite stored widths.
                return;
            }
            m_blnWidthChanging = true;
            saveGridColumnsWidth();
            m_blnWidthChanging = false;
        }

		private void frmUploadAcceptConnect_FormClosed(object sender, FormClosedEventArgs e)
		{
            // フォームサイズ保存
            clsUploadAcceptConnectSetting.Instance.UploadFile = txtUploadFile.Text;
			// The path and form size go to the settings XML, where Initialize reads them back next
			// time. The config window created in Initialize is disposed here.
			clsUploadAcceptConnectSetting.Instance.FormSize = this.Size;
			clsUploadAcceptConnectSetting.SaveToXmlFile();
			m_Cnf.Dispose();
		}
        private void frmUploadAcceptConnect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // プログレスバー表示中時には終了不可
            if (pnlProgress.Visible)
            {
                // The progress panel is visible only while ExecUpload runs, so the form cannot be
                // closed in the middle of an upload.
                e.Cancel = true;
                return;
            }
        }

        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // セルにカーソル移動時のイベント
            // カレントセルの位置をセット
            this.lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvCsvData.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // セルにカーソル移動時のイベント
            // カレントセルの位置をセット
            this.lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvUpload.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private async void Initialize()
        {
            // アイコンセット
            this.Icon = Properties.Resources.App;

            // DebugMode情報表示
            cn.DispDbugInfo(true, this);
            // プログレスバー非表示
            pnlProgress.Visible = false;
            // Docking to Fill lets the panel cover the whole form while it is shown, even though
            // the designer places it small in a corner.
            pnlProgress.Dock = DockStyle.Fill;
            // 再表示必要判定
            m_blnWidthChanging = false;

            // 前回保存設定読み込み＆フォームサイズセット
            clsUploadAcceptConnectSetting.LoadFromXmlFile();
            this.txtUploadFile.Text = clsUploadAcceptConnectSetting.Instance.UploadFile;
            // Shifts the form by half the size difference so it stays centred. For example, a
            // current width of 914 and a saved width of 1000 move X by (914 - 1000) / 2 = -43
            // using integer division.
            this.Location = new System.Drawing.Point(this.Location.X + (this.Size.Width - clsUploadAcceptConnectSetting.Instance.FormSize.Width) / 2, this.Location.Y + (this.Size.Height - clsUploadAcceptConnectSetting.Instance.FormSize.Height) / 2);
            this.Size = clsUploadAcceptConnectSetting.Instance.FormSize;

            // 列クラスのプロパティの取得
            AcceptConnectInfo cl = new AcceptConnectInfo();
            // One entry per AcceptConnectInfo property. Each entry's index is the dictionary count
            // before the Add, so entries get 0, 1, 2 in the order GetProperties returns them. A
            // property name missing from cn.dicUploadAcceptConnect throws here.
            this.m_dcClm = new Dictionary<string, ItemProperty>();
            foreach (var pi in cl.GetType().GetProperties())
            {
                m_dcClm.Add(pi.Name, new ItemProperty(pi.Name, this.m_dcClm.Count, cn.dicUploadAcceptConnect[pi.Name]));
            }

            // パターン情報の読込
            tools.SetPatternColumn(this.m_dtPtn);
            // Fills the table whose columns were just defined. It is passed by ref, so the callee
            // may replace the instance.
            tools.LoadXMLToDataTable(ref this.m_dtPtn, PATTERN_FILE);

            // 取込可能判定＆取込ボタンセット可能判定
            ImportButtonSetEnable();
            // 初期化
            tools.InitData(this.m_dcClm, this.m_dtPtn);
            // Starts with the Auto filter; the dialog or a drop changes it later.
            m_intFilterIndex = tools.FilterIndex.Auto;
            // ラベル非表示
            this.lblPosCSV.Text = string.Empty;
            this.lblPosUpload.Text = string.Empty;
            // コンフィグ画面生成
            // 項目配列は一時配列を作成して渡す
            m_Cnf = new frmConfig(this.m_dcClm.Values.ToList(), this.m_dtPtn, string.Empty, false, false);
            // The window gets a new list of items but the same m_dtPtn instance. Each save there
            // calls SaveConfig here, which writes the table and redraws.
            m_Cnf.SaveConfig += () => this.SaveConfig();
        }

        /// <summary>
        /// アップロード処理
        /// </summary>
        private async void ExecUpload()
        {
            // アップロード表示列が無いと異常終了
            try
            {
                // アップロード表示行が無い場合アップロードしない
                if (this.dgvUpload.Rows.Count == 0)
                {
                    // With no lower rows the progress panel is never shown and nothing is sent.
                    CustomMessageBox.Show(this, "アップロードデータがありません。", "アップロード処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // プログレスバー表示
                this.pnlProgress.Visible = true;
                // Json準備
                AcceptConnect ac = new AcceptConnect();
                List<AcceptConnectInfo> aci = new List<AcceptConnectInfo>();
                // For each row, every property whose name matches a lower grid column gets that
                // cell's text. Properties with no matching column stay null in the JSON.
                AcceptConnectInfo item = new AcceptConnectInfo();
                foreach (DataGridViewRow dgRow in dgvUpload.Rows)
                {
                    item = new AcceptConnectInfo();
                    foreach (var pi in item.GetType().GetProperties())
                    {
                        if (dgvUpload.Columns.Contains(pi.Name))
                        {
                            pi.SetValue(item, dgRow.Cells[pi.Name].Value.ToString());
                        }
                    }
                    aci.Add(item);
                }
                ac.response_type = "json";
                ac.accept_info = aci.ToArray();
                // アクセストークン取得
                if (!await cn.GetAccessToken())
                {
                    // アクセストークン取得に失敗
                    using (frmInfoDlg dlg = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        // Returning inside the using still disposes the dialog and runs the
                        // finally block, which hides the progress panel.
                        dlg.ShowDialog(this);
                        return;
                    }
                }
                // A fresh access token is fetched before each upload. The whole payload goes as
                // one string; for example, two rows give
                // {"response_type":"json","accept_info":[{...},{...}]}.
                if (!await cn.UploadAcceptConnect(JsonConvert.SerializeObject(ac)))
                {
                    // アップロードに失敗
                    using (frmInfoDlg dlg = new frmInfoDlg("アップロード出来ませんでした。", "アップロード失敗", cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlg.ShowDialog(this);
                        return;
                    }
                }
                // アップロード成功
                using (frmInfoDlg dlg = new frmInfoDlg("アップロード成功しました。", "アップロード成功", cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    dlg.ShowDialog(this);
                }
                // After a successful upload the grids are emptied and the button disabled, so the
                // same data is not resent unless it is imported again.
                gridClear();
                this.btnUpload.Enabled = false;
            }
            catch (Exception e)
            {
                // Any exception, including from the awaited connection calls, ends up here as a
                // message box; the finally block still hides the panel.
                CustomMessageBox.Show(this, "アップロード出来ませんでした。" + Environment.NewLine + e.Message, "例外エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //   プログレスバー非表示
                this.pnlProgress.Visible = false;
            }
        }

        /// <summary>
        /// 取込データを表示
        /// </summary>
        /// <param name="blnLoading">取込中 true 有のみ</param>
        /// <returns>正常 true</returns>
        private bool DispData(bool blnLoading)
        {
            // Rebuilds both grids from m_results using only the shared pattern rows (empty
            // PatternName) and returns the final enabled state of the upload button. blnLoading is
            // true after a fresh read; SaveConfig passes false, so it stays silent when nothing
            // has been imported yet.
            Cursor.Current = Cursors.WaitCursor;
            dgvCsvData.SuspendLayout();
            dgvUpload.SuspendLayout();
            btnUpload.Enabled = false;
            try
            {
                // 一旦リセット
                gridClear();
                // Taken from the UseHeader of the shared pattern rows. If several rows set it, the
                // last non-null value wins, and only 1 means the first CSV row is a header.
                bool blnHeaderSkip = false;

                // 共通のUseHeader。
                foreach(DataRow rw in m_dtPtn.Select("PatternName = ''"))
				{
                    if(rw["UseHeader"] != DBNull.Value)
					{
                        int intUseHeader = rw.Field<int>("UseHeader");
                        blnHeaderSkip = intUseHeader.Equals(1);
                    }
                }

                // 取込全行0チェック
                if (this.m_results == null || this.m_results.Count - (blnHeaderSkip ? 1 : 0) <= 0)
                {
                    // For example, with one row in m_results and header skipping on, 1 - 1 = 0, so
                    // nothing is shown. The message is suppressed only when called from SaveConfig
                    // before any file has been read.
                    if (blnLoading || this.m_results != null) tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    
                    return false;
                }
                // CSV列数の取得(最大値取り出し)
                int intMaxCsvLength = 0;
                // The widest row sets the column count. For example, rows of 3 and 5 fields give 5
                // columns, and the shorter row's last two cells stay empty.
                foreach (List<string> items in this.m_results)
                {
                    if (intMaxCsvLength < items.Count)
                    {
                        intMaxCsvLength = items.Count;
                    }
                }
                // 選択列グリッド作成
                DataGridViewColumn[] dgvClmSelect = new DataGridViewColumn[intMaxCsvLength];
                for (int icnt = 0; icnt < dgvClmSelect.Length; icnt++)
                {
                    dgvClmSelect[icnt] = new DataGridViewTextBoxColumn();
                    // Upper columns are named "0", "1", … so their index matches the CSV field
                    // index. Headers come from the header row, or from 1-based numbers when there
                    // is no header row.
                    dgvClmSelect[icnt].Name = icnt.ToString();
                    dgvClmSelect[icnt].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (blnHeaderSkip)
                    {
                        dgvClmSelect[icnt].HeaderText = this.m_results[0].Count > icnt ? this.m_results[0][icnt] : string.Empty;
                    }
                    else
                    {
                        dgvClmSelect[icnt].HeaderText = (icnt + 1).ToString();
                    }
                }
                // 汎用変数
                string[] arrSel;
                // 選択列へのデータ追加
                dgvCsvData.Columns.AddRange(dgvClmSelect);		// 列追加
                // Sized for every non-header row. Blank rows are skipped below, so the array is
                // trimmed afterwards to the count actually filled.
                DataGridViewRow[] rwSelect = new DataGridViewRow[this.m_results.Count - (blnHeaderSkip ? 1 : 0)];
                int itc = 0;
                bool blnHeaderline = blnHeaderSkip;
                bool blnSpaceLine;
                // 選択列は加工は行わなず表示
                foreach (List<string> items in this.m_results)
                {
                    if (blnHeaderline)
                    {
                        blnHeaderline = false;
                        continue;
                    }
                    // ブランクチェック
                    blnSpaceLine = true;
                    foreach (string strString in items)
                    {
                        // A row is blank only if every field is empty after Trim. Both passes skip
                        // the same rows, so upper and lower grids keep the same row order, which
                        // the double-click jumps depend on.
                        if (!strString.Trim().Equals(string.Empty))
                        {
                            blnSpaceLine = false;
                            break;
                        }
                    }
                    if (blnSpaceLine) continue;
                    DataGridViewRow dgvRowSelect = new DataGridViewRow();
                    dgvRowSelect.CreateCells(this.dgvCsvData);
                    arrSel = items.ToArray();
                    dgvRowSelect.SetValues(arrSel);
                    rwSelect[itc++] = dgvRowSelect;
                }
                // Reached when every data row was blank.
                if (itc == 0)
                {
                    tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }
                // 使用行土台確定
                if (rwSelect.Length > itc)
                {
                    Array.Resize(ref rwSelect, itc);
                }
                // 表示
                dgvCsvData.Rows.AddRange(rwSelect);			// 行追加

                // アップロード列へのデータ変換
                this.m_lsIdx = new List<int>();
                List<int> ydmList = new List<int>();
                List<int> numList = new List<int>();
                // ０埋め対象
                Dictionary<int, int> zeroMap = new Dictionary<int, int>();
                // デフォルト値
                Dictionary<int, string> defMap = new Dictionary<int, string>();
                // 取り込まない、デフォルト値無(未設定含)列のカウント
                int intUnImp = 0;
                // 汎用変数
                string[] arrUpl;
                // アップロード列グリッド作成
                ItemProperty item;
                // One lower column per m_dcClm item, in the same order. m_lsIdx gets one entry per
                // matching shared pattern row, so lower columns, m_lsIdx slots and the icnt keys
                // of defMap and zeroMap line up when each item has exactly one such row.
                DataGridViewColumn[] dgvClmUpload = new DataGridViewColumn[this.m_dcClm.Count];
                List<ItemProperty> lsItem = this.m_dcClm.Values.ToList();
                for (int icnt = 0; icnt < dgvClmUpload.Length; icnt++)
                {
                    item = lsItem[icnt];
                    dgvClmUpload[icnt] = new DataGridViewTextBoxColumn();
                    dgvClmUpload[icnt].Name = item.ItemId;
                    dgvClmUpload[icnt].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvClmUpload[icnt].HeaderText = item.ItemName;

                    foreach (DataRow rw in m_dtPtn.Select("PatternName = '' And ItemId = '" + dgvClmUpload[icnt].Name + "'"))
                    {
                        DataGridViewTriState blnHeader = DataGridViewTriState.False;
                        // A negative CsvColumnIdx means the item is not taken from the CSV. With a
                        // non-empty DefVal the default fills the column; otherwise the column
                        // shrinks to its minimum width and counts toward intUnImp.
                        if (rw.Field<int>("CsvColumnIdx") < 0)
                        {
                            // 取込失敗時列は非表示
                            string column = rw.Field<string>("DefVal");
                            if (!(column.Equals(string.Empty)))
                            {
                                defMap.Add(icnt, column);
                                if (rw["Width"] != System.DBNull.Value)
                                {
                                    dgvClmUpload[icnt].Width = rw.Field<int>("Width");
                                    blnHeader = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                dgvClmUpload[icnt].Width = dgvClmUpload[icnt].MinimumWidth;    // Windows は 0 を最小幅にする。Mono は例外
                                intUnImp++;
                            }
                        }
                        else
                        {
                            if (rw["Width"] != System.DBNull.Value)
                            {
                                dgvClmUpload[icnt].Width = rw.Field<int>("Width");
                                blnHeader = DataGridViewTriState.True;
                            }
                        }
                        // Negative entries are kept, so unmapped items still occupy a slot and
                        // their position stays aligned with the lower columns.
                        this.m_lsIdx.Add(rw.Field<int>("CsvColumnIdx"));
                        if (JudgYMD(dgvClmUpload[icnt].Name))
                        {
                            ydmList.Add(rw.Field<int>("CsvColumnIdx"));
                        }
                        if (JudgNumeric(dgvClmUpload[icnt].Name))
                        {
                            numList.Add(rw.Field<int>("CsvColumnIdx"));
                        }
                        // Packs CSV column and pad length into one int. For example, column 3 with
                        // ZeroPadLen 8 is stored as 308 and decoded later with / 100 and % 100,
                        // which only round-trips for lengths below 100.
                        if (rw.Field<int>("CsvColumnIdx") >= 0 && rw["ZeroPadLen"] != DBNull.Value && rw.Field<int>("ZeroPadLen") > 0)
                        {
                            // ０埋め(ZeroPadLen) * 100 + csv列
                            zeroMap.Add(icnt, rw.Field<int>("CsvColumnIdx") * 100 + rw.Field<int>("ZeroPadLen"));
                        }
                        // ヘッダーを折り返し表示する
                        dgvClmUpload[icnt].HeaderCell.Style.WrapMode = blnHeader;
                    }
                }
                // 列変更設定
                this.m_blnWidthChanging = true;
                // The flag is raised around AddRange so the width events raised by adding columns
                // do not write widths back to the pattern file.
                dgvUpload.Columns.AddRange(dgvClmUpload);		// 列追加
                this.m_blnWidthChanging = false;
                // Disabled only when every item is unmapped and has no default. The finally block
                // recomputes this through UploadButtonSetEnable.
                this.btnUpload.Enabled = !(intUnImp == this.m_dcClm.Count);

                // データ取込開始
                DataGridViewRow[] rwUpload = new DataGridViewRow[rwSelect.Length];
                // The second pass repeats the header and blank-row skipping of the first, so it
                // fills exactly as many rows as rwSelect holds.
                itc = 0;
                blnHeaderline = blnHeaderSkip;
                foreach (List<string> items in this.m_results)
                {
                    if (blnHeaderline)
                    {
                        blnHeaderline = false;
                        continue;
                    }
                    // ブランクチェック
                    blnSpaceLine = true;
                    foreach (string strString in items)
                    {
                        if (!strString.Trim().Equals(string.Empty))
                        {
                            blnSpaceLine = false;
                            break;
                        }
                    }
                    if (blnSpaceLine) continue;
                    // One empty string per m_lsIdx slot; any slot not set below is sent as empty
                    // text.
                    arrUpl = new string[m_lsIdx.Count].Select(p => p = string.Empty).ToArray();
                    int i = 0;
                    foreach (int c in this.m_lsIdx)
                    {
                        bool blnSet = false;
                        if (c >= 0)
                        {
                            blnSet = true;
                        }
                        else
                        {
                            // 取込失敗時(default指定時)、
                            if (defMap.ContainsKey(i))
                            {
                                blnSet = true;
                            }
                        }
                        // A negative c always passes the length test, so default-backed slots are
                        // filled. A mapped column beyond a short row's length stays empty; for
                        // example, c = 4 on a 3-field row gives "".
                        if (blnSet && c < items.Count)
                        {
                            // Branches are tried in order: date normalising, number parsing, zero
                            // padding, then default value or raw text.
                            if (c >= 0 && ydmList.Contains(c))
                            {
                                // 和暦など除外する或いは変換予定の日付はNormalizeDateString関数で正規化
                                arrUpl[i] = tools.NormalizeDateString(items[c]);
                            }
                            else if (c >= 0 && numList.Contains(c))
                            {
                                // 桁区切り文字を除外した数値に変換
                                decimal decOut;
                                // decimal.TryParse uses the current culture and allows group
                                // separators. For example, "1,200" becomes "1200" under a
                                // comma-grouping culture, and text that fails to parse is kept
                                // unchanged.
                                if (decimal.TryParse(items[c], out decOut))
                                {
                                    // 解析成功ならフォーマットした文字列に変換
                                    arrUpl[i] = decOut.ToString();
                                }
                                else
                                {
                                    // 解析失敗ならそのまま文字列設定
                                    arrUpl[i] = items[c];
                                }
                            }
                            // 数値の０埋め
                            else if (zeroMap.ContainsKey(i))
                            {
                                // Decodes the packed value. For example, 308 gives field 3 and
                                // length 8, so "12" becomes "00000012"; a field that is empty
                                // after Trim stays empty and is not padded.
                                int intCsv = zeroMap[i] / 100;
                                int intLen = zeroMap[i] % 100;
                                string strConv = items[intCsv].Trim();
                                if (!strConv.Equals(string.Empty))
                                {
                                    // ０埋め
                                    strConv = strConv.PadLeft(intLen, '0');
                                }
                                arrUpl[i] = strConv;
                            }
                            else
                            {
                                // defMap entries exist only for unmapped items, so this gives the
                                // configured default, and mapped slots get the raw field.
                                if (defMap.ContainsKey(i))
                                {
                                    arrUpl[i] = defMap[i];
                                }
                                else
                                {
                                    arrUpl[i] = items[c];
                                }
                            }
                        }
                        i++;
                    }
                    DataGridViewRow dgvRowUpload = new DataGridViewRow();
                    dgvRowUpload.CreateCells(this.dgvUpload);
                    dgvRowUpload.SetValues(arrUpl);
                    rwUpload[itc++] = dgvRowUpload;
                }
                // The row count equals the filled count from the first pass, so no element is
                // null.
                dgvUpload.Rows.AddRange(rwUpload);				// 行追加
                if (intUnImp == this.m_dcClm.Count)
                {
                    // Only a warning: the grids stay filled, but the upload button remains
                    // disabled.
                    tools.SetErrMsg("取込列がありません。", "取込エラー", string.Empty, this);
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns, so layout, cursor and the
                // upload button state are always restored.
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();
                UploadButtonSetEnable();
                Cursor.Current = Cursors.Default;
            }
            return btnUpload.Enabled;
        }

        /// <summary>
        /// グリッドリセット
        /// </summary>
        private void gridClear()
        {
            dgvCsvData.Columns.Clear();
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();
            this.lblPosCSV.Text = string.Empty;
            // Position labels are emptied because they refer to cells that no longer exist.
            this.lblPosUpload.Text = string.Empty;
        }

        /// <summary>
        /// 機能グリッド列情報の保存
        /// </summary>
        private void saveGridColumnsWidth()
        {
            bool isChange = false;
            foreach (DataGridViewColumn col in this.dgvUpload.Columns)
            {
                foreach (DataRow rw in m_dtPtn.Select("PatternName = '' And ItemId = '" + col.Name + "'"))
                {
                    // Only mapped or default-backed columns store their width. Columns shrunk to
                    // minimum keep whatever width the pattern row already had.
                    if (rw.Field<int>("CsvColumnIdx") >= 0 || !(rw.Field<string>("DefVal").Equals(string.Empty)))
                    {
                        // 取込出来ているか初期値がセットされている列だけ保存
                        rw["Width"] = col.Width;
                        isChange = true;
                    }
                }
            }
            // The file is written only if some row changed. A write error is reported in a message
            // box and not thrown to the width-change handler.
            if (isChange == true)
            {
                try
                {
                    tools.SaveDataTableToXML(this.m_dtPtn, PATTERN_FILE);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ表示
        /// </summary>
        private void DisplayFileSelectDialog()
        {
            // パラメータの取得
            this.txtUploadFile.Text = this.txtUploadFile.Text.Trim();
            // ファイルダイアログを作成
            OpenFileDialog dlg = new OpenFileDialog();
            // 初期値を指定
            dlg.FileName = string.Empty;
            dlg.InitialDirectory = string.Empty;
            // If the text box holds a path, the dialog opens in that folder with the file name
            // preselected.
            int intDefFilter = (int)m_intFilterIndex;
            // ファイルダイアログ表示
            if (!this.txtUploadFile.Text.Equals(string.Empty))
            {
                dlg.InitialDirectory = Path.GetDirectoryName(this.txtUploadFile.Text);
                dlg.FileName = Path.GetFileName(this.txtUploadFile.Text);
                dlg.FilterIndex = intDefFilter;
            }
            // The chosen entry's 1-based position is converted back into tools.FilterIndex after
            // OK, so the order of these entries must match the enum values.
            dlg.Filter = "CSVファイル[Unicode](*.csv)|*.csv|CSVファイル[Shitf-JIS](*.csv)|*.csv|CSVファイル[UTF-8](*.csv)|*.csv|CSVファイル[自動判定](*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = intDefFilter;
            dlg.Title = "アップロードファイルを選択してください";

            // カレントディレクトリ(ファイル選択ダイアログを開く前にカレントディレクトリを戻す)
            dlg.RestoreDirectory = true;
            // 存在しないファイルの名前が指定された場合の警告を表示
            dlg.CheckFileExists = true;
            // 存在しないパスが指定されたとき警告を表示
            dlg.CheckPathExists = true;

            // ダイアログを表示し戻り値が[OK]の場合 開く
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // 選択されたファイルのパスを表示する 
                this.txtUploadFile.Text = dlg.FileName;
                m_intFilterIndex = (tools.FilterIndex)System.Enum.ToObject(typeof(tools.FilterIndex), dlg.FilterIndex);
                // 取込可能判定＆取込ボタンセット可能判定
                ImportButtonSetEnable();
                // 取込実行
                LoadData(false);
            }
        }

        /// <summary>
        /// ファイルからの取込
        /// </summary>
        private int LoadData(bool blnLock)
        {
            // 指定された取込ファイルが存在するか判定
            string strFile = this.txtUploadFile.Text;
            // Returns 0 on success or when the path is empty, -1 if the file is missing, -2 if it
            // is not .csv, -3 if reading fails, -4 if nothing could be shown. Callers here ignore
            // the result.
            string strFileType = string.Empty;
            if (strFile.Equals(string.Empty))
            {
                return 0;
            }
            if (!File.Exists(strFile))
            {
                tools.SetErrMsg("ファイルが存在しません。", "取込ファイルエラー", strFile, this);
                return -1;
            }
            // csv判定
            if (!strFile.ToLower().EndsWith(".csv"))
            {
                tools.SetErrMsg("CSVファイルを指定してください。", "取込ファイルエラー", strFile, this);
                return -2;
            }
            // 指定ファイルか自動かの判定により一括或いは都度取込
            bool blnRes = false;
            if (blnLock)
            {
                // With blnLock the form's m_fs is also passed by ref to tools.GetData; otherwise
                // the overload without it is used.
                blnRes = tools.GetData(ref this.m_results, strFile, m_intFilterIndex, this.m_dcClm, ref strFileType, ref this.m_fs);
            }
            else
            {
                blnRes = tools.GetData(ref this.m_results, strFile, m_intFilterIndex, this.m_dcClm, ref strFileType);
            }
            if (!blnRes)
            {
                tools.SetErrMsg("ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strFileType, this);
                return -3;
            }

            // 表示処理
            if (!this.DispData(true))
            {
                return -4;
            }
            return 0;
        }

        /// <summary>
        /// 日付形式判定
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        private bool JudgYMD(string strId)
        {
            return false;
        }
        /// <summary>
        /// 数値判定
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        private bool JudgNumeric(string strId)
        {
            return false;
        }


        /// <summary>
        /// 設定情報保存
        /// </summary>
        public void SaveConfig()
        {
            // 設定画面で落ちても自分で保存
            try
            {
                // A failed save is reported but does not stop the buttons being rechecked and the
                // grids redrawn.
                tools.SaveDataTableToXML(this.m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message, "列設定の保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 取込可能判定＆取込ボタンセット可能判定
            ImportButtonSetEnable();
            // アップロードボタンは上段列が取込対象の場合使用可とする
            UploadButtonSetEnable();

            // 表示処理
            DispData(false);
        }

        /// <summary>
        /// パターンパス
        /// </summary>
        /// <returns></returns>
        public static string GetPatternFullPath()
        {
            // The full path combines the settings directory with the pattern file name.
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }

        /// <summary>
        /// フォーム内 再帰的に全コントロール取得
        /// </summary>
        public Control[] GetAllControls(Control top)
        {
            // Collects depth-first, each control before its descendants. For example, this form
            // would give pnlProgress, tableLayoutPanel1, imProgress, and then the next top-level
            // control.
            System.Collections.ArrayList list =
                new System.Collections.ArrayList();

            // fromがメニュー以外のコントロールを持っていれば
            foreach (Control c in top.Controls)
            {
                //コントロールをリストに追加
                list.Add(c);

                //コントロールが持っている子コントロールも一緒に追加
                list.AddRange(GetAllControls(c));
            }

            //配列にして返す
            return (Control[])list.ToArray(typeof(Control));
        }

        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 上段からトンボ
            int intPos = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);
            // Finds the first lower column mapped to the clicked CSV column and selects it on the
            // same row. This works because both grids skip the same header and blank rows.
            if (intPos >= 0 && intPos <= dgvUpload.ColumnCount)
			{
                dgvUpload.CurrentCell = dgvUpload[intPos, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 下段からトンボ
            int intPos = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];
            // m_lsIdx is indexed by lower column position. An unmapped column (negative index) or
            // one beyond the upper grid's width does not move the selection.
            if (intPos >= 0 && intPos < dgvCsvData.ColumnCount)
            {
                dgvCsvData.CurrentCell = dgvCsvData[intPos, dgvUpload.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// 取込ボタンセット可能判定
        /// </summary>
        private void ImportButtonSetEnable()
		{
            // Import needs at least one pattern row and a non-empty path. The path is not trimmed
            // here, so a box holding only spaces still enables it.
            btnImport.Enabled = !(m_dtPtn.Rows.Count.Equals(0)) && !(this.txtUploadFile.Text.Equals(string.Empty));
        }

        /// <summary>
        /// アップロードボタンセット可能判定
        /// </summary>
        private void UploadButtonSetEnable()
		{
            bool blnSet = false;
            // 1行以上は必ず存在
            foreach (DataRow rw in m_dtPtn.Select("PatternName = ''"))
            {
                if(rw.Field<int>("CsvColumnIdx") >= 0)
				{
                    blnSet = true;
                    break;
                }
            }
            // Upload needs at least one shared pattern row mapped to a CSV column and at least one
            // row in the lower grid.
            btnUpload.Enabled = blnSet && dgvUpload.RowCount != 0;
        }

		private void txtUploadFile_Leave(object sender, EventArgs e)
		{
			// 取込可能判定＆取込ボタンセット可能判定
			ImportButtonSetEnable();
		}
	}
}
