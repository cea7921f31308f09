/*
 * Loads a CSV file, shows its raw rows in the upper grid and a mapped copy in the lower grid, then
 * sends the lower grid's rows as JSON through clsConnect. Load builds the available columns
 * (m_dcClm) and the pattern table (m_dtPtn), whose rows with an empty PatternName hold the active
 * mapping. LoadData parses the file into m_results through tools.GetData and then calls DispData.
 * DispData rebuilds both grids and m_lsIdx, which maps each upload column to a CSV column.
 * btnUpload_Click reads only the lower grid, so a file must be loaded and displayed before
 * anything can be sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Collections;

namespace LinkClientAgent
{
    public partial class frmUploadConnectCustomer : Form
    {
        /// <summary>
        /// アップロードパターン設定ファイルパス
        /// </summary>
        private const string PATTERN_FILE = "UpPattern_ConnectCustomer.config";
        #region フィールド

        /// <summary>
        /// Keyed by item id; the order of Values becomes the column order of the upload grid, which
        /// btnUpload_Click relies on when it reads cells 0 and 1.
        /// </summary>
        Dictionary<string, ItemProperty> m_dcClm = new Dictionary<string, ItemProperty>();	// 利用可能なカラム、アップロードインターフェース毎に初期化（内容は同じだが・・・）
        /// <summary>
        /// Active settings are the rows whose PatternName is empty; DispData and the width saver
        /// read CsvColumnIdx, DefVal, Width, ZeroPadLen, UseHeader and ItemId from them.
        /// </summary>
        DataTable m_dtPtn = new DataTable("Ptn");		// アップロードパターンテーブル、アップロードインターフェース毎に初期化（内容は同じだが・・・）
        /// <summary>
        /// Stays null until a file is read; each inner list is one CSV line, and lines may differ
        /// in length.
        /// </summary>
        List<List<string>> m_results;           //抽出したデータリスト
        /// <summary>
        /// One entry per upload column, holding the CSV column it reads, or a negative value when
        /// it is not read from the CSV; rebuilt by DispData and used by both double-click jumps.
        /// </summary>
        List<int> m_lsIdx = new List<int>();            //CSV列番号
        clsConnect cn;                              //アップロード共通部品
        /// <summary>
        /// While true, dgvUpload_ColumnWidthChanged does nothing, so widths set by code are not
        /// written back to the pattern file.
        /// </summary>
        bool m_blnWidthChanging;                    //標準列幅設定のための列幅変更中フラグ
        /// <summary>
        /// Passed to tools.GetData when reading, and used as the file dialog's selected filter.
        /// </summary>
        tools.FilterIndex m_intFilterIndex = tools.FilterIndex.Auto;    //選択ファイルフィルタ情報
        /// <summary>
        /// Created in Load and disposed in FormClosed; it stays alive in between, so the config
        /// button only shows it again.
        /// </summary>
        frmConfig m_Cnf = null;						// 設定フォーム

        #endregion
        /// <summary>
        /// Exposes the clsConnect instance given to the constructor.
        /// </summary>
        public clsConnect Connect { get { return cn; } }

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clsCn">アップロード共通部品</param>
        public frmUploadConnectCustomer(clsConnect clsCn)
        {
            // Creates the controls; Load later depends on them and on cn.
            InitializeComponent();

            // Must be set before the form loads, because Load calls cn.DispDbugInfo and reads
            // cn.OutFileName.
            cn = clsCn;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// インポート品目設定画面 Onloadイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUploadConnectCustomer_Load(object sender, EventArgs e)
        {
            //フォームにアプリケーションのアイコンをセットする
            this.Icon = Properties.Resources.App;

            //デバッグ情報の表示
            cn.DispDbugInfo(true, this);

            //プログレスを非表示
            pnlProgress.Visible = false;

            // Filling the form lets the visible panel sit over the whole window during an upload.
            pnlProgress.Dock = DockStyle.Fill;

            //XMLから設定値を読み込む
            clsUploadConnectCustomerSetting.LoadFromXmlFile();

            //アップロードファイルの初期値取得
            txtUploadFile.Text = clsUploadConnectCustomerSetting.Instance.UploadFile;

            //標準列幅設定のための列幅変更を不許可
            m_blnWidthChanging = false;

            //フォームの位置を中央に
            int intLeft = (this.Width - clsUploadConnectCustomerSetting.Instance.FormSize.Width) / 2;
            // Keeps the centre point fixed when the saved size is applied: for Width 930 and a
            // saved width of 1130, intLeft is -100, so the form moves 100 pixels left as it grows
            // 200.
            int intTop = (this.Height - clsUploadConnectCustomerSetting.Instance.FormSize.Height) / 2;
            // Restores the size saved in FormClosed.
            this.Size = clsUploadConnectCustomerSetting.Instance.FormSize;
            // Shifts the form by half the size difference computed above.
            this.Location = new Point(this.Location.X + intLeft, this.Location.Y + intTop);

            //アップロード可能カラム初期化
            m_dcClm = new Dictionary<string, ItemProperty>();
            // These two items are the only upload columns, and their order here fixes their
            // positions in the upload grid.
            tools.AddDefaultSettingRecord(m_dcClm, "pf_customer_id", "取引先ID", -1, "");
            tools.AddDefaultSettingRecord(m_dcClm, "customer_cd", "取引先コード", 0, "");

            //アップロードパターン初期化
            tools.SetPatternColumn(m_dtPtn);
            // Overwrites the default pattern with the saved file; ImportButtonSetEnable then
            // checks whether any pattern rows exist.
            tools.LoadXMLToDataTable(ref m_dtPtn, PATTERN_FILE);
            ImportButtonSetEnable();

            //CSV-アップロード間データ入れ替え情報の初期化
            tools.InitData(m_dcClm, m_dtPtn);

            //ファイル選択ダイヤログのコンボ位置初期化
            m_intFilterIndex = tools.FilterIndex.Auto;

            // The labels stay blank until a grid cell is entered.
            lblPosCSV.Text = string.Empty; //セル位置非表示
            lblPosUpload.Text = string.Empty; //セル位置非表示

            //設定画面生成
            m_Cnf = new frmConfig(m_dcClm.Values.ToList(), m_dtPtn, string.Empty, false, false);
            // When the settings form saves, this form writes the pattern file and redisplays both
            // grids with the new mapping.
            m_Cnf.SaveConfig += () => { this.SaveConfig(); };

            //物品リストからのリダイレクト
            if (!cn.OutFileName.Equals(string.Empty))
            {
                // A file name handed over through cn is loaded at once instead of waiting for the
                // user.
                txtUploadFile.Text = cn.OutFileName;
                LoadData();
                // Cleared after use so the same hand-over is not loaded again the next time the
                // form opens.
                cn.OutFileName = string.Empty;
            }
        }

        /// <summary>
        /// 送信ボタン押下Function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnUpload_Click(object sender, EventArgs e)
        {
            // The finally block hides the progress panel on every exit, including the early
            // returns after a failure dialog.
            try
            {
                // Checked before the panel is shown, so an empty grid produces only a message.
                if (dgvUpload.Rows.Count == 0)
                {
                    // Shown as a message box, not as the detailed info dialog used for server
                    // failures.
                    CustomMessageBox.Show(this,
                                "アップロードデータがありません。",
                                "アップロード処理",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                //アップロード中表示にする
                pnlProgress.Visible = true;

                //json形成
                var dt = new DataTable("Customer");
                // Column names here become the JSON property names sent to the server.
                dt.Columns.Add("pf_customer_id");
                dt.Columns.Add("customer_cd");

                foreach (DataGridViewRow row in dgvUpload.Rows)
                {
                    // Cells 0 and 1 match pf_customer_id and customer_cd because the upload grid
                    // follows the m_dcClm order; DispData fills every cell with a string, empty
                    // when not mapped.
                    dt.Rows.Add(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString());
                }

                // A DataTable serializes as a JSON array with one object per row, each keyed by
                // the column names.
                var _JsonCustomers = JsonConvert.SerializeObject(dt);

                Dictionary<string, string> jsonPostParameter = new Dictionary<string, string>();
                jsonPostParameter.Add("response_type", "json");
                jsonPostParameter.Add("customer_info", "@@REP@@");
                // The placeholder is serialized as a quoted string and then swapped for the raw
                // array text, so customer_info ends up as a JSON array rather than an escaped
                // string, e.g. {"response_type":"json","customer_info":[{...}]}.
                string strJson = JsonConvert.SerializeObject(jsonPostParameter).Replace("\"@@REP@@\"", _JsonCustomers);

                //アクセストークン取得
                if (!await cn.GetAccessToken())
                {
                    // Returning inside using disposes the dialog, and the outer finally still
                    // hides the progress panel.
                    using (var dlgInfo = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗",
                                                        cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        // Shows the response details kept in cn.ResDetail so the cause can be
                        // read.
                        dlgInfo.ShowDialog(this);
                        return;
                    }
                }

                //アップロード
                if (!await cn.UploadConnectCustomer(strJson))
                {
                    // Same failure pattern as the token step, but after the token was obtained.
                    using (var dlgInfo = new frmInfoDlg("アップロード出来ませんでした。", "アップロード失敗",
                                                        cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
                    {
                        dlgInfo.ShowDialog(this);
                        return;
                    }
                }

                //送信完了ダイアログ
                using (var dlgInfo = new frmInfoDlg("アップロード成功しました。", "アップロード成功",
                                                    cn.ResDetail, MessageBoxIcon.Information, cn.Debug, this))
                {
                    // Modal, so the grids are cleared only after the user closes the dialog.
                    dlgInfo.ShowDialog(this);
                }

                // Clearing the grids after success keeps the same rows from being sent twice;
                // m_results is kept, so Import can show them again.
                gridClear();

                //アップロードボタン不活性に
                btnUpload.Enabled = false;
            }
            finally
            {
                //アップロード中非表示にする
                pnlProgress.Visible = false;
            }
        }



        /// <summary>
        /// ドラッグ―エンター、ドロップ―エンター イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Drag(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other dragged data shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        //-------------------------------------------------------------
        //設定 ボタンクリック
        //-------------------------------------------------------------
        private void btnConfig_Click(object sender, EventArgs e)
        {
            //設定画面Show
            if (m_Cnf.Visible == false) m_Cnf.Show(this);
        }

        /// <summary>
        /// 列設定の保存
        /// </summary>
        public void SaveConfig()
        {
            // A failed save is reported but does not stop the button states and grids from being
            // refreshed below.
            try
            {
                // Writes the whole pattern table, not only the active rows.
                tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "列設定の保存に失敗しました。" + Environment.NewLine + ex.Message
                                , "列設定の保存失敗"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error);
            }
            // The pattern may have been emptied or changed, so both button states are recomputed.
            ImportButtonSetEnable();
            UploadButtonSetEnable();
            // Passing false means no error is shown when no file has been loaded yet.
            DispData(false);
        }

        /// <summary>
        /// 終了ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, which refuses to close while an upload is in progress.
            this.Close();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// CSVデータとアップロードデータの表示
        /// </summary>
        /// <param name="blnLoading">ファイルの読込時の表示時はエラーのみ</param>
        /// <returns>送信ボタンの活性</returns>
        private bool DispData(bool blnLoading)
        {
            // Rebuilding both grids can take a while for large files.
            Cursor.Current = Cursors.WaitCursor;
            // Layout is suspended during the bulk column and row adds and resumed in finally.
            dgvCsvData.SuspendLayout();
            dgvUpload.SuspendLayout();
            // Disabled first, so any early return leaves sending off until the finally block
            // decides again.
            btnUpload.Enabled = false;
            try
            {
                // Both grids are rebuilt from scratch each time, so old columns never mix with new
                // ones.
                gridClear();
                bool blnTitle = false;
                #region CSVデータ表示
                // If several active rows set UseHeader, the last non-null one wins; a value of 1
                // means the first CSV line is a header.
                foreach (DataRow dr in m_dtPtn.Select("PatternName = ''"))
                {
                    if (dr["UseHeader"] != DBNull.Value)
                    {
                        int i = dr.Field<int>("UseHeader");
                        blnTitle = i.Equals(1);
                    }
                }
                // With a header and one CSV line there are 0 data rows, so the method stops here.
                if (m_results == null || m_results.Count - (blnTitle ? 1 : 0) <= 0)
                {
                    // The error is skipped only when nothing has been loaded and this is not a
                    // load, such as a config save before any file was read.
                    if (blnLoading || m_results != null)
                    {
                        tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    }
                    return false;
                }

                #region Columns
                //列数の取得（文字列のリストの最大数を求める）
                int intColCnt = 0;
                // The grid is as wide as the longest line; shorter lines get empty trailing cells.
                foreach (List<string> lstRow in m_results)
                {
                    if (intColCnt < lstRow.Count)
                    {
                        intColCnt = lstRow.Count;
                    }
                }

                //DataGridViewColumn生成
                DataGridViewColumn[] dgvcCol = new DataGridViewColumn[intColCnt];
                for (int intCol = 0; intCol < dgvcCol.Length; intCol++)
                {
                    dgvcCol[intCol] = new DataGridViewTextBoxColumn();
                    dgvcCol[intCol].Name = intCol.ToString();
                    dgvcCol[intCol].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (blnTitle)
                    {
                        // Header cells past the end of the first line get empty text.
                        dgvcCol[intCol].HeaderText = m_results[0].Count > intCol ? m_results[0][intCol] : string.Empty;
                    }
                    else
                    {
                        // Without a header, columns are numbered from 1.
                        dgvcCol[intCol].HeaderText = (intCol + 1).ToString();
                    }
                }
                // Columns must exist before rows, because CreateCells copies the grid's current
                // columns.
                dgvCsvData.Columns.AddRange(dgvcCol);
                #endregion
                //データを行に格納（ストック）
                DataGridViewRow[] dgvrData = new DataGridViewRow[m_results.Count - (blnTitle ? 1 : 0)];
                int intDRCnt = 0;
                bool blnSkip = blnTitle;		// 見出し行はスキップ
                bool blnEmpty;
                foreach (List<string> lstRow in m_results)
                {
                    if (blnSkip)
                    {
                        blnSkip = false;
                        continue;
                    }
                    // 空行はスキップ
                    blnEmpty = true;
                    foreach (var item in lstRow)
                    {
                        // A line counts as blank only when every cell is empty after trimming.
                        if (!item.Trim().Equals(string.Empty))
                        {
                            blnEmpty = false;
                            break;
                        }
                    }
                    if (blnEmpty) continue;

                    DataGridViewRow dgr = new DataGridViewRow();
                    // Builds one cell per grid column, so rows shorter than intColCnt leave their
                    // extra cells empty.
                    dgr.CreateCells(dgvCsvData);

                    dgr.SetValues(lstRow.ToArray());
                    dgvrData[intDRCnt++] = dgr;
                }

                //行を表示する
                if (intDRCnt == 0)
                {
                    // Every data line was blank.
                    tools.SetErrMsg("取込行がありません。", "取込エラー", string.Empty, this);
                    return false;
                }
                // Drops the unused slots left by skipped blank lines; AddRange would fail on null
                // entries.
                if (dgvrData.Length > intDRCnt) Array.Resize(ref dgvrData, intDRCnt);
                dgvCsvData.Rows.AddRange(dgvrData);
                #endregion
                // Rebuilt on each display so positions follow the current pattern.
                m_lsIdx = new List<int>();
                #region Upload
                // CSVデータcolidx→UPcolidx に置き換え、ゼロパッド処理のためのフェッチ辞書
                Dictionary<int, int> dcZPad = new Dictionary<int, int>();
                // 規定値リストのceatidx→規定値に置き換えての辞書
                Dictionary<int, string> dcDef = new Dictionary<int, string>();
                //DataGridView作成
                dgvcCol = new DataGridViewColumn[m_dcClm.Count];
                // This list's order sets both the upload columns and the m_lsIdx positions.
                List<ItemProperty> lsPty = m_dcClm.Values.ToList();

                int intDef = 0;
                // intDef counts columns that get neither CSV data nor a default value.
                for (int intCol = 0; intCol < dgvcCol.Length; intCol++)
                {
                    dgvcCol[intCol] = new DataGridViewTextBoxColumn();
                    dgvcCol[intCol].Name = lsPty[intCol].ItemId;
                    dgvcCol[intCol].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvcCol[intCol].HeaderText = lsPty[intCol].ItemName;
                    // 取り込まない列ならそれなりの色を
                    // 03+2017.01.14 次の列への番号振りも然り
                    foreach (DataRow dr in m_dtPtn.Select("PatternName = '' And ItemId = '" + dgvcCol[intCol].Name + "'"))
                    {
                        // Header text wraps only when a width was stored for the column.
                        DataGridViewTriState dgvtsWrapMode = DataGridViewTriState.False;
                        // A negative CsvColumnIdx means the column is not read from the CSV; a
                        // non-empty DefVal then fills it with a constant.
                        if (dr.Field<int>("CsvColumnIdx") < 0)
                        {
                            string strDefVal = dr.Field<string>("DefVal");
                            if (!strDefVal.Equals(string.Empty))
                            {
                                // Keyed by upload column position so the row loop below can find
                                // the constant.
                                dcDef.Add(intCol, strDefVal);
                                // 初期値を設定することが出来る
                                if (dr["Width"] != DBNull.Value)
                                {
                                    dgvcCol[intCol].Width = dr.Field<int>("Width");
                                    dgvtsWrapMode = DataGridViewTriState.True;
                                }
                            }
                            else
                            {
                                // A column with no source shrinks to its minimum width, and intDef
                                // counts it as empty.
                                dgvcCol[intCol].Width = dgvcCol[intCol].MinimumWidth;  // Mono は最小幅未満で例外 (.NET は最小幅に丸める)
                                ++intDef; 
                            }
                        }
                        else
                        {
                            if (dr["Width"] != DBNull.Value)
                            {
                                dgvcCol[intCol].Width = dr.Field<int>("Width");
                                dgvtsWrapMode = DataGridViewTriState.True;
                            }
                        }
                        // Positions in m_lsIdx line up with the upload columns as long as each
                        // item has one active pattern row.
                        m_lsIdx.Add(dr.Field<int>("CsvColumnIdx"));
                        //これはゼロパッドのための処理
                        if (dr.Field<int>("CsvColumnIdx") >= 0
                            && dr["ZeroPadLen"] != DBNull.Value
                            && dr.Field<int>("ZeroPadLen") > 0)
                        {
                            // Packs two numbers into one: CSV column 3 with length 8 gives 308,
                            // decoded below as 308 / 100 = 3 and 308 % 100 = 8, so lengths must
                            // stay below 100.
                            dcZPad.Add(intCol, dr.Field<int>("CsvColumnIdx") * 100 + dr.Field<int>("ZeroPadLen"));
                        }
                        // Applied whether or not any width was stored, resetting wrap to False
                        // otherwise.
                        dgvcCol[intCol].HeaderCell.Style.WrapMode = dgvtsWrapMode;
                    }
                }
                // ここで列の追加
                m_blnWidthChanging = true;
                // The flag keeps the widths set above from being written back while the columns
                // are added.
                dgvUpload.Columns.AddRange(dgvcCol);
                m_blnWidthChanging = false;

                // 取込列を全部非表示になったら送信不活性
                btnUpload.Enabled = (intDef != m_dcClm.Count);

                //データを行に格納
                DataGridViewRow[] dgvrUp = new DataGridViewRow[dgvrData.Length];
                // The second pass uses the same header and blank-line rules as the first, so row n
                // in the upload grid comes from the same line as row n in the CSV grid.
                intDRCnt = 0;
                blnSkip = blnTitle;
                foreach (List<string> lstRow in m_results)
                {
                    if (blnSkip)
                    {
                        blnSkip = false;
                        continue;
                    }
                    // 空行はスキップ
                    blnEmpty = true;
                    foreach (var item in lstRow)
                    {
                        if (!item.Trim().Equals(string.Empty))
                        {
                            blnEmpty = false;
                            break;
                        }
                    }
                    if (blnEmpty) continue;
                    // Every cell starts as an empty string, so unmapped cells are never null when
                    // uploaded.
                    var lstLine = Enumerable.Repeat(string.Empty, m_lsIdx.Count).ToArray();	// Upload行生成
                    // 列のセットループ
                    int intUpClmCnt = 0;   // 送り先indexの０カウント
                    foreach (int intClm in m_lsIdx)
                    {
                        bool blnCopy = false;
                        // A column gets a value when it reads from the CSV or has a default
                        // constant.
                        if (intClm >= 0)
                        {
                            blnCopy = true;
                        }
                        else if (dcDef.ContainsKey(intUpClmCnt))
                        {
                            blnCopy = true;
                        }

                        // Default columns carry a negative index and always pass this test; a CSV
                        // column past the end of a short line stays empty.
                        if (blnCopy && intClm < lstRow.Count)
                        {
                            if (dcZPad.ContainsKey(intUpClmCnt))
                            {
                                // ゼロパッド値は最後２桁
                                int intCsvCol = dcZPad[intUpClmCnt] / 100;
                                int intFix = dcZPad[intUpClmCnt] % 100;
                                // Reads through the decoded CSV column, not through intClm, and
                                // trims before padding.
                                string strVal = lstRow[intCsvCol].Trim();
                                if (!strVal.Equals(string.Empty))
                                    strVal = strVal.PadLeft(intFix, '0');
                                lstLine[intUpClmCnt] = strVal;
                            }
                            else
                            {
                                // 規定値か、セルの値をセット（セルの順番、CSVの順番）　
                                if (dcDef.ContainsKey(intUpClmCnt))
                                {
                                    // The constant replaces any CSV value for this column.
                                    lstLine[intUpClmCnt] = dcDef[intUpClmCnt];
                                }
                                else
                                {
                                    // Copied untrimmed, unlike the zero-pad branch.
                                    lstLine[intUpClmCnt] = lstRow[intClm];
                                }
                            }
                        }
                        // Advances for every mapping entry, matched or not, so it stays equal to
                        // the upload column index.
                        intUpClmCnt++;
                    }
                    DataGridViewRow dgr = new DataGridViewRow();
                    dgr.CreateCells(dgvUpload);

                    dgr.SetValues(lstLine);
                    dgvrUp[intDRCnt++] = dgr;
                }
                // Rows are still shown when every column is empty; the error below only warns.
                dgvUpload.Rows.AddRange(dgvrUp);

                // No pattern column has a source, so every uploaded cell would be empty.
                if (intDef == m_dcClm.Count)
                {
                    // 取込列がない場合
                    tools.SetErrMsg("取込列がありません。", "取込エラー", string.Empty, this);
                }
                #endregion
            }
            finally
            {
                // Resumes the layout suspended at the start, even when an early return skipped the
                // rest.
                dgvCsvData.ResumeLayout();
                dgvUpload.ResumeLayout();

                // 03+2017.02.01 パターンクリヤ時等で、活性状態を合わせる
                UploadButtonSetEnable();
                // Restores the normal cursor after the wait cursor set at the start.
                Cursor.Current = Cursors.Default;
            }
            // Reports the state left by UploadButtonSetEnable in the finally block, which
            // overrides the earlier intDef check: sending needs at least one CSV-mapped active row
            // and a non-empty upload grid.
            return btnUpload.Enabled;
        }

        /// <summary>
        /// 画面の初期化
        /// </summary>
        private void gridClear()
        {
            //画面の初期化
            dgvCsvData.Columns.Clear();
            // Columns are cleared before rows; both grids are emptied together so their rows stay
            // paired.
            dgvCsvData.Rows.Clear();
            dgvUpload.Columns.Clear();
            dgvUpload.Rows.Clear();
            lblPosCSV.Text = string.Empty; //セル位置非表示
            // The labels would otherwise show a position in data that is no longer there.
            lblPosUpload.Text = string.Empty; //セル位置非表示
        }
        /// <summary>
        /// 終了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUploadConnectCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            //終了時のアップロードファイルをXMLに保存する
            clsUploadConnectCustomerSetting.Instance.UploadFile = this.txtUploadFile.Text;
            //フォームサイズの保存
            clsUploadConnectCustomerSetting.Instance.FormSize = this.Size;
            //XMLとして保存
            clsUploadConnectCustomerSetting.SaveToXmlFile();

            // The settings form lives for this form's whole lifetime and is released here.
            m_Cnf.Dispose();
        }
        /// <summary>
        /// アップロードグリッドのカラム幅の保存
        /// </summary>
        private void saveGridColumnsWidth()
        {
            // Set only when a width was actually copied, so nothing is written when no columns
            // qualify.
            bool blnSave = false;
            foreach (DataGridViewColumn clm in dgvUpload.Columns)
            {
                // Matches the pattern rows through the column Name, which DispData set to the
                // ItemId.
                foreach (DataRow dr in m_dtPtn.Select("PatternName = '' And ItemId = '" + clm.Name + "'"))
                {
                    // Only columns that show data store their width; source-less columns at
                    // minimum width are left out.
                    if (dr.Field<int>("CsvColumnIdx") >= 0 || !dr.Field<string>("DefVal").Equals(string.Empty))
                    {
                        dr["Width"] = clm.Width;
                        blnSave = true;
                    }
                }
            }

            if (blnSave)
            {
                try
                {
                    // Writes the whole pattern table on every manual resize.
                    tools.SaveDataTableToXML(m_dtPtn, PATTERN_FILE);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this, "列幅設定の保存に失敗しました。" + Environment.NewLine + ex.Message
                                    , "列幅設定の保存失敗"
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// DataGridViewのColumnのサイズが変更された場合、保存しておく
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvUpload_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Skips widths set by DispData and changes made while the widths are being saved.
            if (m_blnWidthChanging) return;
            m_blnWidthChanging = true;
            saveGridColumnsWidth();
            m_blnWidthChanging = false;
        }

        /// <summary>
        /// ドロップ―エンター イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Drop(object sender, DragEventArgs e)
        {
            //添付ファイルの配列を作る
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // Only the first dropped path is used; a folder fails File.Exists and is ignored.
            if (!File.Exists(files[0])) return;

            //file変数に格納
            txtUploadFile.Text = files[0];
            // A dropped file has no dialog filter choice, so the encoding is left for GetData to
            // decide.
            m_intFilterIndex = tools.FilterIndex.UnKnownAuto;
            ImportButtonSetEnable();
            // The import button state is refreshed first, then the file is read at once.
            LoadData();
        }

        /// <summary>
        /// データ読込
        /// </summary>
        /// <returns>正常：0 アップロードファイル名なし：0 アップロードファイルなし：-1 CSVファイル以外：-2 ロード失敗：-3 表示失敗：-4</returns>
        private int LoadData()
        {
            //チェック
            string strUPFile = txtUploadFile.Text;
            // Filled by tools.GetData with details when reading fails.
            string strLog = string.Empty;
            if (strUPFile.Equals(string.Empty))
            {
                // An empty path returns 0, the same as success, without any message.
                return 0;
            }
            if (!File.Exists(strUPFile))
            {
                // Each check shows its own message and returns a distinct negative code.
                tools.SetErrMsg("ファイルが存在しません。", "取込ファイルエラー", strUPFile, this);
                return -1;
            }
            // The extension check ignores case, so ".CSV" passes; a file chosen through the
            // all-files filter is still rejected here.
            if (!strUPFile.ToLower().EndsWith(".csv"))
            {
                tools.SetErrMsg("CSVファイルを指定してください。", "取込ファイルエラー", strUPFile, this);
                return -2;
            }

            //CSV行数と列数を数える
            if (!tools.GetData(ref m_results, strUPFile, m_intFilterIndex, m_dcClm, ref strLog))
            {
                // Shows the log from GetData as the error detail.
                tools.SetErrMsg("ファイル読み込みが出来ませんでした。", "ファイル読み込み失敗", strLog, this);
                return -3;
            }

            // DispData(true) reports empty data itself; this only maps its result to -4.
            if (!DispData(true)) return -4;

            // Reached only when both reading and display succeeded.
            return 0;
        }

        /// <summary>
        /// 取込ファイル 参照ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // The trimmed path is reused below as the dialog's starting folder and file name.
            txtUploadFile.Text = txtUploadFile.Text.Trim();
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = string.Empty;
            ofd.InitialDirectory = string.Empty;

            // The last used filter is selected again when the dialog opens.
            int FilterIndex = (int)m_intFilterIndex;

            if (!txtUploadFile.Text.Equals(string.Empty))
            {
                // Starts the dialog at the current file's folder with its name filled in.
                ofd.InitialDirectory = Path.GetDirectoryName(txtUploadFile.Text);
                ofd.FileName = Path.GetFileName(txtUploadFile.Text);
                ofd.FilterIndex = FilterIndex;
            }
            ofd.Filter = "CSVファイル[Unicode](*.csv)|*.csv" + //「Unicodes」はFilterIndexが１ + 1 = 2
                "|CSVファイル[Shitf-JIS](*.csv)|*.csv" +//「Shitf-JIS」はFilterIndexが２ + 1 = 3
                 "|CSVファイル[UTF-8](*.csv)|*.csv" +//「UTF-8」はFilterIndexが３ + 1 = 4
                 "|CSVファイル[自動判定](*.csv)|*.csv" +//「自動判定」はFilterIndexが４ + 1 = 5
                "|すべてのファイル(*.*)|*.*";
            // Set again here because the path branch above is skipped when the box is empty.
            ofd.FilterIndex = FilterIndex;
            ofd.Title = "アップロードファイルを選択してください";  //ダイアログのタイトル
            ofd.RestoreDirectory = true;     //ダイアログが閉じる前にカレントディレクトリを復元する
            ofd.CheckFileExists = true;      //存在しないファイルの名前が指定されたとき警告を表示する
            ofd.CheckPathExists = true;      //存在しないパスが指定されたとき警告を表示する

            // Cancelling leaves the path, filter and grids as they were.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtUploadFile.Text = ofd.FileName;
                // The dialog's 1-based filter position is converted straight to the enum value, so
                // the filter order above must match the enum.
                m_intFilterIndex = (tools.FilterIndex)Enum.ToObject(typeof(tools.FilterIndex), ofd.FilterIndex);
                ImportButtonSetEnable();
                // The import button state is updated before reading, so it reflects the new path
                // even if loading fails.
                LoadData();
            }
        }

        /// <summary>
        /// 取込ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Re-reads the file named in the text box with the current filter and pattern.
            LoadData();
        }
        #endregion

        /// <summary>
        /// アップロード中に画面を閉じるのを禁止
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void frmUploadConnectCustomer_FormClosing(object sender, FormClosingEventArgs e) {
            // The panel is visible only during btnUpload_Click, so the form cannot close while the
            // awaited upload is still running.
            if (pnlProgress.Visible) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// DataGridの位置表示
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvCsvData_CellEnter(object sender, DataGridViewCellEventArgs e) {
            // Shown 1-based as (column, row).
            lblPosCSV.Text = "上段選択セル位置： ( " + (dgvCsvData.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvCsvData.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// DataGridの位置表示
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvUpload_CellEnter(object sender, DataGridViewCellEventArgs e) {
            // Same 1-based (column, row) format for the lower grid.
            lblPosUpload.Text = "下段選択セル位置： ( " + (dgvUpload.CurrentCell.ColumnIndex + 1).ToString() + ", " + (dgvUpload.CurrentCell.RowIndex + 1).ToString() + " )";
        }

        /// <summary>
        /// アップロードパターン設定ファイルのフルパスを取得する。
        /// </summary>
        /// <returns>アップロードパターン設定ファイルのフルパス</returns>
        public static string GetPatternFullPath() {
            // Combines the settings folder from tools with the pattern file name.
            return Path.Combine(tools.GetSettingPath(), PATTERN_FILE);
        }

        /// <summary>
        /// 子コントロールを再帰的に全て取得する
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public Control[] GetAllControls(Control top) {
            // Walks the tree depth-first, adding each control before its descendants.
            ArrayList controls = new System.Collections.ArrayList();
            foreach (Control child in top.Controls) {
                //再帰を使用して、子コントロールを取得
                controls.Add(child);
                controls.AddRange(GetAllControls(child));
            }
            // The ArrayList is converted into a typed Control array.
            return (Control[])controls.ToArray(typeof(Control));
        }

        /// <summary>
        /// DataGrid位置ジャンプ
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvCsvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Finds the first upload column fed by the clicked CSV column; rows match one-to-one
            // because both grids skip the same lines.
            int intTgt = m_lsIdx.IndexOf(dgvCsvData.CurrentCell.ColumnIndex);
            if (intTgt >= 0 && intTgt <= dgvUpload.ColumnCount) {
                // Moves the current cell of the lower grid to the matching column and row.
                dgvUpload.CurrentCell = dgvUpload[intTgt, dgvCsvData.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// DataGrid位置ジャンプ
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvUpload_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Looks up the CSV column that feeds the clicked upload column; a negative value means
            // it has none, so nothing happens.
            int intTgt = m_lsIdx[dgvUpload.CurrentCell.ColumnIndex];
            if (intTgt >= 0 && intTgt < dgvCsvData.ColumnCount) {
                // Moves the current cell of the upper grid to the matching column and row.
                dgvCsvData.CurrentCell = dgvCsvData[intTgt, dgvUpload.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// 取込ボタンの活性
        /// </summary>
        private void ImportButtonSetEnable() {
            // Import needs at least one pattern row and a non-empty path; the file itself is
            // checked only in LoadData.
            btnImport.Enabled = (!m_dtPtn.Rows.Count.Equals(0) && !txtUploadFile.Text.Equals(string.Empty));
        }

        /// <summary>
        /// 送信ボタン活性
        /// </summary>
        private void UploadButtonSetEnable() {
            // Stays false when no active pattern row reads from the CSV.
            bool blnVisible = false;
            foreach (DataRow dr in m_dtPtn.Select("PatternName = ''"))
            {
                // Columns filled only by a default value do not count here.
                if (dr.Field<int>("CsvColumnIdx") >= 0) {
                    blnVisible = true;
                    break;
                }
            }
            // Both a CSV-mapped column and at least one displayed row are required.
            btnUpload.Enabled = (blnVisible && (dgvUpload.RowCount != 0));
        }

        /// <summary>
        /// 取込ファイルテキストのリーブイベント
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtUploadFile_Leave(object sender, EventArgs e) {
            // The path may have been typed by hand, so the import button state is checked when the
            // box loses focus.
            ImportButtonSetEnable();
        }
    }
}
