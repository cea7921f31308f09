/*
 * Holds the connection settings and results of clsConnect and exposes them through properties.
 * Credentials, maintenance text and flags can be set by callers. Tokens, the AP update date and
 * URL, the error message, the log and the update-ready flag can only be read, so only code inside
 * clsConnect changes them. Setting UrlRegular picks the API base address, which an environment
 * variable can override, and writes it into the request object rq.
 */
using System;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Runtime.Serialization.Json;
//for Net4.5
using System.IO.Compression;
//for Net4.5.2対応用
using System.Numerics;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        public string CorpId
        {
            get { return strCorpId; }
            set { strCorpId = value; }
        }

        public string UserId
        {
            get { return strUserId; }
            set { strUserId = value; }
        }

        public string UserPassword
        {
            get { return strUserPassword; }
            set { strUserPassword = value; }
        }

        public string ClientId
        {
            get { return strClientId; }
            set { strClientId = value; }
        }

        public string ClientPassword
        {
            get { return strClientPassword; }
            set { strClientPassword = value; }
        }

        /// <summary>
        /// There is no setter, so callers cannot replace the token; only clsConnect itself assigns
        /// strRefreshToken.
        /// </summary>
        public string RefreshToken
        {
            get { return strRefreshToken; }
        }

        public string AccessToken
        {
            get { return strAccessToken; }
        }

        public DateTime? ApUpdate
        {
            get { return dtApUpdate; }
        }

        public string ApUrl
        {
            get { return strApUrl; }
        }

        public string MaintenanceString
        {
            get { return strMaintenanceString;}
            set { strMaintenanceString = value; }
        }

        public string MaintenanceUrl
        {
            get { return strMaintenanceUrl; }
            set { strMaintenanceUrl = value; }
        }

        /// <summary>
        /// Read-only to callers, so an error text can only come from inside the class.
        /// </summary>
        public string ErrorMsg
        {
            get { return strErrorMsg; }
        }

        public ResponseDetailInfo ResDetail
        {
            get { return m_ResponseDetailInfo; }
            set { m_ResponseDetailInfo = value; }
        }

        public ResponseDetailInfo ResDetail2
        {
            get { return m_ResponseDetailInfo2; }
            set { m_ResponseDetailInfo2 = value; }
        }

        /// <summary>
        /// Returns the StringBuilder instance itself, not a copy of its text, so anything a caller
        /// appends lands in the same log.
        /// </summary>
        public StringBuilder Log
        {
            get { return m_sbLog; }
        }

        /// <summary>
        /// Read-only; callers can check the flag but only clsConnect sets it.
        /// </summary>
        public bool IsReadyToUpdate
        {
            get { return blnIsReadyToUpdate; }
        }

        public bool Debug
        {
            get { return blnDebug; }
            set { blnDebug = value; }
        }

        /// <summary>
        /// Result is a plain int, so eApiResult values must be cast to compare, e.g.
        /// (int)eApiResult.NoData is -2.
        /// </summary>
        public int Result
        {
            get { return intResult; }
            set { intResult = value; }
        }

        /// <summary>
        /// ダウンロード処理の結果(Resultの値)
        /// </summary>
        public enum eApiResult
        {
            /// <summary>保存ダイアログでキャンセル</summary>
            Cancel = -1,
            /// <summary>データなし</summary>
            NoData = -2
        }

        public bool UrlRegular
        {
            get { return blnUrlRegular; }
            // true selects the non-staging address and false the staging one, but GetApiUrl may
            // replace either choice. rq.BaseURL is written before the flag, so if rq is still null
            // the setter throws and blnUrlRegular keeps its old value.
            set
            {
                string strUrl = "https://service-staging.example";
                if (value) {
                    strUrl = "https://service.example";
                }
                rq.BaseURL = GetApiUrl(strUrl);
                blnUrlRegular = value;
            }
        }

        public bool AutoLogin
        {
            get { return blnAutoLogin; }
            set { blnAutoLogin = value; }
        }

        public bool AutoExec
        {
            get { return blnAutoExec; }
            set { blnAutoExec = value; }
        }
        /// <summary>
        /// 接続先APIのアドレス(環境変数 LINKCLIENTAGENT_API_URL があればその値、なければ既定のアドレス)
        /// </summary>
        private static string GetApiUrl(string strDefaultUrl)
        {
            // Read on every call, so a change to the variable takes effect the next time
            // UrlRegular is set. While the variable is set, both choices resolve to the same
            // address, and UrlRegular only changes the flag.
            string strUrl = Environment.GetEnvironmentVariable("LINKCLIENTAGENT_API_URL");
            return string.IsNullOrEmpty(strUrl) ? strDefaultUrl : strUrl.TrimEnd('/');
        }

        // For Debug
        public frmDebug m_fDebug = null;
        public string OutFileName
        {
            get { return strOutFileName; }
            set { strOutFileName = value; }
        }

        #region private
        // Info
        private string strCorpId;
        private string strUserId;
        private string strUserPassword;
        private string strClientId;
        private string strClientPassword;
        private string strRefreshToken;
        private string strAccessToken;
        private string strApHash;
        private DateTime? dtApUpdate;
        private string strApUrl;
        private string strMaintenanceString;
        private string strMaintenanceUrl;
        private string strErrorMsg;
        private ResponseDetailInfo m_ResponseDetailInfo;
        private ResponseDetailInfo m_ResponseDetailInfo2;
        private string strDownloadApFileName;
        private bool blnIsReadyToUpdate;
        private bool blnUrlRegular;
        private bool blnDebug;
        /// <summary>
        /// The UrlRegular setter writes its base address into this object's BaseURL.
        /// </summary>
        private RequestMethod rq;
        private HttpResponseMessage rs;
        private int intResult;
        private bool blnAutoLogin;
        private bool blnAutoExec;
        #endregion
    }
}
