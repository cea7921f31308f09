/*
 * Checks the update step that runs at login. A temporary folder holding a zip is passed to
 * Platform as the distribution source, together with a version date. The first test calls
 * clsConnect's version check and download directly, and the second clicks through the login form.
 * Both tests append a byte to the distributed zip so that its SHA-1 no longer matches, and expect
 * the download to be deleted. The download lands beside the running program, so each test deletes
 * it in finally.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows.Forms;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ログイン時のプログラム更新 (apversion・zip のダウンロード・SHA-1 の照合)
    /// </summary>
    public class UpdateTest
    {
        // ダウンロード先 (実行中のプログラムの横)
        private static readonly string DOWNLOADED = Path.Combine(Application.StartupPath, "LinkClientAgent.zip");

        /// <summary>
        /// 配布する zip だけを置いたフォルダ
        /// </summary>
        private static string MakeApDir()
        {
            // A GUID in "N" format gives every call its own folder, so runs never share or
            // overwrite each other's zip.
            string strDir = Path.Combine(Path.GetTempPath(), "ap_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            using (ZipArchive zip = ZipFile.Open(Path.Combine(strDir, "LinkClientAgent.zip"), ZipArchiveMode.Create))
            using (StreamWriter sw = new StreamWriter(zip.CreateEntry("LinkClientAgent.exe").Open()))
            {
                sw.Write("new program");
            }
            return strDir;
        }

        /// <summary>
        /// SHA-1 の合う zip は日付を付けて保存され更新可能になり、合わない zip は消されて更新しない
        /// </summary>
        [Fact]
        public void DownloadIsReadyOnlyWhenHashMatches()
        {
            string strDir = MakeApDir();
            string strZip = Path.Combine(strDir, "LinkClientAgent.zip");
            // The date given here is what GetApVersion must report as ApUpdate.
            using (var pf = new Platform("--ap-dir", strDir, "--ap-date", "2030-04-01 09:30:00"))
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = new clsConnect(true);
                    try
                    {
                        Assert.True(await cn.GetApVersion("LinkClientAgent.exe"));
                        Assert.Equal(new DateTime(2030, 4, 1, 9, 30, 0), cn.ApUpdate);
                        Assert.True(cn.DownloadAp("LinkClientAgent.exe"));
                        Assert.True(cn.IsReadyToUpdate);
                        Assert.Equal(File.ReadAllBytes(strZip), File.ReadAllBytes(DOWNLOADED));
                        // The saved zip's last-write time carries the version date, so the date
                        // stays with the file.
                        Assert.Equal(cn.ApUpdate, File.GetLastWriteTime(DOWNLOADED));

                        // 代替サーバーが SHA-1 を計算した後に zip が変わった
                        File.AppendAllText(strZip, "x");
                        // Appending after a successful download means the second download must
                        // fail the SHA-1 check, clear readiness and remove the file.
                        Assert.False(cn.DownloadAp("LinkClientAgent.exe"));
                        Assert.False(cn.IsReadyToUpdate);
                        Assert.False(File.Exists(DOWNLOADED));
                    }
                    finally
                    {
                        File.Delete(DOWNLOADED);
                    }
                });
            }
        }

        /// <summary>
        /// 版が実行中のプログラムより古ければダウンロードせず、新しくても SHA-1 が合わなければ消して、ログインを続ける
        /// </summary>
        [Theory]
        [InlineData("2000-01-01", true)]
        [InlineData("2099-01-01", false)]
        public void LoginGoesOnWithoutUpdate(string strApDate, bool blnNotDownloaded)
        {
            string strDir = MakeApDir();
            using (var pf = new Platform("--ap-dir", strDir, "--ap-date", strApDate))
            {
                // The zip is broken and a leftover file is planted in both cases. With 2000-01-01
                // nothing is downloaded and the leftover stays (true). With 2099-01-01 the
                // download fails the check and is deleted (false).
                File.AppendAllText(Path.Combine(strDir, "LinkClientAgent.zip"), "x");
                File.WriteAllText(DOWNLOADED, "前回の残り");
                try
                {
                    // 0 is the result expected when login continues despite the update failing or
                    // being skipped.
                    Assert.Equal(0, Login());
                    Assert.Equal(blnNotDownloaded, File.Exists(DOWNLOADED));
                }
                finally
                {
                    File.Delete(DOWNLOADED);
                }
            }
        }

        /// <summary>
        /// ログイン画面で利用者がログインボタンを押し、画面が閉じるまで待つ(戻り値はログイン結果)
        /// </summary>
        private static int Login()
        {
            // The settings are saved before the form is constructed.
            frmLogin.SaveSetting(new frmLogin.clsSettings { CorpId = "corp1", UserId = "user1", UserPassword = "pass1", ClientId = "client1", ClientPassword = "secret1" });
            using (frmLogin frm = new frmLogin())
            {
                Ui.Run(async () =>
                {
                    frm.Show();
                    Ui.Click(Ui.Find<Control>(frm, "btnLogin"));
                    // The form disposing itself marks the end of login, so Result is read only
                    // after this loop, polled every 50 ms.
                    while (!frm.IsDisposed)
                    {
                        await Task.Delay(50);
                    }
                });
                return frm.Result;
            }
        }
    }
}
