// プラットフォーム REST API の代替サーバー (テスト・ローカル実行用)。
// 起動コマンドとオプションの解析。
//   mono PlatformStub.exe --port 8080 [--data shipments.json]
//        [--corp C --user U --password P --client-id I --client-password Q]
//        [--maintenance notice|on --maintenance-url URL] [--ap-dir DIR --ap-date yyyy-MM-dd[ HH:mm:ss]]
using System;
using System.Threading;

namespace PlatformStub
{
    /// <summary>
    /// 起動オプション
    /// </summary>
    public class StubOptions
    {
        #region 定数

        /// <summary>使い方</summary>
        public const string USAGE =
            "usage: PlatformStub.exe --port N (0 = 空きポート) [--data FILE.json]\n" +
            "       [--corp C] [--user U] [--password P] [--client-id I] [--client-password Q]\n" +
            "       [--maintenance notice|on] [--maintenance-url URL]\n" +
            "       [--ap-dir DIR] [--ap-date yyyy-MM-dd[ HH:mm:ss]]";

        #endregion

        #region フィールド

        public int intPort = 8080;                      // 待ち受けポート (0 なら空きポート)
        public string strDataFile;                      // 受注側データ (回答納期・出荷) の JSON
        public string strCorpId = "corp1";              // 企業ID
        public string strUserId = "user1";              // ユーザID
        public string strUserPassword = "pass1";        // パスワード
        public string strClientId = "client1";          // クライアントID
        public string strClientPassword = "secret1";    // クライアントパスワード
        public string strMaintenance;                   // null: なし, notice: メンテナンス予告, on: メンテナンス中
        public string strMaintenanceUrl = string.Empty; // メンテナンス案内 URL
        public string strApDir;                         // 配布する AP の zip があるフォルダ
        public string strApDate;                        // AP の最終更新日付 (省略時はファイルの更新日時)

        #endregion

        /// <summary>
        /// コマンドライン引数を解析する (不正なら ArgumentException)
        /// </summary>
        public static StubOptions Parse(string[] args)
        {
            var opt = new StubOptions();
            for (int i = 0; i < args.Length; i++)
            {
                string strName = args[i];
                if (i + 1 >= args.Length)
                {
                    throw new ArgumentException("値がありません: " + strName);
                }
                string strVal = args[++i];
                switch (strName)
                {
                    case "--port":
                        if (!int.TryParse(strVal, out opt.intPort) || opt.intPort < 0 || opt.intPort > 65535)
                        {
                            throw new ArgumentException("ポート番号が不正です: " + strVal);
                        }
                        break;
                    case "--data": opt.strDataFile = strVal; break;
                    case "--corp": opt.strCorpId = strVal; break;
                    case "--user": opt.strUserId = strVal; break;
                    case "--password": opt.strUserPassword = strVal; break;
                    case "--client-id": opt.strClientId = strVal; break;
                    case "--client-password": opt.strClientPassword = strVal; break;
                    case "--maintenance":
                        if (strVal != "notice" && strVal != "on")
                        {
                            throw new ArgumentException("--maintenance は notice か on です: " + strVal);
                        }
                        opt.strMaintenance = strVal;
                        break;
                    case "--maintenance-url": opt.strMaintenanceUrl = strVal; break;
                    case "--ap-dir": opt.strApDir = strVal; break;
                    case "--ap-date": opt.strApDate = strVal; break;
                    default:
                        throw new ArgumentException("不明なオプションです: " + strName);
                }
            }
            return opt;
        }
    }

    /// <summary>
    /// エントリポイント
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            PlatformServer srv;
            try
            {
                srv = PlatformServer.Start(args);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine(StubOptions.USAGE);
                return 2;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("起動できませんでした: " + ex.Message);
                return 1;
            }
            Console.WriteLine("PlatformStub listening on " + srv.BaseUrl);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
