/*
 * Drives clsConnect against the stub server to check the server's rules. Correct credentials get
 * tokens and a wrong password is refused. Passwords with reserved URL characters still log in, and
 * a request without a token fails. Uploaded customers download once as not-yet-taken, and linking
 * an unknown platform customer ID is refused. Each test starts its own Platform and runs its async
 * body through Ui.Run, so awaits resume on a WinForms synchronization context while messages are
 * pumped.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// クライアントの clsConnect を通した、代替サーバーの規則
    /// </summary>
    public class PlatformTest
    {
        /// <summary>
        /// Two customer records in the JSON shape the upload takes. Their names are checked again
        /// in the downloaded CSV.
        /// </summary>
        private const string CUSTOMERS = "{\"response_type\":\"json\",\"customer_info\":[{\"customer_cd\":\"C001\",\"sellbuy_flg\":\"2\",\"customer_name\":\"東京商事\"},"
            + "{\"customer_cd\":\"C002\",\"sellbuy_flg\":\"2\",\"customer_name\":\"大阪工業\"}]}";

        /// <summary>
        /// 正しい資格情報ではトークンが取れ、誤ったパスワードは拒否される
        /// </summary>
        [Fact]
        public void LoginAndWrongPasswordRefused()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    Assert.False(string.IsNullOrEmpty(cn.AccessToken));

                    clsConnect cnWrong = new clsConnect(true) { CorpId = "corp1", UserId = "user1", UserPassword = "wrong", ClientId = "client1", ClientPassword = "secret1" };
                    Assert.False(await cnWrong.GetRefreshToken());
                    // The refusal comes back as a false result with a status containing
                    // Unauthorized, not as an exception.
                    Assert.Contains("Unauthorized", cnWrong.ResDetail.status);
                });
            }
        }

        /// <summary>
        /// 記号 (&amp; = + %) を含むパスワードでもログインできる
        /// </summary>
        [Fact]
        public void PasswordsWithReservedCharactersLogIn()
        {
            // The server starts with the same passwords the client sends. A successful login
            // therefore shows that "&", "=", "+" and the literal "%26" reached the server as the
            // same strings. If any of them were read as a form separator or an escape, the login
            // would fail.
            using (new Platform("--password", "p&ss=1+", "--client-password", "s%26c+1"))
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = new clsConnect(true) { CorpId = "corp1", UserId = "user1", UserPassword = "p&ss=1+", ClientId = "client1", ClientPassword = "s%26c+1" };
                    Assert.True(await cn.GetRefreshToken());
                    Assert.True(await cn.GetAccessToken());
                });
            }
        }

        /// <summary>
        /// アクセストークンの無い要求は拒否される
        /// </summary>
        [Fact]
        public void RequestWithoutTokenRefused()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    // Nothing logs in, so the connection holds no access token and the upload must
                    // return false.
                    clsConnect cn = new clsConnect(true);
                    Assert.False(await cn.UploadCustomer(CUSTOMERS));
                });
            }
        }

        /// <summary>
        /// 登録した取引先がダウンロードでき、取込済みになった取引先は次の未取込ダウンロードに出ない
        /// </summary>
        [Fact]
        public void UploadedCustomersDownloadOnceAsNotYetTaken()
        {
            // This is a unique temp path. The OnForm handler below types it into the file dialog
            // the download opens, so the test knows where the CSV lands.
            string strFile = Path.Combine(Path.GetTempPath(), "customers_" + System.Guid.NewGuid().ToString("N") + ".csv");
            using (var pf = new Platform())
            using (Ui.OnForm(f => Ui.AnswerFileDialog(f, strFile)))
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    Assert.True(await cn.UploadCustomer(CUSTOMERS), cn.ResDetail.body + " token=" + cn.AccessToken);

                    // Both downloads use the same conditions. The second result can then differ
                    // only in what the server marked as taken after the first.
                    var dic = new Dictionary<string, string> { { "mode", "1" }, { "data_kbn", "2" } };
                    Assert.True(await cn.DownloadCustommer(dic, false, true, null, clsDownTaskSetting.encodetype.ShiftJIS));
                    // strFile is supplied only through the dialog handler, so reading it shows the
                    // download went through that dialog. It is decoded as Shift-JIS to match the
                    // requested encoding.
                    string strCsv = File.ReadAllText(strFile, Encoding.GetEncoding("shift_jis"));
                    Assert.Contains("取引先コード", strCsv);
                    Assert.Contains("東京商事", strCsv);
                    Assert.Contains("大阪工業", strCsv);

                    // The call still returns true, but Result reports NoData because the first
                    // download marked both customers as taken.
                    Assert.True(await cn.DownloadCustommer(dic, false, true, null, clsDownTaskSetting.encodetype.ShiftJIS));
                    Assert.Equal((int)clsConnect.eApiResult.NoData, cn.Result);
                });
            }
        }

        /// <summary>
        /// 持っていないプラットフォーム取引先IDへの関連付けは拒否される
        /// </summary>
        [Fact]
        public void UnknownCustomerIdRefused()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    // PF000000 is a platform customer ID the stub does not hold. The rejection
                    // body must name it, which the next line checks.
                    Assert.False(await cn.UploadConnectCustomer("{\"response_type\":\"json\",\"customer_info\":[{\"pf_customer_id\":\"PF000000\",\"customer_cd\":\"C009\"}]}"));
                    Assert.Contains("PF000000", cn.ResDetail.body);
                });
            }
        }
    }
}
