/*
 * Sends the order-side API calls as async methods on the shared connection class: order cancel,
 * order download with a capture-complete notice, multipart file registration, order status update,
 * receipt registration, immediate receipt and receipt close. Each method clears strErrorMsg,
 * creates a new m_ResponseDetailInfo, logs the request through DispDebugRequest and sends it
 * through rq with strAccessToken, keeping the response in the shared fields rs and rb. For most
 * calls, a 200 body is read as a gzip stream. CheckResult then judges it, OutputErrorList records
 * errors, DispDebugResponse logs it and GetErrorMsg builds the message. Exceptions are logged
 * through clsErrlog, copied into m_ResponseDetailInfo.other and returned as a failure value.
 * DownloadOrder also turns the returned orders into CSV text, saves it and sets Result.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        /// <summary>
        /// [P09] 発注データ取消を行う
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public async Task<bool> UploadCancelOrder(string strJson)
        {
            try
            {
                bool blnFlg = false;
                // Cleared first so that a message left by an earlier call on this instance is not
                // reported for this one.
                strErrorMsg = string.Empty;
                // A fresh detail record is made for each call. The catch block writes the
                // exception text into its other field, so the record is created before the request
                // can throw.
                m_ResponseDetailInfo = new ResponseDetailInfo("発注書を取消する");
                DispDebugRequest("[P09] 発注データ取消", strJson);
                // rs keeps the whole response, and its status code chooses the branch below.
                rs = await rq.PostCancelOrder(strJson, strAccessToken);
                // The body is first read as plain text. On a non-200 response, this text is what
                // reaches OutputErrorList and the debug log.
                rb = await rs.Content.ReadAsStringAsync();
                if (rs.StatusCode == HttpStatusCode.OK)
                {

                    // On 200, the body is treated as gzip data: the stream is decompressed and
                    // read to the end, and the result replaces the plain-text rb before it is
                    // checked.
                    using (Stream stm = await rs.Content.ReadAsStreamAsync())
                    {
                        using (Stream stm2 = new GZipStream(stm, CompressionMode.Decompress))
                        {
                            using (StreamReader sr = new StreamReader(stm2))
                            {
                                rb = sr.ReadToEnd();
                            }
                        }

                    }

                    // Success comes only from CheckResult on the decompressed body. A non-200
                    // status leaves blnFlg false.
                    blnFlg = CheckResult(rb, "[P09] 発注データ取消");
                    // Also called on success, so error entries carried in a 200 body are still
                    // recorded.
                    OutputErrorList(rb, "[P09] 発注データ取消");
                }
                else
                {
                    OutputErrorList(rb, "[P09] 発注データ取消");
                }
                DispDebugResponse("[P09] 発注データ取消", rb);
                // The user-facing message is built from the outcome after the response has been
                // logged.
                GetErrorMsg(blnFlg);
                return blnFlg;
            }
            catch (Exception er)
            {
                // Network, gzip and parsing failures all end here. The error is logged with the
                // method name and the Debug setting, copied into the detail record, and reported
                // as false.
                clsErrlog.WriteLog("[P09] 発注データ取消失敗：" + er.Message, "UploadCancelOrder", Debug);
                m_ResponseDetailInfo.other = "[P09] 発注データ取消失敗：" + er.Message;
                return false;
            }
        }

        /// <summary>
        /// [P10]発注データをダウンロードする
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="blnUseDobleQuo"></param>
        /// <param name="blnOutputItemNm"></param>
        /// <param name="owner"></param>
        /// <param name="EncodeType"></param>
        /// <param name="blnDataAdd"></param>
        /// <param name="strSaveFileName"></param>
        /// <returns></returns>
        public async Task<bool> DownloadOrder(Dictionary<string, string> dic, bool blnUseDobleQuo, bool blnOutputItemNm, IWin32Window owner, clsDownTaskSetting.encodetype EncodeType, bool blnDataAdd, string strSaveFileName = "")
        {
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                // Result is an outcome code set alongside the return value: 1 means saved, -1
                // means the save dialog was cancelled and -2 means no rows. It starts at 0, so a
                // failed request leaves it at 0.
                Result = 0;
                m_ResponseDetailInfo = new ResponseDetailInfo("発注回答納期をダウンロード");
                // A second detail record for the capture-complete notice that may follow a
                // successful download.
                m_ResponseDetailInfo2 = new ResponseDetailInfo("発注回答納期をダウンロード(発注データ取込完了通知)");

                //リクエストパラメータ
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                // The response format is fixed to JSON. Only the five listed keys are copied from
                // dic, and any other key, including a response_type in dic, is dropped, so Add
                // never meets a duplicate key.
                dicParam.Add("response_type", "json");
                foreach (string strKey in dic.Keys)
                {
                    if (strKey == "mode" || strKey == "status" || strKey == "order_date_from" || strKey == "order_date_to" || strKey == "rownum")
                    {
                        dicParam.Add(strKey, dic[strKey].ToString());
                    }
                }

                // The parameters are form-encoded into one string. For example, response_type json
                // plus mode 1 becomes response_type=json&mode=1, and that string is what GetOrders
                // receives.
                var formContent = await new FormUrlEncodedContent(dicParam).ReadAsStringAsync();
                DispDebugRequest("[P10] 発注データ取得", formContent);
                rs = await rq.GetOrders(formContent, strAccessToken);
                if (rs.StatusCode == HttpStatusCode.OK)
                {
                    // A 200 status alone makes the download count as successful. Only the
                    // capture-complete notice can change blnFlg later.
                    blnFlg = true;

                    // The 200 body is gzip data and is decompressed into rb before parsing.
                    using (Stream stm = await rs.Content.ReadAsStreamAsync())
                    {
                        using (Stream stm2 = new GZipStream(stm, CompressionMode.Decompress))
                        {
                            using (StreamReader sr = new StreamReader(stm2))
                            {
                                rb = sr.ReadToEnd();
                            }
                        }

                    }

                    DispDebugResponse("[P10] 発注データ取得", rb);
                    // ls_im gathers each order's s_order_slip_no for the notice, and strb
                    // accumulates the CSV text. i will hold the length of the header line so it
                    // can be cut off when appending to an existing file.
                    List<string> ls_im = new List<string>();
                    StringBuilder strb = new StringBuilder();
                    int i = 0;
                    // An empty body skips parsing and leaves strb empty, so Result later becomes
                    // -2.
                    if (rb.Equals(string.Empty) == false)
                    {
                        // Passed by ref, so rb may be rewritten in place before it is deserialized
                        // into Order.
                        GetPropertyNameForDownloadOrder(ref rb);
                        Order r = Newtonsoft.Json.JsonConvert.DeserializeObject<Order>(rb);

                        // Without an order_info array, no rows are produced.
                        if (r.order_info != null)
                        {
                            foreach (OrderInfo orderInfo_item in r.order_info)
                            {
                                //項目名を出力する場合
                                if (blnOutputItemNm)
                                {
                                    // The header is built from the first order only. Order-level
                                    // column names are collected in strbDetailItemName in the
                                    // order GetProperties returns them, until order_detail_info is
                                    // reached. The detail column names are then added and the line
                                    // is written, so the header has the same shape as each data
                                    // row.
                                    StringBuilder strbDetailItemName = new StringBuilder();
                                    bool blnHeadFlg1 = true;
                                    foreach (PropertyInfo orderInfoProp in orderInfo_item.GetType().GetProperties())
                                    {
                                        if (orderInfoProp.Name.Equals("order_detail_info"))
                                        {
                                            //明細を１つ出力する
                                            OrderDetailInfo[] orderDetailInfo = orderInfoProp.GetValue(orderInfo_item) as OrderDetailInfo[];
                                            // Only the first detail supplies the column titles.
                                            // The break after the header line is written stops
                                            // this loop.
                                            foreach (OrderDetailInfo orderDetailInfo_item in orderDetailInfo)
                                            {
                                                StringBuilder strb_DetailTitle = new StringBuilder();
                                                bool blnHeadFlg2 = true;
                                                foreach (PropertyInfo orderDetailInfoProp in orderDetailInfo_item.GetType().GetProperties())
                                                {
                                                    if (blnHeadFlg2 == false)
                                                    {
                                                        strb_DetailTitle.Append(",");
                                                    }

                                                    // Display names come from dicOrderDetail by property
                                                    // name. A property missing from that table still
                                                    // gets an empty column, so the header stays aligned
                                                    // with the data.
                                                    string strColumnName = dicOrderDetail.ContainsKey(orderDetailInfoProp.Name) ? dicOrderDetail[orderDetailInfoProp.Name].name : string.Empty;
                                                    if (blnUseDobleQuo)
                                                    {
                                                        // With blnUseDobleQuo, every header name is wrapped
                                                        // in quotes, so a missing name becomes a pair of
                                                        // quote marks.
                                                        strColumnName = "\"" + strColumnName + "\"";
                                                    }
                                                    strb_DetailTitle.Append(strColumnName);
                                                    blnHeadFlg2 = false;
                                                }

                                                // The header line joins the order-level names
                                                // collected so far with the detail names.
                                                strb.AppendLine(strbDetailItemName.ToString() + "," + strb_DetailTitle.ToString());
                                                // Records the header length, line ending included,
                                                // so the append branch can remove exactly that
                                                // prefix from strb.
                                                i = strb.Length;
                                                break; //1行分を出力
                                            }

                                        }
                                        // Reached for every property, order_detail_info included.
                                        // Names added after the header line is written are never
                                        // emitted.
                                        if (blnHeadFlg1 == false)
                                        {
                                            strbDetailItemName.Append(",");
                                        }
                                        // Order-level names come from dicOrder by property name
                                        // and are empty when the property is not listed.
                                        string strColumnName2 = dicOrder.ContainsKey(orderInfoProp.Name) ? dicOrder[orderInfoProp.Name].name : string.Empty;
                                        if (blnUseDobleQuo)
                                        {
                                            strColumnName2 = "\"" + strColumnName2 + "\"";
                                        }
                                        strbDetailItemName.Append(strColumnName2);
                                        blnHeadFlg1 = false;
                                    }
                                    // Cleared so that later orders in this response add no further
                                    // header line.
                                    blnOutputItemNm = false;
                                }

                                // strb1 holds the current order's field values. When
                                // order_detail_info is reached, one line is written per detail
                                // with these values in front, so an order with three details gives
                                // three lines with the same order prefix.
                                StringBuilder strb1 = new StringBuilder(); //発注　
                                bool blnHeadFlg3 = true;
                                foreach (PropertyInfo orderInfoProp in orderInfo_item.GetType().GetProperties())
                                {
                                    if (orderInfoProp.Name.Equals("order_detail_info"))
                                    {
                                        OrderDetailInfo[] orderDetailInfo = orderInfoProp.GetValue(orderInfo_item) as OrderDetailInfo[];
                                        // Each detail becomes one CSV line. An empty detail array
                                        // writes no line for that order.
                                        foreach (OrderDetailInfo orderDetailInfo_item in orderDetailInfo)
                                        {
                                            StringBuilder strb2 = new StringBuilder(); //明細
                                            bool blnHeadFlg4 = true;
                                            foreach (PropertyInfo orderDetailInfoProp in orderDetailInfo_item.GetType().GetProperties())
                                            {
                                                if (blnHeadFlg4 == false)
                                                {
                                                    strb2.Append(",");
                                                }
                                                string tempProp4 = string.Empty;
                                                // A null value becomes an empty field.
                                                if (orderDetailInfoProp.GetValue(orderDetailInfo_item) != null)
                                                {
                                                    tempProp4 = orderDetailInfoProp.GetValue(orderDetailInfo_item).ToString();
                                                    // Line breaks are removed and the value is trimmed
                                                    // so each record stays on one CSV line. For example,
                                                    // "Tokyo", a line break, then "Office " becomes
                                                    // TokyoOffice.
                                                    tempProp4 = tempProp4.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
                                                }
                                                // Quoting is forced by blnUseDobleQuo, or is needed
                                                // when the value contains a comma or a quote. Inner
                                                // quotes are doubled, so the value 5"x,2 is written
                                                // as "5""x,2".
                                                if (blnUseDobleQuo || tempProp4.Contains(",") || tempProp4.Contains("\""))
                                                {
                                                    tempProp4 = "\"" + tempProp4.Replace("\"", "\"\"") + "\"";
                                                }
                                                strb2.Append(tempProp4);
                                                blnHeadFlg4 = false;
                                            }
                                            // The order part and the detail part are joined with a
                                            // comma. If no order field comes before
                                            // order_detail_info, the line starts with an empty
                                            // field.
                                            strb.AppendLine(strb1.ToString() + "," + strb2.ToString());
                                        }
                                    }
                                    else
                                    {
                                        // Order-level fields are separated by commas, using the
                                        // same null, line-break and quoting rules as detail
                                        // fields.
                                        if (blnHeadFlg3 == false)
                                        {
                                            strb1.Append(",");
                                        }
                                        string tempProp3 = string.Empty;
                                        if (orderInfoProp.GetValue(orderInfo_item) != null)
                                        {
                                            tempProp3 = orderInfoProp.GetValue(orderInfo_item).ToString();
                                            tempProp3 = tempProp3.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
                                        }
                                        if (blnUseDobleQuo || tempProp3.Contains(",") || tempProp3.Contains("\""))
                                        {
                                            tempProp3 = "\"" + tempProp3.Replace("\"", "\"\"") + "\"";
                                        }
                                        strb1.Append(tempProp3);

                                        // The slip number is collected as trimmed, unquoted text
                                        // for the capture-complete notice, whether it comes before
                                        // or after order_detail_info.
                                        if (orderInfoProp.Name.Equals("s_order_slip_no"))
                                        {
                                            ls_im.Add(orderInfoProp.GetValue(orderInfo_item).ToString().Trim());
                                        }
                                    }
                                    // Set after every property, so the next order field is
                                    // preceded by a comma.
                                    blnHeadFlg3 = false;
                                }
                            }
                        }
                    }
                    //ダウンロードデータ出力
                    if (strb.Length > 0)
                    {
                        // With no path given, the user picks the file in a dialog. With a path,
                        // the file is written directly without any UI.
                        if (strSaveFileName.Equals(string.Empty))
                        {
                            // The loop repeats only when writing fails. The error is shown and
                            // continue reopens the dialog, while a successful write or a cancel
                            // sets retry and ends the loop.
                            bool retry = false;
                            while (!retry)
                            {
                                SaveFileDialog sfd = new SaveFileDialog();
                                sfd.Title = "発注データ保存";
                                sfd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
                                if (sfd.ShowDialog() == DialogResult.OK)
                                {
                                    try
                                    {
                                        // The chosen file is overwritten (append false) in the
                                        // encoding chosen by EncodeType.
                                        using (StreamWriter sw = new StreamWriter(sfd.FileName, false, GetEncoding(EncodeType)))
                                        {
                                            sw.Write(strb.ToString());
                                        }
                                    }
                                    catch (Exception er)
                                    {
                                        CustomMessageBox.Show(owner, "ファイル保存出来ませんでした。" + Environment.NewLine + er.Message, "ファイル保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        continue;
                                    }
                                    Result = 1;
                                }
                                else
                                {
                                    // A cancelled dialog is reported through Result as -1, while
                                    // blnFlg stays true from the 200 status.
                                    Result = -1;
                                }
                                retry = true;
                            }
                        }
                        else
                        {
                            // When appending to a file that already exists, the header prefix of
                            // length i is cut so the header is not repeated mid-file. A new file,
                            // or overwrite mode, keeps the header. With no header line, i is 0 and
                            // nothing is removed.
                            if (blnDataAdd && File.Exists(strSaveFileName))
                            {
                                strb.Remove(0, i); //ヘッダー項目を削除
                            }
                            try
                            {
                                // blnDataAdd also serves as the StreamWriter append flag, so false
                                // replaces the file's contents.
                                using (StreamWriter sw = new StreamWriter(strSaveFileName, blnDataAdd, GetEncoding(EncodeType)))
                                {
                                    sw.Write(strb.ToString());
                                }
                            }
                            catch (Exception er)
                            {
                                // A write failure here returns false at once with the message set.
                                // The notice and GetErrorMsg are skipped.
                                strErrorMsg = "ファイル保存出来ませんでした。" + Environment.NewLine + er.Message;
                                return false;
                            }
                            Result = 1;
                        }
                    }
                    else
                    {
                        // -2 means the response produced no rows. The method can still return
                        // true.
                        Result = -2; //データなし
                    }


                    // The message is built from the download status before the notice phase.
                    GetErrorMsg(blnFlg);

                    //戻っていた発注データのうち、[P10]発注データ取得で指定されているmode値が1（未取得）であった場合に実施してください。
                    //またその際、download_flgには必ず1を指定してください。
                    bool blnMode = false;
                    // Finds the mode value among the caller's parameters. Only the exact string 1
                    // counts.
                    foreach (string strKey in dic.Keys)
                    {
                        if (strKey == "mode")
                        {
                            blnMode = dic[strKey].ToString().Equals("1");
                        }
                    }
                    // The notice is sent only when the CSV was saved (Result 1), mode was 1 and at
                    // least one slip number was collected. A cancelled dialog or an empty download
                    // sends nothing.
                    if (Result.Equals(1) & blnMode && ls_im.Count > 0)
                    {
                        // The one-column DataTable serializes to a JSON array of objects, each
                        // with a single s_order_slip_no field.
                        DataTable dt = new DataTable("Order");
                        dt.Columns.Add("s_order_slip_no");
                        int cou = 0;
                        for (int k = 0; k < ls_im.Count; k++)
                        {
                            cou++;
                            DataRow dr = dt.NewRow();
                            dr["s_order_slip_no"] = ls_im[k];
                            dt.Rows.Add(dr);
                            // Slip numbers are sent in batches of at most 200. With 450 numbers,
                            // requests go out after the 200th, 400th and 450th, carrying 200, 200
                            // and 50 rows.
                            if (cou == 200 || k == ls_im.Count - 1)
                            {
                                string strOrderImport = Newtonsoft.Json.JsonConvert.SerializeObject(dt);
                                dicParam = new Dictionary<string, string>();
                                dicParam.Add("response_type", "json");
                                dicParam.Add("order_captured_info", "@@REP@@");
                                // The marker lets the DataTable's JSON array be inserted as raw
                                // JSON. The dictionary serializes the marker as a quoted string,
                                // and replacing that quoted string makes order_captured_info hold
                                // an array rather than text.
                                string strRep = Newtonsoft.Json.JsonConvert.SerializeObject(dicParam).Replace("\"@@REP@@\"", strOrderImport);
                                DispDebugRequest("[P10] 発注データ取得([P12] 発注データ取込完了通知)", strRep);

                                // One notice request is sent per batch, with the same access token
                                // as the download.
                                rs = await rq.PostOrderImportCompleteNotice(strRep, strAccessToken);
                                if (rs.StatusCode == HttpStatusCode.OK)
                                {
                                    using (Stream stm = await rs.Content.ReadAsStreamAsync())
                                    {
                                        using (Stream stm2 = new GZipStream(stm, CompressionMode.Decompress))
                                        {
                                            using (StreamReader sr = new StreamReader(stm2))
                                            {
                                                rb = sr.ReadToEnd();
                                            }
                                        }

                                    }
                                    // Each batch overwrites blnFlg, so the final return value
                                    // reflects CheckResult for the last batch.
                                    blnFlg = CheckResult(rb, "[P10] 発注データ取得([P12] 発注データ取込完了通知)");
                                    OutputErrorList(rb, "[P10] 発注データ取得");
                                }
                                else if (rs.StatusCode == HttpStatusCode.BadRequest)
                                {
                                    // A 400 or any other non-200 status stops the loop and returns
                                    // false immediately. Batches already sent stay sent, and the
                                    // remaining slip numbers are not sent.
                                    OutputErrorList(rb, "[P10] 発注データ取得([P12] 発注データ取込完了通知)");
                                    strErrorMsg = "発注データ取込完了通知失敗";
                                    GetErrorMsg2();
                                    return false;
                                }
                                else
                                {
                                    // For other statuses, the raw response text is passed as an
                                    // extra argument, read synchronously through Result.
                                    OutputErrorList(rb, "[P10] 発注データ取得([P12] 発注データ取込完了通知)", rs.Content.ReadAsStringAsync().Result);
                                    strErrorMsg = "発注データ取込完了通知失敗";
                                    GetErrorMsg2();
                                    return false;
                                }
                                DispDebugResponse("[P10] 発注データ取得([P12] 発注データ取込完了通知)", rb);
                                //次回処理材料
                                cou = 0;
                                // Resetting the counter and clearing the table starts the next
                                // batch empty.
                                dt.Clear();
                            }
                        }
                    }
                    // Runs on every path that reaches this point after a 200 download, whether or
                    // not any notice was sent.
                    GetErrorMsg2();
                }
                else if (rs.StatusCode == HttpStatusCode.BadRequest)
                {
                    // For a 400, the body is read as plain text without gzip decompression, and
                    // blnFlg stays false.
                    rb = rs.Content.ReadAsStringAsync().Result;
                    OutputErrorList(rb, "[P10] 発注データ取得");
                    DispDebugResponse("[P10] 発注データ取得", rb);
                    GetErrorMsg(blnFlg);
                }
                else
                {
                    // For any other status, the raw response text is passed to the error list and
                    // the debug log, and the method returns false.
                    OutputErrorList(rb, "[P10] 発注データ取得", rs.Content.ReadAsStringAsync().Result);
                    DispDebugResponse("[P10] 発注データ取得", rs.Content.ReadAsStringAsync().Result);
                    GetErrorMsg(blnFlg);
                }
                return blnFlg;
            }
            catch (Exception er)
            {
                // Any exception in the download, parsing, saving or notice steps ends here and
                // returns false. Result keeps whatever value it had reached.
                clsErrlog.WriteLog("[P10] 発注データ取得失敗：" + er.Message, "DownloadOrder", Debug);
                m_ResponseDetailInfo.other = "[P10] 発注データ取得失敗：" + er.Message;
                return false;
            }
        }

        /// <summary>
        /// [P13B] ファイル登録API(Multipart)を行う
        /// </summary>
        /// <param name="strJson"></param>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        public async Task<bool> UploadMultipart(string strJson, string strFilePath)
        {
            try
            {
                // Same sequence as the other calls, but the request also uploads a file.
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("ファイル登録API(Multipart)");
                DispDebugRequest("[P13B] ファイル登録API(Multipart)", strFilePath + Environment.NewLine + strJson);
                // The request carries both the JSON and the file at strFilePath. The debug log
                // shows the path above the JSON.
                rs = await rq.PostUploadMultipart(strJson, strFilePath, strAccessToken);
                // Unlike the other calls here, the body is used as plain text on every status,
                // with no gzip step.
                rb = await rs.Content.ReadAsStringAsync();
                if (rs.StatusCode == HttpStatusCode.OK)
                {
                    // Success is decided by CheckResult on the text body. A non-200 status leaves
                    // blnFlg false.
                    blnFlg = CheckResult(rb, "[P13B] ファイル登録API(Multipart)");
                    OutputErrorList(rb, "[P13B] ファイル登録API(Multipart)");
                }
                else
                {
                    OutputErrorList(rb, "[P13B] ファイル登録API(Multipart)");
                }
                DispDebugResponse("[P13B] ファイル登録API(Multipart)", rb);
                GetErrorMsg(blnFlg);
                return blnFlg;
            }
            catch (Exception er)
            {
                clsErrlog.WriteLog("[P13B] ファイル登録API(Multipart)失敗：" + er.Message, "UploadMultipart", Debug);
                m_ResponseDetailInfo.other = "[P13B] ファイル登録API(Multipart)失敗：" + er.Message;
                return false;
            }
        }

        /// <summary>
        /// [P15]発注ステータス更新を行う
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public async Task<bool> UploadOrderStatus(string strJson)
        {
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("発注状況を登録する");
                DispDebugRequest("[P15] 発注ステータス更新", strJson);
                rs = await rq.PostOrderStatus(strJson, strAccessToken);
                // Plain-text read of the body, which is kept as rb when the status is not 200.
                rb = await rs.Content.ReadAsStringAsync();
                if (rs.StatusCode == HttpStatusCode.OK)
                {
                    // On 200, the body is decompressed from gzip and replaces the plain-text rb.
                    using (Stream stm = await rs.Content.ReadAsStreamAsync())
                    {
                        using (Stream stm2 = new GZipStream(stm, CompressionMode.Decompress))
                        {
                            using (StreamReader sr = new StreamReader(stm2))
                            {
                                rb = sr.ReadToEnd();
                            }
                        }

                    }
                    // Only a 200 response judged good by CheckResult returns true.
                    blnFlg = CheckResult(rb, "[P15] 発注ステータス更新");
                    OutputErrorList(rb, "[P15] 発注ステータス更新");
                }
                else
                {
                    OutputErrorList(rb, "[P15] 発注ステータス更新");
                }
                DispDebugResponse("[P15] 発注ステータス更新", rb);
                GetErrorMsg(blnFlg);
                return blnFlg;
            }
            catch (Exception er)
            {
                clsErrlog.WriteLog("[P15] 発注ステータス更新失敗：" + er.Message, "UploadOrderStatus", Debug);
                m_ResponseDetailInfo.other = "[P15] 発注ステータス更新失敗：" + er.Message;
                return false;
            }
        }

        /// <summary>
        /// [P16] 受入情報登録を行う
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public async Task<enumUploadReceiveResult> UploadReceive(string strJson)
        {
            try
            {
                // Starts as Result_NG, so a path that never classifies the body reports failure.
                enumUploadReceiveResult rtn = enumUploadReceiveResult.Result_NG;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("受入情報を登録する");
                DispDebugRequest("[P16] 受入情報登録", strJson);
                rs = await rq.PostShipmentReceive(strJson, strAccessToken);
                rb = await rs.Content.ReadAsStringAsync();
                if (rs.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stm = await rs.Content.ReadAsStreamAsync())
                    {
                        using (Stream stm2 = new GZipStream(stm, CompressionMode.Decompress))
                        {
                            using (StreamReader sr = new StreamReader(stm2))
                            {
                                rb = sr.ReadToEnd();
                            }
                        }

                    }
                    // CheckResultRetry maps the body onto enumUploadReceiveResult, which can carry
                    // more than pass or fail. Its verdict is what the caller gets.
                    rtn = CheckResultRetry(rb, "[P16] 受入情報登録");
                    // The decompressed body is kept in the detail record alongside the other
                    // response details.
                    m_ResponseDetailInfo.body = rb;
                    OutputErrorList(rb, "[P16] 受入情報登録");
                }
                else
                {
                    OutputErrorList(rb, "[P16] 受入情報登録");
                    // On a non-200 status, the plain-text body is still classified, so the error
                    // response itself decides the returned value.
                    rtn = CheckResultRetry(rb, "[P16] 受入情報登録");
                }
                DispDebugResponse("[[P16] 受入情報登録", rb);
                // Only Result_OK counts as success when the message is built. Every other enum
                // value is treated as failure.
                GetErrorMsg(rtn == enumUploadReceiveResult.Result_OK);
                return rtn;
            }
            catch (Exception er)
            {
                clsErrlog.WriteLog("[P16] 受入情報登録失敗：" + er.Message, "UploadReceive", Debug);
                m_ResponseDetailInfo.other = "[P16] 受入情報登録失敗：" + er.Message;
                return enumUploadReceiveResult.Result_NG;
            }
        }


        /// <summary>
        /// [P26] 即仕入受入登録を行う
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public async Task<bool> UploadReceiveImmediate(string strJson)
        {
            try
            {
                bool blnResult = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("即仕入受入登録する");
                DispDebugRequest("[P26] 即仕入受入登録", strJson);
                rs = await rq.PostShipmentReceiveImmediate(strJson, strAccessToken);
                rb = await rs.Content.ReadAsStringAsync();
                if (rs.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stm = await rs.Content.ReadAsStreamAsync())
                    {
                        using (Stream stm2 = new GZipStream(stm, CompressionMode.Decompress))
                        {
                            using (StreamReader sr = new StreamReader(stm2))
                            {
                                rb = sr.ReadToEnd();
                            }
                        }

                    }
                    // The decompressed body is judged and also stored in the detail record.
                    blnResult = CheckResult(rb, "[P26] 即仕入受入登録");
                    m_ResponseDetailInfo.body = rb;
                    OutputErrorList(rb, "[P26] 即仕入受入登録");
                }
                else
                {
                    OutputErrorList(rb, "[P26] 即仕入受入登録");
                    // Unlike P09, P15 and P17, a non-200 body is also passed through CheckResult,
                    // so its content rather than the status alone decides blnResult.
                    blnResult = CheckResult(rb, "[P26] 即仕入受入登録");
                }
                DispDebugResponse("[[P26] 即仕入受入登録", rb);
                GetErrorMsg(blnResult);
                return blnResult;
            }
            catch (Exception er)
            {
                clsErrlog.WriteLog("[P26] 即仕入受入登録失敗：" + er.Message, "UploadReceiveImmediate", Debug);
                m_ResponseDetailInfo.other = "[P26] 即仕入受入登録失敗：" + er.Message;
                return false;
            }
        }

        /// <summary>
        /// [P17]受入完了登録を行う
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public async Task<bool> UploadReceiveClose(string strJson)
        {
            try
            {
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                m_ResponseDetailInfo = new ResponseDetailInfo("受入を終わらせる");
                DispDebugRequest("[P17]受入完了登録", strJson);
                rs = await rq.PostShipmentReceiveClose(strJson, strAccessToken);
                rb = await rs.Content.ReadAsStringAsync();
                if (rs.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stm = await rs.Content.ReadAsStreamAsync())
                    {
                        using (Stream stm2 = new GZipStream(stm, CompressionMode.Decompress))
                        {
                            using (StreamReader sr = new StreamReader(stm2))
                            {
                                rb = sr.ReadToEnd();
                            }
                        }

                    }
                    // A 200 response succeeds only if CheckResult accepts the decompressed body.
                    blnFlg = CheckResult(rb, "[P17]受入完了登録");
                    OutputErrorList(rb, "[P17]受入完了登録");
                }
                else
                {
                    // A non-200 status records the plain-text body as errors and returns false.
                    OutputErrorList(rb, "[P17]受入完了登録");
                }
                DispDebugResponse("[P17]受入完了登録", rb);
                GetErrorMsg(blnFlg);
                return blnFlg;
            }
            catch (Exception er)
            {
                // The exception is logged, copied into the detail record and reported as false.
                clsErrlog.WriteLog("[P17]受入完了登録失敗：" + er.Message, "UploadReceive", Debug);
                m_ResponseDetailInfo.other = "[P17]受入完了登録：" + er.Message;
                return false;
            }
        }
    }
}
