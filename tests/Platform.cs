/*
 * Starts a stub platform server for one test and points the client at it through the
 * LINKCLIENTAGENT_API_URL environment variable, with an empty config folder. LoginAsync hands out
 * a logged-in connection, and disposing stops the server and clears the URL. Because both settings
 * are process-wide environment variables, the assembly attribute below turns off parallel test
 * runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LinkClientAgent;
using PlatformStub;
using Xunit;

// 接続先(環境変数)と画面を共有するため、テストは順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// テスト用: 代替サーバー(stubs/)を空きポートで起動し、クライアントの接続先をそこに向ける
    /// </summary>
    public sealed class Platform : IDisposable
    {
        public readonly PlatformServer Server;

        public Platform(params string[] args)
        {
            // Port 0 lets the server take a free port. Extra arguments follow the defaults, so a
            // test can start the server with other credentials, as the reserved-character password
            // test does.
            Server = PlatformServer.Start(new[] { "--port", "0", "--data", "example-data.json" }.Concat(args).ToArray());
            Environment.SetEnvironmentVariable("LINKCLIENTAGENT_API_URL", Server.BaseUrl.TrimEnd('/'));
            // 設定フォルダ (ApplicationData) もテストごとに空から始める
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// 代替サーバーの既定の利用者でログインした接続
        /// </summary>
        public async Task<clsConnect> LoginAsync()
        {
            clsConnect cn = new clsConnect(true)
            {
                CorpId = "corp1", UserId = "user1", UserPassword = "pass1", ClientId = "client1", ClientPassword = "secret1"
            };
            // Both token steps are asserted, so a failed login fails the test here rather than at
            // a later request.
            Assert.True(await cn.GetRefreshToken());
            Assert.True(await cn.GetAccessToken());
            return cn;
        }

        public void Dispose()
        {
            Server.Stop();
            Environment.SetEnvironmentVariable("LINKCLIENTAGENT_API_URL", null);
        }
    }
}
