// プラットフォーム REST API の代替サーバー (テスト・ローカル実行用)。
// btob API (取引先・発注・出荷/受入・検収) の処理と、そのデータのメモリ上の保持。
// 受注側だけが作るもの (回答納期・出荷、プラットフォーム上の取引先) は起動時に --data の JSON から読む。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PlatformStub
{
    public partial class PlatformServer
    {
        #region データ

        /// <summary>
        /// 保持するレコード (JSON 本体と取込済フラグ)
        /// </summary>
        private class Rec
        {
            public JObject J;
            public bool blnTaken;               // 取込完了通知済 (出荷は「出荷変更」を取込済)
            public bool blnRecvTaken = true;    // 出荷のみ: 「受入変更」を取込済
        }

        /// <summary>
        /// 添付ファイル
        /// </summary>
        private class AttachRec
        {
            public string strSlipNo;
            public string strDNo;
            public string strFileName;
            public byte[] bytData;
        }

        private readonly List<Rec> m_lsCustomers = new List<Rec>();     // 取引先
        private readonly List<Rec> m_lsOrders = new List<Rec>();        // 発注 (伝票 + order_detail_info)
        private readonly List<AttachRec> m_lsAttach = new List<AttachRec>();
        private readonly List<Rec> m_lsShipments = new List<Rec>();     // 出荷 (--data と即仕入)
        private readonly List<JObject> m_lsReceipts = new List<JObject>();  // 受入
        private readonly List<Rec> m_lsAccepts = new List<Rec>();       // 検収
        private JArray m_jaAnswers = new JArray();                      // 回答納期 (--data)

        #endregion

        #region 経路

        /// <summary>
        /// RequestMethod.cs の 26 の API (これ以外は 404)
        /// </summary>
        private Dictionary<string, Func<Req, JObject>> CreateRoutes()
        {
            const string M = "/api/btob/v1/odr/mft/";
            return new Dictionary<string, Func<Req, JObject>>
            {
                ["GET /api/app/clientagent/apversion"] = GetApVersion,
                ["GET /api/maintenance"] = GetMaintenance,
                ["POST /api/auth/credentials/"] = PostCredentials,
                ["POST /api/auth/AccessToken/"] = PostAccessToken,
                ["POST " + M + "customer"] = PostCustomer,
                ["GET " + M + "customers/"] = GetCustomers,
                ["POST " + M + "customers/complete/notice"] = PostCustomersNotice,
                ["POST " + M + "customer/connect"] = PostCustomerConnect,
                ["POST " + M + "order"] = PostOrder,
                ["POST " + M + "order/send"] = r => SetOrderStatus(r, "order_send_info", "1"),
                ["POST " + M + "order/cancel"] = r => SetOrderStatus(r, "order_info", "3"),
                ["GET " + M + "orders/"] = GetOrders,
                ["POST " + M + "orders/complete/notice"] = PostOrdersNotice,
                ["POST " + M + "order/upload/multipart"] = PostUploadMultipart,
                ["POST " + M + "order/status"] = PostOrderStatus,
                ["POST " + M + "buyer/shipment/receive/immediate"] = r => PostReceive(r, true),
                ["POST " + M + "buyer/shipment/receive"] = r => PostReceive(r, false),
                ["POST " + M + "buyer/shipment/receive/close"] = PostReceiveClose,
                ["POST " + M + "buyer/shipments"] = PostShipments,
                ["POST " + M + "buyer/shipments/notice"] = PostShipmentsNotice,
                ["POST " + M + "buyer/accept"] = PostAccept,
                ["POST " + M + "buyer/accept/connect"] = PostAcceptConnect,
                ["POST " + M + "buyer/acceptances"] = PostAcceptances,
                ["POST " + M + "buyer/acceptances/notice"] = PostAcceptancesNotice,
                ["POST " + M + "buyer/accept/close"] = PostAcceptClose,
                ["POST " + M + "buyer/shipments/received/history"] = PostReceivedHistory,
            };
        }

        /// <summary>
        /// 受注側データを読む: { "customers": [...], "answers": [...], "shipments": [...] }
        /// </summary>
        private void LoadData(string strFile)
        {
            JObject jo = JObject.Parse(File.ReadAllText(strFile, Encoding.UTF8));
            foreach (JObject c in (jo["customers"] as JArray ?? new JArray()).OfType<JObject>())
            {
                c["pf_customer_id"] = S(c, "pf_customer_id") != string.Empty ? S(c, "pf_customer_id") : NextId("PF");
                m_lsCustomers.Add(new Rec { J = c });
            }
            m_jaAnswers = jo["answers"] as JArray ?? new JArray();
            foreach (JObject s in (jo["shipments"] as JArray ?? new JArray()).OfType<JObject>())
            {
                if (S(s, "s_order_slip_no") == string.Empty || S(s, "s_order_d_no") == string.Empty) throw new ArgumentException("shipments には s_order_slip_no と s_order_d_no が要ります: " + s.ToString());
                if (S(s, "shipment_no") == string.Empty) s["shipment_no"] = NextId("S");
                if (S(s, "shipment_status") == string.Empty) s["shipment_status"] = "0";
                m_lsShipments.Add(new Rec { J = s });
            }
        }

        #endregion

        #region 取引先

        /// <summary>[P03] 取引先登録・申請: customer_info を customer_cd + sellbuy_flg ごとに登録/更新</summary>
        private JObject PostCustomer(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "customer_info", errs);
            for (int i = 0; i < rows.Count; i++)
            {
                string strWhere = "customer_info[" + (i + 1) + "]";
                Need(rows[i], strWhere, errs, "customer_cd", "sellbuy_flg", "customer_name");
                if (S(rows[i], "sellbuy_flg") != string.Empty && S(rows[i], "sellbuy_flg") != "1" && S(rows[i], "sellbuy_flg") != "2")
                {
                    errs.Add(Err("sellbuy_flg", ERR_INVALID, strWhere + ": sellbuy_flg は 1 か 2 です"));
                }
            }
            Check(errs);
            foreach (JObject row in rows)
            {
                Rec c = m_lsCustomers.FirstOrDefault(x => S(x.J, "customer_cd") == S(row, "customer_cd") && S(x.J, "sellbuy_flg") == S(row, "sellbuy_flg"));
                if (c == null)
                {
                    c = new Rec { J = new JObject { ["pf_customer_id"] = NextId("PF") } };
                    c.J["invite_status"] = S(row, "customer_op_email") != string.Empty ? "1" : "0";  // メールがあれば招待中
                    m_lsCustomers.Add(c);
                }
                Merge(c.J, row);
                c.blnTaken = false;
            }
            return Ok();
        }

        /// <summary>[P04] 取引先一覧: mode=1 は未取込のみ, data_kbn 1: 未紐付け(プラットフォームのみ) 2: 紐付け済, status, sellbuy_flg</summary>
        private JObject GetCustomers(Req r)
        {
            string strMode = r.Query["mode"], strKbn = r.Query["data_kbn"], strStatus = r.Query["status"], strFlg = r.Query["sellbuy_flg"];
            var ja = new JArray(m_lsCustomers
                .Where(c => strMode != "1" || !c.blnTaken)
                .Where(c => strKbn != "1" || S(c.J, "customer_cd") == string.Empty)
                .Where(c => strKbn != "2" || S(c.J, "customer_cd") != string.Empty)
                .Where(c => string.IsNullOrEmpty(strStatus) || S(c.J, "invite_status") == strStatus)
                .Where(c => string.IsNullOrEmpty(strFlg) || S(c.J, "sellbuy_flg") == strFlg)
                .Select(c => WithIds((JObject)c.J.DeepClone())));
            return Ok(new JObject { ["result_cnt"] = ja.Count, ["customer_info"] = ja });
        }

        /// <summary>[P05] 取引先取込完了通知: customer_captured_info の pf_customer_id を取込済にする</summary>
        private JObject PostCustomersNotice(Req r)
        {
            var errs = new JArray();
            List<Rec> ls = FindEach(Rows(r.Json, "customer_captured_info", errs), "pf_customer_id", m_lsCustomers, errs);
            Check(errs);
            ls.ForEach(c => c.blnTaken = true);
            return Ok();
        }

        /// <summary>[P06] 取引先紐付け: customer_info の pf_customer_id に customer_cd を付ける</summary>
        private JObject PostCustomerConnect(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "customer_info", errs);
            for (int i = 0; i < rows.Count; i++)
            {
                Need(rows[i], "customer_info[" + (i + 1) + "]", errs, "customer_cd");
            }
            List<Rec> ls = FindEach(rows, "pf_customer_id", m_lsCustomers, errs);
            Check(errs);
            for (int i = 0; i < rows.Count; i++)
            {
                ls[i].J["customer_cd"] = S(rows[i], "customer_cd");
                ls[i].blnTaken = false;
            }
            return Ok();
        }

        #endregion

        #region 発注

        /// <summary>[P07] 発注データ作成: order_info (伝票 + order_detail_info) を登録 (同じ伝票No.は上書きして警告)</summary>
        private JObject PostOrder(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "order_info", errs);
            for (int i = 0; i < rows.Count; i++)
            {
                string strWhere = "order_info[" + (i + 1) + "]";
                if (Need(rows[i], strWhere, errs, "s_order_slip_no", "supplier_cd")
                    && !m_lsCustomers.Any(c => S(c.J, "customer_cd") == S(rows[i], "supplier_cd")))
                {
                    errs.Add(Err("supplier_cd", ERR_NOT_FOUND, strWhere + ": 取引先コード " + S(rows[i], "supplier_cd") + " は登録されていません"));
                }
                List<JObject> details = Rows(rows[i], "order_detail_info", errs);
                for (int j = 0; j < details.Count; j++)
                {
                    Need(details[j], strWhere + ".order_detail_info[" + (j + 1) + "]", errs, "s_order_d_no");
                }
            }
            Check(errs);
            var warns = new JArray();
            foreach (JObject row in rows)
            {
                Rec o = FindOrder(S(row, "s_order_slip_no"));
                if (o != null)
                {
                    m_lsOrders.Remove(o);
                    warns.Add(Warn("s_order_slip_no", WARN_OVERWRITE, "発注伝票No. " + S(row, "s_order_slip_no") + " は登録済のため上書きしました"));
                }
                var j = (JObject)row.DeepClone();
                j["order_sts"] = "0";
                m_lsOrders.Add(new Rec { J = j });
            }
            return Ok(null, warns);
        }

        /// <summary>[P08] 発注送信 (order_sts 1) / [P09] 発注取消 (order_sts 3)</summary>
        private JObject SetOrderStatus(Req r, string strKey, string strSts)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, strKey, errs);
            List<Rec> ls = FindEach(rows, "s_order_slip_no", m_lsOrders, errs);
            Check(errs);
            for (int i = 0; i < rows.Count; i++)
            {
                ls[i].J["order_sts"] = strSts;
                if (S(rows[i], "send_fax_flg") != string.Empty) ls[i].J["send_fax_flg"] = S(rows[i], "send_fax_flg");
                ls[i].blnTaken = false;
            }
            return Ok();
        }

        /// <summary>[P10] 発注一覧: mode=1 は未取込のみ, status, order_date_from/to (s_order_ymd), rownum。明細に回答納期を重ねる</summary>
        private JObject GetOrders(Req r)
        {
            var q = r.Query;
            var ja = new JArray(Limit(m_lsOrders
                .Where(o => q["mode"] != "1" || !o.blnTaken)
                .Where(o => string.IsNullOrEmpty(q["status"]) || S(o.J, "order_sts") == q["status"])
                .Where(o => InRange(S(o.J, "s_order_ymd"), q["order_date_from"], q["order_date_to"])), q["rownum"])
                .Select(o =>
                {
                    JObject j = WithIds((JObject)o.J.DeepClone());
                    foreach (JObject d in j["order_detail_info"].OfType<JObject>())
                    {
                        Merge(d, FindAnswer(S(j, "s_order_slip_no"), S(d, "s_order_d_no")));
                    }
                    return j;
                }));
            return Ok(new JObject { ["item_count"] = ja.Count, ["order_info"] = ja });
        }

        /// <summary>[P12] 発注取込完了通知: order_captured_info の伝票を取込済にする</summary>
        private JObject PostOrdersNotice(Req r)
        {
            var errs = new JArray();
            List<Rec> ls = FindEach(Rows(r.Json, "order_captured_info", errs), "s_order_slip_no", m_lsOrders, errs);
            Check(errs);
            ls.ForEach(o => o.blnTaken = true);
            return Ok();
        }

        /// <summary>[P13B] 添付ファイル登録: multipart の text (JSON) と file_name (本体)。応答は圧縮しない (Accept-Encoding なし)</summary>
        private JObject PostUploadMultipart(Req r)
        {
            Dictionary<string, byte[]> dicParts = ParseMultipart(r.bytBody, r.Http.ContentType);
            if (!dicParts.ContainsKey("text")) throw Fail(400, ERR_REQUIRED, "text", "JSON のパート (text) がありません");
            JObject jo = ParseJson(dicParts["text"]);
            CheckResponseType(S(jo, "response_type"));
            var errs = new JArray();
            string strSlip = S(jo, "s_order_slip_no"), strDNo = S(jo, "s_order_d_no");
            if (Need(jo, "text", errs, "s_order_slip_no", "order_detail_upload_file_name"))
            {
                if (FindOrder(strSlip) == null)
                {
                    errs.Add(Err("s_order_slip_no", ERR_NOT_FOUND, "発注伝票No. " + strSlip + " はありません"));
                }
                else if (strDNo != string.Empty && FindDetail(strSlip, strDNo) == null)
                {
                    errs.Add(Err("s_order_d_no", ERR_NOT_FOUND, LineLabel(strSlip, strDNo) + " の発注明細はありません"));
                }
            }
            if (!dicParts.ContainsKey("file_name"))
            {
                errs.Add(Err("file_name", ERR_REQUIRED, "ファイルのパート (file_name) がありません"));
            }
            Check(errs);
            string strName = S(jo, "order_detail_upload_file_name");
            m_lsAttach.RemoveAll(a => a.strSlipNo == strSlip && a.strDNo == strDNo && a.strFileName == strName);
            m_lsAttach.Add(new AttachRec { strSlipNo = strSlip, strDNo = strDNo, strFileName = strName, bytData = dicParts["file_name"] });
            return Ok();
        }

        /// <summary>[P15] 発注ステータス更新: order_info[].order_detail_info[] の納入・検収の項目で明細を更新</summary>
        private JObject PostOrderStatus(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "order_info", errs);
            List<Rec> ls = FindEach(rows, "s_order_slip_no", m_lsOrders, errs);
            var lsUpdate = new List<Tuple<JObject, JObject>>();
            for (int i = 0; i < rows.Count; i++)
            {
                string strSlip = S(rows[i], "s_order_slip_no");
                foreach (JObject d in Rows(rows[i], "order_detail_info", errs))
                {
                    string strDNo = S(d, "s_order_d_no");
                    if (!Need(d, LineLabel(strSlip, strDNo), errs, "s_order_d_no") || ls[i] == null) continue;
                    JObject det = FindDetail(strSlip, strDNo);
                    if (det == null)
                    {
                        errs.Add(Err("s_order_d_no", ERR_NOT_FOUND, LineLabel(strSlip, strDNo) + " の発注明細はありません"));
                    }
                    lsUpdate.Add(Tuple.Create(det, d));
                }
            }
            Check(errs);
            lsUpdate.ForEach(t => Merge(t.Item1, t.Item2));
            ls.ForEach(o => o.blnTaken = false);
            return Ok();
        }

        #endregion

        #region 出荷・受入

        /// <summary>
        /// [P16] 受入登録 (出荷のない明細は ODR17_002) / [P26] 即仕入受入登録 (出荷を作ってから受入)
        /// receive_regist_info は全件正しいときだけ登録する
        /// </summary>
        private JObject PostReceive(Req r, bool blnImmediate)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "receive_regist_info", errs);
            foreach (JObject row in rows)
            {
                string strSlip = S(row, "s_order_slip_no"), strDNo = S(row, "s_order_d_no");
                string[] keys = blnImmediate
                    ? new[] { "s_order_slip_no", "s_order_d_no", "shipment_date", "item_amount", "receive_date", "receive_amount" }
                    : new[] { "s_order_slip_no", "s_order_d_no", "receive_date", "receive_amount" };
                if (!Need(row, LineLabel(strSlip, strDNo), errs, keys)) continue;
                if (blnImmediate && FindDetail(strSlip, strDNo) == null)
                {
                    errs.Add(Err("s_order_d_no", ERR_NOT_FOUND, LineLabel(strSlip, strDNo) + " の発注明細はありません"));
                }
                else if (!blnImmediate)
                {
                    CheckLine(strSlip, strDNo, errs);
                }
            }
            Check(errs);
            foreach (JObject row in rows)
            {
                string strSlip = S(row, "s_order_slip_no"), strDNo = S(row, "s_order_d_no");
                if (blnImmediate)
                {
                    m_lsShipments.Add(new Rec
                    {
                        J = new JObject
                        {
                            ["s_order_slip_no"] = strSlip, ["s_order_d_no"] = strDNo, ["shipment_no"] = NextId("S"), ["shipment_d_no"] = "1",
                            ["shipment_send_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["shipment_date"] = S(row, "shipment_date"),
                            ["shipment_amount"] = S(row, "item_amount"), ["shipment_unit_price"] = S(row, "order_up"),
                            ["shipment_unit_name"] = S(row, "unit_name"), ["shipment_item_money"] = S(row, "sum_money"), ["shipment_status"] = "0",
                        },
                    });
                }
                JObject rc = m_lsReceipts.FirstOrDefault(x => S(row, "ext_receive_id") != string.Empty && S(x, "ext_receive_id") == S(row, "ext_receive_id")
                    && S(x, "s_order_slip_no") == strSlip && S(x, "s_order_d_no") == strDNo);
                if (rc == null)
                {
                    rc = new JObject { ["receive_no"] = NextId("R") };
                    m_lsReceipts.Add(rc);
                }
                foreach (string k in new[] { "s_order_slip_no", "s_order_d_no", "receive_date", "receive_amount", "message", "ext_receive_id", "ext_receive_no" })
                {
                    rc[k] = S(row, k);
                }
                LineShipments(strSlip, strDNo).ForEach(s => s.blnRecvTaken = false);
            }
            return Ok();
        }

        /// <summary>[P17] 受入完了登録: order_info の operation_kbn 1: 受入完了, 0: 受入完了取消</summary>
        private JObject PostReceiveClose(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "order_info", errs);
            foreach (JObject row in rows)
            {
                string strLabel = LineLabel(S(row, "s_order_slip_no"), S(row, "s_order_d_no"));
                if (!Need(row, strLabel, errs, "s_order_slip_no", "s_order_d_no", "operation_kbn")) continue;
                if (S(row, "operation_kbn") != "0" && S(row, "operation_kbn") != "1")
                {
                    errs.Add(Err("operation_kbn", ERR_INVALID, strLabel + ": operation_kbn は 0 か 1 です"));
                }
                CheckLine(S(row, "s_order_slip_no"), S(row, "s_order_d_no"), errs);
            }
            Check(errs);
            foreach (JObject row in rows)
            {
                foreach (Rec s in LineShipments(S(row, "s_order_slip_no"), S(row, "s_order_d_no")))
                {
                    s.J["shipment_status"] = S(row, "operation_kbn");
                    s.blnRecvTaken = false;
                }
            }
            return Ok();
        }

        /// <summary>
        /// [P18] 受入取得 / [P18-1] 出荷取得: order_info, shipment_date_from/to, receive_date_from/to (最終受入日),
        /// target_kbn (1: 受入変更が未取込, 2: 出荷変更が未取込, 他: 全件), rownum。shipment_flg は全行が出荷なので常に満たす
        /// </summary>
        private JObject PostShipments(Req r)
        {
            JObject b = r.Json;
            string strKbn = S(b, "target_kbn");
            var ja = new JArray(Limit(m_lsShipments
                .Where(s => strKbn != "1" || !s.blnRecvTaken)
                .Where(s => strKbn != "2" || !s.blnTaken)
                .Where(s => MatchOrderInfo(b, s.J))
                .Where(s => InRange(S(s.J, "shipment_date"), S(b, "shipment_date_from"), S(b, "shipment_date_to")))
                .Select(ShipmentRow)
                .Where(j => InRange(S(j, "last_receive_date"), S(b, "receive_date_from"), S(b, "receive_date_to"))), S(b, "rownum")));
            return Ok(new JObject { ["item_count"] = ja.Count, ["shipment_info"] = ja });
        }

        /// <summary>[P19] 受入/出荷データ取込完了通知: order_info の明細の出荷を取込済 (update_kbn=1 は出荷変更、他は受入変更)</summary>
        private JObject PostShipmentsNotice(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "order_info", errs);
            foreach (JObject row in rows)
            {
                if (Need(row, LineLabel(S(row, "s_order_slip_no"), S(row, "s_order_d_no")), errs, "s_order_slip_no", "s_order_d_no"))
                {
                    CheckLine(S(row, "s_order_slip_no"), S(row, "s_order_d_no"), errs);
                }
            }
            Check(errs);
            bool blnShip = S(r.Json, "update_kbn") == "1";
            foreach (JObject row in rows)
            {
                foreach (Rec s in LineShipments(S(row, "s_order_slip_no"), S(row, "s_order_d_no")))
                {
                    if (blnShip) s.blnTaken = true; else s.blnRecvTaken = true;
                }
            }
            return Ok();
        }

        /// <summary>[P25] 受入履歴: order_info, receive_date_from/to, rownum。明細の項目に出荷 (受注企業名・担当者) を重ねる</summary>
        private JObject PostReceivedHistory(Req r)
        {
            JObject b = r.Json;
            var ja = new JArray(Limit(m_lsReceipts
                .Where(x => MatchOrderInfo(b, x))
                .Where(x => InRange(S(x, "receive_date"), S(b, "receive_date_from"), S(b, "receive_date_to"))), S(b, "rownum"))
                .Select(x => Merge(Merge(LineView(S(x, "s_order_slip_no"), S(x, "s_order_d_no")), LineShipments(S(x, "s_order_slip_no"), S(x, "s_order_d_no")).LastOrDefault()?.J), x)));
            return Ok(new JObject { ["item_count"] = ja.Count, ["receive_info"] = ja });
        }

        #endregion

        #region 検収

        /// <summary>[P20] 検収登録: accept_regist_info (出荷のある明細のみ)。ext_accept_id が同じ検収は更新</summary>
        private JObject PostAccept(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "accept_regist_info", errs);
            foreach (JObject row in rows)
            {
                string strSlip = S(row, "s_order_slip_no"), strDNo = S(row, "s_order_d_no");
                if (Need(row, LineLabel(strSlip, strDNo), errs, "s_order_slip_no", "s_order_d_no", "accept_date", "accept_amount"))
                {
                    CheckLine(strSlip, strDNo, errs);
                }
            }
            Check(errs);
            foreach (JObject row in rows)
            {
                string strSlip = S(row, "s_order_slip_no"), strDNo = S(row, "s_order_d_no");
                Rec a = m_lsAccepts.FirstOrDefault(x => S(row, "ext_accept_id") != string.Empty && S(x.J, "ext_accept_id") == S(row, "ext_accept_id"));
                if (a == null)
                {
                    a = new Rec { J = new JObject { ["accept_no"] = NextId("A"), ["accept_d_no"] = "1", ["close_kbn"] = "0", ["cancel_kbn"] = "0" } };
                    m_lsAccepts.Add(a);
                }
                JObject ship = ShipmentRow(LineShipments(strSlip, strDNo).Last());
                Merge(a.J, LineView(strSlip, strDNo));
                a.J["shipment_d_no"] = S(ship, "shipment_d_no");
                a.J["shipment_receive_date"] = S(ship, "last_receive_date");
                a.J["accept_unit_name"] = S(ship, "shipment_unit_name");
                a.J["seller_user_name"] = S(ship, "supplier_person");
                a.J["accept_send_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                foreach (string k in new[] { "accept_date", "accept_amount", "accept_unit_price", "message", "ext_accept_id", "ext_accept_no" })
                {
                    a.J[k] = S(row, k);
                }
                a.J["accept_d_money"] = S(row, "accept_price");
                a.J["accept_sum_money"] = S(row, "accept_price");
                a.blnTaken = false;
            }
            return Ok();
        }

        /// <summary>[P21] 検収紐付け: accept_info の accept_no に ext_accept_id / ext_accept_no を付ける</summary>
        private JObject PostAcceptConnect(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "accept_info", errs);
            for (int i = 0; i < rows.Count; i++)
            {
                Need(rows[i], "accept_info[" + (i + 1) + "]", errs, "ext_accept_id");
            }
            List<Rec> ls = FindEach(rows, "accept_no", m_lsAccepts, errs);
            Check(errs);
            for (int i = 0; i < rows.Count; i++)
            {
                ls[i].J["ext_accept_id"] = S(rows[i], "ext_accept_id");
                ls[i].J["ext_accept_no"] = S(rows[i], "ext_accept_no");
                ls[i].blnTaken = false;
            }
            return Ok();
        }

        /// <summary>[P22] 検収データ取得: order_info, supplier_cd, accept_date_from/to, target_kbn (1: 未取込のみ), rownum</summary>
        private JObject PostAcceptances(Req r)
        {
            JObject b = r.Json;
            var ja = new JArray(Limit(m_lsAccepts
                .Where(a => S(b, "target_kbn") != "1" || !a.blnTaken)
                .Where(a => MatchOrderInfo(b, a.J))
                .Where(a => S(b, "supplier_cd") == string.Empty || S(a.J, "supplier_cd") == S(b, "supplier_cd"))
                .Where(a => InRange(S(a.J, "accept_date"), S(b, "accept_date_from"), S(b, "accept_date_to"))), S(b, "rownum"))
                .Select(a =>
                {
                    JObject j = WithIds((JObject)a.J.DeepClone());
                    j["target_kbn"] = a.blnTaken ? "0" : "1";
                    return j;
                }));
            return Ok(new JObject { ["item_count"] = ja.Count, ["accepts_info"] = ja });
        }

        /// <summary>[P23] 検収データ取込完了通知: accept_info の accept_no (なければ ext_accept_id) を取込済にする</summary>
        private JObject PostAcceptancesNotice(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "accept_info", errs);
            List<Rec> ls = rows.Select((row, i) => FindAccept(row, "accept_info[" + (i + 1) + "]", true, errs)).ToList();
            Check(errs);
            ls.ForEach(a => a.blnTaken = true);
            return Ok();
        }

        /// <summary>[P24] 検収確定: accept_info の operation_kbn 1: 確定, 0: 確定取消。existence_check=0 なら無い検収は飛ばす</summary>
        private JObject PostAcceptClose(Req r)
        {
            var errs = new JArray();
            List<JObject> rows = Rows(r.Json, "accept_info", errs);
            var ls = new List<Rec>();
            for (int i = 0; i < rows.Count; i++)
            {
                string strWhere = "accept_info[" + (i + 1) + "]";
                if (Need(rows[i], strWhere, errs, "operation_kbn") && S(rows[i], "operation_kbn") != "0" && S(rows[i], "operation_kbn") != "1")
                {
                    errs.Add(Err("operation_kbn", ERR_INVALID, strWhere + ": operation_kbn は 0 か 1 です"));
                }
                ls.Add(FindAccept(rows[i], strWhere, S(r.Json, "existence_check") != "0", errs));
            }
            Check(errs);
            for (int i = 0; i < rows.Count; i++)
            {
                if (ls[i] != null)
                {
                    ls[i].J["close_kbn"] = S(rows[i], "operation_kbn");
                    ls[i].blnTaken = false;
                }
            }
            return Ok();
        }

        #endregion

        #region 部品

        /// <summary>配列項目の要素 (無い・空・オブジェクト以外はエラーに足す)</summary>
        private static List<JObject> Rows(JObject jo, string strKey, JArray errs)
        {
            JArray ja = jo[strKey] as JArray;
            if (ja == null || ja.Count == 0)
            {
                errs.Add(Err(strKey, ERR_REQUIRED, strKey + " が未設定です"));
                return new List<JObject>();
            }
            if (ja.Any(x => !(x is JObject)))
            {
                errs.Add(Err(strKey, ERR_INVALID, strKey + " の要素はオブジェクトにしてください"));
            }
            return ja.OfType<JObject>().ToList();
        }

        /// <summary>必須項目の確認 (足りなければエラーに足して false)</summary>
        private static bool Need(JObject row, string strWhere, JArray errs, params string[] keys)
        {
            bool blnOk = true;
            foreach (string k in keys.Where(k => S(row, k) == string.Empty))
            {
                errs.Add(Err(k, ERR_REQUIRED, strWhere + ": " + k + " が未設定です"));
                blnOk = false;
            }
            return blnOk;
        }

        /// <summary>各行の strKey で保持データを探す (無ければエラーに足す)</summary>
        private static List<Rec> FindEach(List<JObject> rows, string strKey, List<Rec> lsData, JArray errs)
        {
            var ls = new List<Rec>();
            for (int i = 0; i < rows.Count; i++)
            {
                if (!Need(rows[i], (i + 1) + " 件目", errs, strKey))
                {
                    ls.Add(null);
                    continue;
                }
                Rec rec = lsData.FirstOrDefault(x => S(x.J, strKey) == S(rows[i], strKey));
                if (rec == null)
                {
                    errs.Add(Err(strKey, ERR_NOT_FOUND, (i + 1) + " 件目: " + strKey + " " + S(rows[i], strKey) + " はありません"));
                }
                ls.Add(rec);
            }
            return ls;
        }

        /// <summary>検収を accept_no か ext_accept_id で探す</summary>
        private Rec FindAccept(JObject row, string strWhere, bool blnMustExist, JArray errs)
        {
            string strNo = S(row, "accept_no"), strExt = S(row, "ext_accept_id");
            if (strNo == string.Empty && strExt == string.Empty)
            {
                errs.Add(Err("accept_no", ERR_REQUIRED, strWhere + ": accept_no か ext_accept_id が要ります"));
                return null;
            }
            Rec a = m_lsAccepts.FirstOrDefault(x => strNo != string.Empty ? S(x.J, "accept_no") == strNo : S(x.J, "ext_accept_id") == strExt);
            if (a == null && blnMustExist)
            {
                errs.Add(Err("accept_no", ERR_NOT_FOUND, strWhere + ": 検収 " + (strNo != string.Empty ? strNo : strExt) + " はありません"));
            }
            return a;
        }

        private Rec FindOrder(string strSlip) => m_lsOrders.FirstOrDefault(o => S(o.J, "s_order_slip_no") == strSlip);

        private JObject FindDetail(string strSlip, string strDNo) =>
            (FindOrder(strSlip)?.J["order_detail_info"] as JArray)?.OfType<JObject>().FirstOrDefault(d => S(d, "s_order_d_no") == strDNo);

        private JObject FindAnswer(string strSlip, string strDNo) =>
            m_jaAnswers.OfType<JObject>().FirstOrDefault(x => S(x, "s_order_slip_no") == strSlip && S(x, "s_order_d_no") == strDNo);

        private List<Rec> LineShipments(string strSlip, string strDNo) =>
            m_lsShipments.Where(s => S(s.J, "s_order_slip_no") == strSlip && S(s.J, "s_order_d_no") == strDNo).ToList();

        /// <summary>明細の表記 (クライアントが ODR17_002 の errorDetail から探す形)</summary>
        private static string LineLabel(string strSlip, string strDNo) => string.Format("s_order_slip_no：{0}、s_order_d_no：{1}", strSlip, strDNo);

        /// <summary>明細の確認: 発注にも出荷にも無ければ STUB_E002, 発注はあるが出荷が無ければ ODR17_002</summary>
        private void CheckLine(string strSlip, string strDNo, JArray errs)
        {
            if (LineShipments(strSlip, strDNo).Count > 0) return;
            if (FindDetail(strSlip, strDNo) == null)
            {
                errs.Add(Err("s_order_d_no", ERR_NOT_FOUND, LineLabel(strSlip, strDNo) + " の発注明細はありません"));
            }
            else
            {
                errs.Add(Err("s_order_d_no", ERR_NOT_SHIPPED, LineLabel(strSlip, strDNo) + " は未出荷です"));
            }
        }

        /// <summary>明細の項目 (伝票 + 明細 + 回答納期 の値項目)</summary>
        private JObject LineView(string strSlip, string strDNo)
        {
            JObject jo = new JObject();
            Merge(jo, FindOrder(strSlip)?.J);
            Merge(jo, FindDetail(strSlip, strDNo));
            Merge(jo, FindAnswer(strSlip, strDNo));
            jo["s_order_slip_no"] = strSlip;
            jo["s_order_d_no"] = strDNo;
            return WithIds(jo);
        }

        /// <summary>出荷 1 行 (明細の項目 + 出荷 + 受入の集計 + target_kbn)</summary>
        private JObject ShipmentRow(Rec s)
        {
            string strSlip = S(s.J, "s_order_slip_no"), strDNo = S(s.J, "s_order_d_no");
            JObject jo = Merge(LineView(strSlip, strDNo), s.J);
            List<JObject> lsRc = m_lsReceipts.Where(x => S(x, "s_order_slip_no") == strSlip && S(x, "s_order_d_no") == strDNo).ToList();
            if (lsRc.Count > 0)
            {
                jo["last_receive_date"] = S(lsRc.Last(), "receive_date");
                jo["last_receive_amount"] = S(lsRc.Last(), "receive_amount");
                jo["receive_sum_item_amount"] = lsRc.Sum(x => decimal.TryParse(S(x, "receive_amount"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d) ? d : 0m).ToString(CultureInfo.InvariantCulture);
            }
            jo["target_kbn"] = ((s.blnRecvTaken ? 0 : 1) + (s.blnTaken ? 0 : 2)).ToString();
            return jo;
        }

        /// <summary>値項目 (配列・オブジェクト以外) を写す</summary>
        private static JObject Merge(JObject joDst, JObject joSrc)
        {
            if (joSrc != null)
            {
                foreach (JProperty p in joSrc.Properties().Where(p => p.Value is JValue))
                {
                    joDst[p.Name] = p.Value.DeepClone();
                }
            }
            return joDst;
        }

        /// <summary>企業ID・ユーザIDを付ける</summary>
        private JObject WithIds(JObject jo)
        {
            jo["company_id"] = m_opt.strCorpId;
            jo["user_id"] = m_opt.strUserId;
            return jo;
        }

        /// <summary>order_info ([{s_order_slip_no, s_order_d_no}], 空なら全件) に合うか</summary>
        private static bool MatchOrderInfo(JObject b, JObject rec)
        {
            List<JObject> ls = (b["order_info"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            return ls.Count == 0 || ls.Any(f =>
                (S(f, "s_order_slip_no") == string.Empty || S(f, "s_order_slip_no") == S(rec, "s_order_slip_no"))
                && (S(f, "s_order_d_no") == string.Empty || S(f, "s_order_d_no") == S(rec, "s_order_d_no")));
        }

        /// <summary>日付が from..to に入るか (どちらも省略可。指定があり日付が無ければ外す)</summary>
        private static bool InRange(string strDate, string strFrom, string strTo)
        {
            string strD = NormDate(strDate);
            if (!string.IsNullOrEmpty(strFrom) && (strD == string.Empty || string.CompareOrdinal(strD, NormDate(strFrom)) < 0)) return false;
            if (!string.IsNullOrEmpty(strTo) && (strD == string.Empty || string.CompareOrdinal(strD, NormDate(strTo)) > 0)) return false;
            return true;
        }

        /// <summary>日付を yyyy-MM-dd に (クライアントは CSV の日付を yyyyMMdd で送る)</summary>
        private static string NormDate(string strDate) =>
            DateTime.TryParse(strDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt)
            || DateTime.TryParseExact(strDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? dt.ToString("yyyy-MM-dd") : (strDate ?? string.Empty);

        /// <summary>rownum 件まで (数でなければ全件)</summary>
        private static IEnumerable<T> Limit<T>(IEnumerable<T> src, string strRownum) => int.TryParse(strRownum, out int n) && n > 0 ? src.Take(n) : src;

        /// <summary>multipart/form-data のパートを name ごとに取り出す</summary>
        private static Dictionary<string, byte[]> ParseMultipart(byte[] bytBody, string strContentType)
        {
            Match m = Regex.Match(strContentType ?? string.Empty, "boundary=\"?([^\";]+)\"?");
            if (!m.Success) throw Fail(400, ERR_INVALID, "Content-Type", "multipart の boundary がありません");
            byte[] bytDelim = Encoding.ASCII.GetBytes("--" + m.Groups[1].Value);
            var dic = new Dictionary<string, byte[]>();
            int intPos = IndexOf(bytBody, bytDelim, 0);
            while (intPos >= 0)
            {
                int intStart = intPos + bytDelim.Length + 2;    // 区切りの後の CRLF
                int intNext = IndexOf(bytBody, bytDelim, intStart);
                int intHead = IndexOf(bytBody, Encoding.ASCII.GetBytes("\r\n\r\n"), intStart);
                if (intNext < 0 || intHead < 0 || intHead > intNext) break;
                string strHead = Encoding.UTF8.GetString(bytBody, intStart, intHead - intStart);
                Match mn = Regex.Match(strHead, "(?im)^content-disposition:.*?;\\s*name=\"?([^\";\\r\\n]+)\"?");
                if (mn.Success)
                {
                    int intData = intHead + 4;
                    dic[mn.Groups[1].Value] = bytBody.Skip(intData).Take(Math.Max(0, intNext - 2 - intData)).ToArray();
                }
                intPos = intNext;
            }
            return dic;
        }

        private static int IndexOf(byte[] bytSrc, byte[] bytFind, int intFrom)
        {
            for (int i = intFrom; i <= bytSrc.Length - bytFind.Length; i++)
            {
                int j = 0;
                while (j < bytFind.Length && bytSrc[i + j] == bytFind[j]) j++;
                if (j == bytFind.Length) return i;
            }
            return -1;
        }

        #endregion
    }
}
