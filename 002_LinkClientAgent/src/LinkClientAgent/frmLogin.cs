/*
 * Login form that takes company, user and password, keeps the client ID and password behind a
 * separate dialog, and on login checks maintenance status, may hand off to an updater, then
 * requests a refresh token and an access token. Settings are stored as XML in Login.config, with
 * both passwords encrypted using a random per-user string kept in Login.key, which is itself
 * protected with Windows DPAPI for the current user. Load fills the form through LoadSetting, and
 * Shown starts login when auto-login is checked. A successful login saves the settings through
 * SaveSetting, exposes the connection, sets Result to 0 and closes the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LinkClientAgent
{
    /// <summary>
    /// ログイン画面
    /// </summary>
    public partial class frmLogin : Form
    {
        #region "定数"
        private const string SETTING_FILE = "Login.config";
        /// <summary>
        /// Used both to ask the server for the current version and as the file name handed to
        /// ApUpdater.exe.
        /// </summary>
        private const string AP_FILE = "LinkClientAgent.exe";
        // パスワード暗号化のキーと初期化ベクトルを保存するファイル(ユーザーごとに作成)
        private const string KEY_FILE = "Login.key";
        #endregion

        #region "私有フィールド"
        private clsConnect m_cn = null;
        /// <summary>
        /// Stays -1 unless both tokens were obtained, so a caller can tell a completed login from a
        /// cancel, an error or an update hand-off.
        /// </summary>
        private int m_intResult = -1;
        private bool m_blnVisibleChkDebug = false;
        private bool m_blnAutoExec = false;
        /// <summary>
        /// The client credentials are not shown on the form; they are only edited through
        /// frmLoginConfig and are kept here between dialogs.
        /// </summary>
        private string m_strClientId = string.Empty;
        private string m_strClientPassword = string.Empty;
        #endregion

        #region "公開プロパティ"
        /// <summary>
        /// ログイン結果(0:ログイン済み)
        /// </summary>
        public int Result { get { return m_intResult; } }

        /// <summary>
        /// ログインした接続
        /// </summary>
        public clsConnect Connect { get { return m_cn; } }

        /// <summary>
        /// メインメニューにデバッグのチェックボックスを表示するか
        /// </summary>
        public bool VisibleChkDebug { get { return m_blnVisibleChkDebug; } }
        #endregion

        public frmLogin()
        {
            InitializeComponent();
            // 起動引数 -debug:デバッグ表示、-auto:自動連携を開始
            foreach (string strArg in Environment.GetCommandLineArgs())
            {
                if (strArg.Equals("-debug", StringComparison.OrdinalIgnoreCase)) m_blnVisibleChkDebug = true;
                if (strArg.Equals("-auto", StringComparison.OrdinalIgnoreCase)) m_blnAutoExec = true;
            }
        }

        #region "ログイン設定"
        /// <summary>
        /// ログイン設定(パスワードは暗号化して保存)
        /// </summary>
        public class clsSettings
        {
            public string CorpId { get; set; } = string.Empty;
            public string UserId { get; set; } = string.Empty;
            public string UserPassword { get; set; } = string.Empty;
            public string ClientId { get; set; } = string.Empty;
            public string ClientPassword { get; set; } = string.Empty;
            public bool AutoLogin { get; set; }
        }

        /// <summary>
        /// 設定ファイルのパス
        /// </summary>
        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), SETTING_FILE);
        }

        /// <summary>
        /// パスワード暗号化のキー(先頭16文字)と初期化ベクトル(後16文字)。
        /// 初回に乱数で作成し、Windows のデータ保護(現在のユーザー)で暗号化して保存する
        /// </summary>
        private static string GetAesKey()
        {
            // The key file sits next to Login.config, so deleting it makes any saved passwords
            // unreadable.
            string strPath = Path.Combine(tools.GetSettingPath(), KEY_FILE);
            if (File.Exists(strPath))
            {
                // DPAPI CurrentUser scope means only the same Windows user can unprotect this
                // file; for another user the call throws, and LoadSetting swallows the exception.
                return Encoding.ASCII.GetString(ProtectedData.Unprotect(File.ReadAllBytes(strPath), null, DataProtectionScope.CurrentUser));
            }
            // 24 random bytes encode to exactly 32 Base64 characters with no padding, which gives
            // two 16-character halves; Base64 output is pure ASCII, so the ASCII encoding
            // round-trips it.
            byte[] bytKey = new byte[24];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytKey);
            }
            string strKey = Convert.ToBase64String(bytKey);
            // The directory must exist before WriteAllBytes, because the key can be created before
            // any settings have been saved.
            tools.SafeCreateDirectory(tools.GetSettingPath());
            File.WriteAllBytes(strPath, ProtectedData.Protect(Encoding.ASCII.GetBytes(strKey), null, DataProtectionScope.CurrentUser));
            return strKey;
        }

        /// <summary>
        /// 設定を読み込む(パスワードは復号する)
        /// </summary>
        public static clsSettings LoadSetting()
        {
            clsSettings cls = new clsSettings();
            try
            {
                // The key is fetched before the settings file is opened, so a first run with no
                // Login.config still creates Login.key before the read fails.
                string strKey = GetAesKey();
                using (StreamReader sr = new StreamReader(GetSettingFullPath(), new UTF8Encoding(false)))
                {
                    cls = (clsSettings)new XmlSerializer(typeof(clsSettings)).Deserialize(sr);
                }
                // The 32-character string is split into its last 16 and first 16 characters and
                // passed in that order; SaveSetting uses the same split, so the two must stay in
                // step. A null from the XML is treated as an empty string.
                cls.UserPassword = clsAESCryption.Decrypt(cls.UserPassword ?? string.Empty, strKey.Substring(16), strKey.Substring(0, 16));
                cls.ClientPassword = clsAESCryption.Decrypt(cls.ClientPassword ?? string.Empty, strKey.Substring(16), strKey.Substring(0, 16));
            }
            catch
            {
                //読込なし
            }
            return cls;
        }

        /// <summary>
        /// 設定を保存する(パスワードは暗号化する)
        /// </summary>
        public static void SaveSetting(clsSettings cls)
        {
            tools.SafeCreateDirectory(tools.GetSettingPath());
            string strKey = GetAesKey();
            // A copy is encrypted, so the caller's object keeps its plain passwords.
            clsSettings clsSave = new clsSettings
            {
                CorpId = cls.CorpId,
                UserId = cls.UserId,
                UserPassword = clsAESCryption.Encrypt(cls.UserPassword, strKey.Substring(16), strKey.Substring(0, 16)),
                ClientId = cls.ClientId,
                ClientPassword = clsAESCryption.Encrypt(cls.ClientPassword, strKey.Substring(16), strKey.Substring(0, 16)),
                AutoLogin = cls.AutoLogin
            };
            // append is false, so the file is overwritten; UTF-8 without a BOM matches the reader
            // in LoadSetting.
            using (StreamWriter sw = new StreamWriter(GetSettingFullPath(), false, new UTF8Encoding(false)))
            {
                new XmlSerializer(typeof(clsSettings)).Serialize(sw, clsSave);
            }
        }
        #endregion

        #region "イベント"
        private void frmLogin_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.App;
            clsSettings cls = LoadSetting();
            txtCorpId.Text = cls.CorpId;
            txtUserId.Text = cls.UserId;
            // Decrypted passwords go straight back into the text boxes, so a saved login can be
            // reused without retyping.
            txtPassword.Text = cls.UserPassword;
            m_strClientId = cls.ClientId;
            m_strClientPassword = cls.ClientPassword;
            chkAutoLogin.Checked = cls.AutoLogin;
        }

        private void frmLogin_Shown(object sender, EventArgs e)
        {
            // 自動ログイン
            if (chkAutoLogin.Checked)
            {
                // This runs in Shown rather than Load so the form is visible before login dialogs
                // or errors appear.
                btnLogin_Click(sender, e);
            }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            using (frmLoginConfig frm = new frmLoginConfig())
            {
                frm.ClientId = m_strClientId;
                frm.ClientPassword = m_strClientPassword;
                // Values are copied back only on OK, so Cancel keeps the previous client
                // credentials.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    m_strClientId = frm.ClientId;
                    m_strClientPassword = frm.ClientPassword;
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // 必須項目のチェック
            if (!CheckRequired(txtCorpId, "企業ID") || !CheckRequired(txtUserId, "ユーザID") || !CheckRequired(txtPassword, "パスワード"))
            {
                return;
            }
            if (m_strClientId.Equals(string.Empty) || m_strClientPassword.Equals(string.Empty))
            {
                CustomMessageBox.Show(this, "クライアントIDとクライアントパスワードを設定してください。", "必須項目チェック", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Opens the config dialog for the user but does not retry, so Login must be
                // pressed again.
                btnConfig_Click(sender, e);
                return;
            }

            // Disabled across the awaits to block a second login while one is in progress; the
            // finally block re-enables it on every return path.
            btnLogin.Enabled = false;
            try
            {
                clsConnect cn = new clsConnect(true);
                cn.CorpId = txtCorpId.Text;
                cn.UserId = txtUserId.Text;
                cn.UserPassword = txtPassword.Text;
                cn.ClientId = m_strClientId;
                cn.ClientPassword = m_strClientPassword;
                cn.AutoLogin = chkAutoLogin.Checked;
                cn.AutoExec = m_blnAutoExec;

                // メンテナンス情報
                if (!await cn.GetMaintenance())
                {
                    ShowError(cn, "メンテナンス情報を取得出来ませんでした。", "ログイン失敗");
                    return;
                }
                if (!string.IsNullOrEmpty(cn.MaintenanceString))
                {
                    CustomMessageBox.Show(this, cn.MaintenanceString + Environment.NewLine + cn.MaintenanceUrl, "メンテナンス情報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Any maintenance text is shown, but only this exact string stops the login;
                    // other notices let it continue.
                    if (cn.MaintenanceString.Equals("メンテナンス中"))
                    {
                        return;
                    }
                }

                // プログラム更新(新しい版をダウンロードできたら ApUpdater に置き換えさせて終了する)
                if (await cn.GetApVersion(AP_FILE) && cn.ApUpdate > File.GetLastWriteTime(Application.ExecutablePath) && cn.DownloadAp(AP_FILE) && cn.IsReadyToUpdate)
                {
                    string[] strArgs = Environment.GetCommandLineArgs();
                    // Example: started with "-auto -debug" as process 1234, this runs
                    // ApUpdater.exe LinkClientAgent.exe 1234 10000 "-Arg '-auto -debug'", so the
                    // flags reach the restarted app.
                    Process.Start(new ProcessStartInfo(Path.Combine(Application.StartupPath, "ApUpdater.exe"), string.Format("{0} {1} {2} \"-Arg '{3}'\"",
                        AP_FILE, Process.GetCurrentProcess().Id, 10000, string.Join(" ", strArgs, 1, strArgs.Length - 1))) { WorkingDirectory = Application.StartupPath });
                    // Result stays -1 here, so the caller does not treat the hand-off as a login.
                    this.Close();
                    return;
                }

                // 認証
                if (!await cn.GetRefreshToken())
                {
                    ShowError(cn, "ログイン出来ませんでした。", "ログイン失敗");
                    return;
                }
                // The access token is requested only after the refresh token succeeds.
                if (!await cn.GetAccessToken())
                {
                    ShowError(cn, "アクセストークン取得出来ませんでした。", "アクセストークン取得失敗");
                    return;
                }

                // Saved only after both tokens succeed, so the credentials on disk are ones that
                // worked.
                SaveSetting(new clsSettings
                {
                    CorpId = cn.CorpId,
                    UserId = cn.UserId,
                    UserPassword = cn.UserPassword,
                    ClientId = cn.ClientId,
                    ClientPassword = cn.ClientPassword,
                    AutoLogin = cn.AutoLogin
                });
                m_cn = cn;
                m_intResult = 0;
                this.Close();
            }
            finally
            {
                btnLogin.Enabled = true;
            }
        }
        #endregion

        #region "私有メソッド"
        /// <summary>
        /// 必須項目のチェック
        /// </summary>
        private bool CheckRequired(TextBox txt, string strName)
        {
            // Only an exactly empty string fails; whitespace passes.
            if (txt.Text.Equals(string.Empty))
            {
                CustomMessageBox.Show(this, strName + "が未入力です。", "必須項目チェック", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 失敗の詳細を表示
        /// </summary>
        private void ShowError(clsConnect cn, string strMessage, string strTitle)
        {
            // The dialog gets the connection's response detail and debug flag along with the
            // message.
            using (frmInfoDlg dlg = new frmInfoDlg(strMessage, strTitle, cn.ResDetail, MessageBoxIcon.Error, cn.Debug, this))
            {
                dlg.ShowDialog(this);
            }
        }
        #endregion
    }
}
