/*
 * Shared helpers for the upload screens and settings classes. They cover locating and creating the
 * per-user settings folder, reading a CSV file into rows of fields with encoding detection, moving
 * the processed file, keeping column-pattern tables as XML, normalizing dates, checking scheduled
 * times and reporting errors. A CSV read flows GetData, ReadCsv, DecodeText, then ParseCsv. The
 * locking GetData overload hands back an open FileStream, which the caller later gives to MoveFile
 * to release before the move. Pattern tables get their columns from SetPatternColumn before
 * LoadXMLToDataTable fills them and InitData merges them with the item dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace LinkClientAgent
{
    /// <summary>
    /// 各アップロード画面・設定クラスで共通に使う処理
    /// </summary>
    public static class tools
    {
        #region "Enum"

        /// <summary>
        /// 取込ファイルの文字コード
        /// 値はファイル選択ダイアログの FilterIndex (1 始まり) と一致させる
        /// </summary>
        public enum FilterIndex
        {
            /// <summary>Unicode(Little Endian UTF-16)</summary>
            Unicode = 1,
            /// <summary>Shift-JIS</summary>
            ShiftJIS = 2,
            /// <summary>UTF-8</summary>
            UTF8 = 3,
            /// <summary>自動判定</summary>
            Auto = 4,
            /// <summary>すべてのファイル、またはドロップされたファイル(自動判定)</summary>
            UnKnownAuto = 5
        }

        #endregion

        #region "設定フォルダ"

        /// <summary>
        /// 定義ファイルの保存されているフォルダパスを取得
        /// (clsUpTaskSetting.GetSettingPath と同じ場所)
        /// </summary>
        public static string GetSettingPath()
        {
            // The path is the roaming AppData folder plus the company and product names from the
            // assembly attributes. clsErrlog's log file and the pattern XML files are kept here.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName + "\\" + Application.ProductName);
        }

        /// <summary>
        /// フォルダが無ければ作成する
        /// </summary>
        /// <param name="strPath">フォルダパス</param>
        public static void SafeCreateDirectory(string strPath)
        {
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
        }

        #endregion

        #region "CSV取込"

        /// <summary>
        /// CSVファイルを読み込み、行ごとの項目リストにする(ヘッダ行も含む)
        /// </summary>
        /// <param name="lsRows">読込結果(失敗時は null)</param>
        /// <param name="strFile">CSVファイル</param>
        /// <param name="intFilterIndex">文字コード</param>
        /// <param name="dcClm">項目情報(読込には使用しない)</param>
        /// <param name="strErr">失敗時のエラー内容</param>
        /// <returns>成功 true</returns>
        public static bool GetData(ref List<List<string>> lsRows, string strFile, FilterIndex intFilterIndex, Dictionary<string, ItemProperty> dcClm, ref string strErr)
        {
            FileStream fsNone = null;
            // A null stream with blnLock false makes ReadCsv close the file before returning, so
            // nothing stays locked.
            return ReadCsv(ref lsRows, strFile, intFilterIndex, ref strErr, ref fsNone, false);
        }

        /// <summary>
        /// CSVファイルを読み込み、ファイルをロックしたままにする(自動連携用)
        /// ロックは MoveFile で解放する
        /// </summary>
        /// <param name="lsRows">読込結果(失敗時は null)</param>
        /// <param name="strFile">CSVファイル</param>
        /// <param name="intFilterIndex">文字コード</param>
        /// <param name="dcClm">項目情報(読込には使用しない)</param>
        /// <param name="strErr">失敗時のエラー内容</param>
        /// <param name="fsLock">ロック中のストリーム(失敗時は null)</param>
        /// <returns>成功 true</returns>
        public static bool GetData(ref List<List<string>> lsRows, string strFile, FilterIndex intFilterIndex, Dictionary<string, ItemProperty> dcClm, ref string strErr, ref FileStream fsLock)
        {
            // A stream still held in fsLock from an earlier call is disposed first. On success,
            // fsLock holds the open file until MoveFile releases it.
            return ReadCsv(ref lsRows, strFile, intFilterIndex, ref strErr, ref fsLock, true);
        }

        /// <summary>
        /// CSVファイル読込本体
        /// </summary>
        private static bool ReadCsv(ref List<List<string>> lsRows, string strFile, FilterIndex intFilterIndex, ref string strErr, ref FileStream fsLock, bool blnLock)
        {
            // The outputs are reset first, so a failed read leaves lsRows null and strErr holding
            // the reason.
            strErr = string.Empty;
            lsRows = null;
            // 前回のロックが残っていれば解放
            if (fsLock != null)
            {
                fsLock.Dispose();
                fsLock = null;
            }

            FileStream fs = null;
            try
            {
                // ロック時は他からの書込を禁止、通常時は他で開いている(Excel等)ファイルも読めるようにする
                fs = new FileStream(strFile, FileMode.Open, FileAccess.Read, blnLock ? FileShare.Read : FileShare.ReadWrite);
                // The whole file is read into memory at once. The loop repeats Read because one
                // call may return fewer bytes than asked, and it stops early if the file shrinks.
                // An empty file ends up as an empty row list, not null.
                byte[] bytData = new byte[fs.Length];
                int intLen = 0;
                int intRead;
                while (intLen < bytData.Length && (intRead = fs.Read(bytData, intLen, bytData.Length - intLen)) > 0)
                {
                    intLen += intRead;
                }

                lsRows = ParseCsv(DecodeText(bytData, intFilterIndex));
                if (blnLock)
                {
                    // Ownership of the open stream moves to fsLock. Clearing fs keeps the finally
                    // block from closing it.
                    fsLock = fs;
                    fs = null;
                }
                return true;
            }
            catch (FileNotFoundException)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // these handlers must stay ahead of the IOException one or they would never run.
                strErr = "ファイルが存在しません。" + Environment.NewLine + strFile;
            }
            catch (DirectoryNotFoundException)
            {
                strErr = "ファイルが存在しません。" + Environment.NewLine + strFile;
            }
            catch (IOException ex)
            {
                // Other I/O errors, such as another program holding the file without read sharing,
                // get this message with the system text.
                strErr = "ファイルを開けません。他のアプリケーションで使用中の可能性があります。" + Environment.NewLine + ex.Message;
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
            }
            finally
            {
                // The stream is closed on every failure, and also on success when no lock is kept.
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// 文字コードに従って文字列に変換する
        /// 自動判定は BOM → NUL を含めば UTF-16LE → UTF-8 として正しければ UTF-8 → Shift-JIS の順
        /// </summary>
        private static string DecodeText(byte[] bytData, FilterIndex intFilterIndex)
        {
            Encoding enc;
            switch (intFilterIndex)
            {
                case FilterIndex.Unicode:
                    enc = Encoding.Unicode;
                    break;
                case FilterIndex.ShiftJIS:
                    enc = Encoding.GetEncoding(932);
                    break;
                case FilterIndex.UTF8:
                    enc = new UTF8Encoding(false);
                    break;
                default:
                    // A BOM overrides the content checks. The decoded BOM character is removed
                    // after decoding at the end of this method.
                    if (bytData.Length >= 3 && bytData[0] == 0xEF && bytData[1] == 0xBB && bytData[2] == 0xBF)
                    {
                        enc = new UTF8Encoding(false);
                    }
                    else if (bytData.Length >= 2 && bytData[0] == 0xFF && bytData[1] == 0xFE)
                    {
                        enc = Encoding.Unicode;
                    }
                    else if (bytData.Length >= 2 && bytData[0] == 0xFE && bytData[1] == 0xFF)
                    {
                        enc = Encoding.BigEndianUnicode;
                    }
                    else if (Array.IndexOf(bytData, (byte)0) >= 0)
                    {
                        // BOM無しUTF-16(CSVにNULは現れない)
                        enc = Encoding.Unicode;
                    }
                    else
                    {
                        try
                        {
                            // Strict UTF-8 throws on any invalid byte sequence, and that exception
                            // is the signal to fall back to Shift-JIS (code page 932). Valid
                            // UTF-8, including pure ASCII, returns from here directly.
                            return new UTF8Encoding(false, true).GetString(bytData);
                        }
                        catch (DecoderFallbackException)
                        {
                            enc = Encoding.GetEncoding(932);
                        }
                    }
                    break;
            }
            // GetString keeps a leading BOM as U+FEFF, so the next line strips it. This covers the
            // BOM branches and an explicitly chosen encoding alike.
            string strText = enc.GetString(bytData);
            // BOMは除く
            return strText.Length > 0 && strText[0] == '\uFEFF' ? strText.Substring(1) : strText;
        }

        /// <summary>
        /// CSV文字列を行・項目に分割する
        /// ダブルクォートで囲まれた項目内のカンマ・改行、"" (ダブルクォート) に対応
        /// </summary>
        private static List<List<string>> ParseCsv(string strText)
        {
            List<List<string>> lsRows = new List<List<string>>();
            List<string> lsFields = new List<string>();
            StringBuilder sbField = new StringBuilder();
            // blnInQuote is true between an opening quote and its closing quote. blnFieldTop is
            // true only at the start of a field, so only a quote there opens quoting; a quote in
            // mid-field is kept as a literal character, for example a"b stays a"b.
            bool blnInQuote = false;
            bool blnFieldTop = true;

            for (int i = 0; i < strText.Length; i++)
            {
                char c = strText[i];
                if (blnInQuote)
                {
                    if (c != '"')
                    {
                        sbField.Append(c);
                    }
                    else if (i + 1 < strText.Length && strText[i + 1] == '"')
                    {
                        sbField.Append('"');
                        i++;
                    }
                    else
                    {
                        blnInQuote = false;
                    }
                }
                else if (c == '"' && blnFieldTop)
                {
                    blnInQuote = true;
                    blnFieldTop = false;
                }
                else if (c == ',')
                {
                    // A comma outside quotes ends the field, even an empty one. For example, a,,b
                    // gives three fields with an empty middle one.
                    lsFields.Add(sbField.ToString());
                    sbField.Clear();
                    blnFieldTop = true;
                }
                else if (c == '\r' || c == '\n')
                {
                    // CRLF is consumed as one break, and a lone CR or LF also ends a row. A blank
                    // line becomes a row with one empty field. Inside quotes, line breaks stay in
                    // the field.
                    if (c == '\r' && i + 1 < strText.Length && strText[i + 1] == '\n')
                    {
                        i++;
                    }
                    lsFields.Add(sbField.ToString());
                    sbField.Clear();
                    lsRows.Add(lsFields);
                    lsFields = new List<string>();
                    blnFieldTop = true;
                }
                else
                {
                    sbField.Append(c);
                    blnFieldTop = false;
                }
            }
            // 改行で終わらない最終行
            if (!blnFieldTop || lsFields.Count > 0)
            {
                lsFields.Add(sbField.ToString());
                lsRows.Add(lsFields);
            }
            return lsRows;
        }

        /// <summary>
        /// ファイルのロックを解放して移動する(移動先フォルダが無ければ作成、同名ファイルがあれば失敗)
        /// </summary>
        /// <param name="strFrom">移動元ファイル</param>
        /// <param name="strTo">移動先ファイル</param>
        /// <param name="strErr">失敗時のエラー内容</param>
        /// <param name="fsLock">GetData でロックしたストリーム(成否に関わらず解放し null にする)</param>
        /// <returns>成功 true</returns>
        public static bool MoveFile(string strFrom, string strTo, ref string strErr, ref FileStream fsLock)
        {
            strErr = string.Empty;
            // The lock is released before the move, because the file is still open here without
            // delete sharing and File.Move would fail on it. The stream is released even if the
            // move then fails.
            if (fsLock != null)
            {
                fsLock.Dispose();
                fsLock = null;
            }
            try
            {
                // GetDirectoryName is empty for a bare file name, and then no folder is created.
                string strDir = Path.GetDirectoryName(strTo);
                if (!string.IsNullOrEmpty(strDir))
                {
                    SafeCreateDirectory(strDir);
                }
                // An existing target is reported with its own message and is never overwritten.
                if (File.Exists(strTo))
                {
                    strErr = "移動先に同名のファイルが存在します。" + Environment.NewLine + strTo;
                    return false;
                }
                File.Move(strFrom, strTo);
                return true;
            }
            catch (Exception ex)
            {
                // The message carries both paths, so the log or dialog shows which move failed.
                strErr = ex.Message + Environment.NewLine + strFrom + " → " + strTo;
                return false;
            }
        }

        #endregion

        #region "取込列設定(パターン)"

        /// <summary>
        /// パターン情報 DataTable の列を定義する
        /// </summary>
        /// <param name="dt">パターン情報(TableName 必須)</param>
        public static void SetPatternColumn(DataTable dt)
        {
            // PatternName and DefVal default to an empty string, so new rows get an empty string
            // instead of DBNull. A PatternName of empty string marks the common pattern that
            // InitData reads item settings from.
            dt.Columns.Add("PatternName", typeof(string)).DefaultValue = string.Empty;
            dt.Columns.Add("ItemId", typeof(string));
            dt.Columns.Add("ItemName", typeof(string));
            dt.Columns.Add("CsvColumnIdx", typeof(int));
            dt.Columns.Add("ZeroPadLen", typeof(int));
            dt.Columns.Add("DefVal", typeof(string)).DefaultValue = string.Empty;
            dt.Columns.Add("UseHeader", typeof(int));
            dt.Columns.Add("AssignHeaderToReserve", typeof(int));
            dt.Columns.Add("Width", typeof(int));
        }

        /// <summary>
        /// XMLファイルからパターン情報を読み込む(ファイルが無い・読めない場合は空のまま)
        /// </summary>
        /// <param name="dt">SetPatternColumn 済みのパターン情報</param>
        /// <param name="strFile">ファイル名(設定フォルダ内)またはフルパス</param>
        public static void LoadXMLToDataTable(ref DataTable dt, string strFile)
        {
            // Path.Combine returns strFile itself when it is an absolute path, which is how a full
            // path bypasses the settings folder.
            string strPath = Path.Combine(GetSettingPath(), strFile);
            // The rows are cleared first, so a missing file leaves the table empty instead of
            // keeping stale rows.
            dt.Rows.Clear();
            if (!File.Exists(strPath))
            {
                return;
            }
            try
            {
                DataSet ds = new DataSet();
                XmlReaderSettings objSettings = new XmlReaderSettings();
                // With DTDs prohibited and no resolver, a file containing a DTD makes reading
                // throw and ends up in the catch below.
                objSettings.DtdProcessing = DtdProcessing.Prohibit;
                objSettings.XmlResolver = null;
                // パスは URI として解釈させない(Mono では \ が / に変わるため)ストリームで渡す
                using (FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader objReader = XmlReader.Create(fs, objSettings))
                {
                    // The schema written by SaveDataTableToXML is read back here along with the
                    // rows.
                    ds.ReadXml(objReader);
                }
                if (ds.Tables.Count == 0)
                {
                    return;
                }
                // 列名で値を移す(古いファイルに無い列は空、型は定義に合わせる)
                DataTable dtXml = ds.Tables[0];
                foreach (DataRow rwXml in dtXml.Rows)
                {
                    DataRow rw = dt.NewRow();
                    foreach (DataColumn clm in dt.Columns)
                    {
                        // Only columns that exist in both tables and are not null are copied.
                        // Convert.ChangeType with the invariant culture turns a value such as the
                        // string "3" into the int 3 when the file's column type differs.
                        if (dtXml.Columns.Contains(clm.ColumnName) && rwXml[clm.ColumnName] != DBNull.Value)
                        {
                            rw[clm] = Convert.ChangeType(rwXml[clm.ColumnName], clm.DataType, CultureInfo.InvariantCulture);
                        }
                    }
                    dt.Rows.Add(rw);
                }
            }
            catch (Exception ex)
            {
                // Rows loaded before the failure are discarded, and the error goes only to the log
                // (debug false), not to a message box.
                dt.Rows.Clear();
                clsErrlog.WriteLog("列設定の読み込みに失敗しました。" + strPath + " " + ex.Message, "列設定読込", false);
            }
        }

        /// <summary>
        /// パターン情報をXMLファイルに保存する(スキーマ付き)
        /// </summary>
        /// <param name="dt">パターン情報</param>
        /// <param name="strFile">ファイル名(設定フォルダ内)またはフルパス</param>
        public static void SaveDataTableToXML(DataTable dt, string strFile)
        {
            string strPath = Path.Combine(GetSettingPath(), strFile);
            // WriteXml replaces any existing file. The schema is included, so column types survive
            // the next load.
            SafeCreateDirectory(Path.GetDirectoryName(strPath));
            dt.WriteXml(strPath, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// 項目を追加する(CSV列番号の初期値は追加順)
        /// </summary>
        /// <param name="dcClm">項目情報</param>
        /// <param name="strItemId">項目ID</param>
        /// <param name="strItemName">項目名</param>
        /// <param name="intZeroPadLen">ゼロ詰め桁数(-1:ゼロ詰め不可)</param>
        /// <param name="strDefVal">固定値</param>
        public static void AddDefaultSettingRecord(Dictionary<string, ItemProperty> dcClm, string strItemId, string strItemName, int intZeroPadLen, string strDefVal)
        {
            // The count before the add becomes the item's 0-based default CSV column, for example
            // 0, 1, 2 in add order. A duplicate ID makes Dictionary.Add throw.
            dcClm.Add(strItemId, new ItemProperty(strItemId, strItemName, dcClm.Count, intZeroPadLen, strDefVal));
        }

        /// <summary>
        /// 読み込んだパターン情報と項目情報を合わせる
        /// ・共通パターン(PatternName = '')の行から項目の列番号・ゼロ詰め桁数・固定値を設定
        /// ・保存済みの各パターンに無い項目(後から増えた項目)は未設定の行を追加し、表示列と取込列のずれを防ぐ
        /// </summary>
        /// <param name="dcClm">項目情報</param>
        /// <param name="dt">パターン情報</param>
        public static void InitData(Dictionary<string, ItemProperty> dcClm, DataTable dt)
        {
            // The pattern names are taken once before the loop, so rows added below do not add
            // patterns. Null names are skipped.
            List<string> lsPattern = dt.AsEnumerable().Select(r => r.Field<string>("PatternName")).Where(p => p != null).Distinct().ToList();
            foreach (ItemProperty item in dcClm.Values)
            {
                foreach (string strPattern in lsPattern)
                {
                    // Single quotes are doubled to escape them inside the DataTable.Select filter
                    // literals, so a value like O'Neil becomes 'O''Neil'.
                    DataRow[] rows = dt.Select("PatternName = '" + strPattern.Replace("'", "''") + "' And ItemId = '" + item.ItemId.Replace("'", "''") + "'");
                    if (rows.Length == 0)
                    {
                        // The [0] index cannot fail, because each pattern name came from an
                        // existing row. A new row copies that pattern's header flags, gets column
                        // index -1 (unassigned) and leaves Width null.
                        DataRow rwFirst = dt.Select("PatternName = '" + strPattern.Replace("'", "''") + "'")[0];
                        DataRow rw = dt.NewRow();
                        rw["PatternName"] = strPattern;
                        rw["ItemId"] = item.ItemId;
                        rw["ItemName"] = item.ItemName;
                        rw["CsvColumnIdx"] = -1;
                        rw["ZeroPadLen"] = item.ZeroPadLen;
                        rw["DefVal"] = item.DefVal ?? string.Empty;
                        rw["UseHeader"] = rwFirst["UseHeader"];
                        rw["AssignHeaderToReserve"] = rwFirst["AssignHeaderToReserve"];
                        dt.Rows.Add(rw);
                    }
                    else if (strPattern.Length == 0)
                    {
                        // A null column index becomes -1. Null ZeroPadLen and DefVal leave the
                        // item's current values unchanged.
                        item.ColumnIdx = rows[0].Field<int?>("CsvColumnIdx") ?? -1;
                        if (rows[0]["ZeroPadLen"] != DBNull.Value)
                        {
                            item.ZeroPadLen = rows[0].Field<int>("ZeroPadLen");
                        }
                        if (rows[0]["DefVal"] != DBNull.Value)
                        {
                            item.DefVal = rows[0].Field<string>("DefVal");
                        }
                    }
                }
            }
        }

        #endregion

        #region "変換・チェック"

        /// <summary>
        /// 日付として解釈する書式
        /// </summary>
        private static readonly string[] DATE_FORMATS =
        {
            "yyyyMMdd", "yyyy/M/d", "yyyy-M-d", "yyyy.M.d", "yyyy年M月d日",
            "yyyy/M/d H:m", "yyyy/M/d H:m:s", "yyyy-M-d H:m:s", "yyyy-M-dTH:m:s"
        };

        /// <summary>
        /// 日付文字列を yyyyMMdd に正規化する(日付と解釈できなければそのまま返す)
        /// </summary>
        /// <param name="strDate">CSVの日付文字列</param>
        public static string NormalizeDateString(string strDate)
        {
            DateTime dtDate;
            // Single-letter format parts accept one or two digits, so a slash date with a
            // one-digit month and day still parses and comes out as eight zero-padded digits. Null
            // comes back as null. Text that does not parse is returned as given, without trimming.
            if (strDate != null && DateTime.TryParseExact(strDate.Trim(), DATE_FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDate))
            {
                return dtDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            }
            return strDate;
        }

        /// <summary>
        /// 定時実行の時刻同士が指定分以上離れているか(日付をまたぐ間隔も含む)
        /// </summary>
        /// <param name="lsTime">時刻(日付部分は無視、秒は切り捨て)</param>
        /// <param name="intSpanMin">最小間隔(分)</param>
        /// <param name="strMsg">間隔が短い時刻の組</param>
        /// <returns>問題無し true</returns>
        public static bool CheckSpecifiedTime(List<DateTime> lsTime, int intSpanMin, ref string strMsg)
        {
            strMsg = string.Empty;
            // Each time becomes minutes since midnight, sorted. Dates and seconds play no part.
            List<int> lsMin = lsTime.Select(t => t.Hour * 60 + t.Minute).OrderBy(m => m).ToList();
            StringBuilder sbPair = new StringBuilder();
            // With fewer than two times nothing is checked. Each time is compared with the next,
            // and the last one wraps to the first plus 1440 minutes. Example with 23:50, 00:10 and
            // a 30-minute span: sorted 10 and 1430, the forward gap is 1420 (fine) and the wrap
            // gap is 10+1440-1430=20, so "23:50 と 00:10" is reported. Duplicate times give a gap
            // of 0 and are always reported.
            for (int i = 0; lsMin.Count > 1 && i < lsMin.Count; i++)
            {
                int intNext = (i + 1) % lsMin.Count;
                int intDiff = lsMin[intNext] - lsMin[i] + (intNext == 0 ? 24 * 60 : 0);
                if (intDiff < intSpanMin)
                {
                    sbPair.AppendLine(string.Format("{0:00}:{1:00} と {2:00}:{3:00}", lsMin[i] / 60, lsMin[i] % 60, lsMin[intNext] / 60, lsMin[intNext] % 60));
                }
            }
            if (sbPair.Length == 0)
            {
                return true;
            }
            // Every short pair is listed, one per line, after the required interval.
            strMsg = "指定時刻は" + intSpanMin + "分以上の間隔を空けてください。" + Environment.NewLine + sbPair.ToString().TrimEnd();
            return false;
        }

        #endregion

        #region "エラー表示"

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        /// <param name="strMsg">メッセージ</param>
        /// <param name="strTitle">タイトル</param>
        /// <param name="strDetail">詳細(空なら表示しない)</param>
        /// <param name="owner">親画面</param>
        public static void SetErrMsg(string strMsg, string strTitle, string strDetail, IWin32Window owner)
        {
            SetErrMsg(false, strMsg, strTitle, strDetail, owner);
        }

        /// <summary>
        /// エラーメッセージを表示する(自動連携時は表示せずログに出力)
        /// </summary>
        /// <param name="blnAuto">自動連携中か</param>
        /// <param name="strMsg">メッセージ</param>
        /// <param name="strTitle">タイトル</param>
        /// <param name="strDetail">詳細(空なら表示しない)</param>
        /// <param name="owner">親画面</param>
        public static void SetErrMsg(bool blnAuto, string strMsg, string strTitle, string strDetail, IWin32Window owner)
        {
            // The detail, when given, follows the message on a new line.
            string strText = string.IsNullOrEmpty(strDetail) ? strMsg : strMsg + Environment.NewLine + strDetail;
            if (blnAuto)
            {
                // In automatic mode the line breaks become spaces so the entry stays on one log
                // line, and debug false keeps any dialog from appearing.
                clsErrlog.WriteLog(strText.Replace(Environment.NewLine, " "), strTitle, false);
                return;
            }
            CustomMessageBox.Show(owner, strText, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}
