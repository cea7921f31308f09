/*
 * Downloads receive-history records from a web API, turns them into CSV and saves the CSV through
 * a file dialog. It also rewrites downloaded customer, order, shipment and acceptance JSON so that
 * each code field gets a matching Japanese label, and it records response details for display. The
 * methods share the class fields `rs` (last HTTP response), `rb` (last body text),
 * `m_ResponseDetailInfo`, `strErrorMsg` and `Result`. Every field `GetErrorMsg` reads must be set
 * first, so a request has to run and assign `rs` before it is called. The label lookups are plain
 * code-to-text tables, and the `GetPropertyNameFor...` methods call them for each record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        //ダウンロード-受入履歴
        public async Task<bool> DownloadReceiveHistory(Dictionary<string, string> dic,
            bool blnUseDobleQuo, bool blnOutputItemNm, System.Windows.Forms.IWin32Window owner,
            clsDownTaskSetting.encodetype EncodeType)
        {
            // Any exception in the request, decompression, conversion or dialog steps is caught
            // below, logged and reported as false. In that case `Result` stays 0.
            try
            {
                // `blnFlg` becomes true only on HTTP 200, even if the user then cancels saving.
                // Callers tell the outcomes apart by `Result`: 1 saved, -1 dialog cancelled, -2
                // nothing to write, 0 request not OK or failed.
                bool blnFlg = false;
                strErrorMsg = string.Empty;
                Result = 0;

                // A new detail object is created at the start of each call, so the catch block and
                // `GetErrorMsg` write into this call's record and not a previous one.
                m_ResponseDetailInfo = new ResponseDetailInfo("受入履歴をダウンロード");

                #region 検索条件の設定

                // The search conditions are built as a DataTable so Json.NET writes them as a JSON
                // array of row objects. If neither order key is given, no row is added and the
                // table serialises as an empty array `[]`.
                DataTable dt = new DataTable("Order");
                dt.Columns.Add("s_order_slip_no");
                dt.Columns.Add("s_order_d_no");

                DataRow dr;
                // Only one row is ever added, holding whichever of the two order keys were
                // supplied. Supplying only `s_order_slip_no` still produces a row object that
                // includes both columns.
                if (dic.ContainsKey("s_order_slip_no") ||
                    dic.ContainsKey("s_order_d_no"))
                {
                    dr = dt.NewRow();

                    if (dic.ContainsKey("s_order_slip_no"))
                    {
                        dr["s_order_slip_no"] = dic["s_order_slip_no"];
                    }
                    if (dic.ContainsKey("s_order_d_no"))
                    {
                        dr["s_order_d_no"] = dic["s_order_d_no"];
                    }
                    dt.Rows.Add(dr);
                }
                string strJson_Search = Newtonsoft.Json.JsonConvert.SerializeObject(dt);



                #endregion

                #region JSON文字列の作成

                // The dictionary can hold only string values, so the three array-valued fields get
                // placeholder strings here. After serialisation those placeholders are swapped for
                // raw JSON arrays.
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("response_type", "json");
                dict.Add("order_info", "@@REP01@@");
                dict.Add("ext_receive_id_info", "@@REP02@@");
                dict.Add("ext_receive_no_info", "@@REP03@@");

                // Only the date range and `rownum` keys are copied into the request. Other caller
                // keys are ignored, apart from the two order keys already placed in the table.
                // None of these three keys is already in `dict`, so `Add` cannot collide.
                foreach (string strkey in dic.Keys)
                {
                    if (strkey == "receive_date_from" ||
                        strkey == "receive_date_to" ||
                        strkey == "rownum")
                    {
                        dict.Add(strkey, dic[strkey].ToString());
                    }
                }

                string strJson = Newtonsoft.Json.JsonConvert.SerializeObject(dict);
                // The quotes are part of the search text, so the whole string literal is replaced
                // and the array is inserted unquoted. For example, `"order_info":"@@REP01@@"`
                // becomes `"order_info":[{"s_order_slip_no":"A1",...}]`.
                strJson = strJson.Replace("\"@@REP01@@\"", strJson_Search);
                // The two external-receive filters are always sent as empty arrays.
                strJson = strJson.Replace("\"@@REP02@@\"", "[]");
                strJson = strJson.Replace("\"@@REP03@@\"", "[]");


                #endregion

                #region Request

                // jsonログ出力
                DispDebugRequest("[P25] 受入履歴取得", strJson);

                // The response is kept in the `rs` field because `GetErrorMsg` reads it after this
                // branch.
                rs = await rq.PostShipmentsReceivedHistory(strJson, strAccessToken);
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    blnFlg = true;
                    #endregion

                    #region Response

                    // On success the body is read as a gzip stream and decompressed by hand. A
                    // body that is not gzip makes `GZipStream` throw while reading, and the outer
                    // catch handles it. The text is stored in the `rb` field for logging and for
                    // `GetErrorMsg`.
                    using (var content = await rs.Content.ReadAsStreamAsync())
                    {
                        using (var stream = new System.IO.Compression.GZipStream(content, System.IO.Compression.CompressionMode.Decompress))
                        {
                            using (var reader = new System.IO.StreamReader(stream))
                            {
                                rb = reader.ReadToEnd();
                            }
                        }
                    }

                    DispDebugResponse("[P25] 受入履歴取得", rb);

                    #endregion

                    #region Response-Convert CSV

                    StringBuilder sbProduct = new StringBuilder();
                    // An empty body skips conversion, leaves `sbProduct` empty and ends as `Result
                    // = -2`.
                    if (rb.Equals(string.Empty) == false)
                    {
                        clsConnect.ReceiveHistory receiveHistoryInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<clsConnect.ReceiveHistory>(rb);

                        // A response without `request_id` is treated as carrying no records.
                        if (receiveHistoryInfo.request_id != null)
                        {
                            // Each record becomes one CSV line. The header is written only before
                            // the first record, because the `blnOutputItemNm` parameter is cleared
                            // after it is used. With zero records there is no header either.
                            foreach (clsConnect.ReceiveHistoryInfo info in receiveHistoryInfo.receive_info)
                            {
                                // 見出し行
                                if (blnOutputItemNm == true)
                                {
                                    var sbLine = new StringBuilder();
                                    bool blnFirst = true;
                                    // Columns come from reflection over the record's public
                                    // properties. The header and data loops apply the same
                                    // `lsNoOutputItem` filter to the same property list, which
                                    // keeps header cells aligned with data cells.
                                    System.Reflection.PropertyInfo[] pi = info.GetType().GetProperties();
                                    foreach (var pr in pi)
                                    {
                                        if (lsNoOutputItem.Contains(pr.Name) == false)
                                        {
                                            if (blnFirst == false)
                                            {
                                                sbLine.Append(",");
                                            }

                                            // Header text comes from `dicReceiveHistoryItemNm`. A
                                            // property with no entry there gets an empty header
                                            // cell rather than its property name.
                                            string strFname = dicReceiveHistoryItemNm.ContainsKey(pr.Name) ? dicReceiveHistoryItemNm[pr.Name] : string.Empty;
                                            // Header cells are wrapped in quotes only when the
                                            // caller asks. They are not escaped, so a label
                                            // containing a quote is written as is.
                                            if (blnUseDobleQuo == true)
                                            {
                                                strFname = "\"" + strFname + "\"";
                                            }
                                            sbLine.Append(strFname);
                                            blnFirst = false;
                                        }
                                    }
                                    sbProduct.AppendLine(sbLine.ToString());

                                    blnOutputItemNm = false;
                                }

                                // データ行
                                var sbDetailLine = new StringBuilder();
                                bool blnFirst2 = true;
                                // The property list is fetched again for the data line and
                                // filtered the same way, so the data columns match the header
                                // exactly.
                                System.Reflection.PropertyInfo[] pi2 = info.GetType().GetProperties();
                                foreach (var pr in pi2)
                                {
                                    if (lsNoOutputItem.Contains(pr.Name) == false)
                                    {
                                        if (blnFirst2 == false)
                                        {
                                            sbDetailLine.Append(",");
                                        }
                                        string strvalue = string.Empty;
                                        // A null property gives an empty cell. Non-null values
                                        // lose every CR and LF and are trimmed, so each record
                                        // stays on a single CSV line. For example, "abc\r\n def "
                                        // becomes "abc def".
                                        if (pr.GetValue(info) != null)
                                        {
                                            strvalue = pr.GetValue(info).ToString();
                                            strvalue = strvalue.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
                                        }

                                        // A value is quoted when the caller asks or when it
                                        // contains a comma or a quote, and inner quotes are
                                        // doubled. For example, `a"b,c` is written as `"a""b,c"`.
                                        if (blnUseDobleQuo == true || strvalue.Contains(",") || strvalue.Contains("\""))
                                        {
                                            strvalue = "\"" + strvalue.Replace("\"", "\"\"") + "\"";
                                        }
                                        sbDetailLine.Append(strvalue);
                                        blnFirst2 = false;
                                    }
                                }
                                sbProduct.AppendLine(sbDetailLine.ToString());
                            }
                        }
                    }

                    #endregion

                    #region Response-SaveFile

                    // Nothing is saved when no lines were built. That covers an empty body, a
                    // missing `request_id` or an empty record list.
                    if (sbProduct.Length > 0)
                    {
                        // The dialog repeats only after a failed write. A successful save or a
                        // cancel sets `blnLoop` and ends the loop.
                        bool blnLoop = false;
                        while (blnLoop == false)
                        {

                            // A fresh dialog is created on each pass and shown without an owner
                            // window.
                            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();

                            //上部に表示する説明テキストを指定する
                            sfd.Title = "受入履歴保存";
                            //ファイルの種類を設定
                            sfd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";

                            //ダイアログを表示する
                            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // ファイル保存
                                try
                                {
                                    // The file is overwritten (append is false), and its encoding
                                    // comes from `GetEncoding` for the caller's `EncodeType`.
                                    using (System.IO.StreamWriter sr = new System.IO.StreamWriter(sfd.FileName, false, GetEncoding(EncodeType)))
                                    {
                                        sr.Write(sbProduct.ToString());
                                    }
                                    Result = 1;
                                }
                                catch (Exception ex)
                                {
                                    // The write error is shown against `owner`. Then `continue`
                                    // skips `blnLoop = true`, so the dialog opens again for
                                    // another path.
                                    CustomMessageBox.Show(owner,
                                        "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message,
                                        "ファイル保存失敗",
                                         System.Windows.Forms.MessageBoxButtons.OK,
                                         System.Windows.Forms.MessageBoxIcon.Error);

                                    continue;
                                }
                            }
                            else
                            {
                                // Cancelling the dialog still leaves the method returning true.
                                // Only `Result` reports that nothing was saved.
                                Result = -1;
                            }

                            blnLoop = true;
                        }
                    }
                    else
                    {
                        Result = -2;
                    }

                    #endregion
                }
                else if (rs.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    // For 400 the body is read synchronously into `rb`, then sent to the error
                    // list and the debug log. It is read as plain text, not gzip-decoded.
                    rb = rs.Content.ReadAsStringAsync().Result;
                    //エラー出力
                    OutputErrorList(rb, "[P25] 受入履歴取得");

                    // logにも吐き出し
                    DispDebugResponse("[P25] 受入履歴取得", rb);
                }
                else
                {
                    // For any other status `rb` is not reassigned here. The body text is read
                    // separately for the error list and again for the debug log.
                    OutputErrorList(rb, "[P25] 受入履歴取得", rs.Content.ReadAsStringAsync().Result);
                    DispDebugResponse("[P25] 受入履歴取得", rs.Content.ReadAsStringAsync().Result);
                }

                // Fills the detail record from `rs` and `rb` in every non-exception case. It
                // builds `strErrorMsg` only when `blnFlg` is false.
                GetErrorMsg(blnFlg);

                return blnFlg;
            }
            catch (Exception ex)
            {
                // The log write gets the class `Debug` flag. The same message is copied into the
                // detail record so it can be shown later.
                clsErrlog.WriteLog("[P25] 受入履歴取得失敗：" + ex.Message, "DownloadReceiveHistory", this.Debug);

                m_ResponseDetailInfo.other = "[P25] 受入履歴取得失敗：" + ex.Message;

                return false;
            }

        }




        // フィールド名を日本語に変換：得意先取得
        public void GetPropertyNameForDownloadCustommer(ref string strJson)
        {
            // The JSON is round-tripped through the typed model: each customer's `_nm` fields are
            // filled from their code fields, then the whole object is serialised back into
            // `strJson`. Members missing from the model are dropped by the round trip. When
            // `customer_info` is null the string is left untouched.
            clsConnect.Custommer Custommer = Newtonsoft.Json.JsonConvert.DeserializeObject<clsConnect.Custommer>(strJson);

            if (Custommer.customer_info != null)
            {
                for (int i = 0; i < Custommer.customer_info.Length; i++)
                {
                    clsConnect.CustommerInfo Custommerinfo = Custommer.customer_info[i];

                    Custommerinfo.sellbuy_flg_nm = GetSellbuyFlgNm(Custommerinfo.sellbuy_flg);
                    Custommerinfo.invite_status_nm = GetInviteStatusNm(Custommerinfo.invite_status);
                }

                strJson = Newtonsoft.Json.JsonConvert.SerializeObject(Custommer);
            }
        }

        // フィールド名を日本語に変換：注文取得
        public void GetPropertyNameForDownloadOrder(ref string strJson)
        {
            // Works the same way as the customer version, but goes two levels deep. Order header
            // codes are labelled first, then every detail line of each order.
            clsConnect.Order Order = Newtonsoft.Json.JsonConvert.DeserializeObject<clsConnect.Order>(strJson);

            if (Order.order_info != null)
            {
                for (int i = 0; i < Order.order_info.Length; i++)
                {
                    clsConnect.OrderInfo Orderinfo = Order.order_info[i];

                    Orderinfo.order_sts_nm = GetOrderStsNm(Orderinfo.order_sts);
                    Orderinfo.taxation_kbn_nm = GetTaxationKbnNm(Orderinfo.taxation_kbn);
                    Orderinfo.tax_fraction_kbn_nm = GetTaxFractionKbnNm(Orderinfo.tax_fraction_kbn);
                    Orderinfo.taxation_unit_kbn_nm = GetTaxationUnitKbnNm(Orderinfo.taxation_unit_kbn);
                    Orderinfo.money_fraction_kbn_nm = GetMoneyFractionKbnNm(Orderinfo.money_fraction_kbn);

                    // Orders without detail lines are skipped here, but their header labels are
                    // still filled.
                    if (Orderinfo.order_detail_info != null)
                    {
                        for (int j = 0; j < Orderinfo.order_detail_info.Length; j++)
                        {
                            clsConnect.OrderDetailInfo OrderDetailinfo = Orderinfo.order_detail_info[j];

                            OrderDetailinfo.s_order_up_kbn_nm = GetSOrderUpKbnNm(OrderDetailinfo.s_order_up_kbn);
                            OrderDetailinfo.taxation_kbn_nm = GetTaxationKbnNm(OrderDetailinfo.taxation_kbn);
                            OrderDetailinfo.reduced_tax_kbn_nm = GetReducedTaxKbnNm(OrderDetailinfo.reduced_tax_kbn);
                            OrderDetailinfo.supply_kbn_nm = GetSupplyKbnNm(OrderDetailinfo.supply_kbn);
                            OrderDetailinfo.deli_finish_kbn_nm = GetDeliFinishKbnNm(OrderDetailinfo.deli_finish_kbn);
                            OrderDetailinfo.accept_finish_kbn_nm = GetAcceptFinishKbnNm(OrderDetailinfo.accept_finish_kbn);
                        }
                    }
                }

                strJson = Newtonsoft.Json.JsonConvert.SerializeObject(Order);
            }
        }

        // フィールド名を日本語に変換：納品書取得
        public void GetPropertyNameForDownloadReceive(ref string strJson)
        {
            // Shipment records reuse shared tables. `shipment_unit_price_kbn` is labelled with the
            // same table as `s_order_up_kbn`, and `shipment_d_tax_kbn` with the taxation table.
            // `target_kbn` uses the shipment-specific table with four values.
            clsConnect.Receive Receive = Newtonsoft.Json.JsonConvert.DeserializeObject<clsConnect.Receive>(strJson);

            if (Receive.shipment_info != null)
            {
                for (int i = 0; i < Receive.shipment_info.Length; i++)
                {
                    clsConnect.ReceiveInfo Receiveinfo = Receive.shipment_info[i];

                    Receiveinfo.taxation_kbn_nm = GetTaxationKbnNm(Receiveinfo.taxation_kbn);
                    Receiveinfo.s_order_up_kbn_nm = GetSOrderUpKbnNm(Receiveinfo.s_order_up_kbn);
                    Receiveinfo.tax_fraction_kbn_nm = GetTaxFractionKbnNm(Receiveinfo.tax_fraction_kbn);
                    Receiveinfo.money_fraction_kbn_nm = GetMoneyFractionKbnNm(Receiveinfo.money_fraction_kbn);
                    Receiveinfo.shipment_unit_price_kbn_nm = GetSOrderUpKbnNm(Receiveinfo.shipment_unit_price_kbn);
                    Receiveinfo.shipment_d_tax_kbn_nm = GetTaxationKbnNm(Receiveinfo.shipment_d_tax_kbn);
                    Receiveinfo.last_receive_unit_price_kbn_nm = GetLastReceiveUnitPriceKbnNm(Receiveinfo.last_receive_unit_price_kbn);
                    Receiveinfo.shipment_status_nm = GetShipmentStatusNm(Receiveinfo.shipment_status);
                    Receiveinfo.target_kbn_nm = GetTargetKbnNmShipRes(Receiveinfo.target_kbn);
                }

                strJson = Newtonsoft.Json.JsonConvert.SerializeObject(Receive);
            }
        }

        // フィールド名を日本語に変換：検収取得
        public void GetPropertyNameForDownloadAccept(ref string strJson)
        {
            // Acceptance records use the acceptance-specific `target_kbn` table, which has only
            // two values. Their fraction codes use the same rounding tables as the other record
            // types.
            clsConnect.Accept Accept = Newtonsoft.Json.JsonConvert.DeserializeObject<clsConnect.Accept>(strJson);

            if (Accept.accepts_info != null)
            {
                for (int i = 0; i < Accept.accepts_info.Length; i++)
                {
                    clsConnect.AcceptInfo Acceptinfo = Accept.accepts_info[i];
                    Acceptinfo.taxation_kbn_nm = GetTaxationKbnNm(Acceptinfo.taxation_kbn);
                    Acceptinfo.accept_d_tax_fraction_kbn_nm = GetTaxFractionKbnNm(Acceptinfo.accept_d_tax_fraction_kbn);
                    Acceptinfo.accept_d_money_fraction_kbn_nm = GetMoneyFractionKbnNm(Acceptinfo.accept_d_money_fraction_kbn);
                    Acceptinfo.close_kbn_nm = GetCloseKbnNm(Acceptinfo.close_kbn);
                    Acceptinfo.cancel_kbn_nm = GetCancelKbnNm(Acceptinfo.cancel_kbn);
                    Acceptinfo.target_kbn_nm = GetTargetKbnNmAcceptRes(Acceptinfo.target_kbn);
                }

                strJson = Newtonsoft.Json.JsonConvert.SerializeObject(Accept);
            }
        }


        /// <summary>
        /// Maps a rounding code to its label. Any code other than "0", "1" or "2", including null,
        /// returns an empty string. A switch on a null string matches no case.
        /// </summary>
        public string GetTaxFractionKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            // Codes are compared as exact strings, so "00" or " 0" fall through to the empty
            // result.
            switch (strValue)
            {
                case "0":
                    strReturn = "四捨五入";
                    break;
                case "1":
                    strReturn = "切り上げ";
                    break;
                case "2":
                    strReturn = "切り捨て";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// Uses the same three rounding labels as `GetTaxFractionKbnNm`. The two are kept separate
        /// so each field has its own lookup.
        /// </summary>
        public string GetMoneyFractionKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "四捨五入";
                    break;
                case "1":
                    strReturn = "切り上げ";
                    break;
                case "2":
                    strReturn = "切り捨て";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// The shipment-result table has four codes. Code "3" means a change on either the receive
        /// side or the shipment side.
        /// </summary>
        public string GetTargetKbnNmShipRes(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "変更無し";
                    break;
                case "1":
                    strReturn = "受入変更有り";
                    break;
                case "2":
                    strReturn = "出荷変更有り";
                    break;
                case "3":
                    strReturn = "受入もしくは出荷変更有り";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// The acceptance-result table has only two codes, so "2" or "3" here returns an empty
        /// string. This differs from the shipment table above.
        /// </summary>
        public string GetTargetKbnNmAcceptRes(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "変更無し";
                    break;
                case "1":
                    strReturn = "変更有り";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// Receive-completion status. Any code other than "0" or "1" gives an empty label.
        /// </summary>
        public string GetShipmentStatusNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "受入完了前";
                    break;
                case "1":
                    strReturn = "受入完了";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// The taxation table is shared by order headers, order details, shipments and acceptances.
        /// </summary>
        public string GetTaxationKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "外税";
                    break;
                case "1":
                    strReturn = "内税";
                    break;
                case "2":
                    strReturn = "非課税";
                    break;
                case "3":
                    strReturn = "免税";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// Holds the same four completion labels as `GetDeliFinishKbnNm`. One table is used for
        /// acceptance completion and the other for delivery completion.
        /// </summary>
        public string GetAcceptFinishKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "未完了";
                    break;
                case "1":
                    strReturn = "一部完了";
                    break;
                case "2":
                    strReturn = "途中完了";
                    break;
                case "3":
                    strReturn = "完了";
                    break;
            }

            return strReturn;
        }
        public string GetSupplyKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "支給しない";
                    break;
                case "1":
                    strReturn = "有償支給";
                    break;
                case "2":
                    strReturn = "無償支給";
                    break;
            }

            return strReturn;
        }
        public string GetOrderStsNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "未発注";
                    break;
                case "1":
                    strReturn = "発注済";
                    break;
                case "2":
                    strReturn = "確定";
                    break;
                case "3":
                    strReturn = "取消";
                    break;
            }

            return strReturn;
        }
        public string GetTaxationUnitKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "伝票単位";
                    break;
                case "1":
                    strReturn = "明細単位";
                    break;
                case "2":
                    strReturn = "請求単位";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// This table starts at "1", so a code of "0" gives an empty label.
        /// `GetLastReceiveUnitPriceKbnNm` holds the same two labels.
        /// </summary>
        public string GetSOrderUpKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "1":
                    strReturn = "確定";
                    break;
                case "2":
                    strReturn = "未確定";
                    break;
            }

            return strReturn;
        }
        public string GetDeliFinishKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "未完了";
                    break;
                case "1":
                    strReturn = "一部完了";
                    break;
                case "2":
                    strReturn = "途中完了";
                    break;
                case "3":
                    strReturn = "完了";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// The label spells out the direction of the trading relationship. Only "1" and "2" are
        /// known codes.
        /// </summary>
        public string GetSellbuyFlgNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "1":
                    strReturn = "受注→発注(sell)";
                    break;
                case "2":
                    strReturn = "発注→受注(buy)";
                    break;
            }

            return strReturn;
        }
        public string GetReducedTaxKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "対象外";
                    break;
                case "1":
                    strReturn = "対象";
                    break;
            }

            return strReturn;
        }
        public string GetInviteStatusNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "未招待";
                    break;
                case "1":
                    strReturn = "招待中";
                    break;
                case "2":
                    strReturn = "利用中";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// The close code maps "0" to unconfirmed and "1" to confirmed. This is the reverse of the
        /// numbering in `GetSOrderUpKbnNm`.
        /// </summary>
        public string GetCloseKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "未確定";
                    break;
                case "1":
                    strReturn = "確定";
                    break;
            }

            return strReturn;
        }
        /// <summary>
        /// Code "0" is the normal accepted state and "1" is cancelled.
        /// </summary>
        public string GetCancelKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "0":
                    strReturn = "検収済";
                    break;
                case "1":
                    strReturn = "取消";
                    break;
            }

            return strReturn;
        }
        public string GetLastReceiveUnitPriceKbnNm(string strValue)
        {
            string strReturn = string.Empty;

            switch (strValue)
            {
                case "1":
                    strReturn = "確定";
                    break;
                case "2":
                    strReturn = "未確定";
                    break;
            }

            return strReturn;
        }


        // レスポンスを詳細情報に保存
        public void GetErrorMsg(bool blnFlg)
        {
            // The detail record is filled on success and on failure alike, from the response
            // fields left by the last request.
            m_ResponseDetailInfo.status = "ステータス：" + rs.StatusCode.ToString();
            m_ResponseDetailInfo.message = "メッセージ：" + rs.RequestMessage.ToString();
            m_ResponseDetailInfo.body = "ボディ：";
            // A body that validates as a JSON object is reformatted with indentation through a
            // dictionary round trip. Any other body text is appended unchanged.
            if (CommonApiService.ValidateJObject(rb) == true)
            {
                m_ResponseDetailInfo.body += Newtonsoft.Json.JsonConvert.SerializeObject(
                        Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(rb),
                        Newtonsoft.Json.Formatting.Indented);
            }
            else
            {
                m_ResponseDetailInfo.body += rb;
            }
            m_ResponseDetailInfo.response = "レスポンス：" + rs.ToString();

            // `strErrorMsg` is set only on failure. After a successful call it keeps the empty
            // value assigned at the start of the download.
            if (blnFlg == false)
            {
                // レスポンスを作成
                strErrorMsg = "ステータス：" + rs.StatusCode.ToString();
                // Without debug mode, the user-facing message holds only the status code. The
                // request, body and full response are added only in debug mode.
                if (Debug == true)
                {
                    strErrorMsg += Environment.NewLine + "メッセージ：" + rs.RequestMessage.ToString();
                    if (CommonApiService.ValidateJObject(rb) == true)
                    {
                        strErrorMsg += Environment.NewLine + "ボディ："
                            + Newtonsoft.Json.JsonConvert.SerializeObject(
                                Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(rb),
                                Newtonsoft.Json.Formatting.Indented);
                    }
                    else
                    {
                        strErrorMsg += Environment.NewLine + "ボディ：" + rb;
                    }
                    strErrorMsg += Environment.NewLine + "レスポンス：" + rs.ToString();
                }
            }

        }
        public void GetErrorMsg2()
        {
            #region 詳細情報保存

            // Fills the second detail record with the same status, request, body and response
            // layout as `GetErrorMsg`. It never touches `strErrorMsg`.
            m_ResponseDetailInfo2.status = "ステータス：" + rs.StatusCode.ToString();
            m_ResponseDetailInfo2.message = "メッセージ：" + rs.RequestMessage.ToString();
            m_ResponseDetailInfo2.body = "ボディ：";
            if (CommonApiService.ValidateJObject(rb) == true)
            {
                m_ResponseDetailInfo2.body += Newtonsoft.Json.JsonConvert.SerializeObject(
                        Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(rb),
                        Newtonsoft.Json.Formatting.Indented);
            }
            else
            {
                m_ResponseDetailInfo2.body += rb;
            }
            m_ResponseDetailInfo2.response = "レスポンス：" + rs.ToString();

            #endregion

        }

        // デバッグ情報表示
        public void DispDbugInfo(bool blnDisp, System.Windows.Forms.IWin32Window frmOwner)
        {
            // The debug window appears only when debug mode is on and the caller asks for it.
            if (Debug == true && blnDisp == true)
            {
                // The existing debug form is reused unless it was never created, has been closed
                // and disposed, or belongs to a different owner window. In those cases a new one
                // replaces it.
                if (m_fDebug == null || m_fDebug.IsDisposed == true || m_fDebug.Owner != frmOwner)
                {
                    m_fDebug = new frmDebug();
                }
                m_fDebug.Show(frmOwner);
            }
        }

        // 結果を確認（失敗ならwriteLogして終了）
        private bool CheckResult(string rb, string strTitle)
        {
            // This checks the `rb` parameter, not the `rb` field. An empty body is logged as an
            // empty response and counts as failure.
            if (rb.Equals(string.Empty) == false)
            {
                // The body is parsed dynamically and only its `result` member is checked. A value
                // of 1 marks a failed response, which is logged and sent to the error list.
                dynamic rbRetVal = Newtonsoft.Json.JsonConvert.DeserializeObject(rb);
                if (rbRetVal.result == 1)
                {
                    // 失敗時
                    clsErrlog.WriteLog("失敗レスポンス受信", strTitle, false);

                    // エラー出力
                    OutputErrorList(rb, strTitle);

                    return false;
                }
            }
            else
            {
                clsErrlog.WriteLog("レスポンスが空", strTitle, false);

                return false;

            }

            return true;
        }
    }
}
