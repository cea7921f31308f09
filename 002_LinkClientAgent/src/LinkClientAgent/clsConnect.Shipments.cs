/*
 * Downloads shipment records from the web API, writes them out as CSV, and then sends a completion
 * notice for the rows it received. DownloadShipments first posts a JSON request made from
 * whitelisted filter keys and an optional slip or detail filter. It then gunzips and deserializes
 * the reply and turns each shipment record into a CSV line by reflection. The CSV goes either to a
 * file chosen in a save dialog or to a given path, and the instance fields Result and strErrorMsg
 * record the outcome. Once the file is saved, the slip and detail numbers gathered along the way
 * are posted back to a second endpoint.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Data;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using LinkClientAgent.Properties;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        /// <summary>
        /// Three outcome values for upload and receive calls: success, failure, and a retryable
        /// condition.
        /// </summary>
        public enum enumUploadReceiveResult
        {
            Result_OK,
            Result_NG,
            Result_Retry,

        }

        /// <summary>
        /// Returns true only if the shipment request gets HTTP 200, plus, when a notice is sent,
        /// the notice succeeds and CheckResult accepts it. Result ends as 1 when the file was
        /// saved, -1 when the dialog was cancelled, or -2 when there was nothing to write. An empty
        /// strSaveFileName makes the method show a save dialog. When blnDataAdd is set, the CSV is
        /// appended to an existing file and its header line is dropped.
        /// </summary>
        public async Task<bool> DownloadShipments(Dictionary<string, string> dic, bool blnOutputItemNm, bool blnUseDobleQuo, string strSaveFileName, clsDownTaskSetting.encodetype EncodeType, IWin32Window owner, bool blnDataAdd)
        {
            try
            {
                bool blnRet = false;
                strErrorMsg = string.Empty;
                // These fields are reset up front because callers read them after the call, and
                // they would otherwise keep values from an earlier call.
                Result = 0;

                this.m_ResponseDetailInfo = new ResponseDetailInfo("出荷情報をダウンロード");
                this.m_ResponseDetailInfo2 = new ResponseDetailInfo("出荷情報をダウンロード(出荷データ取込完了通知)");

                // 出荷データ取込完了通知用の件数
                int ItemCount = -1;

                // 出荷指示テーブル
                DataTable dtOrder = new DataTable("Order");
                // The filter table holds at most one row, and only when the caller supplied a slip
                // or detail number. With neither key, it serializes to an empty JSON array.
                dtOrder.Columns.Add("s_order_slip_no");
                dtOrder.Columns.Add("s_order_d_no");
                if (dic.ContainsKey("s_order_slip_no") || dic.ContainsKey("s_order_d_no"))
                {
                    DataRow RowOrder = dtOrder.NewRow();
                    if (dic.ContainsKey("s_order_slip_no"))
                    {
                        RowOrder["s_order_slip_no"] = dic["s_order_slip_no"];
                    }

                    if (dic.ContainsKey("s_order_d_no"))
                    {
                        RowOrder["s_order_d_no"] = dic["s_order_d_no"];
                    }

                    dtOrder.Rows.Add(RowOrder);
                }

                // Serialized separately so it can be spliced in as a raw JSON array rather than as
                // an escaped string value.
                string strOrder = JsonConvert.SerializeObject(dtOrder);

                Dictionary<string, string> dicPostData = new Dictionary<string, string>();
                dicPostData.Add("response_type", "json");
                dicPostData.Add("order_info", "@@REP@@");

                // Only these listed keys are forwarded to the API. The slip and detail keys travel
                // in order_info instead, and any other key in dic is ignored.
                foreach (string strKey in dic.Keys)
                {
                    switch (strKey)
                    {
                        case "receive_date_from":
                        case "receive_date_to":
                        case "shipment_date_from":
                        case "shipment_date_to":
                        case "target_kbn":
                        case "shipment_flg":
                        case "rownum":
                            dicPostData.Add(strKey, dic[strKey].ToString());
                            break;

                    }
                }

                // The quoted placeholder is replaced with the serialized table. For example,
                // {"response_type":"json","order_info":"@@REP@@"} becomes
                // {...,"order_info":[{"s_order_slip_no":"A1",...}]}.
                string strPostData = JsonConvert.SerializeObject(dicPostData).Replace("\"@@REP@@\"", strOrder);


                DispDebugRequest("[P18-1] 出荷取得", strPostData);

                rs = await rq.PostShipments(strPostData, strAccessToken);
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    blnRet = true;

                    // The response body is read as a gzip stream, so a body that is not
                    // gzip-compressed would throw and end in the outer catch.
                    using (Stream Reader = await rs.Content.ReadAsStreamAsync())
                    using (Stream resStream = new GZipStream(Reader, CompressionMode.Decompress))
                    using (StreamReader sr1 = new StreamReader(resStream))
                    {
                        rb = sr1.ReadToEnd();
                    }
                    DispDebugResponse("[P18-1] 出荷取得", rb);

                    // dicOrder maps each trimmed slip number to the detail numbers seen under it,
                    // for the completion notice. SeekPoint records where the header line ends in
                    // sb.
                    Dictionary<string, List<string>> dicOrder = new Dictionary<string, List<string>>();
                    StringBuilder sb = new StringBuilder();
                    int SeekPoint = 0;

                    if (!rb.Equals(string.Empty))
                    {
                        // rb is passed by reference, so this call may rewrite the JSON text before
                        // it is deserialized.
                        this.GetPropertyNameForDownloadReceive(ref rb);

                        Receive octResponse = JsonConvert.DeserializeObject<Receive>(rb);

                        // 受信取得Api結果
                        if (octResponse.request_id != null)
                        {
                            // A missing item_count leaves ItemCount at -1, and that blocks the
                            // completion notice later.
                            ItemCount = octResponse.item_count ?? -1;
                            foreach (ReceiveInfo recData in octResponse.shipment_info)
                            {
                                // The header is built from the first record only. blnOutputItemNm
                                // is cleared afterwards, so later records produce data lines
                                // alone.
                                if (blnOutputItemNm)
                                {

                                    StringBuilder sbInner = new StringBuilder();
                                    bool blnFirst = true;

                                    foreach (System.Reflection.PropertyInfo InnerProperty in recData.GetType().GetProperties())
                                    {
                                        // The header and data loops walk the same property list
                                        // with the same lsNoOutputItem filter, which keeps each
                                        // column name aligned with its values.
                                        if (!this.lsNoOutputItem.Contains(InnerProperty.Name))
                                        {
                                            if (!blnFirst)
                                            {
                                                sbInner.Append(",");
                                            }
                                            // A property without an entry in dicReceiveItemNm
                                            // still takes a column, with an empty heading.
                                            string WriteString = this.dicReceiveItemNm.ContainsKey(InnerProperty.Name) ? this.dicReceiveItemNm[InnerProperty.Name] : string.Empty;

                                            if (blnUseDobleQuo)
                                            {
                                                WriteString = "\"" + WriteString + "\"";
                                            }
                                            sbInner.Append(WriteString);
                                            blnFirst = false;
                                        }
                                    }

                                    sb.AppendLine(sbInner.ToString());
                                    // SeekPoint equals the length of the header plus its newline,
                                    // so removing that many characters later leaves only data
                                    // rows.
                                    SeekPoint = sb.Length;

                                    blnOutputItemNm = false;
                                }

                                StringBuilder sbInnerDetail = new StringBuilder();
                                bool blnFirstDetail = true;

                                foreach (System.Reflection.PropertyInfo InnerProperty in recData.GetType().GetProperties())
                                {
                                    if (!this.lsNoOutputItem.Contains(InnerProperty.Name))
                                    {
                                        if (!blnFirstDetail)
                                        {
                                            sbInnerDetail.Append(",");
                                        }
                                        string WriteString = string.Empty;

                                        if (InnerProperty.GetValue(recData) != null)
                                        {
                                            WriteString = InnerProperty.GetValue(recData).ToString();
                                            // Line breaks are removed so that each record stays on
                                            // one physical CSV line.
                                            WriteString = WriteString.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
                                        }

                                        // A field is quoted when forced to be or when it contains
                                        // a comma or quote, and inner quotes are doubled. For
                                        // example, ab"c becomes "ab""c".
                                        if (blnUseDobleQuo || WriteString.Contains(",") || WriteString.Contains("\""))
                                        {
                                            WriteString = "\"" + WriteString.Replace("\"", "\"\"") + "\"";
                                        }
                                        sbInnerDetail.Append(WriteString);
                                        blnFirstDetail = false;
                                        // Detail numbers are collected only when both the detail
                                        // and slip numbers are present. Repeated pairs are added
                                        // again, so they are sent again in the notice.
                                        if (InnerProperty.Name.Equals("s_order_d_no"))
                                        {

                                            if (InnerProperty.GetValue(recData) != null && recData.s_order_slip_no != null)
                                            {
                                                string slipno = recData.s_order_slip_no.Trim();
                                                if (!dicOrder.ContainsKey(slipno))
                                                {
                                                    dicOrder.Add(slipno, new List<string>());
                                                }
                                                dicOrder[slipno].Add(InnerProperty.GetValue(recData).ToString().Trim());

                                            }
                                        }
                                    }
                                }
                                sb.AppendLine(sbInnerDetail.ToString());

                            }
                            
                        }
                    }

                    // sb is non-empty only if at least one record was processed, because the
                    // header is written only for the first record.
                    if (sb.Length > 0)
                    {
                        if (strSaveFileName.Equals(string.Empty))
                        {
                            bool blnDone = false;

                            // A failed write shows an error and loops back to the dialog through
                            // continue. Cancelling or a successful save ends the loop.
                            while (!blnDone)
                            {
                                // 名前を付けて保存
                                SaveFileDialog sfdSave = new SaveFileDialog();
                                sfdSave.Title = "出荷情報保存";
                                sfdSave.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
                                if (sfdSave.ShowDialog() == DialogResult.OK)
                                {
                                    try
                                    {
                                        using (StreamWriter sw = new StreamWriter(sfdSave.FileName, false, this.GetEncoding(EncodeType)))
                                        {
                                            sw.Write(sb.ToString());
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        CustomMessageBox.Show(owner, "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message, "ファイル保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        continue;
                                    }
                                    Result = 1;
                                }
                                else
                                {
                                    // A cancelled dialog leaves Result at -1, so no completion
                                    // notice is sent even though records were received.
                                    Result = -1;
                                }

                                blnDone = true;
                            }
                        }
                        else
                        {
                            // The header is stripped only when appending to a file that already
                            // exists, so a new file still gets its header.
                            if (blnDataAdd && File.Exists(strSaveFileName))
                            {
                                sb.Remove(0, SeekPoint);
                            }
                            try
                            {
                                // The second argument means append when blnDataAdd is true and
                                // overwrite otherwise.
                                using (StreamWriter sw = new StreamWriter(strSaveFileName, blnDataAdd, this.GetEncoding(EncodeType)))
                                {
                                    sw.Write(sb.ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                // A write failure returns false before the notice, so the server
                                // is not told that data was taken in.
                                strErrorMsg = "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message;
                                return false;
                            }

                            Result = 1;
                        }
                    }
                    else
                    {
                        // -2 marks a successful call with no records to save.
                        Result = -2;
                    }

                    // The notice is sent only after the file was actually written and the reply
                    // reported a positive item count.
                    if (Result.Equals(1) && ItemCount > 0)
                    {

                        //出荷データ取込完了通知

                        // 出荷指示テーブル
                        dtOrder = new DataTable("Order");
                        dtOrder.Columns.Add("s_order_slip_no");
                        dtOrder.Columns.Add("s_order_d_no");

                        foreach (string slipno in dicOrder.Keys)
                        {
                            foreach (string dno in dicOrder[slipno])
                            {
                                // One row is added per collected slip and detail pair, in the
                                // order they were first seen.
                                dtOrder.Rows.Add(new object[] { slipno, dno });
                            }
                        }

                        strOrder = JsonConvert.SerializeObject(dtOrder);

                        dicPostData = new Dictionary<string, string>();
                        dicPostData.Add("response_type", "json");
                        dicPostData.Add("order_info", "@@REP@@");
                        // update_kbn is set to "1" here, and it is the only field added beyond the
                        // first request's shape.
                        dicPostData.Add("update_kbn", "1");
                        strPostData = JsonConvert.SerializeObject(dicPostData).Replace("\"@@REP@@\"", strOrder);


                        DispDebugRequest("[P18-1] 出荷取得([P19-1] 出荷データ取込完了通知)", strPostData);

                        rs = await rq.PostShipmentsNotice(strPostData, strAccessToken);
                        if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                        {

                            using (Stream Reader = await rs.Content.ReadAsStreamAsync())
                            using (Stream resStream = new GZipStream(Reader, CompressionMode.Decompress))
                            using (StreamReader sr1 = new StreamReader(resStream))
                            {
                                rb = sr1.ReadToEnd();
                            }
                            // On HTTP 200, the notice outcome decides the final return value
                            // through CheckResult.
                            blnRet = CheckResult(rb, "[P18-1] 出荷取得([P19-1] 出荷データ取込完了通知)");
                        }
                        else
                        {
                            OutputErrorList(rb, "[P18-1] 出荷取得([P19-1] 出荷データ取込完了通知)");
                            this.strErrorMsg = "受入取得完了通知失敗";
                            // A non-200 notice reply returns at once and skips GetErrorMsg.
                            return false;
                        }
                        DispDebugResponse("[P18-1] 出荷取得([P19-1] 出荷データ取込完了通知)", rb);

                    }

                }
                else
                {
                    // A 400 reply carries one or more errors as text, which is read synchronously
                    // and passed to OutputErrorList.
                    if (rs.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        //400は1件以上のエラー
                        rb = rs.Content.ReadAsStringAsync().Result;
                        OutputErrorList(rb, "[P18-1] 出荷取得");
                        DispDebugResponse("[P18-1] 出荷取得", rb);
                    }
                    else
                    {
                        // Any other non-200 status passes the previous rb along with the fresh
                        // response body to OutputErrorList.
                        OutputErrorList(rb, "[P18-1 出荷取得", rs.Content.ReadAsStringAsync().Result);
                        DispDebugResponse("[P18-1] 出荷取得", rs.Content.ReadAsStringAsync().Result);
                    }
                }
                // GetErrorMsg is given the final success flag before returning.
                GetErrorMsg(blnRet);
                return blnRet;
            }
            catch (Exception ex)
            {
                // エラーログに書込み
                clsErrlog.WriteLog("[P18-1] 出荷取得失敗：" + ex.Message, "DownloadShip", this.Debug);
                // Exceptions are logged and stored on the first response detail object, and the
                // method returns false instead of rethrowing.
                this.m_ResponseDetailInfo.other = "[P18-1] 出荷取得失敗：" + ex.Message;
                return false;
            }

        }
    }
}
