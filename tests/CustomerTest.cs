/*
 * Drives the customer screens end to end. Each test logs in through Platform, opens a form, enters
 * a column mapping in frmConfig the way a user would, imports a CSV, and checks both the dialog
 * texts and what the server hands back afterwards. Dialogs records every message and info dialog
 * text in order and answers file dialogs. Wait(n) lets the async test body pause until the nth
 * message has appeared. LinkedCustomers downloads the linked customers again, so uploads are
 * verified from the server side rather than only from the grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// frmMenu の「取引先」タブの業務 (取引先登録・取引先コードの関連付け・取引先一覧ダウンロード) と、その取込列設定の規則
    /// </summary>
    public class CustomerTest
    {
        /// <summary>
        /// 画面が開くダイアログに答え、表示された文言を順に集める
        /// (ファイルダイアログは SavePath に保存 / null ならキャンセル、はい・いいえは「いいえ」)
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Holds message texts in the order they appeared. Wait(n) indexes into this list, so n
            /// counts every dialog shown since this instance was created, across forms.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// This path is given to file dialogs. When it is null the dialog is cancelled instead,
            /// which is how the cancelled-save case is produced.
            /// </summary>
            public string SavePath;
            private readonly IDisposable m_on;

            public Dialogs()
            {
                m_on = Ui.OnForm(f =>
                {
                    // File dialogs are recognised by a type name that contains CommonDialog. Every
                    // other form falls through to text collection.
                    if (f.GetType().FullName.Contains("CommonDialog"))
                    {
                        if (SavePath != null) return Ui.AnswerFileDialog(f, SavePath);
                        Ui.All(f).OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                        return true;
                    }
                    // Info dialogs keep their text in rtbMessage, and other forms are read through
                    // a private msgbox_text field by reflection. A form with neither gives null
                    // and is left unanswered (false).
                    string strText = f is frmInfoDlg ? Ui.Find<RichTextBox>(f, "rtbMessage").Text
                        : (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    if (strText == null) return false;
                    Texts.Add(strText);
                    Button btnNo = Ui.All(f).OfType<Button>().FirstOrDefault(b => b.Text == "No");
                    // Yes/no questions are answered No, so follow-on prompts such as the offer to
                    // link codes after a download start nothing further. Plain messages are just
                    // closed.
                    if (btnNo != null) btnNo.PerformClick(); else f.Close();
                    return true;
                });
            }

            /// <summary>n 件目の文言が出るまで待ち、その 1 行目を返す</summary>
            public async Task<string> Wait(int n)
            {
                while (Texts.Count < n) await Task.Delay(50);
                // The loop polls every 50 ms with no time limit. Only the first line is returned,
                // so detail lines after a headline do not affect equality checks. TrimEnd('\r')
                // removes the carriage return left by CRLF text.
                return Texts[n - 1].Split('\n')[0].TrimEnd('\r');
            }

            public void Dispose() { m_on.Dispose(); }
        }

        /// <summary>
        /// Returns a unique temp path with the given extension. The file is written only when text
        /// is given, as UTF-8 without BOM unless enc says otherwise. With null text the path does
        /// not exist yet and serves as a save target.
        /// </summary>
        private static string TempFile(string strExt, string strText = null, Encoding enc = null)
        {
            string strPath = Path.Combine(Path.GetTempPath(), "cust_" + Guid.NewGuid().ToString("N") + strExt);
            if (strText != null) File.WriteAllText(strPath, strText, enc ?? new UTF8Encoding(false));
            return strPath;
        }

        /// <summary>
        /// 設定ボタンで開く frmConfig に利用者と同じく入力して保存する (行, 列番号, ゼロ詰め桁数, 固定値)
        /// </summary>
        private static void Map(Form f, bool blnHeader, params string[][] rows)
        {
            Ui.Click(Ui.Find<RoundButton>(f, "btnConfig"));
            // The settings window is found among the form's owned forms. Single() fails the test
            // if none or several are open.
            frmConfig cf = f.OwnedForms.OfType<frmConfig>().Single();
            DataGridView g = Ui.Find<DataGridView>(cf, "dgvClmIdx");
            // Resetting first keeps mappings from earlier calls from carrying over into this one.
            Ui.Click(Ui.Find<RoundButton>(cf, "btnReSet"));
            Ui.Find<CheckBox>(cf, "chkUseHeader").Checked = blnHeader;
            foreach (string[] r in rows)
            {
                for (int intCol = r.Length - 1; intCol >= 1; intCol--)     // 固定値 → ゼロ詰め → 列番号の順に入力
                {
                    if (r[intCol] == null) continue;
                    // Entry k of a row array (k ≥ 1) goes to grid column ColNo + k − 1 of grid row
                    // r[0]. For example, {"8","4","4"} puts 4 in the pad-digits column and 4 in
                    // the column-number column of row 8.
                    g.CurrentCell = g[(int)frmConfig.eColIdx.ColNo + intCol - 1, int.Parse(r[0])];
                    // If the cell cannot enter edit mode the value would never reach it, so the
                    // test fails and names the row and entry.
                    Assert.True(g.IsCurrentCellInEditMode || g.BeginEdit(true), "入力できないセル " + r[0] + "," + intCol);
                    g.EditingControl.Text = r[intCol];
                    g.EndEdit();
                }
            }
            // Saves the mapping, then dismisses frmConfig with its cancel button.
            Ui.Click(Ui.Find<RoundButton>(cf, "btnSaveConfig"));
            Ui.Click(Ui.Find<RoundButton>(cf, "btnCancel"));
        }

        /// <summary>
        /// 取込ファイル欄にファイル名を入れて取込ボタンを押す
        /// </summary>
        private static void Import(Form f, string strFile)
        {
            Ui.Find<TextBox>(f, "txtUploadFile").Text = strFile;
            Ui.Click(Ui.Find<RoundButton>(f, "btnImport"));
        }

        /// <summary>
        /// 代替サーバーが持つ紐付け済みの取引先 (全件, ダブルクォート・ヘッダなし, UTF-8)
        /// </summary>
        private static async Task<string> LinkedCustomers(clsConnect cn, Dialogs dlg)
        {
            // Points the dialog answerer at a new file, so the save dialog opened by the download
            // writes there.
            dlg.SavePath = TempFile(".csv");
            // The request uses mode 0 and data_kbn 2 with UTF8 encoding. The call must report true
            // before the saved file is read back.
            Assert.True(await cn.DownloadCustommer(new Dictionary<string, string> { { "mode", "0" }, { "data_kbn", "2" } }, true, false, null, clsDownTaskSetting.encodetype.UTF8));
            return File.ReadAllText(dlg.SavePath, Encoding.UTF8);
        }

        /// <summary>
        /// 業務の入口: 保存済みの資格情報でログインすると、ログイン画面が閉じて接続を渡す (Mono でも)
        /// </summary>
        [Fact]
        public void LoginClosesFormAndHandsConnection()
        {
            using (var pf = new Platform())
            using (var f = new frmLogin())
            {
                // Credentials are stored before the form is shown, so pressing btnLogin needs no
                // typing.
                frmLogin.SaveSetting(new frmLogin.clsSettings { CorpId = "corp1", UserId = "user1", UserPassword = "pass1", ClientId = "client1", ClientPassword = "secret1" });
                Ui.Run(async () =>
                {
                    f.Show();
                    Ui.Click(Ui.Find<RoundButton>(f, "btnLogin"));
                    // Waits up to 200 × 50 ms = 10 s for the form to hide, which marks a finished
                    // login.
                    for (int i = 0; i < 200 && f.Visible; i++) await Task.Delay(50);
                });
                Assert.False(f.Visible);
                // Success means Result is 0 and the connection handed over on Connect holds a
                // non-empty access token.
                Assert.Equal(0, f.Result);
                Assert.False(string.IsNullOrEmpty(f.Connect.AccessToken));
            }
        }

        /// <summary>
        /// 取引先登録: ヘッダ行を飛ばし、ゼロ詰め・固定値を付けて登録される。列設定は次に開いたときも残り、必須の空欄は拒否される
        /// </summary>
        [Fact]
        public void UploadCustomerMapsColumnsAndKeepsMapping()
        {
            // A Shift_JIS CSV with a header row. The second data row quotes a name that contains a
            // comma and leaves the fourth column empty.
            string strCsv = TempFile(".csv", "コード,区分,名称,担当\r\n101,2,東京商事,7\r\n102,2,\"大阪工業, 本社\",\r\n", Encoding.GetEncoding("shift_jis"));
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    using (var f = new frmUploadCustomer(cn))
                    {
                        f.Show();
                        // 取引先コード←1 (6 桁), 売買フラグ←2, 取引先名←3, 自社担当者コード←4 (4 桁), 仕入先グループ名=固定値
                        Map(f, true, new[] { "0", "1", "6" }, new[] { "1", "2" }, new[] { "2", "3" }, new[] { "8", "4", "4" }, new[] { "11", null, null, "G1" });
                        Import(f, strCsv);
                        // With the header on, the header line is skipped and two rows load. 101
                        // padded to 6 digits becomes 000101, staff code 7 padded to 4 becomes
                        // 0007, and G1 fills row 11 for both records.
                        Assert.Equal(2, Ui.Find<DataGridView>(f, "dgvUpload").RowCount);
                        Ui.Click(Ui.Find<RoundButton>(f, "btnUpload"));
                        Assert.Equal("アップロード成功しました。", await dlg.Wait(1));
                        // 送信処理の終わり (処理中パネルが消える) を待って閉じる。処理中は閉じられない
                        while (Ui.Find<Panel>(f, "pnlProgress").Visible) await Task.Delay(50);
                        f.Close();
                    }
                    // The server copy confirms the upload. The second record keeps its comma
                    // inside quotes, and its empty staff code stays empty rather than being
                    // padded.
                    string strHeld = await LinkedCustomers(cn, dlg);
                    Assert.Contains("\"000101\",\"2\",\"発注→受注(buy)\",\"東京商事\",\"\",\"\",\"\",\"\",\"\",\"0007\",\"\",\"\",\"G1\"", strHeld);
                    Assert.Contains("\"000102\",\"2\",\"発注→受注(buy)\",\"大阪工業, 本社\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"G1\"", strHeld);

                    using (var f = new frmUploadCustomer(cn))
                    {
                        f.Show();
                        // The reopened form shows the previous import path, which shows the
                        // settings were saved and loaded again.
                        Assert.Equal(strCsv, Ui.Find<TextBox>(f, "txtUploadFile").Text);
                        // The third column maps to the customer name and is empty here. The code
                        // is still padded to 000103 on import, but the upload is refused.
                        Import(f, TempFile(".csv", "コード,区分,名称\r\n103,2,\r\n"));
                        Assert.Equal("000103", Ui.Find<DataGridView>(f, "dgvUpload")[0, 0].Value);
                        Ui.Click(Ui.Find<RoundButton>(f, "btnUpload"));
                        Assert.Equal("アップロード出来ませんでした。", await dlg.Wait(2));
                        // Texts[1] holds the full second message, whose later lines name
                        // customer_name. Wait returned only its first line.
                        Assert.Contains("customer_name", dlg.Texts[1]);
                        f.Close();
                    }
                });
            }
        }

        /// <summary>
        /// 取引先コードの関連付け: ヘッダなしの CSV でプラットフォーム取引先にゼロ詰めした自社コードが付く。CSV 以外のファイルは取り込まない
        /// </summary>
        [Fact]
        public void ConnectCustomerLinksOwnCode()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    using (var f = new frmUploadConnectCustomer(cn))
                    {
                        f.Show();
                        // With the header off, row 0 takes column 1 as is and row 1 takes column 2
                        // padded to 5 digits.
                        Map(f, false, new[] { "0", "1" }, new[] { "1", "2", "5" });
                        // A .txt file is refused with a message asking for a CSV, before any rows
                        // load.
                        Import(f, TempFile(".txt", "PF900001,501\r\n"));
                        Assert.Equal("CSVファイルを指定してください。", await dlg.Wait(1));
                        // The second line holds only a comma. The grid has one row, so an
                        // all-empty line is dropped.
                        Import(f, TempFile(".csv", "PF900001,501\r\n,\r\n"));
                        Assert.Equal(1, Ui.Find<DataGridView>(f, "dgvUpload").RowCount);
                        Ui.Click(Ui.Find<RoundButton>(f, "btnUpload"));
                        Assert.Equal("アップロード成功しました。", await dlg.Wait(2));
                        f.Close();
                    }
                    // On the server, the PF900001 line now carries 501 padded to 00501 with
                    // sell/buy flag 2.
                    Assert.Contains("\"00501\",\"2\"", (await LinkedCustomers(cn, dlg)).Split('\n').Single(l => l.Contains("PF900001")));
                });
            }
        }

        /// <summary>
        /// 取引先一覧ダウンロード: 保存のキャンセル、選んだ文字コード・ダブルクォート・項目名行での保存、取込済みの後の「データなし」
        /// </summary>
        [Fact]
        public void DownloadCustomerSavesChosenFormat()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    using (var f = new frmDownloadCustomer(cn))
                    {
                        f.Show();
                        RoundButton btn = Ui.Find<RoundButton>(f, "btnDownload");
                        // SavePath is still null here, so the save dialog is cancelled and the
                        // form reports the cancellation.
                        Ui.Click(btn);
                        Assert.Equal("保存をキャンセルしました。", await dlg.Wait(1));

                        Ui.Find<CheckBox>(f, "chkUseDobleQuo").Checked = true;
                        Ui.Find<CheckBox>(f, "chkOutputItemNm").Checked = true;
                        // Encoding index 0 gives UTF-16 little-endian. The file is read with
                        // Encoding.Unicode, and its first byte 0xFF starts the FF FE mark.
                        Ui.Find<ComboBox>(f, "cbEncode").SelectedIndex = 0;
                        dlg.SavePath = TempFile(".csv");
                        Ui.Click(btn);
                        Assert.Equal("ダウンロード完了しました。", await dlg.Wait(2));
                        // A third dialog asks whether to continue with code linking, and Dialogs
                        // answers No.
                        Assert.Equal("続けて取引先コードの関連付けをしますか？", await dlg.Wait(3));
                        string[] lines = File.ReadAllLines(dlg.SavePath, Encoding.Unicode);
                        Assert.Equal(0xFF, File.ReadAllBytes(dlg.SavePath)[0]);
                        Assert.StartsWith("\"取引先コード\",\"売買フラグ\"", lines[0]);
                        Assert.Contains("\"PF900001\"", lines[1]);
                        // Expects one item-name header line and one customer line.
                        Assert.Equal(2, lines.Length);

                        // The same download run again finds nothing left to save.
                        Ui.Click(btn);
                        Assert.Equal("保存するデータがありませんでした。", await dlg.Wait(4));
                        f.Close();
                    }
                });
            }
        }

        /// <summary>
        /// 取込列設定の規則: 「ヘッダあり」では 1 行目を飛ばし (1 行だけ・空のファイルなら取込行なし)、なしでは 1 行目も取り込む。
        /// 固定値は列番号の無い項目の全行に入り、列番号も付けた項目は列の値になる。ゼロ詰めは空欄を詰めない。ゼロ詰め桁数は 2 ～ 20
        /// </summary>
        [Fact]
        public void MappingRulesForHeaderDefaultAndZeroPad()
        {
            // A one-line CSV with code 7, a name, and an empty third column.
            string strCsv = TempFile(".csv", "7,福岡商会,\r\n");
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    using (var f = new frmUploadCustomer(cn))
                    {
                        f.Show();
                        DataGridView g = Ui.Find<DataGridView>(f, "dgvUpload");
                        Map(f, true, new[] { "0", "1" });
                        Import(f, TempFile(".csv", string.Empty));
                        // An empty file gives the no-rows message.
                        Assert.Equal("取込行がありません。", await dlg.Wait(1));
                        Import(f, strCsv);
                        // The one-line file gives the same message, because its only line is taken
                        // as the header and zero rows remain.
                        Assert.Equal("取込行がありません。", await dlg.Wait(2));
                        Assert.Equal(0, g.RowCount);

                        // 取引先コード←1 (3 桁), 売買フラグ=固定値 2, 取引先名←2 と固定値, 仕入先グループコード←3 (空, 5 桁)
                        Map(f, false, new[] { "0", "1", "3" }, new[] { "1", null, null, "2" }, new[] { "2", "2", null, "固定" }, new[] { "10", "3", "5" });
                        // With the header off the line imports. 7 becomes 007, row 1 gets the
                        // fixed 2, row 2 keeps the column value over its fixed value, and row 10
                        // stays empty because padding skips blanks. The mapping rows 0, 1, 2 and
                        // 10 are also the grid columns read here.
                        Import(f, strCsv);
                        Assert.Equal(new object[] { "007", "2", "福岡商会", "" }, new[] { 0, 1, 2, 10 }.Select(c => g[c, 0].Value).ToArray());

                        Map(f, false, new[] { "0", "1", "1" });
                        // A pad width of 1 falls outside 2–20, so saving the mapping shows this
                        // message.
                        Assert.Equal("2 ～ 20 を指定してください。", await dlg.Wait(3));
                        f.Close();
                    }
                });
            }
        }
    }
}
