/*
 * Round-trips login settings through SaveSetting and LoadSetting in the real per-user settings
 * folder, overwriting Login.config and deleting Login.key as it runs.
 */
using System;
using System.IO;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    public class LoginSettingTest
    {
        /// <summary>
        /// ログイン情報はユーザーごとのキーで暗号化して保存され、読み込むと復号されたパスワードが戻る
        /// </summary>
        [Fact]
        public void KeptLoginValuesComeBackDecrypted()
        {
            frmLogin.SaveSetting(new frmLogin.clsSettings
            {
                CorpId = "corp1", UserId = "user1", UserPassword = "p@ss-1", ClientId = "client1", ClientPassword = "secret1", AutoLogin = true
            });
            // Reads the raw XML to check that neither password is stored in plain text.
            string strText = File.ReadAllText(frmLogin.GetSettingFullPath());
            Assert.DoesNotContain("p@ss-1", strText);
            Assert.DoesNotContain("secret1", strText);

            frmLogin.clsSettings cls = frmLogin.LoadSetting();
            Assert.Equal("corp1", cls.CorpId);
            Assert.Equal("user1", cls.UserId);
            Assert.Equal("p@ss-1", cls.UserPassword);
            Assert.Equal("client1", cls.ClientId);
            Assert.Equal("secret1", cls.ClientPassword);
            Assert.True(cls.AutoLogin);

            // 設定ファイルだけでは(このユーザーのキーが無ければ)パスワードは戻らない
            File.Delete(Path.Combine(Path.GetDirectoryName(frmLogin.GetSettingFullPath()), "Login.key"));
            // With the key file gone, LoadSetting makes a new key, so the plain fields still load
            // but the passwords no longer decrypt to their original values.
            cls = frmLogin.LoadSetting();
            Assert.Equal("corp1", cls.CorpId);
            Assert.NotEqual("p@ss-1", cls.UserPassword);
            Assert.NotEqual("secret1", cls.ClientPassword);
        }
    }
}
