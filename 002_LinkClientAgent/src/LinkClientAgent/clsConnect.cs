/*
 * Builds, in the constructor, the tables that map platform field keys to Japanese labels and to
 * ItemInfo records for order, receiving and acceptance data. Construction runs in a fixed order.
 * First it picks the test or regular base host from blnRegular and passes it through GetApiUrl. It
 * then creates the request helper and an empty response. Next it fills the key-to-label
 * dictionaries with Add and the ItemInfo dictionaries with SetItemInfo. Last, it sets
 * MaintenanceString and MaintenanceUrl to empty strings. All tables are instance fields, so every
 * entry is in place before any other member of the new instance can run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using static LinkClientAgent.clsConnect;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        #region プライベート フィールド

        /// <summary>
        /// 受け取りした文字列
        /// </summary>
        private string rb = string.Empty;


        #region 発注一覧ダウンロード関連

        /// <summary>
        /// 出力ファイル名（発注一覧）
        /// </summary>
        private string strOutFileName = string.Empty;

        #endregion // 発注一覧ダウンロード関連

        #region 発注一覧アップロード関連

        /// <summary>
        /// 伝票情報辞書1
        /// </summary>
        public Dictionary<string, ItemInfo> dicOrder = new Dictionary<string, ItemInfo>();

        /// <summary>
        /// 明細情報辞書1
        /// </summary>
        public Dictionary<string, ItemInfo> dicOrderDetail = new Dictionary<string, ItemInfo>();

        /// <summary>
        /// 伝票情報辞書2
        /// </summary>
        public Dictionary<string, ItemInfo> dicOrderStatus = new Dictionary<string, ItemInfo>();

        /// <summary>
        /// 明細情報辞書2
        /// </summary>
        public Dictionary<string, ItemInfo> dicOrderStatusDetail = new Dictionary<string, ItemInfo>();
        #endregion //発注一覧アップロード関連

        #region 受け入れ処理

        /// <summary>
        /// ItemInfo table for adding or deleting received quantities. The constructor registers 16
        /// keys in it, from s_order_slip_no through acc_ext_accept_no. These mix receive fields
        /// with acc_-prefixed acceptance fields, so one record can carry both the receipt and its
        /// acceptance.
        /// </summary>
        public Dictionary<string, ItemInfo> dicUploadRecive = new Dictionary<string, ItemInfo>();
        /// <summary>
        /// ItemInfo table for cancelling a receipt. It holds only three keys: the slip number, the
        /// detail number and operation_kbn.
        /// </summary>
        public Dictionary<string, ItemInfo> dicUploadReciveClose = new Dictionary<string, ItemInfo>();

        #endregion //受け入れ処理

        #region 検収処理

        /// <summary>
        /// ItemInfo table for acceptance records. It holds nine keys: the slip and detail numbers,
        /// date, amount, unit price, price, message, ext_accept_id and ext_accept_no.
        /// </summary>
        public Dictionary<string, ItemInfo> dicUploadAccept = new Dictionary<string, ItemInfo>();
        /// <summary>
        /// ItemInfo table keyed by accept_no, ext_accept_id and ext_accept_no. It identifies an
        /// existing acceptance rather than describing its amounts.
        /// </summary>
        public Dictionary<string, ItemInfo> dicUploadAcceptConnect = new Dictionary<string, ItemInfo>();
        /// <summary>
        /// ItemInfo table for cancelling an acceptance. It differs from dicUploadAcceptConnect only
        /// in its third key, operation_kbn instead of ext_accept_no.
        /// </summary>
        public Dictionary<string, ItemInfo> dicUploadAcceptClose = new Dictionary<string, ItemInfo>();
        #endregion //検収処理

        #endregion // プライベート フィールド
        /// <summary>
        /// Key-to-label map for customer fields. Dictionary.Add throws ArgumentException on a
        /// duplicate key, so adding a key that is already listed makes the constructor itself
        /// throw.
        /// </summary>
        private Dictionary<string, string> dicCustommerItemNm = new Dictionary<string, string>();

        /// <summary>
        /// Key-to-label map for receiving data. The same key can carry a different label here than
        /// in the order or acceptance tables, so a lookup must use the map that matches the data
        /// set.
        /// </summary>
        private Dictionary<string, string> dicReceiveItemNm = new Dictionary<string, string>();
        /// <summary>
        /// Shorter key-to-label map with 13 receive-history keys, from user_id through
        /// ext_receive_no. It is filled separately from dicReceiveItemNm even where keys overlap.
        /// </summary>
        private Dictionary<string, string> dicReceiveHistoryItemNm = new Dictionary<string, string>();

        /// <summary>
        /// Key-to-label map for acceptance data. Like the other label maps, it is filled with Add,
        /// so each key may appear only once.
        /// </summary>
        private Dictionary<string, string> dicAcceptItemNm = new Dictionary<string, string>();

        /// <summary>
        /// List of field keys under the output-exclusion region. It is filled at the end of the
        /// constructor with user_id and company_id.
        /// </summary>
        private List<string> lsNoOutputItem = new List<string>();

        /// <summary>
        /// Builder created together with the instance. Text appended to it stays for the whole life
        /// of the object.
        /// </summary>
        private System.Text.StringBuilder m_sbLog = new System.Text.StringBuilder();

        #region コンストラクタ

        /// <summary>
        /// blnRegular selects between the two hard-coded hosts. The same flag is stored in
        /// blnUrlRegular.
        /// </summary>
        public clsConnect(Boolean blnRegular)
        {
            // The test host is the default. It is replaced only when blnRegular is exactly true.
            string strUrl = "https://im-platform-test.example";  //テスト鯖URL
            if (blnRegular == true)
            {
                strUrl = "https://im-platform.example";
            }
            // The host chosen above is only an input. Whatever GetApiUrl returns becomes the base
            // address, so the hard-coded hosts matter only as far as that method uses them.
            strUrl = GetApiUrl(strUrl);
            // Records which environment was requested, so the choice is still known after
            // construction.
            blnUrlRegular = blnRegular;
            // RequestMethod must be created after GetApiUrl has run, because it receives the final
            // address. Moving this line above the call would bind it to the raw hard-coded host.
            rq = new RequestMethod(strUrl);
            // rs starts as a new HttpResponseMessage, whose default StatusCode is OK, before any
            // request has been sent.
            rs = new HttpResponseMessage();

            #region 日本語名称

            // 34 customer labels. The pf_-prefixed keys sit apart from the plain customer keys, so
            // pf_fax and customer_fax are separate entries with separate labels.
            dicCustommerItemNm.Add("user_id", "ユーザID");
            dicCustommerItemNm.Add("company_id", "企業ID");
            dicCustommerItemNm.Add("customer_cd", "取引先コード");
            dicCustommerItemNm.Add("sellbuy_flg", "売買フラグ");
            dicCustommerItemNm.Add("sellbuy_flg_nm", "売買フラグ名");
            dicCustommerItemNm.Add("customer_name", "取引先名");
            dicCustommerItemNm.Add("customer_name_kana", "取引先名カナ");
            dicCustommerItemNm.Add("customer_name_abbr", "取引先名略称");
            dicCustommerItemNm.Add("customer_fax", "取引先FAX");
            dicCustommerItemNm.Add("customer_op_name", "取引先担当者");
            dicCustommerItemNm.Add("customer_op_email", "取引先E-mail");
            dicCustommerItemNm.Add("private_op_code", "自社担当者コード");
            dicCustommerItemNm.Add("private_op_name", "自社担当者");
            dicCustommerItemNm.Add("supplier_group_cd", "仕入先グループコード");
            dicCustommerItemNm.Add("supplier_group_name", "仕入先グループ名");
            dicCustommerItemNm.Add("invite_status", "招待ステータス");
            dicCustommerItemNm.Add("invite_status_nm", "招待ステータス名");
            dicCustommerItemNm.Add("pf_customer_id", "プラットフォーム取引先ID");
            dicCustommerItemNm.Add("pf_zip", "プラットフォーム郵便番号");
            dicCustommerItemNm.Add("pf_address1", "プラットフォーム取引先住所1");
            dicCustommerItemNm.Add("pf_address2", "プラットフォーム取引先住所2");
            dicCustommerItemNm.Add("pf_phone", "プラットフォーム取引先TEL");
            dicCustommerItemNm.Add("pf_user_email", "プラットフォーム取引先E-mail");
            dicCustommerItemNm.Add("pf_fax", "プラットフォーム取引先FAX");
            dicCustommerItemNm.Add("pf_customer_cd", "プラットフォーム取引先コード");
            dicCustommerItemNm.Add("pf_user_name_1", "プラットフォームユーザー名（氏）");
            dicCustommerItemNm.Add("pf_user_name_2", "プラットフォームユーザー名（名）");
            dicCustommerItemNm.Add("pf_user_name_kana_1", "プラットフォームユーザー名（氏）カナ");
            dicCustommerItemNm.Add("pf_user_name_kana_2", "プラットフォームユーザー名（名）カナ");
            dicCustommerItemNm.Add("pf_company_name_org", "プラットフォーム企業名");
            dicCustommerItemNm.Add("pf_company_name_kana_org", "プラットフォーム企業名カナ");
            dicCustommerItemNm.Add("pf_base_name", "プラットフォーム事業所・営業所名");
            dicCustommerItemNm.Add("pf_base_name_kana", "プラットフォーム事業所・営業所名カナ");
            dicCustommerItemNm.Add("pf_corp_genuine_id", "プラットフォーム法人番号");


            #endregion //日本語名称

            #region 発注データ格納

            //伝票用クラス（辞書順に要注意）
            SetItemInfo(dicOrder, "user_id", "ユーザID", -1, "");
            // Each SetItemInfo call passes the target table, the key, the Japanese label, an int
            // that is either 0 or -1, and an empty string. In dicOrder, 72 keys are registered.
            // Only s_order_slip_no and supplier_cd get 0; every other key gets -1.
            SetItemInfo(dicOrder, "company_id", "企業ID", -1, "");
            SetItemInfo(dicOrder, "link_kbn", "連携区分", -1, "");                          //残す(新規の為マイナスでも出力する為)
            // The slip number gets 0 in each of the four order tables, the receiving tables and
            // dicUploadAccept. dicOrderStatus holds no other key.
            SetItemInfo(dicOrder, "s_order_slip_no", "発注伝票No.", 0, "");
            SetItemInfo(dicOrder, "s_order_person_nm", "発注担当者名", -1, "");
            SetItemInfo(dicOrder, "s_order_sec_nm", "発注担当課名", -1, "");
            SetItemInfo(dicOrder, "s_order_dept_nm", "発注担当部門名", -1, "");
            SetItemInfo(dicOrder, "s_order_base_formal_nm", "発注担当拠点正式名", -1, "");
            SetItemInfo(dicOrder, "s_order_base_zip", "発注担当拠点郵便番号", -1, "");
            SetItemInfo(dicOrder, "s_order_base_address_1", "発注担当拠点住所1", -1, "");
            SetItemInfo(dicOrder, "s_order_base_address_2", "発注担当拠点住所2", -1, "");
            SetItemInfo(dicOrder, "s_order_base_tel", "発注担当拠点TEL", -1, "");
            SetItemInfo(dicOrder, "s_order_base_fax", "発注担当拠点FAX", -1, "");
            SetItemInfo(dicOrder, "order_sts", "伝票ステータス", -1, "");
            SetItemInfo(dicOrder, "order_sts_nm", "伝票ステータス名", -1, "");
            SetItemInfo(dicOrder, "taxation_kbn", "伝票課税区分", -1, "");
            SetItemInfo(dicOrder, "taxation_kbn_nm", "伝票課税区分名", -1, "");
            SetItemInfo(dicOrder, "tax_fraction_kbn", "税端数処理区分", -1, "");
            SetItemInfo(dicOrder, "tax_fraction_kbn_nm", "税端数処理区分名", -1, "");
            SetItemInfo(dicOrder, "taxation_unit_kbn", "課税単位区分", -1, "");
            SetItemInfo(dicOrder, "taxation_unit_kbn_nm", "課税単位区分名", -1, "");
            SetItemInfo(dicOrder, "money_fraction_kbn", "金額端数処理区分", -1, "");
            SetItemInfo(dicOrder, "money_fraction_kbn_nm", "金額端数処理区分名", -1, "");
            // supplier_cd is the only other dicOrder key given 0. The rest of the supplier block,
            // from invoice_registerd_no to supplier_person, uses -1.
            SetItemInfo(dicOrder, "supplier_cd", "仕入先コード", 0, "");
            SetItemInfo(dicOrder, "invoice_registerd_no", "適格請求書発行事業者登録番号", -1, "");
            SetItemInfo(dicOrder, "supplier_formal_nm", "仕入先正式名", -1, "");
            SetItemInfo(dicOrder, "supplier_zip", "仕入先郵便番号", -1, "");
            SetItemInfo(dicOrder, "supplier_address1", "仕入先住所1", -1, "");
            SetItemInfo(dicOrder, "supplier_address2", "仕入先住所2", -1, "");
            SetItemInfo(dicOrder, "supplier_tel", "仕入先TEL", -1, "");
            SetItemInfo(dicOrder, "supplier_fax", "仕入先FAX", -1, "");
            SetItemInfo(dicOrder, "supplier_dept", "仕入先担当部門", -1, "");
            SetItemInfo(dicOrder, "supplier_person", "仕入先担当者", -1, "");
            SetItemInfo(dicOrder, "s_order_ymd", "発注年月日", -1, "");
            SetItemInfo(dicOrder, "slip_s_order_money", "伝票発注金額", -1, "");
            SetItemInfo(dicOrder, "tax_rate", "伝票税率", -1, "");
            SetItemInfo(dicOrder, "slip_exc_tax_money", "伝票外税金額", -1, "");
            SetItemInfo(dicOrder, "slip_inc_tax_money", "伝票内税金額", -1, "");
            SetItemInfo(dicOrder, "slip_money", "伝票金額", -1, "");
            SetItemInfo(dicOrder, "slip_due_ymd", "伝票納期", -1, "");
            SetItemInfo(dicOrder, "order_notes", "伝票備考", -1, "");
            SetItemInfo(dicOrder, "send_fax_flg", "FAX送信フラグ", -1, "");                         //省略用
            SetItemInfo(dicOrder, "order_attach_file1", "伝票添付ファイル1", -1, "");
            SetItemInfo(dicOrder, "order_attach_file2", "伝票添付ファイル2", -1, "");
            SetItemInfo(dicOrder, "order_attach_file3", "伝票添付ファイル3", -1, "");
            SetItemInfo(dicOrder, "order_attach_file4", "伝票添付ファイル4", -1, "");
            SetItemInfo(dicOrder, "order_attach_file5", "伝票添付ファイル5", -1, "");
            SetItemInfo(dicOrder, "private_reserve1", "非公開リザーブ1", -1, "");
            SetItemInfo(dicOrder, "private_reserve2", "非公開リザーブ2", -1, "");
            SetItemInfo(dicOrder, "private_reserve3", "非公開リザーブ3", -1, "");
            SetItemInfo(dicOrder, "private_reserve4", "非公開リザーブ4", -1, "");
            SetItemInfo(dicOrder, "private_reserve5", "非公開リザーブ5", -1, "");
            // public_reserve1 through public_reserve20 are registered one by one with -1. Adding a
            // 21st slot means adding another call here in sequence.
            SetItemInfo(dicOrder, "public_reserve1", "公開リザーブ1", -1, "");                  //初期値のNULLを設定する
            SetItemInfo(dicOrder, "public_reserve2", "公開リザーブ2", -1, "");
            SetItemInfo(dicOrder, "public_reserve3", "公開リザーブ3", -1, "");
            SetItemInfo(dicOrder, "public_reserve4", "公開リザーブ4", -1, "");
            SetItemInfo(dicOrder, "public_reserve5", "公開リザーブ5", -1, "");
            SetItemInfo(dicOrder, "public_reserve6", "公開リザーブ6", -1, "");
            SetItemInfo(dicOrder, "public_reserve7", "公開リザーブ7", -1, "");
            SetItemInfo(dicOrder, "public_reserve8", "公開リザーブ8", -1, "");
            SetItemInfo(dicOrder, "public_reserve9", "公開リザーブ9", -1, "");
            SetItemInfo(dicOrder, "public_reserve10", "公開リザーブ10", -1, "");
            SetItemInfo(dicOrder, "public_reserve11", "公開リザーブ11", -1, "");
            SetItemInfo(dicOrder, "public_reserve12", "公開リザーブ12", -1, "");
            SetItemInfo(dicOrder, "public_reserve13", "公開リザーブ13", -1, "");
            SetItemInfo(dicOrder, "public_reserve14", "公開リザーブ14", -1, "");
            SetItemInfo(dicOrder, "public_reserve15", "公開リザーブ15", -1, "");
            SetItemInfo(dicOrder, "public_reserve16", "公開リザーブ16", -1, "");
            SetItemInfo(dicOrder, "public_reserve17", "公開リザーブ17", -1, "");
            SetItemInfo(dicOrder, "public_reserve18", "公開リザーブ18", -1, "");
            SetItemInfo(dicOrder, "public_reserve19", "公開リザーブ19", -1, "");
            SetItemInfo(dicOrder, "public_reserve20", "公開リザーブ20", -1, "");

            //明細用クラス（辞書順に要注意）
            SetItemInfo(dicOrderDetail, "s_order_d_no", "発注明細No.", 0, "");
            // The detail table holds 95 keys. Seven of them get 0: s_order_d_no,
            // s_order_quo_req_d_no, seiban, prod_no, assy_unit_no, parts_no and maker_cd. The rest
            // get -1.
            SetItemInfo(dicOrderDetail, "s_order_quo_req_d_no", "発注見積依頼明細No.", 0, "");
            SetItemInfo(dicOrderDetail, "s_order_line_no", "発注行No.", -1, "");
            // seiban, prod_no, assy_unit_no and parts_no form a run of consecutive 0 entries.
            // maker_cd further down is the last detail key given 0.
            SetItemInfo(dicOrderDetail, "seiban", "製番", 0, "");
            SetItemInfo(dicOrderDetail, "prod_no", "製品No.", 0, "");
            SetItemInfo(dicOrderDetail, "assy_unit_no", "ユニットNo.", 0, "");
            SetItemInfo(dicOrderDetail, "parts_no", "部品No.", 0, "");
            SetItemInfo(dicOrderDetail, "item_no", "品番", -1, "");
            SetItemInfo(dicOrderDetail, "picture_no", "図番", -1, "");
            SetItemInfo(dicOrderDetail, "picture_no_rev", "図番改訂", -1, "");
            SetItemInfo(dicOrderDetail, "item_nm", "品名", -1, "");
            SetItemInfo(dicOrderDetail, "type_size", "形式寸法", -1, "");
            SetItemInfo(dicOrderDetail, "tolerance", "公差", -1, "");
            SetItemInfo(dicOrderDetail, "parts_class_nm", "部品分類名", -1, "");
            SetItemInfo(dicOrderDetail, "maker_cd", "メーカコード", 0, "");
            SetItemInfo(dicOrderDetail, "maker_nm", "メーカ名", -1, "");
            SetItemInfo(dicOrderDetail, "quality_nm", "材質名", -1, "");
            SetItemInfo(dicOrderDetail, "parts_weight", "部品重量", -1, "");
            SetItemInfo(dicOrderDetail, "process_nm", "工程名", -1, "");
            SetItemInfo(dicOrderDetail, "process_group_nm", "工程グループ名", -1, "");
            SetItemInfo(dicOrderDetail, "arng_nm", "手配名", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_amnt", "発注数", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_unit_nm", "発注単位名", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_up_kbn", "発注単価区分", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_up_kbn_nm", "発注単価区分名", -1, "");
            SetItemInfo(dicOrderDetail, "up_decide_ymd", "単価決定年月日", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_up", "発注単価", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_money", "発注金額", -1, "");
            SetItemInfo(dicOrderDetail, "taxation_kbn", "課税区分", -1, "");
            SetItemInfo(dicOrderDetail, "taxation_kbn_nm", "課税区分名", -1, "");
            SetItemInfo(dicOrderDetail, "reduced_tax_kbn", "軽減税率区分", -1, "");
            SetItemInfo(dicOrderDetail, "reduced_tax_kbn_nm", "軽減税率区分名", -1, "");
            // taxation_kbn, tax_rate and the reserve keys also exist in dicOrder. They do not
            // collide because each table is a separate dictionary, but the reserve labels here are
            // prefixed with 明細 so the two sets can be told apart.
            SetItemInfo(dicOrderDetail, "tax_rate", "税率", -1, "");
            SetItemInfo(dicOrderDetail, "exc_tax_money", "外税金額", -1, "");
            SetItemInfo(dicOrderDetail, "inc_tax_money", "内税金額", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_d_sum_money", "発注明細合計金額", -1, "");
            SetItemInfo(dicOrderDetail, "undecided_reason", "未定理由", -1, "");
            SetItemInfo(dicOrderDetail, "decide_plan_ymd", "決定予定年月日", -1, "");
            SetItemInfo(dicOrderDetail, "decide_plan", "決定予定", -1, "");
            SetItemInfo(dicOrderDetail, "supply_kbn", "支給区分", -1, "");
            SetItemInfo(dicOrderDetail, "supply_kbn_nm", "支給区分名", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_due_ymd", "発注納期", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_decidedue_ymd", "発注確定納期", -1, "");
            SetItemInfo(dicOrderDetail, "deli_place_nm", "納入場所名", -1, "");
            SetItemInfo(dicOrderDetail, "house_nm", "倉庫名", -1, "");
            SetItemInfo(dicOrderDetail, "rack_no", "棚番", -1, "");
            SetItemInfo(dicOrderDetail, "cumu_deli_amnt", "累計納入数", -1, "");
            SetItemInfo(dicOrderDetail, "deli_finish_kbn", "納入完了区分", -1, "");
            SetItemInfo(dicOrderDetail, "deli_finish_kbn_nm", "納入完了区分名", -1, "");
            SetItemInfo(dicOrderDetail, "deli_finish_ymd", "納入完了年月日", -1, "");
            SetItemInfo(dicOrderDetail, "cumu_deli_unit_accept_amnt", "累計検収数", -1, "");
            SetItemInfo(dicOrderDetail, "accept_finish_kbn", "検収完了区分", -1, "");
            SetItemInfo(dicOrderDetail, "accept_finish_kbn_nm", "検収完了区分名", -1, "");
            SetItemInfo(dicOrderDetail, "accept_finish_ymd", "検収完了年月日", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_d_notes", "発注明細備考", -1, "");
            SetItemInfo(dicOrderDetail, "d_order_attach_file1", "明細添付ファイル1", -1, "");
            SetItemInfo(dicOrderDetail, "d_order_attach_file2", "明細添付ファイル2", -1, "");
            SetItemInfo(dicOrderDetail, "d_order_attach_file3", "明細添付ファイル3", -1, "");
            // The five answer slots alternate due date and quantity, ymd_1 with amnt_1 through
            // ymd_5 with amnt_5, so each date is directly followed by its amount.
            SetItemInfo(dicOrderDetail, "s_order_answerdue_ymd_1", "発注回答納期1", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_amnt_1", "発注回答数量1", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_ymd_2", "発注回答納期2", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_amnt_2", "発注回答数量2", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_ymd_3", "発注回答納期3", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_amnt_3", "発注回答数量3", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_ymd_4", "発注回答納期4", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_amnt_4", "発注回答数量4", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_ymd_5", "発注回答納期5", -1, "");
            SetItemInfo(dicOrderDetail, "s_order_answerdue_amnt_5", "発注回答数量5", -1, "");
            SetItemInfo(dicOrderDetail, "deli_notes", "納入備考", -1, "");
            SetItemInfo(dicOrderDetail, "private_reserve1", "明細非公開リザーブ1", -1, "");
            SetItemInfo(dicOrderDetail, "private_reserve2", "明細非公開リザーブ2", -1, "");
            SetItemInfo(dicOrderDetail, "private_reserve3", "明細非公開リザーブ3", -1, "");
            SetItemInfo(dicOrderDetail, "private_reserve4", "明細非公開リザーブ4", -1, "");
            SetItemInfo(dicOrderDetail, "private_reserve5", "明細非公開リザーブ5", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve1", "明細公開リザーブ1", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve2", "明細公開リザーブ2", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve3", "明細公開リザーブ3", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve4", "明細公開リザーブ4", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve5", "明細公開リザーブ5", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve6", "明細公開リザーブ6", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve7", "明細公開リザーブ7", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve8", "明細公開リザーブ8", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve9", "明細公開リザーブ9", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve10", "明細公開リザーブ10", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve11", "明細公開リザーブ11", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve12", "明細公開リザーブ12", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve13", "明細公開リザーブ13", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve14", "明細公開リザーブ14", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve15", "明細公開リザーブ15", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve16", "明細公開リザーブ16", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve17", "明細公開リザーブ17", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve18", "明細公開リザーブ18", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve19", "明細公開リザーブ19", -1, "");
            SetItemInfo(dicOrderDetail, "public_reserve20", "明細公開リザーブ20", -1, "");
            // target_kbn is the last detail key and comes after the reserve block rather than
            // among the status fields.
            SetItemInfo(dicOrderDetail, "target_kbn", "対象区分", -1, "");                  //２０２４施行に追加


            //ステータス取込クラス（辞書順に要注意）
            SetItemInfo(dicOrderStatus, "s_order_slip_no", "発注伝票No.", 0, "");

            //ステータス取込明細クラス（辞書順に要注意）
            SetItemInfo(dicOrderStatusDetail, "s_order_d_no", "発注明細No.", 0, "");
            // The status detail table holds seven keys. Each is also in dicOrderDetail with the
            // same label and the same 0 or -1 value, so it is a subset of the detail fields.
            SetItemInfo(dicOrderStatusDetail, "cumu_deli_amnt", "累計納入数", -1, "");
            SetItemInfo(dicOrderStatusDetail, "deli_finish_kbn", "納入完了区分", -1, "");
            SetItemInfo(dicOrderStatusDetail, "deli_finish_ymd", "納入完了年月日", -1, "");
            SetItemInfo(dicOrderStatusDetail, "cumu_deli_unit_accept_amnt", "累計検収数", -1, "");
            SetItemInfo(dicOrderStatusDetail, "accept_finish_kbn", "検収完了区分", -1, "");
            SetItemInfo(dicOrderStatusDetail, "accept_finish_ymd", "検収完了年月日", -1, "");

            #endregion //発注データ格納

            #region 受入情報データ

            // 59 receive labels, ending with target_kbn and target_kbn_nm. Here supplier_formal_nm
            // is labelled 受注企業名, whereas dicOrder uses 仕入先正式名 for the same key.
            dicReceiveItemNm.Add("company_id", "企業ID");
            dicReceiveItemNm.Add("user_id", "ユーザID");
            dicReceiveItemNm.Add("shipment_no", "出荷番号");
            dicReceiveItemNm.Add("s_order_slip_no", "発注伝票No.");
            dicReceiveItemNm.Add("s_order_d_no", "発注明細No.");
            dicReceiveItemNm.Add("s_order_base_formal_nm", "発注担当拠点正式名");
            dicReceiveItemNm.Add("s_order_person_nm", "発注担当者名");
            dicReceiveItemNm.Add("supplier_formal_nm", "受注企業名");
            dicReceiveItemNm.Add("supplier_person", "受注担当者名");
            dicReceiveItemNm.Add("supplier_cd", "仕入先コード");
            dicReceiveItemNm.Add("taxation_kbn", "課税区分");
            dicReceiveItemNm.Add("taxation_kbn_nm", "課税区分名");
            dicReceiveItemNm.Add("tax_rate", "税率");
            dicReceiveItemNm.Add("seiban", "製番");
            dicReceiveItemNm.Add("item_no", "品番");
            dicReceiveItemNm.Add("picture_no", "図番");
            dicReceiveItemNm.Add("picture_no_rev", "図番改訂");
            dicReceiveItemNm.Add("item_nm", "品名");
            dicReceiveItemNm.Add("item_description", "品目摘要");
            dicReceiveItemNm.Add("s_order_amnt", "発注数");
            dicReceiveItemNm.Add("s_order_up_kbn", "発注単価区分");
            dicReceiveItemNm.Add("s_order_up_kbn_nm", "発注単価区分名");
            dicReceiveItemNm.Add("s_order_up", "発注単価");
            dicReceiveItemNm.Add("s_order_money", "発注金額");
            dicReceiveItemNm.Add("exc_tax_money", "外税金額");
            dicReceiveItemNm.Add("inc_tax_money", "内税金額");
            dicReceiveItemNm.Add("s_order_d_sum_money", "発注明細合計金額");
            dicReceiveItemNm.Add("tax_fraction_kbn", "税端数処理区分");
            dicReceiveItemNm.Add("tax_fraction_kbn_nm", "税端数処理区分名");
            dicReceiveItemNm.Add("money_fraction_kbn", "金額端数処理区分");
            dicReceiveItemNm.Add("money_fraction_kbn_nm", "金額端数処理区分名");
            // The shipment_ block covers detail-level values first and shipment totals after:
            // shipment_sum_item_amount and shipment_sum_money. The last_receive_ and receive_sum_
            // keys that follow hold the receiving side.
            dicReceiveItemNm.Add("shipment_d_no", "出荷明細番号");
            dicReceiveItemNm.Add("shipment_send_date", "出荷日時");
            dicReceiveItemNm.Add("shipment_date", "出荷日");
            dicReceiveItemNm.Add("shipment_unit_price", "出荷単価");
            dicReceiveItemNm.Add("shipment_unit_price_kbn", "出荷単価区分");
            dicReceiveItemNm.Add("shipment_unit_price_kbn_nm", "出荷単価区分名");
            dicReceiveItemNm.Add("shipment_unit_name", "出荷単位名");
            dicReceiveItemNm.Add("shipment_item_money", "出荷金額");
            dicReceiveItemNm.Add("shipment_amount", "出荷数量");
            dicReceiveItemNm.Add("shipment_d_tax_kbn", "明細税区分");
            dicReceiveItemNm.Add("shipment_d_tax_kbn_nm", "明細税区分名");
            dicReceiveItemNm.Add("shipment_d_tax_rate", "明細税率");
            dicReceiveItemNm.Add("shipment_d_exc_tax_money", "明細外税金額");
            dicReceiveItemNm.Add("shipment_d_inc_tax_money", "明細内税金額");
            dicReceiveItemNm.Add("shipment_d_sum_money", "明細合計金額");
            dicReceiveItemNm.Add("shipment_sum_item_amount", "合計出荷数");
            dicReceiveItemNm.Add("shipment_sum_money", "出荷合計金額");
            dicReceiveItemNm.Add("last_receive_date", "最終受入日");
            dicReceiveItemNm.Add("last_receive_amount", "最終受入数");
            dicReceiveItemNm.Add("last_receive_unit_price", "最終受入単価");
            dicReceiveItemNm.Add("last_receive_unit_price_kbn", "最終受入単価区分");
            dicReceiveItemNm.Add("last_receive_unit_price_kbn_nm", "最終受入単価区分名");
            dicReceiveItemNm.Add("receive_sum_item_amount", "合計受入数");
            dicReceiveItemNm.Add("receive_sum_money", "受入合計金額");
            dicReceiveItemNm.Add("shipment_status", "納入ステータス");
            dicReceiveItemNm.Add("shipment_status_nm", "納入ステータス名");
            // target_kbn is labelled 更新区分 in this map but 対象区分 in dicAcceptItemNm and
            // dicOrderDetail.
            dicReceiveItemNm.Add("target_kbn", "更新区分");
            dicReceiveItemNm.Add("target_kbn_nm", "更新区分名");


            //キャプション用(Tsv)
            dicReceiveHistoryItemNm.Add("user_id", "ユーザID");
            // The history map repeats the party and slip keys of dicReceiveItemNm. It then adds
            // receive_date, receive_amount, receive_no, ext_receive_id and ext_receive_no, none of
            // which are in dicReceiveItemNm.
            dicReceiveHistoryItemNm.Add("company_id", "企業ID");
            dicReceiveHistoryItemNm.Add("s_order_slip_no", "発注伝票No.");
            dicReceiveHistoryItemNm.Add("s_order_d_no", "発注明細No.");
            dicReceiveHistoryItemNm.Add("s_order_base_formal_nm", "発注担当拠点正式名");
            dicReceiveHistoryItemNm.Add("s_order_person_nm", "発注担当者名");
            dicReceiveHistoryItemNm.Add("supplier_formal_nm", "受注企業名");
            dicReceiveHistoryItemNm.Add("supplier_person", "受注担当者名");
            dicReceiveHistoryItemNm.Add("receive_date", "受入日");
            dicReceiveHistoryItemNm.Add("receive_amount", "受入数");
            dicReceiveHistoryItemNm.Add("receive_no", "受入番号");
            dicReceiveHistoryItemNm.Add("ext_receive_id", "外部受入ID");
            dicReceiveHistoryItemNm.Add("ext_receive_no", "外部受入番号");

            #endregion //受入情報データ

            #region 受入書き込みデータ格納

            //追加削除用（辞書順に要注意）
            SetItemInfo(dicUploadRecive, "s_order_slip_no", "発注伝票No.", 0, "");
            // In this table, six keys get 0: both order numbers, ext_receive_id, ext_receive_no,
            // acc_ext_accept_id and acc_ext_accept_no. The quantity, price and message fields get
            // -1.
            SetItemInfo(dicUploadRecive, "s_order_d_no", "発注明細No.", 0, "");
            SetItemInfo(dicUploadRecive, "receive_date", "受入日", -1, "");
            SetItemInfo(dicUploadRecive, "receive_amount", "受入数", -1, "");
            SetItemInfo(dicUploadRecive, "unit_name", "出荷単位", -1, "");
            SetItemInfo(dicUploadRecive, "order_up", "出荷単価", -1, "");
            SetItemInfo(dicUploadRecive, "sum_money", "出荷金額", -1, "");
            SetItemInfo(dicUploadRecive, "acc_accept_unit_price", "検収単価", -1, "");
            SetItemInfo(dicUploadRecive, "acc_accept_price", "検収金額", -1, "");
            SetItemInfo(dicUploadRecive, "message", "受入取引メッセージ", -1, "");
            // ext_receive_id and ext_receive_no sit between the receive message and close_kbn. The
            // acceptance fields prefixed acc_ follow them.
            SetItemInfo(dicUploadRecive, "ext_receive_id", "外部受入ID", 0, ""); //追加シーケンスに使用
            SetItemInfo(dicUploadRecive, "ext_receive_no", "外部受入番号", 0, "");
            SetItemInfo(dicUploadRecive, "close_kbn", "完了区分", -1, "");
            SetItemInfo(dicUploadRecive, "acc_message", "検収取引メッセージ", -1, "");
            // acc_ext_accept_id and acc_ext_accept_no mirror ext_accept_id and ext_accept_no in
            // dicUploadAccept, with the same 0 value but an acc_ prefix.
            SetItemInfo(dicUploadRecive, "acc_ext_accept_id", "外部検収ID", 0, ""); //追加シーケンスに使用
            SetItemInfo(dicUploadRecive, "acc_ext_accept_no", "外部検収番号", 0, "");



            //受入取消用（辞書順に要注意）
            SetItemInfo(dicUploadReciveClose, "s_order_slip_no", "発注伝票No.", 0, "");
            // The detail number gets 0 as it does in dicUploadRecive. Only operation_kbn is added,
            // with -1.
            SetItemInfo(dicUploadReciveClose, "s_order_d_no", "発注明細No.", 0, "");
            // operation_kbn is the only field of the cancellation table that is not an order
            // number.
            SetItemInfo(dicUploadReciveClose, "operation_kbn", "操作区分", -1, "");

            #endregion //受入書き込みデータ格納

            #region 検収情報データ

            //検収用（辞書順に要注意）
            SetItemInfo(dicUploadAccept, "s_order_slip_no", "発注伝票No.", 0, "");
            // The keys given 0 here are the two order numbers plus ext_accept_id and
            // ext_accept_no. The date, amount, unit price, price and message keys get -1.
            SetItemInfo(dicUploadAccept, "s_order_d_no", "発注明細No.", 0, "");
            SetItemInfo(dicUploadAccept, "accept_date", "検収日", -1, "");
            SetItemInfo(dicUploadAccept, "accept_amount", "検収数量", -1, "");
            SetItemInfo(dicUploadAccept, "accept_unit_price", "検収単価", -1, "");
            SetItemInfo(dicUploadAccept, "accept_price", "検収金額", -1, "");
            SetItemInfo(dicUploadAccept, "message", "取引メッセージ", -1, "");
            // ext_accept_id is registered with 0 here and in both dicUploadAcceptConnect and
            // dicUploadAcceptClose, so it is shared by all three acceptance tables.
            SetItemInfo(dicUploadAccept, "ext_accept_id", "外部検収ID", 0, ""); //修正、取消シーケンスに使用
            SetItemInfo(dicUploadAccept, "ext_accept_no", "外部検収番号", 0, "");

            //取消、確定用（辞書順に要注意）
            SetItemInfo(dicUploadAcceptConnect, "accept_no", "検収番号", -1, "");
            // accept_no gets -1 while the two external keys get 0. This is the opposite of how the
            // order numbers are treated in the other tables.
            SetItemInfo(dicUploadAcceptConnect, "ext_accept_id", "外部検収ID", 0, "");
            SetItemInfo(dicUploadAcceptConnect, "ext_accept_no", "外部検収番号", 0, "");

            //検収取消用（辞書順に要注意）
            SetItemInfo(dicUploadAcceptClose, "accept_no", "検収番号", -1, "");
            // ext_accept_id gets 0 as in the other acceptance tables.
            SetItemInfo(dicUploadAcceptClose, "ext_accept_id", "外部検収ID", 0, "");
            // operation_kbn gets -1, the same as in dicUploadReciveClose.
            SetItemInfo(dicUploadAcceptClose, "operation_kbn", "操作区分", -1, "");

            #endregion //検収情報データ

            #region 検収情報日本語情報

            //キャプション用(Tsv)
            dicAcceptItemNm.Add("company_id", "企業ID");
            // 44 acceptance labels. Some differ from the receiving map: s_order_base_formal_nm is
            // labelled 発注企業名, and the supplier contact key is seller_user_name rather than
            // supplier_person.
            dicAcceptItemNm.Add("user_id", "ユーザID");
            dicAcceptItemNm.Add("s_order_slip_no", "発注伝票No.");
            dicAcceptItemNm.Add("s_order_d_no", "発注明細No.");
            dicAcceptItemNm.Add("s_order_base_formal_nm", "発注企業名");
            dicAcceptItemNm.Add("s_order_person_nm", "発注担当者名");
            dicAcceptItemNm.Add("supplier_formal_nm", "受注企業名");
            dicAcceptItemNm.Add("seller_user_name", "受注担当者名");
            dicAcceptItemNm.Add("supplier_cd", "仕入先コード");
            dicAcceptItemNm.Add("taxation_kbn", "課税区分");
            dicAcceptItemNm.Add("taxation_kbn_nm", "課税区分名");
            dicAcceptItemNm.Add("tax_rate", "税率");
            dicAcceptItemNm.Add("seiban", "製番");
            dicAcceptItemNm.Add("item_no", "品番");
            dicAcceptItemNm.Add("item_nm", "品名");
            dicAcceptItemNm.Add("item_description", "品目摘要");
            // shipment_receive_date carries the label 最終受入日, which dicReceiveItemNm gives to
            // last_receive_date. The same label can belong to different keys in different maps.
            dicAcceptItemNm.Add("shipment_receive_date", "最終受入日");
            dicAcceptItemNm.Add("shipment_d_no", "出荷明細番号");
            dicAcceptItemNm.Add("accept_sum_money", "検収合計金額");
            dicAcceptItemNm.Add("accept_no", "検収番号");
            dicAcceptItemNm.Add("accept_date", "検収日");
            dicAcceptItemNm.Add("accept_send_date", "検収送信日時");
            dicAcceptItemNm.Add("accept_d_no", "検収明細番号");
            dicAcceptItemNm.Add("accept_amount", "検収数量");
            dicAcceptItemNm.Add("accept_unit_name", "検収単位名");
            dicAcceptItemNm.Add("accept_unit_price", "検収単価");
            dicAcceptItemNm.Add("accept_d_money", "明細検収金額");
            dicAcceptItemNm.Add("accept_d_tax_kbn", "明細税区分");
            dicAcceptItemNm.Add("accept_d_tax_rate", "明細税率");
            dicAcceptItemNm.Add("accept_d_tax_fraction_kbn", "明細税端数処理区分");
            dicAcceptItemNm.Add("accept_d_tax_fraction_kbn_nm", "明細税端数処理区分名");
            dicAcceptItemNm.Add("accept_d_money_fraction_kbn", "明細金額端数処理区分");
            dicAcceptItemNm.Add("accept_d_money_fraction_kbn_nm", "明細金額端数処理区分名");
            dicAcceptItemNm.Add("accept_d_exc_tax_money", "明細外税金額");
            dicAcceptItemNm.Add("accept_d_inc_tax_money", "明細内税金額");
            // accept_d_total_money is the tax-inclusive detail amount, labelled separately from
            // accept_d_money.
            dicAcceptItemNm.Add("accept_d_total_money", "明細検収金額(税込)");
            // close_kbn, cancel_kbn and target_kbn each come with a _nm companion key holding the
            // name of the code.
            dicAcceptItemNm.Add("close_kbn", "確定区分");
            dicAcceptItemNm.Add("close_kbn_nm", "確定区分名");
            dicAcceptItemNm.Add("cancel_kbn", "取消区分");
            dicAcceptItemNm.Add("cancel_kbn_nm", "取消区分名");
            dicAcceptItemNm.Add("target_kbn", "対象区分");
            dicAcceptItemNm.Add("target_kbn_nm", "対象区分名");
            dicAcceptItemNm.Add("ext_accept_id", "外部検収ID");
            dicAcceptItemNm.Add("ext_accept_no", "外部検収番号");


            #endregion //検収情報項目名格納

            #region 出力除外項目設定情報

            //出力除外項目格納
            lsNoOutputItem.Add("user_id");
            // user_id and company_id are keys of every label map here and of dicOrder, though not
            // of dicOrderDetail. Adding a key to this list affects every table that contains it.
            lsNoOutputItem.Add("company_id");

            #endregion //出力除外項目設定情報



            // MaintenanceString and MaintenanceUrl begin every instance as empty strings rather
            // than null. Code reading them after construction therefore sees an empty value until
            // something assigns them.
            MaintenanceString = string.Empty;
            MaintenanceUrl = string.Empty;





        }
        #endregion // コンストラクタ
    }
}
