// プラットフォーム REST API の代替サーバー (テスト・ローカル実行用)。
// HTTP の受付 (HttpListener)・経路の振り分け・応答 (btob は gzip)・認証 (リフレッシュ/アクセストークン)・
// メンテナンス情報・AP バージョン情報と AP の zip の配布を受け持つ。btob API の中身は PlatformServer.Btob.cs。
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformStub
{
    /// <summary>
    /// プラットフォームの代替サーバー
    /// </summary>
    public partial class PlatformServer
    {
        #region 定数

        public const string ERR_REQUIRED = "STUB_E001";     // 必須項目が未設定
        public const string ERR_NOT_FOUND = "STUB_E002";    // 該当データなし (保持していないコード・番号)
        public const string ERR_INVALID = "STUB_E003";      // 値・形式が不正
        public const string ERR_AUTH = "STUB_E401";         // 認証エラー
        public const string ERR_NO_ROUTE = "STUB_E404";     // 該当 API なし
        public const string ERR_NOT_SHIPPED = "ODR17_002";  // 未出荷 (クライアントが再送判定に使うコード)
        public const string WARN_OVERWRITE = "STUB_W001";   // 既存データを上書き

        /// <summary>AP の zip を配る経路</summary>
        private const string AP_PATH = "/ap/";

        #endregion

        #region 内部クラス

        /// <summary>
        /// エラー応答 (HTTP ステータスと error_list)
        /// </summary>
        private class ApiException : Exception
        {
            public readonly int intStatus;
            public readonly JArray jaErrors;

            public ApiException(int status, JArray errors) : base("api error") { intStatus = status; jaErrors = errors; }
        }

        /// <summary>
        /// 受け取った要求
        /// </summary>
        private class Req
        {
            public HttpListenerRequest Http;
            public byte[] bytBody;
            public NameValueCollection Query;
            public JObject Json;
        }

        #endregion

        #region フィールド

        private readonly StubOptions m_opt;
        private readonly HttpListener m_listener = new HttpListener();
        private readonly Dictionary<string, Func<Req, JObject>> m_dicRoutes;
        private readonly HashSet<string> m_hsRefreshTokens = new HashSet<string>();
        private readonly HashSet<string> m_hsAccessTokens = new HashSet<string>();
        private readonly string m_strStartDt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        private Thread m_thread;
        private string m_strApFile;     // 配布する zip のフルパス
        private string m_strApHash;     // その SHA-1 (小文字 16 進, 区切りなし)
        private string m_strApDate;     // その最終更新日付
        private int m_intSeq;           // 採番

        #endregion

        #region 起動・停止

        /// <summary>ポート番号</summary>
        public int Port => m_opt.intPort;

        /// <summary>ベース URL (http://127.0.0.1:port/)。クライアントには末尾の / を除いて渡す</summary>
        public string BaseUrl => "http://127.0.0.1:" + m_opt.intPort + "/";

        /// <summary>
        /// 引数どおりに起動して待ち受けを始める (テストからも呼べる)
        /// </summary>
        public static PlatformServer Start(string[] args)
        {
            var srv = new PlatformServer(StubOptions.Parse(args));
            srv.Listen();
            return srv;
        }

        private PlatformServer(StubOptions opt)
        {
            m_opt = opt;
            m_dicRoutes = CreateRoutes();
            if (opt.strDataFile != null) LoadData(opt.strDataFile);
            if (opt.strApDir != null) LoadAp(opt.strApDir, opt.strApDate);
        }

        private void Listen()
        {
            if (m_opt.intPort == 0)
            {
                var tl = new TcpListener(IPAddress.Loopback, 0);
                tl.Start();
                m_opt.intPort = ((IPEndPoint)tl.LocalEndpoint).Port;
                tl.Stop();
            }
            m_listener.Prefixes.Add(BaseUrl);
            m_listener.Start();
            m_thread = new Thread(Loop) { IsBackground = true, Name = "PlatformStub" };
            m_thread.Start();
        }

        /// <summary>
        /// 待ち受けを止める
        /// </summary>
        public void Stop()
        {
            try { m_listener.Stop(); m_listener.Close(); } catch (ObjectDisposedException) { }
            m_thread?.Join(5000);
        }

        /// <summary>
        /// 受付ループ (要求は 1 件ずつ順に処理するのでデータに排他は要らない)
        /// </summary>
        private void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); } catch (Exception) { return; }  // Stop()
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    try { SendJson(ctx, 500, Envelope(1, new JArray(Err("server", "STUB_E500", ex.Message))), false); } catch (Exception) { }
                }
                finally
                {
                    try { ctx.Response.Close(); } catch (Exception) { }
                }
            }
        }

        #endregion

        #region 振り分け・応答

        /// <summary>
        /// 1 件の要求を処理する
        /// </summary>
        private void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest rq = ctx.Request;
            string strPath = rq.Url.AbsolutePath;
            try
            {
                var r = new Req { Http = rq, bytBody = ReadAll(rq.InputStream), Query = ParseForm(rq.Url.Query.TrimStart('?')) };

                // AP の zip (apversion の url が指す唯一のファイル)
                if (rq.HttpMethod == "GET" && m_strApFile != null
                    && Uri.UnescapeDataString(strPath) == AP_PATH + Path.GetFileName(m_strApFile))
                {
                    Send(ctx, 200, File.ReadAllBytes(m_strApFile), "application/zip", false);
                    return;
                }

                Func<Req, JObject> fnHandler;
                if (!m_dicRoutes.TryGetValue(rq.HttpMethod + " " + strPath, out fnHandler))
                {
                    throw Fail(404, ERR_NO_ROUTE, "path", "該当する API がありません: " + rq.HttpMethod + " " + strPath);
                }

                if (strPath.StartsWith("/api/btob/"))
                {
                    // アクセストークンの確認
                    string strAuth = rq.Headers["Authorization"] ?? string.Empty;
                    if (!strAuth.StartsWith("Bearer ") || !m_hsAccessTokens.Contains(strAuth.Substring(7).Trim()))
                    {
                        throw Fail(401, ERR_AUTH, "Authorization", "アクセストークンがないか、発行したものではありません");
                    }
                    // JSON 本体 (multipart は各処理で読む) と response_type
                    string strType = r.Query["response_type"];
                    if (rq.HttpMethod == "POST" && !(rq.ContentType ?? string.Empty).StartsWith("multipart/"))
                    {
                        r.Json = ParseJson(r.bytBody);
                        strType = S(r.Json, "response_type");
                    }
                    if (rq.HttpMethod == "GET" || r.Json != null)
                    {
                        CheckResponseType(strType);
                    }
                }

                SendJson(ctx, 200, fnHandler(r), AcceptsGzip(rq));
            }
            catch (ApiException ex)
            {
                // エラーは圧縮しない (クライアントは 200 以外の本文を ReadAsStringAsync でそのまま読む)
                SendJson(ctx, ex.intStatus, Envelope(1, ex.jaErrors), false);
            }
        }

        /// <summary>
        /// JSON を返す (gzip 指定時は圧縮して Content-Encoding: gzip を付ける)
        /// </summary>
        private static void SendJson(HttpListenerContext ctx, int intStatus, JObject jo, bool blnGzip)
        {
            byte[] bytData = new UTF8Encoding(false).GetBytes(jo.ToString(Formatting.None));
            Send(ctx, intStatus, bytData, "application/json; charset=utf-8", blnGzip);
        }

        private static void Send(HttpListenerContext ctx, int intStatus, byte[] bytData, string strType, bool blnGzip)
        {
            if (blnGzip)
            {
                using (var ms = new MemoryStream())
                {
                    using (var gz = new GZipStream(ms, CompressionMode.Compress, true))
                    {
                        gz.Write(bytData, 0, bytData.Length);
                    }
                    bytData = ms.ToArray();
                }
                ctx.Response.AddHeader("Content-Encoding", "gzip");
            }
            ctx.Response.StatusCode = intStatus;
            ctx.Response.ContentType = strType;
            ctx.Response.ContentLength64 = bytData.Length;
            ctx.Response.OutputStream.Write(bytData, 0, bytData.Length);
        }

        /// <summary>要求が gzip を受け付けるか (btob の各 API は Accept-Encoding: gzip, deflate を付けてくる)</summary>
        private static bool AcceptsGzip(HttpListenerRequest rq) =>
            (rq.Headers["Accept-Encoding"] ?? string.Empty).IndexOf("gzip", StringComparison.OrdinalIgnoreCase) >= 0;

        #endregion

        #region 共通部品

        /// <summary>応答の枠 (request_id, result, error_list, warn_list)</summary>
        private JObject Envelope(int intResult, JArray jaErrors = null, JArray jaWarns = null)
        {
            return new JObject
            {
                ["request_id"] = NextId("REQ"),
                ["result"] = intResult,
                ["error_list"] = jaErrors ?? new JArray(),
                ["warn_list"] = jaWarns ?? new JArray(),
            };
        }

        /// <summary>成功応答 (result = 0) に項目を足したもの</summary>
        private JObject Ok(JObject joExtra = null, JArray jaWarns = null)
        {
            JObject jo = Envelope(0, null, jaWarns);
            if (joExtra != null)
            {
                jo.Merge(joExtra);
            }
            return jo;
        }

        /// <summary>error_list の 1 件 (クライアントの ErrInfo と同じ名前)</summary>
        private static JObject Err(string strItem, string strCode, string strDetail) =>
            new JObject { ["errorItem"] = strItem, ["errorCode"] = strCode, ["errorDetail"] = strDetail };

        /// <summary>warn_list の 1 件 (クライアントの OutputErrorList が読む名前)</summary>
        private static JObject Warn(string strItem, string strCode, string strDetail) =>
            new JObject { ["warnItem"] = strItem, ["warnCode"] = strCode, ["warnDetail"] = strDetail };

        /// <summary>エラー 1 件の応答</summary>
        private static ApiException Fail(int intStatus, string strCode, string strItem, string strDetail) =>
            new ApiException(intStatus, new JArray(Err(strItem, strCode, strDetail)));

        /// <summary>エラーがあれば 400 で返す</summary>
        private static void Check(JArray jaErrors)
        {
            if (jaErrors.Count > 0) throw new ApiException(400, jaErrors);
        }

        private static void CheckResponseType(string strType)
        {
            if (string.IsNullOrEmpty(strType)) throw Fail(400, ERR_REQUIRED, "response_type", "response_type が未設定です");
        }

        /// <summary>採番 (接頭辞 + 6 桁)</summary>
        private string NextId(string strPrefix) => strPrefix + (++m_intSeq).ToString("D6");

        /// <summary>項目の文字列値 (なければ空文字)</summary>
        private static string S(JToken t, string strKey)
        {
            JValue v = (t as JObject)?[strKey] as JValue;
            return v?.Value == null ? string.Empty : Convert.ToString(v.Value, CultureInfo.InvariantCulture).Trim();
        }

        private static byte[] ReadAll(Stream st)
        {
            using (var ms = new MemoryStream())
            {
                st.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private static JObject ParseJson(byte[] bytBody)
        {
            try
            {
                return JObject.Parse(Encoding.UTF8.GetString(bytBody));
            }
            catch (JsonException ex)
            {
                throw Fail(400, ERR_INVALID, "body", "JSON が不正です: " + ex.Message);
            }
        }

        /// <summary>x-www-form-urlencoded / クエリ文字列を解析する</summary>
        private static NameValueCollection ParseForm(string strText)
        {
            var nvc = new NameValueCollection();
            foreach (string strPair in strText.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = strPair.IndexOf('=');
                string strKey = i < 0 ? strPair : strPair.Substring(0, i);
                string strVal = i < 0 ? string.Empty : strPair.Substring(i + 1);
                nvc[Uri.UnescapeDataString(strKey.Replace('+', ' '))] = Uri.UnescapeDataString(strVal.Replace('+', ' '));
            }
            return nvc;
        }

        #endregion

        #region 認証 (auth/credentials/, auth/AccessToken/)

        /// <summary>
        /// クレデンシャル認証: 起動時の 5 項目と一致すればリフレッシュトークンを発行する
        /// </summary>
        private JObject PostCredentials(Req r)
        {
            NameValueCollection f = ParseForm(Encoding.UTF8.GetString(r.bytBody));
            if (f["corp_id"] != m_opt.strCorpId || f["user_id"] != m_opt.strUserId || f["user_password"] != m_opt.strUserPassword
                || f["client_id"] != m_opt.strClientId || f["client_password"] != m_opt.strClientPassword)
            {
                throw Fail(401, ERR_AUTH, "credentials", "企業ID・ユーザID・パスワード・クライアントID・クライアントパスワードが一致しません");
            }
            string strToken = "rt-" + Guid.NewGuid().ToString("N");
            m_hsRefreshTokens.Add(strToken);
            return new JObject { ["refresh_token"] = strToken };
        }

        /// <summary>
        /// アクセストークン取得: 発行したリフレッシュトークンとクライアントの組ならアクセストークンを発行する
        /// </summary>
        private JObject PostAccessToken(Req r)
        {
            NameValueCollection f = ParseForm(Encoding.UTF8.GetString(r.bytBody));
            if (f["client_id"] != m_opt.strClientId || f["client_password"] != m_opt.strClientPassword
                || f["refresh_token"] == null || !m_hsRefreshTokens.Contains(f["refresh_token"]))
            {
                throw Fail(401, ERR_AUTH, "refresh_token", "クライアントID・クライアントパスワード・リフレッシュトークンが一致しません");
            }
            string strToken = "at-" + Guid.NewGuid().ToString("N");
            m_hsAccessTokens.Add(strToken);
            return new JObject { ["access_token"] = strToken };
        }

        #endregion

        #region メンテナンス・AP バージョン

        /// <summary>
        /// メンテナンス情報 (alert_kbn = 1 のとき result 0: 予告, 1: メンテナンス中)
        /// </summary>
        private JObject GetMaintenance(Req r)
        {
            bool blnOn = m_opt.strMaintenance != null;
            return new JObject
            {
                ["result"] = m_opt.strMaintenance == "on" ? 1 : 0,
                ["url"] = blnOn ? m_opt.strMaintenanceUrl : string.Empty,
                ["alert_kbn"] = blnOn ? "1" : "0",
                ["upd_dt"] = blnOn ? m_strStartDt : string.Empty,
            };
        }

        /// <summary>
        /// AP バージョン情報 (配布物がなければ空の値)
        /// </summary>
        private JObject GetApVersion(Req r)
        {
            return new JObject
            {
                ["url"] = m_strApFile == null ? string.Empty : BaseUrl.TrimEnd('/') + AP_PATH + Path.GetFileName(m_strApFile),
                ["upd_dt"] = m_strApDate ?? string.Empty,
                ["sha1_hash"] = m_strApHash ?? string.Empty,
            };
        }

        /// <summary>
        /// 配布する zip (フォルダ内で最も新しい *.zip) とその SHA-1・日付を決める
        /// </summary>
        private void LoadAp(string strDir, string strDate)
        {
            if (!Directory.Exists(strDir)) throw new ArgumentException("--ap-dir のフォルダがありません: " + strDir);
            FileInfo fi = new DirectoryInfo(strDir).GetFiles("*.zip").OrderByDescending(x => x.LastWriteTimeUtc).FirstOrDefault();
            if (fi == null) throw new ArgumentException("--ap-dir に zip がありません: " + strDir);
            DateTime dt;
            if (strDate == null)
            {
                dt = fi.LastWriteTime;
            }
            else if (!DateTime.TryParse(strDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            {
                throw new ArgumentException("--ap-date が日付ではありません: " + strDate);
            }
            m_strApFile = fi.FullName;
            m_strApDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
            using (SHA1 sha = SHA1.Create())
            using (FileStream fs = fi.OpenRead())
            {
                // クライアントの GetHashString と同じ形 (小文字, "-" なし)
                m_strApHash = BitConverter.ToString(sha.ComputeHash(fs)).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        #endregion
    }
}
