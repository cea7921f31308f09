/*
 * Wraps the client's calls to a web API: the latest-version check, the maintenance notice,
 * credential login, token refresh, and the customer and order uploads and downloads. Each public
 * method clears strErrorMsg, creates a new m_ResponseDetailInfo, awaits one request, checks the
 * HTTP status, and then stores what it read in shared instance fields such as the tokens, strApUrl
 * or Result. Most methods end by calling GetErrorMsg with their success flag. On an exception they
 * log a short code such as C01 or P04 and return false (-1 for orders) without calling it.
 * GetRefreshToken has to run before GetAccessToken, which sends strRefreshToken, and the upload
 * and download calls send strAccessToken, so they need GetAccessToken to have succeeded first. rs
 * and rb are overwritten by every call, so a caller must read one call's results before starting
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        /// <summary>
        /// 取引先情報格納処理
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="strKey"></param>
        /// <param name="strName"></param>
        /// <param name="intZeroPadLength"></param>
        /// <param name="strDefVal"></param>
        private void SetItemInfo(Dictionary<string, ItemInfo> dc, string strKey, string strName,int intZeroPadLength, string strDefVal = "")
        {
            // Dictionary.Add throws ArgumentException when strKey is already present, so each key
            // can be registered only once per dictionary; strDefVal is empty when the caller
            // leaves it out.
            dc.Add(strKey, new ItemInfo(strName, intZeroPadLength, strDefVal));
        }


        /// <summary>
        /// 最新バージョン情報取得
        /// </summary>
        /// <param name="strApFileName"></param>
        /// <returns></returns>
        public async Task<bool> GetApVersion(string strApFileName)
        {
            // Returns true only when the server answers 200 and the published package name matches
            // strApFileName. On that path strApHash, dtApUpdate and strApUrl are filled in for the
            // caller.
            try
            {
                bool blnFlg = false;
                // Resetting these before the request means a failed or mismatched check leaves
                // empty or null values rather than those of an earlier call.
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("APバージョン取得");
                strApHash = string.Empty;
                dtApUpdate = null;
                strApUrl = string.Empty;

                //クライアントバージョン情報取得
                rs = await rq.GetApVersion();
                rb = await rs.Content.ReadAsStringAsync();

                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // json読込
                    ApVersionInfo apVersionInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<ApVersionInfo>(rb);

                    // The download is published as a zip, so the executable name is turned into
                    // the archive name, e.g. "Agent.exe" becomes "Agent.zip"; Replace changes
                    // every occurrence of ".exe".
                    string strAppNm = strApFileName.Replace(".exe", ".zip");

                    // A 200 whose url ends with another file name still returns false and leaves
                    // the three fields empty.
                    if (apVersionInfo.url.EndsWith(strAppNm))
                    {
                        strApHash = apVersionInfo.sha1_hash;
                        // DateTime.Parse throws on an unreadable upd_dt. The catch below then
                        // returns false, but strApHash has already been set by that point.
                        dtApUpdate = DateTime.Parse(apVersionInfo.upd_dt);
                        strApUrl = apVersionInfo.url;
                        blnFlg = true;
                    }
                }

                // GetErrorMsg gets the final flag on both the success and the mismatch path. The
                // exception path skips it and writes to m_ResponseDetailInfo.other instead.
                GetErrorMsg(blnFlg);
                return blnFlg;

            }
            catch (Exception ex)
            {
                // The same "[C01] …：message" text goes to the error log and to the response detail
                // shown to the caller.
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "C01", "APバージョン取得失敗", ex.Message), "GetApVersion", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "C01", "APバージョン取得失敗", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// メンテナンス情報取得
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GetMaintenance()
        {
            // Any 200 reply counts as success, whatever the maintenance state. MaintenanceUrl and
            // MaintenanceString change only when an alert is flagged.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("メンテナンス情報取得");

                rs = await rq.GetMaintenance();
                rb = await rs.Content.ReadAsStringAsync();

                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // Success is set before the body is parsed; a body that fails to deserialize
                    // still throws into the catch and returns false.
                    blnFlg = true;
                    // json読込
                    MaintenanceInfo info = Newtonsoft.Json.JsonConvert.DeserializeObject<MaintenanceInfo>(rb);
                    // Only alert_kbn "1" updates the maintenance fields, and other values leave
                    // them as they were from any earlier call. A null alert_kbn throws here and
                    // ends in the catch.
                    if (info.alert_kbn.Equals("1"))
                    {
                        MaintenanceUrl = info.url;
                        // 0:メンテナンス予告、1以上の場合はメンテナンス中
                        if (info.result == 0)
                        {
                            // result 0 means a notice of upcoming maintenance; any other value,
                            // e.g. 2 or even -1, takes the else branch and reads as maintenance in
                            // progress.
                            MaintenanceString = "メンテナンス予告";
                        }
                        else
                        {
                            MaintenanceString = "メンテナンス中";
                        }
                    }
                }

                GetErrorMsg(blnFlg);
                return blnFlg;
            }
            catch (Exception ex)
            {
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "C02", "メンテナンス情報失敗", ex.Message), "GetMaintenance", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "C02", "メンテナンス情報失敗", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// クレデンシャル認証
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GetRefreshToken()
        {
            // Logs in with the stored corporate, user and client credentials. It succeeds only if
            // the reply carries a refresh token, which GetAccessToken then needs.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("リフレッシュトークン取得");

                // パラメタ値の格納
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // All five values come from instance fields, so they must be set before this call;
                // the keys are the parameter names the credentials endpoint receives.
                dic.Add("corp_id", strCorpId);
                dic.Add("user_id", strUserId);
                dic.Add("user_password", strUserPassword);
                dic.Add("client_id", strClientId);
                dic.Add("client_password", strClientPassword);

                rs = await rq.PostCredentials(dic);

                rb = await rs.Content.ReadAsStringAsync();

                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // The reply is read as a flat string-to-string map, so only top-level fields
                    // are looked at.
                    Dictionary<string, string> resDic = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(rb);
                    foreach (string key in resDic.Keys)
                    {
                        // Either spelling of the refresh token key marks success. access_token is
                        // stored when present but does not count on its own. If both refresh
                        // spellings appear, the one enumerated last is kept.
                        switch (key)
                        {
                            case "refreshtoken":
                                strRefreshToken = resDic[key];
                                blnFlg = true;
                                break;
                            case "refresh_token": // 今後の仕様変更を見据えて
                                strRefreshToken = resDic[key];
                                blnFlg = true;
                                break;
                            case "access_token": // 今後の仕様変更を見据えて
                                strAccessToken = resDic[key];
                                break;
                        }
                    }
                }

                GetErrorMsg(blnFlg);
                return blnFlg;
            }
            catch (Exception ex)
            {
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "T01", "クレデンシャル認証失敗", ex.Message), "GetRefreshToken", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "T01", "クレデンシャル認証失敗", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// アクセストークン取得
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GetAccessToken()
        {
            // Exchanges strClientId, strClientPassword and the current strRefreshToken for an
            // access token; the later API calls send that token.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("アクセストークン取得");

                // パラメタ値の格納
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // strRefreshToken comes from GetRefreshToken or from an earlier reply of this
                // method, so calling this first sends whatever that field holds.
                dic.Add("client_id", strClientId);
                dic.Add("client_password", strClientPassword);
                dic.Add("refresh_token", strRefreshToken);

                rs = await rq.PostAccessToken(dic);
                rb = await rs.Content.ReadAsStringAsync();


                // As in GetRefreshToken, the body is read as a flat map of string fields.
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Dictionary<string, string> resDic = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(rb);
                    foreach (string key in resDic.Keys)
                    {
                        // Only an access token key (either spelling) sets success. A returned
                        // refresh token replaces the stored one, so the next call sends the newer
                        // value.
                        switch (key)
                        {
                            case "accesstoken":
                                strAccessToken = resDic[key];
                                blnFlg = true;
                                break;
                            case "refreshtoken":
                                strRefreshToken = resDic[key];
                                break;
                            case "access_token": // 今後の仕様変更を見据えて
                                strAccessToken = resDic[key];
                                blnFlg = true;
                                break;
                            case "refresh_token": // 今後の仕様変更を見据えて
                                strRefreshToken = resDic[key];
                                break;
                        }
                    }
                }

                GetErrorMsg(blnFlg);
                return blnFlg;
            }
            catch (Exception ex)
            {
                // The log code is T02, but the message text is the same as in GetRefreshToken; the
                // code is what tells the two failures apart.
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "T02", "クレデンシャル認証失敗", ex.Message), "GetAccessToken", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "T02", "クレデンシャル認証失敗", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// 取引先アップロード
        /// </summary>
        /// <returns></returns>
        public async Task<bool> UploadCustomer(string strJson)
        {
            // Posts the caller's JSON with the access token. Success is decided by CheckResult on
            // the decompressed reply, not by the status code alone.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("新規の取引先を登録する");

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugRequest("[P03] 取引先アップロード", strJson);

                // strJson is sent unchanged; building it is the caller's job.
                rs = await rq.PostCustomer(strJson, strAccessToken);
                rb = await rs.Content.ReadAsStringAsync();


                // On 200 the body is read again as a stream and gunzipped, replacing the text read
                // just before. Other statuses keep that plain text in rb.
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (Stream stream = await rs.Content.ReadAsStreamAsync())
                    using (Stream input = new GZipStream(stream, CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(input)) { rb = reader.ReadToEnd(); }
                    // Even a 200 can fail here when CheckResult rejects the reply content.
                    blnFlg = CheckResult(rb, "[P03] 取引先アップロード");

                    // OutputErrorList runs on both outcomes of CheckResult, so any error entries
                    // in a 200 reply are written too.
                    OutputErrorList(rb, "[P03] 取引先アップロード");

                }
                else
                {
                    // For non-200 replies rb still holds the undecompressed text read right after
                    // the request.
                    OutputErrorList(rb, "[P03] 取引先アップロード");
                }

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugResponse("[P03] 取引先アップロード", rb);

                GetErrorMsg(blnFlg);
                return blnFlg;

            }
            catch (Exception ex)
            {
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "P03", "取引先アップロード失敗", ex.Message), "UploadCustomer", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "P03", "取引先アップロード失敗", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 取引先ダウンロード
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DownloadCustommer(Dictionary<string, string> dic, bool blnUseDobleQuo, bool blnOutputItemNm, IWin32Window owner, clsDownTaskSetting.encodetype EncodeType)
        {
            // Downloads customers for the filter in dic, writes them as CSV to a file the user
            // picks, and, for a full download, posts the downloaded ids back as an import-complete
            // notice. Result reports the file step: 1 saved, -1 dialog cancelled, -2 nothing to
            // write, and 0 when the request was not 200 or an exception was thrown first.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                // Result and strOutFileName are cleared first so a failed call cannot show the
                // outcome of an earlier download.
                Result = 0;
                strOutFileName = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("取引先一覧をダウンロード");

                // 【P04】取引先データ取得時パラメタ
                Dictionary<string, string> dicP04Parameta = new Dictionary<string, string>();
                // response_type=json is always sent, and only mode, data_kbn, status and
                // sellbuy_flg are copied from dic. For example, {mode:"1", foo:"x"} becomes
                // "response_type=json&mode=1".
                dicP04Parameta.Add("response_type", "json");
                foreach (string strKey in dic.Keys)
                {
                    if (strKey == "mode" || strKey == "data_kbn" || strKey == "status" || strKey == "sellbuy_flg")
                    {
                        dicP04Parameta.Add(strKey, dic[strKey].ToString());
                    }
                }

                // パラメタ値をフォームに携えてゆく
                FormUrlEncodedContent encPostContent = new FormUrlEncodedContent(dicP04Parameta);
                // The form content is turned into its url-encoded string, and that string is what
                // gets logged and sent.
                var strPostContent = await encPostContent.ReadAsStringAsync();

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugRequest("[P04] 取引先データ取得", strPostContent);

                rs = await rq.GetCustommers(strPostContent, strAccessToken);

                // Here the 200 body is read only once, as a gzip stream. On this path blnFlg is
                // true unless the P05 notice later changes it.
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    blnFlg = true;

                    // 結果バイト取得
                    using (Stream stream = await rs.Content.ReadAsStreamAsync())
                    using (Stream input = new GZipStream(stream, CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(input)) { rb = reader.ReadToEnd(); }


                    // 通信内容をデバッグ用ファイルに出力するシーケンス
                    DispDebugResponse("[P04] 取引先データ取得", rb);


                    // 取引先取得時処理
                    List<string> lstPf_customer_id = new List<string>();
                    StringBuilder sb = new StringBuilder();

                    // An empty body skips parsing, leaves sb empty and leads to Result = -2.
                    if (!rb.Equals(string.Empty))
                    {
                        // rb is passed by ref and rewritten in place before deserialization, so
                        // the Custommer model is read from the adjusted text.
                        GetPropertyNameForDownloadCustommer(ref rb);

                        Custommer cst = Newtonsoft.Json.JsonConvert.DeserializeObject<Custommer>(rb);

                        // A reply without customer_info also gives no rows and Result = -2.
                        if (cst.customer_info != null)
                        {
                            foreach (CustommerInfo c in cst.customer_info)
                            {
                                //ダウンロード回数が1回目の場合、項目名カンマ連結文字列生成
                                if (blnOutputItemNm)
                                {
                                    // The header line uses the same GetProperties loop and the
                                    // same lsNoOutputItem filter as the value lines, so column
                                    // names line up with values.
                                    StringBuilder sbItemNm = new StringBuilder();
                                    bool blnFirstItemNm = true;
                                    foreach (PropertyInfo pi in c.GetType().GetProperties())
                                    {
                                        if (!lsNoOutputItem.Contains(pi.Name))
                                        {
                                            if (!blnFirstItemNm) { sbItemNm.Append(","); }
                                            // A property missing from dicCustommerItemNm gives an
                                            // empty header cell instead of its property name.
                                            string sv = dicCustommerItemNm.ContainsKey(pi.Name) ? dicCustommerItemNm[pi.Name] : string.Empty;
                                            if (blnUseDobleQuo) { sv = "\"" + sv + "\""; }
                                            sbItemNm.Append(sv);
                                            blnFirstItemNm = false;
                                        }
                                    }
                                    sb.AppendLine(sbItemNm.ToString());
                                    // Clearing the flag limits the header to the first customer.
                                    // It is a value parameter, so the caller's own variable is not
                                    // changed.
                                    blnOutputItemNm = false;
                                }

                                StringBuilder sbItemVal = new StringBuilder();
                                bool blnFirstVal = true;
                                foreach (PropertyInfo pi in c.GetType().GetProperties())
                                {
                                    if (!lsNoOutputItem.Contains(pi.Name))
                                    {
                                        if (!blnFirstVal) { sbItemVal.Append(","); }

                                        // 項目値編集
                                        string strVal = string.Empty;
                                        // A null property becomes an empty field.
                                        if (pi.GetValue(c) != null)
                                        {
                                            strVal = pi.GetValue(c).ToString();
                                            // CR and LF are removed and the value trimmed so that
                                            // each customer stays on one CSV line.
                                            strVal = strVal.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
                                        }

                                        // Quoting follows CSV rules: embedded quotes are doubled,
                                        // e.g. a"b,c becomes "a""b,c". With blnUseDobleQuo every
                                        // field is quoted, and an empty one becomes "".
                                        if (blnUseDobleQuo || strVal.Contains(",") || strVal.Contains("\"")) { strVal = "\"" + strVal.Replace("\"", "\"\"") + "\""; }
                                        sbItemVal.Append(strVal);
                                        blnFirstVal = false;

                                        // P05用の配列に格納
                                        if (pi.Name.Equals("pf_customer_id"))
                                        {
                                            // The trimmed id is kept for the P05 notice. A null
                                            // pf_customer_id throws here, and the outer catch
                                            // returns false.
                                            lstPf_customer_id.Add(pi.GetValue(c).ToString().Trim());
                                        }
                                    }

                                }
                                sb.AppendLine(sbItemVal.ToString());
                            }
                        }
                    }

                    // ファイル保存ダイアログで保存場所を指定して保存する
                    if (sb.Length > 0)
                    {
                        // The loop repeats only after a failed write, where continue skips the
                        // exit flag. Saving or cancelling ends it.
                        bool blnFileAcsFlg = false;
                        while (!blnFileAcsFlg)
                        {
                            SaveFileDialog sfd = new SaveFileDialog();
                            sfd.Title = "取引先保存";
                            sfd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";

                            if (sfd.ShowDialog() == DialogResult.OK)
                            {
                                try
                                {
                                    // The chosen file is overwritten, not appended, in the
                                    // encoding selected by EncodeType through GetEncoding.
                                    using (StreamWriter sw = new StreamWriter(sfd.FileName, false, GetEncoding(EncodeType)))
                                    {
                                        // The name is recorded only once the writer has opened the
                                        // file, and the catch clears it again if the write fails.
                                        strOutFileName = sfd.FileName;
                                        sw.Write(sb.ToString());
                                    }
                                }
                                catch (Exception ex)
                                {
                                    strOutFileName = string.Empty;
                                    // After the error box, continue reopens the save dialog so the
                                    // user can choose another path.
                                    CustomMessageBox.Show(owner, "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message, "ファイル保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }

                                Result = 1;
                            }
                            else
                            {
                                // ファイル保存ダイアログキャンセル時
                                Result = -1;
                            }

                            // Reached after a successful save or a cancel, both of which end the
                            // dialog loop.
                            blnFileAcsFlg = true;
                        }
                    }
                    else
                    {
                        // -2 tells the caller there was nothing to save; no dialog is shown.
                        Result = -2;
                    }

                    // Only mode "1" marks a full download. Any other mode, or no mode key, skips
                    // the P05 notice below.
                    bool blnAllData = false;
                    foreach (string strKey in dic.Keys)
                    {
                        if (strKey == "mode")
                        {
                            // The notice needs three things: a saved file, a full download, and at
                            // least one collected id.
                            blnAllData = dic[strKey].ToString().Equals("1"); // 差分取引先ならmode=2
                        }
                    }

                    // 取引先取込
                    if (Result.Equals(1) && blnAllData && lstPf_customer_id.Count > 0)
                    {
                        // 取引先取込対象の取引先pf_customer_idをJSONに変換する
                        DataTable dt = new DataTable("Customer");
                        // A one-column DataTable is used so that Newtonsoft serializes the ids as
                        // an array of objects, e.g.
                        // [{"pf_customer_id":"A1"},{"pf_customer_id":"B2"}].
                        dt.Columns.Add("pf_customer_id");
                        foreach (string id in lstPf_customer_id)
                        {
                            DataRow dr = dt.NewRow();
                            dr["pf_customer_id"] = id;
                            dt.Rows.Add(dr);
                        }

                        // 取引先取込時送信jsonを組み立て
                        string strCustomerCapturedInfo = Newtonsoft.Json.JsonConvert.SerializeObject(dt);
                        // The quoted placeholder is swapped for the serialized array so it is
                        // embedded as raw JSON and not as a string, giving
                        // {"response_type":"json","customer_captured_info":[{"pf_customer_id":"A1"}]}.
                        string strP05json = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string>() { { "response_type", "json" }, { "customer_captured_info", "@@REP@@" } }).Replace("\"@@REP@@\"", strCustomerCapturedInfo);

                        // 通信内容をデバッグ用ファイルに出力するシーケンス
                        DispDebugRequest("[P04] 取引先データ取得([P05] 取引先取込完了通知)", strP05json);


                        rs = await rq.PostCustomerImportCompleteNotice(strP05json, strAccessToken);
                        if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            using (Stream stream = await rs.Content.ReadAsStreamAsync())
                            using (Stream input = new GZipStream(stream, CompressionMode.Decompress))
                            using (StreamReader reader = new StreamReader(input)) { rb = reader.ReadToEnd(); }

                            // blnFlg is overwritten by the notice's CheckResult, so a download
                            // saved to file can still return false here.
                            blnFlg = CheckResult(rb, "[P04] 取引先データ取得([P05] 取引先取込完了通知)");
                        }
                        else
                        {
                            // On a non-200 notice the method sets strErrorMsg itself and returns
                            // at once, skipping the response log and GetErrorMsg.
                            OutputErrorList(rb, "[P04] 取引先データ取得([P05] 取引先取込完了通知)");
                            strErrorMsg = "取引先取込完了通知失敗";
                            return false;
                        }

                        // 通信内容をデバッグ用ファイルに出力するシーケンス
                        DispDebugResponse("[P04] 取引先データ取得([P05] 取引先取込完了通知)", rb);
                    }

                }
                else if (rs.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    // For 400 the body was not read before, so it is read here as plain text,
                    // waiting synchronously on .Result. blnFlg stays false.
                    rb = rs.Content.ReadAsStringAsync().Result;
                    OutputErrorList(rb, "[P04] 取引先データ取得");

                    // 結果ファイルに出力するシーケンス
                    DispDebugResponse("[P04] 取引先データ取得", rb);
                }
                else
                {
                    // For any other status the plain response text goes to OutputErrorList as the
                    // third argument and to the debug log.
                    OutputErrorList(rb, "[P04] 取引先データ取得", rs.Content.ReadAsStringAsync().Result);
                    // 結果ファイルに出力するシーケンス
                    DispDebugResponse("[P04] 取引先データ取得", rs.Content.ReadAsStringAsync().Result);
                }


                // Result keeps 0 on the non-200 branches, so callers can tell a failed request
                // from a cancelled or empty save.
                GetErrorMsg(blnFlg);
                return blnFlg;

            }
            catch (Exception ex)
            {
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "P04", "取引先データ取得失敗", ex.Message), "DownloadCustommer", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "P04", "取引先データ取得失敗", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 取引先紐付け追加API
        /// </summary>
        /// <returns></returns>
        public async Task<bool> UploadConnectCustomer(string strJson)
        {
            // Follows the same steps as UploadCustomer: post the JSON, gunzip a 200 body, judge it
            // with CheckResult, then log it. Only the endpoint and the P06 labels differ.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("取引先コードの関連付けをする");

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugRequest("[P06] 取引先紐付けアップロード", strJson);

                rs = await rq.PostConnectCustomer(strJson, strAccessToken);
                rb = await rs.Content.ReadAsStringAsync();

                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (Stream stream = await rs.Content.ReadAsStreamAsync())
                    using (Stream input = new GZipStream(stream, CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(input)) { rb = reader.ReadToEnd(); }
                    // A 200 reply can still fail when CheckResult rejects its content.
                    blnFlg = CheckResult(rb, "[P06] 取引先紐付けアップロード");

                    OutputErrorList(rb, "[P06] 取引先紐付けアップロード");
                }
                else
                {
                    // For non-200 replies rb is the plain text read right after the post.
                    OutputErrorList(rb, "[P06] 取引先紐付けアップロード");
                }

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugResponse("[P06] 取引先紐付けアップロード", rb);

                GetErrorMsg(blnFlg);
                return blnFlg;

            }
            catch (Exception ex)
            {
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "P06", "取引先紐付けアップロード失敗", ex.Message), "UploadConnectCustomer", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "P06", "取引先紐付けアップロード失敗", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 発注データ作成
        /// </summary>
        /// <returns></returns>
        public async Task<int> UploadOrder(string strJson)
        {
            //成功：0　失敗：-1　警告あり：1
            int intFlg = -1;

            // The result has three states: 0 success, 1 success with warnings, and -1 failure.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("発注データ作成");

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugRequest("[P07] 発注データ作成", strJson);

                rs = await rq.PostOrder(strJson, strAccessToken);
                rb = await rs.Content.ReadAsStringAsync();

                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (Stream stream = await rs.Content.ReadAsStreamAsync())
                    using (Stream input = new GZipStream(stream, CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(input)) { rb = reader.ReadToEnd(); }
                    // CheckResult on the decompressed body decides whether intFlg can become 0; a
                    // rejected 200 stays -1.
                    blnFlg = CheckResult(rb, "[P07] 発注データ作成");

                    OutputErrorList(rb, "[P07] 発注データ作成");
                    // intFlg becomes 0 only here, so any non-200 status leaves it at -1.
                    if (blnFlg) { intFlg = 0; }

                }
                else
                {
                    OutputErrorList(rb, "[P07] 発注データ作成");
                }

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugResponse("[P07] 発注データ作成", rb);

                // 警告出力
                GetErrorMsg(blnFlg);

                // 成功していたら、警告メッセージ出力を確認
                if (intFlg == 0)
                {
                    // Only a successful reply is parsed again, dynamically, to look for warnings.
                    // rb is the decompressed body at this point.
                    dynamic obj = Newtonsoft.Json.JsonConvert.DeserializeObject(rb);

                    // A missing or empty warn_list keeps 0; one or more entries, e.g. a single
                    // warning, turns the result into 1.
                    if (obj.warn_list != null && obj.warn_list.Count > 0)
                    {
                        intFlg = 1;
                    }
                }

                return intFlg;

            }
            catch (Exception ex)
            {
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "P07", "発注データ作成失敗", ex.Message), "UploadOrder", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "P07", "発注データ作成失敗", ex.Message);
                // intFlg is returned as it stands, so an exception thrown after it became 0, for
                // example while parsing warn_list, still gives 0.
                return intFlg;
            }
        }


        /// <summary>
        /// 発注データ送信
        /// </summary>
        /// <returns></returns>
        public async Task<bool> UploadSendOrder(string strJson)
        {
            // Sends an order with the access token. Like UploadCustomer, a 200 body is gunzipped
            // and checked with CheckResult, and OutputErrorList runs on every path.
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("発注データ送信");

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugRequest("[P08] 発注データ送信", strJson);

                rs = await rq.PostSendOrder(strJson, strAccessToken);
                rb = await rs.Content.ReadAsStringAsync();

                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (Stream stream = await rs.Content.ReadAsStreamAsync())
                    using (Stream input = new GZipStream(stream, CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(input)) { rb = reader.ReadToEnd(); }
                    // Success depends on CheckResult, not on the 200 status alone.
                    blnFlg = CheckResult(rb, "[P08] 発注データ送信");

                    OutputErrorList(rb, "[P08] 発注データ送信");
                }
                else
                {
                    // For non-200 replies rb is still the plain text read right after the post.
                    OutputErrorList(rb, "[P08] 発注データ送信");
                }

                // 通信内容をデバッグ用ファイルに出力するシーケンス
                DispDebugResponse("[P08] 発注データ送信", rb);

                // GetErrorMsg receives the final flag on both the 200 and the non-200 path; only
                // the exception path skips it.
                GetErrorMsg(blnFlg);
                return blnFlg;

            }
            catch (Exception ex)
            {
                clsErrlog.WriteLog(string.Format("[{0}] {1}：{2}", "P08", "発注データ送信失敗", ex.Message), "UploadSendOrder", Debug);
                m_ResponseDetailInfo.other = string.Format("[{0}] {1}：{2}", "P08", "発注データ送信失敗", ex.Message);
                return false;
            }
        }

    }
}
