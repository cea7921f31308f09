/*
 * Holds the data classes for the server's results: customer lists, orders, order status updates,
 * deliveries, delivery records, acceptances, the application version and maintenance notices. It
 * also holds small helpers that the rest of clsConnect calls. Most result classes follow one
 * pattern: a request_id, a result, an error list, a count and an array of rows, and orders nest
 * their detail lines inside each OrderInfo. DownloadAp is the only network call here: it fetches
 * the update archive from strApUrl, stamps its time, checks its SHA-1 against strApHash and sets
 * blnIsReadyToUpdate only on a match. The other helpers pick a text encoding, echo traffic to the
 * debug window, turn null strings into empty ones and reset the shared m_sbLog buffer that
 * OutputErrorList appends to.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.Http;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        /// <summary>
        /// Holds one row of the customer list kept in Custommer.customer_info. Every field, codes
        /// and flags included, is a string, so any number or date in it must be parsed by the code
        /// that reads it.
        /// </summary>
        private class CustommerInfo
        {
            public string user_id { get; set; }
            public string company_id { get; set; }
            public string customer_cd { get; set; }
            public string sellbuy_flg { get; set; }
            public string sellbuy_flg_nm { get; set; }
            public string customer_name { get; set; }
            public string customer_name_kana { get; set; }
            public string customer_name_abbr { get; set; }
            public string customer_fax { get; set; }
            public string customer_op_name { get; set; }
            public string customer_op_email { get; set; }
            public string private_op_code { get; set; }
            public string private_op_name { get; set; }
            public string supplier_group_cd { get; set; }
            public string supplier_group_name { get; set; }
            public string invite_status { get; set; }
            public string invite_status_nm { get; set; }
            public string pf_customer_id { get; set; }
            public string pf_zip { get; set; }
            public string pf_address1 { get; set; }
            public string pf_address2 { get; set; }
            public string pf_phone { get; set; }
            public string pf_user_email { get; set; }
            public string pf_fax { get; set; }
            public string pf_customer_cd { get; set; }
            public string pf_user_name_1 { get; set; }
            public string pf_user_name_2 { get; set; }
            public string pf_user_name_kana_1 { get; set; }
            public string pf_user_name_kana_2 { get; set; }
            public string pf_company_name_org { get; set; }
            public string pf_company_name_kana_org { get; set; }
            public string pf_base_name { get; set; }
            public string pf_base_name_kana { get; set; }
            public string pf_corp_genuine_id { get; set; }
        }

        /// <summary>
        /// 取引先一覧抽出結果
        /// </summary>
        private class Custommer
        {
            /// <summary>
            /// This and the other properties of the result stay null when nothing assigns them.
            /// </summary>
            public string request_id { get; set; }
            /// <summary>
            /// Nullable, so a missing result stays null instead of reading as 0. Order and Accept
            /// use int? the same way, but Receive, UploadReceiveResult and ReceiveHistory keep
            /// result as a string, so a check written for one group does not carry over to the
            /// other.
            /// </summary>
            public int? result { get; set; }
            /// <summary>
            /// Uses ErrInfo, whose properties are camelCase (errorItem), not the snake_case
            /// WarnDetailLowInfo used by the delivery results. The two shapes are not
            /// interchangeable.
            /// </summary>
            public ErrInfo[] error_list { get; set; }
            public string[] warn_list { get; set; }
            /// <summary>
            /// The count is kept apart from customer_info, and nothing in this file checks that it
            /// equals customer_info.Length.
            /// </summary>
            public int? result_cnt { get; set; }
            public CustommerInfo[] customer_info { get; set; }
        }

        /// <summary>
        /// One detail line of an order, nested in OrderInfo.order_detail_info. Amounts, prices, tax
        /// rates and dates are strings. The five numbered answer date and amount pairs are separate
        /// properties, not an array, so code that walks them has to name each one.
        /// </summary>
        private class OrderDetailInfo
        {
            public string s_order_d_no { get; set; }
            public string s_order_quo_req_d_no { get; set; }
            public string s_order_line_no { get; set; }
            public string seiban { get; set; }
            public string prod_no { get; set; }
            public string assy_unit_no { get; set; }
            public string parts_no { get; set; }
            public string item_no { get; set; }
            public string picture_no { get; set; }
            public string picture_no_rev { get; set; }
            public string item_nm { get; set; }
            public string type_size { get; set; }
            public string tolerance { get; set; }
            public string parts_class_nm { get; set; }
            public string maker_cd { get; set; }
            public string maker_nm { get; set; }
            public string quality_nm { get; set; }
            public string parts_weight { get; set; }
            public string process_nm { get; set; }
            public string process_group_nm { get; set; }
            public string arng_nm { get; set; }
            public string s_order_amnt { get; set; }
            public string s_order_unit_nm { get; set; }
            public string s_order_up_kbn { get; set; }
            public string s_order_up_kbn_nm { get; set; }
            public string up_decide_ymd { get; set; }
            public string s_order_up { get; set; }
            public string s_order_money { get; set; }
            public string taxation_kbn { get; set; }
            public string taxation_kbn_nm { get; set; }
            public string reduced_tax_kbn { get; set; }
            public string reduced_tax_kbn_nm { get; set; }
            public string tax_rate { get; set; }
            public string exc_tax_money { get; set; }
            public string inc_tax_money { get; set; }
            public string s_order_d_sum_money { get; set; }
            public string undecided_reason { get; set; }
            public string decide_plan_ymd { get; set; }
            public string decide_plan { get; set; }
            public string supply_kbn { get; set; }
            public string supply_kbn_nm { get; set; }
            public string s_order_due_ymd { get; set; }
            public string s_order_decidedue_ymd { get; set; }
            public string deli_place_nm { get; set; }
            public string house_nm { get; set; }
            public string rack_no { get; set; }
            public string cumu_deli_amnt { get; set; }
            public string deli_finish_kbn { get; set; }
            public string deli_finish_kbn_nm { get; set; }
            public string deli_finish_ymd { get; set; }
            public string cumu_deli_unit_accept_amnt { get; set; }
            public string accept_finish_kbn { get; set; }
            public string accept_finish_kbn_nm { get; set; }
            public string accept_finish_ymd { get; set; }
            public string s_order_d_notes { get; set; }
            public string s_order_answerdue_ymd_1 { get; set; }
            public string s_order_answerdue_amnt_1 { get; set; }
            public string s_order_answerdue_ymd_2 { get; set; }
            public string s_order_answerdue_amnt_2 { get; set; }
            public string s_order_answerdue_ymd_3 { get; set; }
            public string s_order_answerdue_amnt_3 { get; set; }
            public string s_order_answerdue_ymd_4 { get; set; }
            public string s_order_answerdue_amnt_4 { get; set; }
            public string s_order_answerdue_ymd_5 { get; set; }
            public string s_order_answerdue_amnt_5 { get; set; }
            public string deli_notes { get; set; }
            public string private_reserve1 { get; set; }                            // PF利用企業の任意項目1
            public string private_reserve2 { get; set; }                            // PF利用企業の任意項目2
            public string private_reserve3 { get; set; }                            // PF利用企業の任意項目3
            public string private_reserve4 { get; set; }                            // PF利用企業の任意項目4
            public string private_reserve5 { get; set; }                            // PF利用企業の任意項目5
            public string public_reserve1 { get; set; }
            public string public_reserve2 { get; set; }
            public string public_reserve3 { get; set; }
            public string public_reserve4 { get; set; }
            public string public_reserve5 { get; set; }
            public string public_reserve6 { get; set; }
            public string public_reserve7 { get; set; }
            public string public_reserve8 { get; set; }
            public string public_reserve9 { get; set; }
            public string public_reserve10 { get; set; }
            public string public_reserve11 { get; set; }
            public string public_reserve12 { get; set; }
            public string public_reserve13 { get; set; }
            public string public_reserve14 { get; set; }
            public string public_reserve15 { get; set; }
            public string public_reserve16 { get; set; }
            public string public_reserve17 { get; set; }
            public string public_reserve18 { get; set; }
            public string public_reserve19 { get; set; }
            public string public_reserve20 { get; set; }
            public string target_kbn { get; set; }                                  // 送信対象区分
        }

        /// <summary>
        /// Order header stored in Order.order_info. It holds header-level totals and tax splits
        /// next to its array of OrderDetailInfo lines, and it shares the private_reserve and
        /// public_reserve set with OrderDetailInfo.
        /// </summary>
        private class OrderInfo
        {
            public string user_id { get; set; }
            public string company_id { get; set; }
            public string s_order_slip_no { get; set; }
            public string s_order_person_nm { get; set; }
            public string s_order_sec_nm { get; set; }
            public string s_order_dept_nm { get; set; }
            public string s_order_base_formal_nm { get; set; }
            public string s_order_base_zip { get; set; }
            public string s_order_base_address_1 { get; set; }
            public string s_order_base_address_2 { get; set; }
            public string s_order_base_tel { get; set; }
            public string s_order_base_fax { get; set; }
            public string order_sts { get; set; }
            public string order_sts_nm { get; set; }
            public string taxation_kbn { get; set; }
            public string taxation_kbn_nm { get; set; }
            public string tax_fraction_kbn { get; set; }
            public string tax_fraction_kbn_nm { get; set; }
            public string taxation_unit_kbn { get; set; }
            public string taxation_unit_kbn_nm { get; set; }
            public string money_fraction_kbn { get; set; }
            public string money_fraction_kbn_nm { get; set; }
            public string supplier_cd { get; set; }
            public string invoice_registerd_no { get; set; }
            public string supplier_formal_nm { get; set; }
            public string supplier_zip { get; set; }
            public string supplier_address1 { get; set; }
            public string supplier_address2 { get; set; }
            public string supplier_tel { get; set; }
            public string supplier_fax { get; set; }
            public string supplier_dept { get; set; }
            public string supplier_person { get; set; }
            public string s_order_ymd { get; set; }
            public string slip_s_order_money { get; set; }
            public string tax_rate { get; set; }
            public string slip_exc_tax_money { get; set; }
            public string slip_inc_tax_money { get; set; }
            public string slip_money { get; set; }
            public string slip_due_ymd { get; set; }
            public string order_notes { get; set; }
            public string private_reserve1 { get; set; }                            // PF利用企業の任意項目1
            public string private_reserve2 { get; set; }                            // PF利用企業の任意項目2
            public string private_reserve3 { get; set; }                            // PF利用企業の任意項目3
            public string private_reserve4 { get; set; }                            // PF利用企業の任意項目4
            public string private_reserve5 { get; set; }                            // PF利用企業の任意項目5
            public string public_reserve1 { get; set; }
            public string public_reserve2 { get; set; }
            public string public_reserve3 { get; set; }
            public string public_reserve4 { get; set; }
            public string public_reserve5 { get; set; }
            public string public_reserve6 { get; set; }
            public string public_reserve7 { get; set; }
            public string public_reserve8 { get; set; }
            public string public_reserve9 { get; set; }
            public string public_reserve10 { get; set; }
            public string public_reserve11 { get; set; }
            public string public_reserve12 { get; set; }
            public string public_reserve13 { get; set; }
            public string public_reserve14 { get; set; }
            public string public_reserve15 { get; set; }
            public string public_reserve16 { get; set; }
            public string public_reserve17 { get; set; }
            public string public_reserve18 { get; set; }
            public string public_reserve19 { get; set; }
            public string public_reserve20 { get; set; }
            /// <summary>
            /// Stays null if nothing assigns it, so readers should check it before iterating the
            /// lines.
            /// </summary>
            public OrderDetailInfo[] order_detail_info { get; set; }
        }

        private class Order
        {
            public string  request_id { get; set; }
            public int? result { get; set; }
            public ErrInfo[] error_list { get; set; }
            public string[] warn_list { get; set; }
            /// <summary>
            /// Called item_count here and in the delivery and acceptance results, but result_cnt in
            /// the customer result.
            /// </summary>
            public int? item_count { get; set; }
            public OrderInfo[] order_info { get; set; }
        }

        /// <summary>
        /// 発注明細ステータス
        /// </summary>
        private class OrderStatusDetailInfo
        {
            /// <summary>
            /// Repeats only the delivery and acceptance progress fields of OrderDetailInfo and adds
            /// s_order_d_no, the same property that OrderDetailInfo uses, so a status row can be
            /// matched to its detail line.
            /// </summary>
            public string s_order_d_no { get; set; }
            public string cumu_deli_amnt { get; set; }
            public string deli_finish_kbn { get; set; }
            public string deli_finish_ymd { get; set; }
            public string cumu_deli_unit_accept_amnt { get; set; }
            public string accept_finish_kbn { get; set; }
            public string accept_finish_ymd { get; set; }
        }

        /// <summary>
        /// 発注伝票単位の発注ステータス情報
        /// </summary>
        private class OrderStatusInfo
        {
            /// <summary>
            /// Groups status rows under their slip number, the same way OrderInfo groups its
            /// OrderDetailInfo lines.
            /// </summary>
            public string s_order_slip_no { get; set; }
            public OrderStatusDetailInfo[] order_detail_info { get; set; }
        }

        /// <summary>
        /// 発注ステータス更新情報
        /// </summary>
        private class OrderStatus
        {
            /// <summary>
            /// Unlike the other result classes, this one has no request_id, result or error list,
            /// only response_type and the rows grouped by slip.
            /// </summary>
            public string response_type { get; set; }
            public OrderStatusInfo[] order_info { get; set; }
        }

        /// <summary>
        /// 発注明細単位納品情報（引取）
        /// </summary>
        public class ReceiveInfo
        {
            /// <summary>
            /// Holds header-level fields such as supplier_cd and detail-level fields such as
            /// s_order_d_no in one flat row, with no nested array.
            /// </summary>
            public string company_id { get; set; }
            public string user_id { get; set; }
            public string shipment_no { get; set; }
            public string s_order_slip_no { get; set; }
            public string s_order_d_no { get; set; }
            public string s_order_base_formal_nm { get; set; }
            public string s_order_person_nm { get; set; }
            public string supplier_formal_nm { get; set; }
            public string supplier_person { get; set; }
            public string supplier_cd { get; set; }
            public string taxation_kbn { get; set; }
            public string taxation_kbn_nm { get; set; }
            public string tax_rate { get; set; }
            public string seiban { get; set; }
            public string item_no { get; set; }
            public string picture_no { get; set; }
            public string picture_no_rev { get; set; }
            public string item_nm { get; set; }
            public string item_description { get; set; }
            public string s_order_amnt { get; set; }
            public string s_order_up_kbn { get; set; }
            public string s_order_up_kbn_nm { get; set; }
            public string s_order_up { get; set; }
            public string s_order_money { get; set; }
            public string exc_tax_money { get; set; }
            public string inc_tax_money { get; set; }
            public string s_order_d_sum_money { get; set; }
            public string tax_fraction_kbn { get; set; }
            public string tax_fraction_kbn_nm { get; set; }
            public string money_fraction_kbn { get; set; }
            public string money_fraction_kbn_nm { get; set; }

            /// <summary>
            /// From here on, the fields describe the shipment and the receipts recorded against it,
            /// not the order line above.
            /// </summary>
            public string shipment_d_no { get; set; }
            public string shipment_send_date { get; set; }
            public string shipment_date { get; set; }
            public string shipment_unit_price { get; set; }
            public string shipment_unit_price_kbn { get; set; }
            public string shipment_unit_price_kbn_nm { get; set; }
            public string shipment_unit_name { get; set; }
            public string shipment_item_money { get; set; }
            public string shipment_amount { get; set; }
            public string shipment_d_tax_kbn { get; set; }
            public string shipment_d_tax_kbn_nm { get; set; }
            public string shipment_d_tax_rate { get; set; }
            public string shipment_d_exc_tax_money { get; set; }
            public string shipment_d_inc_tax_money { get; set; }
            public string shipment_d_sum_money { get; set; }
            public string shipment_sum_item_amount { get; set; }
            public string shipment_sum_money { get; set; }
            public string last_receive_date { get; set; }
            public string last_receive_amount { get; set; }
            public string last_receive_unit_price { get; set; }
            public string last_receive_unit_price_kbn { get; set; }
            public string last_receive_unit_price_kbn_nm { get; set; }
            public string receive_sum_item_amount { get; set; }
            public string receive_sum_money { get; set; }
            public string shipment_status { get; set; }
            public string shipment_status_nm { get; set; }
            public string target_kbn { get; set; }
            public string target_kbn_nm { get; set; }
        }
        
        /// <summary>
        /// 納品情報（引取）
        /// </summary>
        public class Receive
        {
            public string request_id { get; set; }
            /// <summary>
            /// A string here, not int?, so code that checks Custommer, Order or Accept results
            /// cannot be reused as is.
            /// </summary>
            public string result { get; set; }
            public int? item_count { get; set; }
            /// <summary>
            /// Delivery results report problems as snake_case WarnDetailLowInfo, and this class has
            /// no warn_list.
            /// </summary>
            public WarnDetailLowInfo[] error_list { get; set; }                     // 処理情報
            /// <summary>
            /// Uses the same ReceiveInfo row type as UploadReceiveResult.shipment_info.
            /// </summary>
            public ReceiveInfo[] shipment_info { get; set; }                        // 納品情報
        }

        /// <summary>
        /// 納品情報（引取）更新結果
        /// </summary>
        public class UploadReceiveResult
        {
            public string request_id { get; set; }
            public string result { get; set; }                                      // 処理結果
            /// <summary>
            /// Reports errors as ErrInfo, while Receive, which carries the same rows, uses
            /// WarnDetailLowInfo.
            /// </summary>
            public ErrInfo[] error_list { get; set; }                               // エラー情報リスト
            public ReceiveInfo[] shipment_info { get; set; }                        // 納品情報（納品明細リストを行とした配列）
        }

        /// <summary>
        /// 納品記録情報
        /// </summary>
        public class ReceiveHistoryInfo
        {
            /// <summary>
            /// Keyed by slip and detail numbers like ReceiveInfo, and adds receive_no and the
            /// ext_receive fields that identify one recorded receipt.
            /// </summary>
            public string company_id { get; set; }
            public string user_id { get; set; }
            public string s_order_slip_no { get; set; }
            public string s_order_d_no { get; set; }
            public string s_order_base_formal_nm { get; set; }
            public string s_order_person_nm { get; set; }
            public string supplier_formal_nm { get; set; }
            public string supplier_person { get; set; }
            public string receive_no { get; set; }
            public string receive_date { get; set; }
            public string receive_amount { get; set; }
            public string ext_receive_id { get; set; }
            public string ext_receive_no { get; set; }
        }

        /// <summary>
        /// 納品記録取得結果情報
        /// </summary>
        public class ReceiveHistory
        {
            public string request_id { get; set; }
            public string result { get; set; }
            public int? item_count { get; set; }
            /// <summary>
            /// Same WarnDetailLowInfo shape as Receive, not ErrInfo.
            /// </summary>
            public WarnDetailLowInfo[] error_list { get; set; }
            public ReceiveHistoryInfo[] receive_info { get; set; }
        }

        /// <summary>
        /// 検収情報
        /// </summary>
        private class AcceptInfo
        {
            /// <summary>
            /// One acceptance row. It holds its own accept_d_ tax and fraction settings next to the
            /// header-level taxation_kbn and tax_rate, so the two sets can differ within the same
            /// row.
            /// </summary>
            public string company_id { get; set; }
            public string user_id { get; set; }
            public string s_order_slip_no { get; set; }
            public string s_order_d_no { get; set; }
            public string s_order_base_formal_nm { get; set; }
            public string s_order_person_nm { get; set; }
            public string supplier_formal_nm { get; set; }
            public string seller_user_name { get; set; }
            public string supplier_cd { get; set; }
            public string taxation_kbn { get; set; }
            public string taxation_kbn_nm { get; set; }
            public string tax_rate { get; set; }
            public string seiban { get; set; }
            public string item_no { get; set; }
            public string item_nm { get; set; }
            public string item_description { get; set; }
            public string shipment_receive_date { get; set; }
            public string shipment_d_no { get; set; }
            public string accept_sum_money { get; set; }
            public string accept_no { get; set; }
            public string accept_date { get; set; }
            public string accept_send_date { get; set; }
            public string accept_d_no { get; set; }
            public string accept_amount { get; set; }
            public string accept_unit_name { get; set; }
            public string accept_unit_price { get; set; }
            public string accept_d_money { get; set; }
            public string accept_d_tax_kbn { get; set; }
            public string accept_d_tax_rate { get; set; }
            public string accept_d_tax_fraction_kbn { get; set; }
            public string accept_d_tax_fraction_kbn_nm { get; set; }
            public string accept_d_money_fraction_kbn { get; set; }
            public string accept_d_money_fraction_kbn_nm { get; set; }
            public string accept_d_exc_tax_money { get; set; }
            public string accept_d_inc_tax_money { get; set; }
            public string accept_d_total_money { get; set; }
            public string close_kbn { get; set; }
            public string close_kbn_nm { get; set; }
            public string cancel_kbn { get; set; }
            public string cancel_kbn_nm { get; set; }
            public string target_kbn { get; set; }                                  // 送信対象区分
            public string target_kbn_nm { get; set; }
            public string ext_accept_id { get; set; }
            public string ext_accept_no { get; set; }
        }

        /// <summary>
        /// 検収取得結果情報
        /// </summary>
        private class Accept
        {
            public string request_id { get; set; }
            /// <summary>
            /// An int? result and ErrInfo errors, as in Custommer and Order, not the string result
            /// of the delivery classes.
            /// </summary>
            public int? result { get; set; }
            public int? item_count { get; set; }
            public ErrInfo[] error_list { get; set; }
            /// <summary>
            /// The plural name accepts_info differs from receive_info and shipment_info elsewhere,
            /// so code copied from those classes must be renamed.
            /// </summary>
            public AcceptInfo[] accepts_info { get; set; }
        }

        /// <summary>
        /// ｱﾌﾟﾘﾊﾞｰｼﾞｮﾝ情報
        /// </summary>
        private class ApVersionInfo
        {
            public string url { get; set; }                                         // URL
            public string upd_dt { get; set; }                                      // 最終更新日付
            public string sha1_hash { get; set; }                                   // ﾊｯｼｭ値
        }
        /// <summary>
        /// Here result is a plain int, so a missing value reads as 0, not null as in the nullable
        /// results above.
        /// </summary>
        private class MaintenanceInfo
        {
            public int result { get; set; }                                         // 結果
            public string url { get; set; }                                         // URL
            public string alert_kbn { get; set; }                                   // 警告区分
            public string upd_dt { get; set; }                                      // 最終更新日付
        }

        /// <summary>
        /// Writes the result code to clsErrlog and to the in-memory m_sbLog, with the same prefix
        /// in both, then passes rb and the title to the two-argument overload. The result line
        /// therefore comes before any list entries in both logs.
        /// </summary>
        private void OutputErrorList(string rb, string strTitle, string strResult)
        {
            clsErrlog.WriteLog("result:" + strResult, strTitle, false);
            m_sbLog.AppendLine("result:" + strResult);
            OutputErrorList(rb, strTitle);
        }


        /// <summary>
        /// The camelCase error row used by Custommer, Order, Accept and UploadReceiveResult.
        /// </summary>
        public class ErrInfo
        {
            public string errorItem { get; set; }                // エラー項目
            public string errorCode { get; set; }                // エラーコード
            public string errorDetail { get; set; }              // エラー詳細
        }

        /// <summary>
        /// The snake_case counterpart of ErrInfo, used by Receive and ReceiveHistory.
        /// </summary>
        public class WarnDetailLowInfo
        {
            public string error_item { get; set; }                // エラー項目
            public string error_code { get; set; }                // エラーコード
            public string error_detail { get; set; }              // エラー詳細
        }

        /// <summary>
        /// Pairs a name with a zero-padding length and a default value. The class only stores them
        /// and applies neither the padding nor the default.
        /// </summary>
        public class ItemInfo
        {
            public string name { get; set; }

            public int zero_pad_length { get; set; }

            public string def_val { get; set; }

            /// <summary>
            /// Leaves name and def_val empty rather than null, and sets zero_pad_length to -1, a
            /// negative value distinct from any real width including 0.
            /// </summary>
            public ItemInfo()
            {
                this.name = string.Empty;

                this.zero_pad_length = -1;

                this.def_val = string.Empty;
            }

            /// <summary>
            /// Stores the arguments as given, without checking for a null name or a negative
            /// length.
            /// </summary>
            public ItemInfo(string strName, int intZeroPadLength, string strDefVal)
            {
                this.name = strName;

                this.zero_pad_length = intZeroPadLength;

                this.def_val = strDefVal;
            }
        }

        /// <summary>
        /// Gathers the parts of one HTTP exchange as strings. Even status is text, not a number.
        /// </summary>
        public class ResponseDetailInfo
        {
            public string status { get; set; }                // ステータスコード
            public string message { get; set; }               // HTTPステータスメッセージ
            public string body { get; set; }                  // body項目
            public string response { get; set; }              // response項目
            public string other { get; set; }                 // その他
            public string filename { get; set; }              // ファイル名

            /// <summary>
            /// Sets only filename. The other properties stay null until the caller assigns them, so
            /// code that builds text from them should pass them through GetStr or check for null.
            /// </summary>
            public ResponseDetailInfo(string strFileName)
            {
                filename = strFileName;
            }
        }

        /// <summary>
        /// サーバーにリクエストをしてレスポンスを受け取る
        /// </summary>
        /// <param name="strApFileName">保存ファイル名</param>
        public bool DownloadAp(string strApFileName)
        {
            // Stays false unless the hash check passes, and both return paths return this
            // variable.
            bool blnRes = false;

            // Cleared on entry so a message from an earlier call does not carry over into this
            // one.
            strErrorMsg = string.Empty;

            // Reset first, so a failed or mismatched download never leaves the flag true from an
            // earlier success.
            blnIsReadyToUpdate = false;

            try
            {

                // Saves next to the running executable with .exe swapped for .zip. Replace changes
                // every match, so "Agent.exe" becomes "Agent.zip", and a name without .exe is used
                // unchanged.
                strDownloadApFileName = Path.Combine(Application.StartupPath, strApFileName.Replace(".exe", ".zip"));

                // Removes a leftover archive first, so the file hashed below can only be the one
                // downloaded now.
                if (File.Exists(strDownloadApFileName) == true)
                {
                    File.Delete(strDownloadApFileName);
                }

                WebClient wc = new WebClient();
                // A blocking download. A network or HTTP failure throws and ends in the catch,
                // which returns false.
                wc.DownloadFile(strApUrl, strDownloadApFileName);
                wc.Dispose();

                // Sets the file's last write time to dtApUpdate instead of the time of the
                // download.
                File.SetLastWriteTime(strDownloadApFileName,(DateTime)dtApUpdate);

                //ハッシュ値を取得
                string strSha1 = GetHashString(strDownloadApFileName);

                // An exact, case-sensitive match: GetHashString returns 40 lowercase hex digits
                // without dashes, so strApHash must be in that form, or a correct file is rejected
                // and deleted in the else branch.
                if(strSha1.Equals(strApHash))
                {
                    blnRes = true;
                    // This is the only line that sets the ready flag, and it runs only after the
                    // hashes match.
                    blnIsReadyToUpdate = true;
                }else{
                    //ダウンロードしたファイルを削除
                    File.Delete(strDownloadApFileName);
                }
                return blnRes;
            }
            catch
            {
                // Any exception, whether from the path, the download, the time stamp or the
                // hashing, gives false. If the failure comes after the download, the archive stays
                // on disk.
                return blnRes;
            }
        }

        /// <summary>
        /// ファイルのハッシュ値を取得
        /// </summary>
        /// <param name="strFileName">ﾌｧｲﾙ名称</param>
        /// <returns>ﾊｯｼｭ値</returns>
        private string GetHashString(string strFileName)
        {
            string result = string.Empty;

            // Opened read-only, and the using block closes it once the hash is computed, so
            // DownloadAp can delete the file afterwards.
            using (var f = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
            {
                // BitConverter gives uppercase pairs joined by dashes: bytes 0xAB 0x01 become
                // "AB-01", which Replace and ToLower turn into "ab01". A 20-byte SHA-1 digest
                // becomes 40 characters.
                result = BitConverter.ToString(SHA1.Create().ComputeHash(f)).Replace("-", "").ToLower();
            }

            return result;
        }

        /// <summary>
        /// Maps the setting's enum to an Encoding. Any value without a case here returns null, so
        /// callers must handle null.
        /// </summary>
        private Encoding GetEncoding(clsDownTaskSetting.encodetype EncodeType)
        {
            Encoding encResult = null;

            switch (EncodeType)
            {
                case clsDownTaskSetting.encodetype.Unicode:
                    // A parameterless UnicodeEncoding is UTF-16 little-endian, and its preamble is
                    // a byte order mark.
                    encResult = new UnicodeEncoding();
                    break;
                case clsDownTaskSetting.encodetype.ShiftJIS:
                    // Looked up by the name shift_jis. On a runtime where this code page is not
                    // available, the call throws instead of returning null.
                    encResult = Encoding.GetEncoding("shift_jis");
                    break;
                case clsDownTaskSetting.encodetype.UTF8:
                    // A parameterless UTF8Encoding has an empty preamble, so it writes no byte
                    // order mark.
                    encResult = new UTF8Encoding();
                    break;
            }

            return encResult;
        }

        /// <summary>
        /// デバッグ画面の通信内容を出力
        /// </summary>
        private void DispDebugRequest(string strApi, string strRequest)
        {
            // Writes only when the Debug switch is on and the debug window exists and is not
            // disposed, so closing that window simply stops the echo.
            if (Debug == true && m_fDebug != null && m_fDebug.IsDisposed == false)
            {
                // The API name goes on its own first line, above the request text.
                m_fDebug.SetRequest(strApi + Environment.NewLine + strRequest);
           }
        }

        /// <summary>
        /// デバッグ画面の通信内容を出力
        /// </summary>
        private void DispDebugResponse(string strApi, string strResponse)
        {
            // Same checks as DispDebugRequest, but the text goes to SetResponse.
            if (Debug == true && m_fDebug != null && m_fDebug.IsDisposed == false)
            {
                m_fDebug.SetResponse(strApi + Environment.NewLine + strResponse);
            }
        }

        /// <summary>
        /// Turns null into an empty string and returns any other value unchanged, empty or
        /// whitespace strings included.
        /// </summary>
        public string GetStr(string strValue)
        {
            if (strValue != null)
            {
                return strValue;
            }

            return string.Empty;
        }
        /// <summary>
        /// Swaps in a new empty builder instead of clearing the old one. Later appends, such as
        /// those from OutputErrorList, start fresh, while any reference to the old builder keeps
        /// its text.
        /// </summary>
        public void ClearLog()
        {
            m_sbLog = new StringBuilder();
        }
    }
}
