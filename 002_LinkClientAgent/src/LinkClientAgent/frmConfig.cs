/*
 * Lets the user map each import item to a CSV column number, a zero-padding width and a fixed
 * value for one named pattern, and writes those choices into a shared DataTable. Load builds one
 * grid row per ItemProperty and overlays any saved row whose PatternName and ItemId match. Save
 * checks the grid and writes it back into those rows, adding any that are missing. The formatting
 * handler shows blank or non-positive entries as 未設定, and Save uses that displayed text as its
 * unset marker. CellEnter moves the caret off read-only cells using the Shift state kept by the
 * key handlers, and m_modal decides whether Save and Cancel close, hide or raise SaveConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LinkClientAgent.Properties;

namespace LinkClientAgent
{
    /// <summary>
    /// 取込列設定画面
    /// </summary>
    public partial class frmConfig : Form
    {
        #region メンバ変数

        /// <summary>マスタデータ</summary>
        DataTable m_dt;

        /// <summary>パターン情報</summary>
        List<ItemProperty> m_lsClm;

        /// <summary>パターン名</summary>
        string m_strPatternName = string.Empty;

        /// <summary>
        /// モーダル表示フラグ
        /// [true]：モーダル、[false]：モーダレス
        /// </summary>
        bool m_modal = true;

        /// <summary>Shift確認</summary>
        private bool m_IsShift = false;

        /// <summary>リザーブ項目に固定値としてCVS取込ヘッダを設定あり</summary>
        private bool m_AssignHeader = false;

        #endregion

        #region 列挙

        /// <summary>
        /// 列インデックス
        /// </summary>
        public enum eColIdx
        {
            /// <summary>項目ID</summary>
            ItemId = 0,
            /// <summary>項目名</summary>
            ItemNm = 1,
            /// <summary>列番号</summary>
            ColNo = 2,
            /// <summary>ゼロ詰め桁数</summary>
            ZeroPadNum = 3,
            /// <summary>固定値</summary>
            DefVal = 4
        }
        #endregion

        #region Public Event

        /// <summary>
        /// 情報更新イベントハンドラ
        /// </summary>
        public delegate void RefreshEventHandler();

        /// <summary>
        /// 情報更新イベント
        /// </summary>
        [Category("動作"), Description("情報を更新するときに発生するイベント。")]
        public event RefreshEventHandler SaveConfig;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="lsClm">項目プロパティ</param>
        /// <param name="dt">取込列情報DataTable</param>
        /// <param name="strPatternName">パターン名</param>
        /// <param name="modal">[true]：モーダル、[false]：モーダレス</param>
        /// <param name="AssignHeader">リザーブ項目に固定値としてCVS取込ヘッダを設定ありフラグ</param>
        public frmConfig(List<ItemProperty> lsClm, DataTable dt, string strPatternName, bool modal = true, bool AssignHeader = false)
        {
            // The caller's DataTable reference is kept as is, so rows that Save adds or changes
            // are seen through the caller's own object.
            m_lsClm = lsClm;
            m_dt = dt;
            m_strPatternName = strPatternName;
            m_modal = modal;
            m_AssignHeader = AssignHeader;

            // Load reads these fields to fill the grid, so they must be set before the form is
            // shown.
            InitializeComponent();
        }
        #endregion

        #region イベント

        #region Form Load
        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void frmConfig_Load(object sender, EventArgs e)
        {
            Icon = Resources.App;

            // There is one grid row per item, in list order; idx below is both the row index and
            // the default one-based column number.
            DataGridViewRow[] rows = new DataGridViewRow[m_lsClm.Count];            // 項目数分の行配列
            List<int> lsRow = new List<int>();                                      // ゼロ詰め桁数[ゼロ]コントロール表示行リスト
            List<int> lsRow1 = new List<int>();                                     // 固定値コントロール表示行リスト

            int idx = 0;
            // The reserve checkbox starts hidden and unchecked. It only appears when
            // m_AssignHeader is set and a saved row carries a UseHeader value.
            this.chkAssignHeaderToReserve.Checked = false;
            this.chkAssignHeaderToReserve.Visible = false;
            foreach (ItemProperty wrk in m_lsClm)
            {
                DataGridViewRow rowwrk = new DataGridViewRow();
                rowwrk.CreateCells(this.dgvClmIdx);
                // The array is sized from the enum, so it has five slots in eColIdx order. That
                // order must match the designer's column order: ItemId, ItemNm, ClmIdx, ZeroPad,
                // DefVal.
                string[] sValue = new string[Enum.GetNames(typeof(eColIdx)).Length];
                sValue[(int)eColIdx.ItemId] = wrk.ItemId;
                sValue[(int)eColIdx.ItemNm] = wrk.ItemName;
                // Without a saved row an item defaults to its own position, so the third item
                // shows column 3. Its fixed value stays read-only because the item is never added
                // to lsRow1.
                sValue[(int)eColIdx.ColNo] = (idx + 1).ToString();
                int iZeroPad = wrk.ZeroPadLen;
                sValue[(int)eColIdx.DefVal] = wrk.DefVal;

                // 登録パターン情報から列情報探索
                bool bChkUseHeader = true;
                // The pattern name and item id go through EscapeFilterValue so that an apostrophe
                // inside them cannot end the filter literal early.
                foreach (DataRow rrow in m_dt.Select("PatternName = '" + EscapeFilterValue(m_strPatternName) + "' And ItemId = '" + EscapeFilterValue(wrk.ItemId) + "'"))
                {
                    int wColumnIndex = rrow.Field<int>("CsvColumnIdx");
                    // Saved indexes are zero-based and the grid shows one-based numbers, so 0
                    // becomes 1. A negative index means no CSV column: it is shown as is, rendered
                    // as 未設定 by the formatter, and makes the fixed value editable.
                    if (wColumnIndex >= 0)
                    {
                        wColumnIndex++;
                    }
                    else
                    {
                        lsRow1.Add(idx);
                    }
                    sValue[(int)eColIdx.ColNo] = wColumnIndex.ToString();
                    // A null ZeroPadLen keeps the item's own default width.
                    if (!rrow["ZeroPadLen"].Equals(DBNull.Value))
                    {
                        iZeroPad = rrow.Field<int>("ZeroPadLen");
                    }
                    if (!rrow["DefVal"].Equals(DBNull.Value))
                    {
                        sValue[(int)eColIdx.DefVal] = rrow.Field<string>("DefVal");
                    }
                    // For each item only the first matching row with a UseHeader value is read.
                    // The flag resets per item, so the checkbox ends up reflecting the last item
                    // that has a stored value.
                    if (bChkUseHeader && rrow["UseHeader"] != DBNull.Value)
                    {
                        //ヘッダなし
                        this.chkUseHeader.Checked = rrow.Field<int>("UseHeader").Equals((int)1);
                        bChkUseHeader = false;

                        // Setting chkUseHeader.Checked above can raise
                        // chkUseHeader_CheckedChanged, which also toggles the reserve checkbox.
                        // These branches set it directly in case the value did not change.
                        if (m_AssignHeader)
                        {
                            this.chkAssignHeaderToReserve.Visible = true;
                            if (!this.chkUseHeader.Checked)
                            {
                                this.chkAssignHeaderToReserve.Checked = false;
                                this.chkAssignHeaderToReserve.Enabled = false;
                            }
                            else if (!rrow["AssignHeaderToReserve"].Equals(DBNull.Value))
                            {
                                // When the header is on but no reserve value is stored, the
                                // reserve checkbox keeps whatever state it already had.
                                this.chkAssignHeaderToReserve.Checked = rrow.Field<int>("AssignHeaderToReserve").Equals((int)1);
                                this.chkAssignHeaderToReserve.Enabled = true;
                            }
                        }
                        else
                        {
                            this.chkAssignHeaderToReserve.Checked = false;
                            this.chkAssignHeaderToReserve.Visible = false;
                        }
                    }
                }
                // A width of zero or more means the item takes a padding width, so its cell is
                // unlocked below; only a negative width keeps it locked.
                if (iZeroPad >= 0)
                {
                    lsRow.Add(idx);
                }
                // Widths of 0 or less are shown blank. For an editable cell the formatter then
                // displays that blank as 未設定.
                sValue[(int)eColIdx.ZeroPadNum] = iZeroPad <= 0 ? string.Empty : iZeroPad.ToString();
                rowwrk.SetValues(sValue);
                rows[idx++] = rowwrk;
            }
            dgvClmIdx.Rows.Clear();
            dgvClmIdx.Rows.AddRange(rows);

            // ゼロ詰め桁数を非表示
            foreach (DataGridViewRow r in dgvClmIdx.Rows) r.Cells[(int)eColIdx.ZeroPadNum].ReadOnly = true;  // Mono では列の ReadOnly がセルの設定に勝つため、セルごとに設定
            // The column back color gives the locked look. Editable cells get a per-cell white
            // style below, which overrides this column default.
            dgvClmIdx.Columns[(int)eColIdx.ZeroPadNum].DefaultCellStyle.BackColor = Color.LightGray;

            // コントロール表示
            foreach (int wrow in lsRow)
            {
                // Only rows collected in lsRow get an editable, white width cell.
                dgvClmIdx[(int)eColIdx.ZeroPadNum, wrow].ReadOnly = false;
                dgvClmIdx[(int)eColIdx.ZeroPadNum, wrow].Style.BackColor = Color.White;
            }

            // 固定値を非表示
            foreach (DataGridViewRow r in dgvClmIdx.Rows) r.Cells[(int)eColIdx.DefVal].ReadOnly = true;  // Mono では列の ReadOnly がセルの設定に勝つため、セルごとに設定
            dgvClmIdx.Columns[(int)eColIdx.DefVal].DefaultCellStyle.BackColor = Color.LightGray;

            // コントロール表示
            foreach (int wrow in lsRow1)
            {
                // Only items whose saved column index was negative start with an editable fixed
                // value. The ClmIdx formatter re-derives this lock whenever a column number cell
                // is painted.
                dgvClmIdx[(int)eColIdx.DefVal, wrow].ReadOnly = false;
                dgvClmIdx[(int)eColIdx.DefVal, wrow].Style.BackColor = Color.White;
            }

            dgvClmIdx.Focus();
            // Row 0 is addressed directly, so this expects m_lsClm to hold at least one item. The
            // caret starts on the first column number cell.
            dgvClmIdx.CurrentCell = dgvClmIdx[(int)eColIdx.ColNo, 0];
        }
        #endregion

        #region Save Config Button Click
        /// <summary>
        /// [保存]ボタンクリック
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            // The first pass adjusts and checks cells before anything is written, so a range error
            // returns with m_dt untouched.
            for (int i = 0; i < dgvClmIdx.RowCount; i++)
            {
                // 設定なしの場合、ゼロ詰め桁数[ゼロ]とする
                if (dgvClmIdx.Rows[i].Cells[(int)eColIdx.ColNo].FormattedValue.Equals("未設定") 
                    && dgvClmIdx[(int)eColIdx.ZeroPadNum, i].ReadOnly == false)
                {
                    // With no CSV column the width is forced to 0. The formatter shows that as
                    // 未設定, so the range check just below skips this row.
                    dgvClmIdx.Rows[i].Cells[(int)eColIdx.ZeroPadNum].Value = 0;
                }

                // 設定ありの場合で、かつ、ゼロ詰め桁数指定コントロール表示可能行の場合、規定値の範囲内
                if (!dgvClmIdx.Rows[i].Cells[(int)eColIdx.ZeroPadNum].FormattedValue.Equals("未設定") 
                    && dgvClmIdx[(int)eColIdx.ZeroPadNum, i].ReadOnly == false)
                {
                    // The check reads the formatted value, so entries the formatter turns into 未設定
                    // (blank, 0 or negatives such as -3) pass. Values such as 1 or 21 stop the
                    // save and select the offending cell.
                    int wColIdx = Convert.ToInt32(dgvClmIdx.Rows[i].Cells[(int)eColIdx.ZeroPadNum].Value);
                    if (wColIdx < 2 || wColIdx > 20)
                    {
                        dgvClmIdx.CurrentCell = dgvClmIdx[(int)eColIdx.ZeroPadNum, i];
                        CustomMessageBox.Show(this, "2 ～ 20 を指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgvClmIdx.Focus();
                        return;
                    }
                }
                // 列番号設定した時、固定値クリア
                if (!dgvClmIdx.Rows[i].Cells[(int)eColIdx.ColNo].FormattedValue.Equals("未設定"))
                {
                    // A column number and a fixed value exclude each other, so once a CSV column
                    // is set the fixed value is blanked before saving.
                    dgvClmIdx.Rows[i].Cells[(int)eColIdx.DefVal].Value = string.Empty;
                }
            }

            // 画面内容を登録パターン情報に保存
            for (int i = 0; i < dgvClmIdx.RowCount; i++)
            {
                // The second pass writes each grid row into the table rows that match the pattern
                // name and the hidden ItemId column.
                string filter = "PatternName = '" + EscapeFilterValue(m_strPatternName) + "' And ItemId = '" + EscapeFilterValue(dgvClmIdx.Rows[i].Cells[(int)eColIdx.ItemId].Value.ToString()) + "'";
                // A missing row is created with only its key fields, so the update loop below
                // always finds at least one row.
                if (m_dt.Select(filter).Length == 0)
                {
                    // 新規追加
                    DataRow rowwrk = m_dt.NewRow();
                    rowwrk["PatternName"] = m_strPatternName;
                    rowwrk["ItemId"] = dgvClmIdx.Rows[i].Cells[(int)eColIdx.ItemId].Value.ToString();
                    m_dt.Rows.Add(rowwrk);
                }
                foreach (DataRow row in m_dt.Select(filter))
                {
                    // CSV列IDX
                    int wColIdx = -1;
                    // Displayed column numbers are one-based. For example, 3 is saved as
                    // CsvColumnIdx 2, and 未設定 is saved as -1.
                    if (!dgvClmIdx.Rows[i].Cells[(int)eColIdx.ColNo].FormattedValue.Equals("未設定"))
                    {
                        wColIdx = Convert.ToInt32(dgvClmIdx.Rows[i].Cells[(int)eColIdx.ColNo].Value) - 1;
                    }
                    row["CsvColumnIdx"] = wColIdx;
                    row["ItemName"] = dgvClmIdx.Rows[i].Cells[(int)eColIdx.ItemNm].Value;
                    // The header flags belong to the whole form but are stored on every row of the
                    // pattern, which is how Load can read them back from any item's row.
                    row["UseHeader"] = this.chkUseHeader.Checked ? (int)1 : (int)0;
                    row["AssignHeaderToReserve"] = this.chkAssignHeaderToReserve.Checked ? (int)1 : (int)0;
                    // ゼロ詰め桁数
                    if (dgvClmIdx.Rows[i].Cells[(int)eColIdx.ZeroPadNum].ReadOnly)
                    {
                        // wColIdx is reused for the width. -1 marks a locked width cell, 0 means
                        // 未設定, and otherwise the entered number, such as 5, is stored; Load reads
                        // -1 back as locked.
                        wColIdx = -1;
                    }
                    else if (dgvClmIdx.Rows[i].Cells[(int)eColIdx.ZeroPadNum].FormattedValue.Equals("未設定"))
                    {
                        wColIdx = 0;
                    }
                    else
                    {
                        wColIdx = Convert.ToInt32(dgvClmIdx.Rows[i].Cells[(int)eColIdx.ZeroPadNum].Value);
                    }
                    row["ZeroPadLen"] = wColIdx;
                    // The displayed text of the cell is stored here, not its raw value.
                    row["DefVal"] = dgvClmIdx.Rows[i].Cells[(int)eColIdx.DefVal].FormattedValue;
                }
            }

            // Modal callers read DialogResult after ShowDialog. Modeless owners are notified
            // through SaveConfig, and the form stays open.
            if (m_modal)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                SaveConfig();
            }
        }

        /// <summary>
        /// フィルタ式用に文字列をエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ後の値</returns>
        private static string EscapeFilterValue(string value)
        {
            // DataTable filter string literals escape an apostrophe by doubling it, so a'b becomes
            // a''b. A null value is returned unchanged and concatenates as empty text.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

        #region Cancel Button Click
        /// <summary>
        /// [キャンセル]ボタンクリック
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Modal use closes with Cancel. Modeless use only hides the form so the same instance
            // can be shown again; rows already written to m_dt by an earlier save remain.
            if (m_modal)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                this.Hide();
            }
        }
        #endregion

        #region btnSetSeqNo Click
        /// <summary>
        /// [連番セット] Clickイベント
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnSetSeqNo_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvClmIdx.RowCount; i++)
            {
                // Numbers the rows 1, 2, 3 and so on in display order, and locks every fixed value
                // because a set column number excludes it. The old fixed text itself is cleared
                // only when Save runs.
                dgvClmIdx.Rows[i].Cells[(int)eColIdx.ColNo].Value = (i + 1).ToString();
                dgvClmIdx[(int)eColIdx.DefVal, i].ReadOnly = true;
                dgvClmIdx[(int)eColIdx.DefVal, i].Style.BackColor = Color.LightGray;
            }
        }
        #endregion

        #region Reset Button Click
        /// <summary>
        /// リセットボタン クリック
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvClmIdx.RowCount; i++)
            {
                // Every column number then displays as 未設定 and every fixed value is unlocked.
                // Which width cells are read-only is left as Load set it.
                dgvClmIdx.Rows[i].Cells[(int)eColIdx.ColNo].Value = string.Empty;
                dgvClmIdx.Rows[i].Cells[(int)eColIdx.ZeroPadNum].Value = string.Empty;
                dgvClmIdx.Rows[i].Cells[(int)eColIdx.DefVal].Value = string.Empty;
                dgvClmIdx[(int)eColIdx.DefVal, i].ReadOnly = false;
                dgvClmIdx[(int)eColIdx.DefVal, i].Style.BackColor = Color.White;
            }
        }
        #endregion

        #region グリッドイベント関連

        #region グリッドEditingControlShowingイベント
        /// <summary>
        /// グリッドEditingControlShowingイベント
        /// </summary>
        /// <remarks>列番号とゼロ詰め桁数の入力値制限</remarks>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e"></param>
        private void dgvClmIdx_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // 編集用のTextBoxコントロールの場合のみ、KeyPressイベントを追加する
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewTextBoxEditingControl edit = (DataGridViewTextBoxEditingControl)e.Control;

                //EditControl初期化
                edit.KeyPress -= new KeyPressEventHandler(dgvClmIdx_KeyPress);

                //KeyPressに追加
                if (dgv.CurrentCell.OwningColumn.Name == "ClmIdx")
                {
                    edit.KeyPress += new KeyPressEventHandler(dgvClmIdx_KeyPress);
                }
                // ゼロ詰め桁数はマイナスを許容する！
                if (dgv.CurrentCell.OwningColumn.Name == "ZeroPad")
                {
                    edit.KeyPress += new KeyPressEventHandler(dgvClmIdx_KeyPress);
                }
            }
        }
        #endregion

        #region グリッドKeyPressイベント
        /// <summary>
        /// グリッドKeyPressイベント
        /// </summary>
        /// <remarks>半角数値のみ許可する</remarks>
        /// <remarks>ゼロ詰め桁数はマイナスを許容し、強制的に0とする</remarks>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e"></param>
        private void dgvClmIdx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects any character that is not a digit and sorts after '-'. Characters at or
            // below '-', such as Backspace, other control keys and the minus sign, pass through,
            // so a width like -1 can be typed and is later shown as 未設定. The columns'
            // MaxInputLength caps entries at 3 and 2 characters.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar > '-')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region グリッドCellEnterイベント
        /// <summary>
        /// グリッドCellEnterイベント
        /// </summary>
        /// <remarks>ゼロ詰め桁数、固定値の表示制御</remarks>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dgvClmIdx_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            int intCol = e.ColumnIndex;
            int intRow = e.RowIndex;
            // Redirection happens only when the entered cell is read-only; editable cells are left
            // alone.
            if (dgv[intCol, intRow].ReadOnly)
            {
                if (!m_IsShift)
                {
                    // Without Shift, the search looks forward first for an editable cell at or
                    // after this one, in row-major order.
                    if (GetNextCell(ref intCol, ref intRow, dgv))
                    {
                        // The move is queued with BeginInvoke because the grid rejects a change of
                        // CurrentCell while its CellEnter event is still running, as a reentrant
                        // call.
                        Action act = delegate {
                            dgv.CurrentCell = dgv[intCol, intRow];
                        };
                        BeginInvoke(act);
                        return;
                    }
                    else if (GetPrevCell(ref intCol, ref intRow, dgv))
                    {
                        // When nothing editable follows, a move back to the nearest earlier
                        // editable cell is queued, and control then falls through to the focus
                        // change below.
                        Action act = delegate {
                            dgv.CurrentCell = dgv[intCol, intRow];
                        };
                        BeginInvoke(act);
                    }

                    // This line is reached when no editable cell lies ahead, and focus is sent to
                    // the next control in tab order.
                    SelectNextControl(dgv, true, true, true, true);
                }
                else
                {
                    // With Shift held, the search runs backward first, mirroring the branch above,
                    // and the final focus change goes backward.
                    if (GetPrevCell(ref intCol, ref intRow, dgv))
                    {
                        Action act = delegate {
                            dgv.CurrentCell = dgv[intCol, intRow];
                        };
                        BeginInvoke(act);
                        return;
                    }
                    else if (GetNextCell(ref intCol, ref intRow, dgv))
                    {
                        Action act = delegate {
                            dgv.CurrentCell = dgv[intCol, intRow];
                        };
                        BeginInvoke(act);
                    }

                    SelectNextControl(dgv, false, true, true, true);
                }
            }
        }

        /// <summary>
        /// 編集可能なセルを取得する(次へ移動)
        /// </summary>
        /// <param name="intCol">列番号</param>
        /// <param name="intRow">行番号</param>
        /// <param name="dgv">グリッド</param>
        /// <returns></returns>
        bool GetNextCell(ref int intCol, ref int intRow, DataGridView dgv)
        {
            // The scan works on copies so the caller's position changes only when an editable cell
            // is found.
            int intCol1 = intCol;
            int intRow1 = intRow;
            while (intRow1 < dgv.RowCount)
            {
                if (!dgv[intCol1, intRow1].ReadOnly)
                {
                    break;
                }
                // This is a row-major scan: with five columns, (4, 2) steps to (0, 3). The hidden
                // ItemId cells and the ItemNm cells are read-only, so they are skipped like any
                // other locked cell.
                intCol1++;
                if (intCol1 >= dgv.ColumnCount)
                {
                    intCol1 = 0;
                    intRow1++;
                }
            }
            bool blnRet = false;
            if (intRow1 < dgv.RowCount)
            {
                intCol = intCol1;
                intRow = intRow1;
                blnRet = true;
            }
            // False means the scan ran past the last row, and the ref arguments are left
            // unchanged.
            return blnRet;
        }

        /// <summary>
        /// 編集可能なセルを取得する(前へ移動)
        /// </summary>
        /// <param name="intCol">列番号</param>
        /// <param name="intRow">行番号</param>
        /// <param name="dgv">グリッド</param>
        /// <returns></returns>
        bool GetPrevCell(ref int intCol, ref int intRow, DataGridView dgv)
        {
            // This mirrors GetNextCell. It scans leftward and wraps from column 0 to the last
            // column of the previous row, so (0, 3) steps to (4, 2); false means it ran above row
            // 0.
            int intCol1 = intCol;
            int intRow1 = intRow;
            while (intRow1 >= 0)
            {
                if (!dgv[intCol1, intRow1].ReadOnly)
                {
                    break;
                }
                intCol1--;
                if (intCol1 < 0)
                {
                    intCol1 = dgv.ColumnCount - 1;
                    intRow1--;
                }
            }
            bool blnRet = false;
            if (intRow1 >= 0)
            {
                intCol = intCol1;
                intRow = intRow1;
                blnRet = true;
            }
            return blnRet;
        }
        #endregion

        #region frmConfig_KeyDownイベント
        /// <summary>
        /// frmConfig_KeyDownイベント
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void frmConfig_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see key events before the grid. The flag reflects Shift at
            // the latest key event and is read by the CellEnter handler.
            m_IsShift = (e.Modifiers & Keys.Shift) == Keys.Shift;
        }
        #endregion

        #region frmConfig_KeyUpイベント
        /// <summary>
        /// frmConfig_KeyUpイベント
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void frmConfig_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Shift leaves it out of Modifiers, which clears the flag.
            m_IsShift = (e.Modifiers & Keys.Shift) == Keys.Shift;
        }
        #endregion

        #region グリッドCellFormattingイベント
        /// <summary>
        /// dgvClmIdx_CellFormatting
        /// </summary>
        /// <remarks>入力値が規定値以下の場合、0や-1に丸める処理。</remarks>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dgvClmIdx_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Width cells are reformatted only while editable, so locked width cells show their
            // raw value, which Load leaves blank.
            if (dgv.Columns[e.ColumnIndex].Name.Equals("ZeroPad")
                && dgv[e.ColumnIndex, e.RowIndex].ReadOnly == false)
            {
                string ZeroPadLen = e.Value.ToString().Trim();
                int iZeroPadLen = 0;
                // TryParse writes 0 on failure, so blank text and negatives both end as 0 and
                // display as 未設定; an entry of 07 shows as 7.
                int.TryParse(ZeroPadLen, out iZeroPadLen);
                // 0未満
                if (iZeroPadLen < 0)
                {
                    iZeroPadLen = 0;
                }
                ZeroPadLen = iZeroPadLen.ToString();
                if (ZeroPadLen == "0")
                {
                    e.Value = "未設定";
                }
                else
                {
                    e.Value = ZeroPadLen;
                }
                e.FormattingApplied = true;
            }
            else if (dgv.Columns[e.ColumnIndex].Name.Equals("ClmIdx"))
            {
                string ClmIdx = e.Value.ToString().Trim();
                int iClmIdx = -1;
                // On failure TryParse overwrites the -1 with 0, and the check below maps that back
                // to -1. So blank, 0 and -4 all display as 未設定.
                int.TryParse(ClmIdx, out iClmIdx);
                // 0以下の場合
                if (iClmIdx <= 0)
                {
                    iClmIdx = -1;
                }
                ClmIdx = iClmIdx.ToString();
                if (ClmIdx == "-1")
                {
                    // Formatting also sets the lock on the fixed value cell (index 4 is
                    // eColIdx.DefVal). An unset column unlocks it and a set column locks it, so
                    // the fixed value's editability follows the column number each time that cell
                    // is painted.
                    e.Value = "未設定";
                    // 列番号クリアした場合、固定値表示
                    dgvClmIdx[4, e.RowIndex].ReadOnly = false;
                    dgvClmIdx[4, e.RowIndex].Style.BackColor = Color.White;
                }
                else
                {
                    e.Value = ClmIdx;
                    // 列番号設定した場合、固定値非表示
                    dgvClmIdx[4, e.RowIndex].ReadOnly = true;
                    dgvClmIdx[4, e.RowIndex].Style.BackColor = Color.LightGray;
                }
                    // Setting FormattingApplied marks the text as final, so the grid does not
                    // apply the column's N0 format on top of it.
                    e.FormattingApplied = true;
            }
        }
        #endregion

        #region 「ヘッダあり」CheckedChangedイベント
        /// <summary>
        /// 「ヘッダあり」CheckedChangedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>「ヘッダあり」が操作された時にリザーブを無効化する</remarks>
        private void chkUseHeader_CheckedChanged(object sender, EventArgs e)
        {
            // The reserve option needs a header row. Turning the header off clears and disables
            // it; turning it on only re-enables it and does not restore an earlier check.
            if (!this.chkUseHeader.Checked)
            {
                this.chkAssignHeaderToReserve.Checked = false;
                this.chkAssignHeaderToReserve.Enabled = false;
            }
            else
            {
                this.chkAssignHeaderToReserve.Enabled = true;
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
