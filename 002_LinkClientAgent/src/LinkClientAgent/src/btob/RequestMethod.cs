/*
 * Wraps the service's REST API as one async method per endpoint, each returning the raw
 * HttpResponseMessage for the caller to inspect. The constructor sets process-wide
 * ServicePointManager options, stores the base address with "/api/" appended, and builds a static
 * HttpClient over HttpDelegatingHandler, so all instances share the client created last. Every
 * call first clears the client's default headers and then adds only what its endpoint needs.
 * Version, maintenance, credential and access-token calls send no token, while the other endpoints
 * send the Bearer token passed in by the caller with JSON or multipart bodies.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Net;


namespace LinkClientAgent {
    /// <summary>
    /// Instances differ only in their base address; the HttpClient they send through is one static
    /// field, shared by all of them.
    /// </summary>
    internal class RequestMethod {
        //HTTPメソッド
        private static HttpClient httpClient;
        // Base URL
        private string strBaseURL = String.Empty;

        /// <summary>
        /// Write-only: there is no getter, so the composed address is read only through strBaseURL
        /// inside this class. Setting X stores X/api/, and every endpoint path below is appended to
        /// that, so a value that already ends in a slash gives a double slash.
        /// </summary>
        public String BaseURL {
            set {
                this.strBaseURL = value+"/api/";
            }
        }

        /// <summary>
        /// RequestMenthodのインストラクタ
        /// </summary>
        /// <param name="strUrl">URL</param>
        public RequestMethod(string strUrl) {

            // ServicePointManager settings are static and affect every connection in the process,
            // not just this instance; assigning Tls12 alone replaces whatever set of protocol
            // versions was enabled before.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.DnsRefreshTimeout = 0x2710;
            BaseURL = strUrl;
            // Reassigns the static client on every construction, so instances built earlier start
            // sending through this new client too. The handler gets no token here, so
            // authorization comes only from the default headers that each method sets.
            httpClient = new HttpClient(new HttpDelegatingHandler());
            // Thirty minutes bounds each whole request, uploads included; going over it surfaces
            // as TaskCanceledException, which the handler logs and rethrows.
            httpClient.Timeout = TimeSpan.FromMinutes(30);
            // With Expect100Continue off, POST bodies are sent at once instead of first waiting
            // for a 100-Continue reply; like the lines above, this holds for the whole process.
            System.Net.ServicePointManager.Expect100Continue = false;
        }

        /// <summary>
        /// プリ版情報取得REST API
        /// </summary>
        /// <returns>取得結果</returns>
        public async Task<HttpResponseMessage> GetApVersion() {
            // Clearing first removes any Authorization header left on the shared client by an
            // earlier call, so this version check goes out without a token; the two cache headers
            // ask caches along the way not to serve a stored reply.
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Cache-Control", "no-cache, no-store");
            httpClient.DefaultRequestHeaders.Add("Pragma", "no-cache");
            var response = await httpClient.GetAsync(this.strBaseURL + "app/clientagent/apversion");
            return response;
        }

        /// <summary>
        /// メンテナンス中情報取得REST API
        /// </summary>
        /// <returns>取得結果</returns>
        public async Task<HttpResponseMessage> GetMaintenance() {
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Cache-Control", "no-cache, no-store");
            httpClient.DefaultRequestHeaders.Add("Pragma", "no-cache");
            // Same header setup as GetApVersion; the path has no app/ prefix, so with base X the
            // request goes to X/api/maintenance.
            var response = await httpClient.GetAsync(this.strBaseURL + "maintenance");
            return response;
        }

        /// <summary>
        /// 認可URI取得REST API
        /// </summary>
        /// <param name="dic">認可要求</param>
        /// <returns>認可URI</returns>
        public async Task<HttpResponseMessage> PostCredentials(Dictionary<string, string> dic) {
            //パラメータを'x-www-form-urlencoded'"の形式に変換
            string strRequestBody = "";
            // Builds the form body by hand, percent-encoding every key and value and ending each
            // pair with '&'. For example, user = "a b" and pass = null become user=a%20b&pass=&,
            // with a trailing ampersand and the null turned into an empty value. An empty
            // dictionary gives an empty body.
            foreach (string strKey in dic.Keys) {
                strRequestBody += String.Format("{0}={1}&", Uri.EscapeDataString(strKey), Uri.EscapeDataString(dic[strKey] ?? ""));
            }
            // Clears all default headers so that no Bearer token or cache header from an earlier
            // call goes out with the credentials request.
            httpClient.DefaultRequestHeaders.Clear();
            StringContent content = new StringContent(strRequestBody, Encoding.UTF8, "application/x-www-form-urlencoded");
            // This path ends in a slash, unlike the btob endpoints further down.
            var response = await httpClient.PostAsync(this.strBaseURL + "auth/credentials/", content);
            return response;
        }

        /// <summary>
        /// アクセストークン取得REST API
        /// </summary>
        /// <param name="dic">アクセストークン要求</param>
        /// <returns>アクセストークン</returns>
        public async Task<HttpResponseMessage> PostAccessToken(Dictionary<string, string> dic) {
            //パラメータを'x-www-form-urlencoded'"の形式に変換
            string strRequestBody = "";
            // Encodes the body exactly as PostCredentials does; only the target path differs.
            foreach (string strKey in dic.Keys) {
                strRequestBody += String.Format("{0}={1}&", Uri.EscapeDataString(strKey), Uri.EscapeDataString(dic[strKey] ?? ""));
            }
            httpClient.DefaultRequestHeaders.Clear();
            StringContent content = new StringContent(strRequestBody, Encoding.UTF8, "application/x-www-form-urlencoded");
            // Posts to auth/AccessToken/ with no Authorization header, since the defaults were
            // cleared just before.
            var response = await httpClient.PostAsync(this.strBaseURL + "auth/AccessToken/", content);
            return response;
        }

        /// <summary>
        /// 取引先登録・申請
        /// </summary>
        /// <param name="strJson">取引先JSONデータ</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostCustomer(string strJson, string accesstoken) {
            // The caller's JSON string is sent unchanged as UTF-8 with content type
            // application/json; nothing here parses or checks it.
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            // Clearing first and then adding means that this request carries exactly one
            // Authorization header, built from the token passed in rather than one left over from
            // an earlier call.
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            // Only advertises compression; whether the body arrives compressed, and whether it is
            // unpacked, depends on the server and on the handler's decompression setting, which
            // this class does not change.
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/customer", content);
            return response;
        }

        /// <summary>
        /// 取引先一覧取得
        /// </summary>
        /// <param name="strParam">for文で取得し、Dictionaryからキーをnameで取得したデータ</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> GetCustommers(string strParam,string accesstoken) {
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // strParam is appended verbatim after "/?", so the caller must pass an already encoded
            // query. For "page=2" the request goes to X/api/btob/v1/odr/mft/customers/?page=2,
            // while an empty strParam leaves a bare trailing question mark.
            var response = await httpClient.GetAsync(this.strBaseURL + "btob/v1/odr/mft/customers/?" + strParam);
            return response;
        }

        /// <summary>
        /// 一括取引先登録完了通知
        /// </summary>
        /// <param name="strJson">取引先IDのリスト（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostCustomerImportCompleteNotice(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same token and encoding headers as PostCustomer, posting the caller's JSON to
            // customers/complete/notice.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/customers/complete/notice", content);
            return response;
        }

        /// <summary>
        /// アカウント取引先接続申請
        /// </summary>
        /// <param name="strJson">アカウント取引先接続情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostConnectCustomer(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same pattern as PostCustomer, but the target is customer/connect, with customer in
            // the singular.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/customer/connect", content);
            return response;
        }

        /// <summary>
        /// 見積作成
        /// </summary>
        /// <param name="strJson">取引先IDのリスト（見積情報）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostOrder(string strJson ,string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Posts the JSON to order, in the singular; sending, cancelling and status updates
            // each use their own path under order/.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/order", content);
            return response;
        }

        /// <summary>
        /// 見積送信
        /// </summary>
        /// <param name="strJson">見積情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostSendOrder(string strJson ,string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers as PostOrder; the target is order/send.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/order/send", content);
            return response;
        }

        /// <summary>
        /// 見積り取り消し
        /// </summary>
        /// <param name="strJson">取引先IDのリスト</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostCancelOrder(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers as PostOrder; the target is order/cancel.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/order/cancel", content);
            return response;
        }

        /// <summary>
        /// 見積一覧取得
        /// </summary>
        /// <param name="strParam">for文で取得し、Dictionaryからキーをnameで取得したデータ</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> GetOrders(string strParam, string accesstoken) {
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Builds the query exactly as GetCustommers does, appending strParam unencoded after
            // orders/?.
            var response = await httpClient.GetAsync(this.strBaseURL + "btob/v1/odr/mft/orders/?" + strParam);
            return response;
        }

        /// <summary>
        /// 一括見積登録完了通知
        /// </summary>
        /// <param name="strJson">見積IDのリスト</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostOrderImportCompleteNotice(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers as the other JSON posts; the target is orders/complete/notice, with
            // orders in the plural.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/orders/complete/notice", content);
            return response;
        }

        /// <summary>
        /// 添付ファイルアップロード
        /// </summary>
        /// <param name="strJson">添付ファイル情報（JSONデータ）</param>
        /// <param name="strFilePath">添付ファイルパス</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostUploadMultipart(string strJson, string strFilePath, string accesstoken) {
            // Builds a two-part form: a JSON part named text with the filename blob, and a part
            // named file_name that holds the file's bytes.
            MultipartFormDataContent multipartFormDataContent = new MultipartFormDataContent();
            StringContent strJsonContent = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            // Replacing the content type with a bare application/json drops the charset parameter
            // that the StringContent constructor added.
            strJsonContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            multipartFormDataContent.Add(strJsonContent, "text", "blob");
            string strFileName = System.IO.Path.GetFileName(strFilePath);

            //各ファイル単位事
            using (var ms = new System.IO.MemoryStream(Decralation.dicFileEntity[strFilePath])) {
                StreamContent strContent = new StreamContent(ms);
                strContent.Headers.Add("Content-Type", "application/octet-stream");

                // Encodes the header value as UTF-8 and then turns each byte into its own char, so
                // non-ASCII characters in the file name travel as their raw UTF-8 bytes. A name
                // character that takes three bytes in UTF-8 becomes three characters here, while
                // ASCII names pass through unchanged.
                string strContentDispo = string.Format("form-data; name=file_name; filename=\"{0}\"", strFileName);
                byte[] bytes = Encoding.UTF8.GetBytes(strContentDispo);
                strContentDispo = "";
                foreach (byte b in bytes) {
                    strContentDispo = strContentDispo + (char)b;
                }
                strContent.Headers.Add("Content-Disposition", strContentDispo);
                multipartFormDataContent.Add(strContent, "file_name", strFileName);
                // Unlike the JSON endpoints, this request asks for Accept application/json and
                // sends no Accept-Encoding header.
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
                httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                // The send is awaited inside the using block, so the memory stream stays open
                // until the body has been written and is disposed only once the response has
                // arrived.
                var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/order/upload/multipart", multipartFormDataContent);
                return response;
            }
        }

        /// <summary>
        /// 見積りステータス更新
        /// </summary>
        ///  <param name="strJson">見積情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostOrderStatus(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same token and encoding headers as the other JSON posts; the target is order/status.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/order/status", content);
            return response;
        }

        /// <summary>
        /// 即時受入受注情報登録
        /// </summary>
        /// <param name="strJson">受入情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostShipmentReceiveImmediate(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // The buyer-side shipment endpoints share the buyer/shipment/ prefix; this one posts
            // to receive/immediate.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/shipment/receive/immediate", content);
            return response;
        }

        /// <summary>
        /// 見積受入開始
        /// </summary>
        /// <param name="strJson">受入情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostShipmentReceive(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; posts to buyer/shipment/receive, the base path that the immediate and
            // close variants extend.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/shipment/receive", content);
            return response;
        }

        /// <summary>
        /// 見積受入完了
        /// </summary>
        /// <param name="strJson">受入情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostShipmentReceiveClose(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; posts to buyer/shipment/receive/close.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/shipment/receive/close", content);
            return response;

        }

        /// <summary>
        /// 受入情報登録
        /// </summary>
        /// <param name="strJson">受入情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostShipments(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; posts to buyer/shipments, plural, which differs from the singular
            // shipment paths just above.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/shipments", content);
            return response;
        }

        /// <summary>
        /// 一括受入情報登録完了通知
        /// </summary>
        /// <param name="strJson">受入情報（一括受入情報登録完了通知JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> PostShipmentsNotice(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; posts to buyer/shipments/notice.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/shipments/notice", content);
            return response;
        }

        /// <summary>
        /// 検収登録
        /// </summary>
        /// <param name="strJson">検収情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostAccept(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; posts to buyer/accept, the single-record form of the acceptance
            // endpoints.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/accept", content);
            return response;
        }

        /// <summary>
        /// アカウント取引先接続申請
        /// </summary>
        /// <param name="strJson">アカウント取引先接続情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostAcceptConnect(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Shares its summary with PostConnectCustomer but posts to buyer/accept/connect, a
            // different endpoint.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/accept/connect", content);
            return response;

        }

        /// <summary>
        /// 一括検収登録
        /// </summary>
        /// <param name="strJson">一括検収情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostAccepts(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; the path is buyer/acceptances, not the plural of accept.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/acceptances", content);
            return response;
        }

        /// <summary>
        /// 一括検収登録完了通知
        /// </summary>
        /// <param name="strJson">一括検収登録完了通知（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostAcceptsNotice(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; posts to buyer/acceptances/notice.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/acceptances/notice", content);
            return response;
        }

        /// <summary>
        /// 検収完了
        /// </summary>
        /// <param name="strJson">検収情報（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostAcceptClose(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // Same headers; posts to buyer/accept/close.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/accept/close", content);
            return response;
        }

        /// <summary>
        /// 受領書履歴取得
        /// </summary>
        /// <param name="strJson">納品先IDのリスト（JSONデータ）</param>
        /// <param name="accesstoken">アクセストークン</param>
        /// <returns>取得したJSONデータとステータスコード</returns>
        public async Task<HttpResponseMessage> PostShipmentsReceivedHistory(string strJson, string accesstoken) {
            StringContent content = new StringContent(strJson, System.Text.Encoding.UTF8, "application/json");
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);
            httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            // A POST with a JSON body even though it reads history; the target is
            // buyer/shipments/received/history.
            var response = await httpClient.PostAsync(this.strBaseURL + "btob/v1/odr/mft/buyer/shipments/received/history", content);
            return response;
        }
    }
}
