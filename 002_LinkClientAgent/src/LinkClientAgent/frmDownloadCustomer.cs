/*
 * Shows filter and output options for downloading the customer list and sends them through the
 * shared clsConnect. DownCustom checks the input and builds a parameter dictionary from the
 * selected controls. It then gets an access token and calls the download API, showing a dialog for
 * each outcome. The quoting, header-row and encoding choices are read from an XML config file on
 * Load and written back on FormClosed. While the progress panel is visible the form refuses to
 * close. After a successful download it can hand the same connection to the connection-upload
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace LinkClientAgent
{
    public partial class frmDownloadCustomer : Form
    {
        /// <summary>
        /// 接続情報クラス
        /// </summary>
        private clsConnect cn;

        /// <summary>
        /// 接続情報プロパティ
        /// </summary>
        public clsConnect Connect
        {
            get
            {
                return cn;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clsCn"></param>
        public frmDownloadCustomer(clsConnect clsCn)
        {
            InitializeComponent();
            // Every handler in this form works through this connection, and callers reach it again
            // through Connect.
            cn = clsCn;
        }

        /// <summary>
        /// ダウンロードボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // 非同期処理とする
            this.DownCustom();
        }

        /// <summary>
        /// The finally block runs on every exit, including the early returns after the validation
        /// and failure dialogs, so the progress panel is always hidden again and the follow-up
        /// prompt is only reached with blnSuccess set.
        /// </summary>
        private async void DownCustom()
        {
            bool blnSuccess = false;
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Validation runs before the progress panel is shown, so an error here leaves the
                // form idle.
                if (!(chkTypeSell.Checked || chkTypeBuy.Checked))
                {
                    CustomMessageBox.Show(this,
                        "売買フラグを選択してください。",
                        "必須選択", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // プログレスバー表示
                pnlProgress.Visible = true;

                // Outside debug mode Load forces chkImSelect on, so mode is then always "1".
                dic.Add("mode", (this.chkImSelect.Checked ? "1" : "0"));

                // data_kbn is "0" for all and "1" for platform only; any other state falls through
                // to "2", which is the link-only button.
                if (this.rbDataKbnAll.Checked)
                {
                    dic.Add("data_kbn", "0");
                }
                else if (this.rbPlatform.Checked)
                {
                    dic.Add("data_kbn", "1");
                }
                else 
                {
                    dic.Add("data_kbn", "2");
                }

                // The status key is sent only for a specific status; with rbStatusAll checked it
                // is left out.
                if (this.rbUninvited.Checked)
                {
                    dic.Add("status", "0");
                }
                else if (this.rbInviting.Checked)
                {
                    dic.Add("status", "1");
                }
                else if (this.rbInUse.Checked)
                {
                    dic.Add("status", "2");
                }

                // sellbuy_flg is sent only when exactly one box is checked: sell alone gives "1"
                // and buy alone gives "2". With both checked the key is left out.
                if (this.chkTypeSell.Checked != this.chkTypeBuy.Checked)
                {
                    if (chkTypeSell.Checked)
                    {
                        dic.Add("sellbuy_flg", "1");
                    }
                    else
                    {
                        dic.Add("sellbuy_flg", "2");
                    }
                }

                {
                    // アクセストークン取得
                    if (!await cn.GetAccessToken())
                    {
                        // On this return, and on the other returns below, blnSuccess is still
                        // false, so the finally block skips the connection prompt.
                        using (var fDlg = new frmInfoDlg("アクセストークン取得出来ませんでした。", "アクセストークン取得失敗",
                        cn.ResDetail, MessageBoxIcon.Error,
                        cn.Debug, this))
                        {
                            fDlg.ShowDialog(this);
                        }
                        return;
                    }

                    // 取引先一覧ダウンロードAPI実行
                    if (!await cn.DownloadCustommer(dic, chkUseDobleQuo.Checked,
                        chkOutputItemNm.Checked, this,
                        (clsDownTaskSetting.encodetype)(cbEncode.SelectedIndex)))
                    {
                        using (var fDlg = new frmInfoDlg("ダウンロード出来ませんでした。", "ダウンロード失敗",
                        cn.ResDetail, MessageBoxIcon.Error,
                        cn.Debug, this))
                        {
                            fDlg.ShowDialog(this);

                        }
                        return;
                    }

                    // Result is checked only after the call reports true; NoData and Cancel show a
                    // warning instead of the completion dialog.
                    var i = cn.Result;
                    if (i == (int)clsConnect.eApiResult.NoData)
                    {
                        using (var fDlg = new frmInfoDlg("保存するデータがありませんでした。", "ダウンロード終了",
                        cn.ResDetail, MessageBoxIcon.Warning,
                        cn.Debug, this))
                        {
                            fDlg.ShowDialog(this);

                        }
                        return;
                    }
                    else if (i == (int)clsConnect.eApiResult.Cancel)
                    {
                        using (var fDlg = new frmInfoDlg("保存をキャンセルしました。", "ダウンロード中断",
                        cn.ResDetail, MessageBoxIcon.Warning,
                        cn.Debug, this))
                        {
                            fDlg.ShowDialog(this);

                        }
                        return;
                    }

                }

                // 成功
                using (var fDlg = new frmInfoDlg("ダウンロード完了しました。", "ダウンロード完了",
                cn.ResDetail, MessageBoxIcon.Information,
                cn.Debug, this))
                {
                    fDlg.ShowDialog(this);
                }
                // This is set only after the completion dialog closes, and it is the only place
                // that enables the follow-up below.
                blnSuccess = true;



            }
            finally
            {
                // プログレスバー非表示
                pnlProgress.Visible = false;

                // 同時実行フラグがたっていれば取引先コードの関連付けを表示する
                if (this.chkSameConnect.Checked)
                {
                    if(blnSuccess)
                    {
                        // アップロードの確認
                        var ret = CustomMessageBox.Show(this, "続けて取引先コードの関連付けをしますか？",
                            "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ret == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Closes the debug window if one is still open, before this form hands
                            // over to the upload form.
                            if(cn.m_fDebug != null && !cn.m_fDebug.IsDisposed)
                            {
                                cn.m_fDebug.Close();
                            }

                            // This form stays hidden while the upload form runs modally under this
                            // form's owner, and it is closed once that form returns.
                            this.Visible = false;

                            frmUploadConnectCustomer frm = new frmUploadConnectCustomer(cn);
                            frm.ShowDialog(Owner);
                            frm.Dispose();

                            
                            // pnlProgress is already hidden here, so FormClosing does not cancel,
                            // and FormClosed saves the settings.
                            this.Close();

                        }

                    }
                }
            }
        }

        /// <summary>
        /// 終了ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region "一度に設定出力するクラス"
        /// <summary>
        /// 一度に設定出力するクラス
        /// </summary>
        public class clsSettings
        {
            /// <summary>
            /// These three properties are the XML shape of the config file; EncodeType holds the
            /// combo box index, not an encoding name.
            /// </summary>
            public bool UseDobleQuo { get; set; }
            public bool OutputItemNm { get; set; }
            public int EncodeType { get; set; }

        }
        #endregion


        private void frmDownloadCustomer_Load(object sender, EventArgs e)
        {
            this.Icon = global::LinkClientAgent.Properties.Resources.App;

            cn.DispDbugInfo(true, this);

            // プログレスバー非表示
            pnlProgress.Visible = false;
            // プログレスバーをリサイズする
            pnlProgress.Dock = DockStyle.Fill;

            // In non-debug mode the filters are hidden, and the designer defaults apply: all data,
            // all statuses and both trade directions, so no sellbuy_flg is sent. Both follow-up
            // options are forced on.
            if (!cn.Debug)
            {
                Size = new Size(435, 280);
                grpSellBuy.Visible = false;
                grpDataKbn.Visible = false;
                grpStatus.Visible = false;
                chkImSelect.Visible = false;
                chkImSelect.Checked = true;

                chkSameConnect.Visible = false;
                chkSameConnect.Checked = true;
            }

            // Index 1 is Shift-JIS in the item order. It stays selected when the config file is
            // missing or cannot be read. The index is later cast to clsDownTaskSetting.encodetype.
            cbEncode.SelectedIndex = 1;

            clsSettings clsSetting = new clsSettings();
            // Any failure here is swallowed. Assignments are made in order, so if the stored
            // EncodeType is out of range, the two checkboxes keep their loaded values and the
            // combo box keeps index 1.
            try
            {

                // 設定ファイルを開いて、クラスに変換
                using (var sr = new StreamReader(GetSettingFullPath(), new UTF8Encoding(false)))
                {
                    var serializer = new XmlSerializer(typeof(clsSettings));
                    clsSetting = (clsSettings)serializer.Deserialize(sr);

                    chkUseDobleQuo.Checked = clsSetting.UseDobleQuo;
                    chkOutputItemNm.Checked = clsSetting.OutputItemNm;
                    cbEncode.SelectedIndex = clsSetting.EncodeType;
                }
            }
            catch
            {

            }



        }

        private void frmDownloadCustomer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a download is running, which is shown by the progress panel
            // being visible.
            if (pnlProgress.Visible)
            {
                e.Cancel = true;
            }
        }

        private void frmDownloadCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The directory is created first so the writer can open the file; append is false, so
            // the file is overwritten each time. It uses UTF-8 without a BOM, like the reader in
            // Load.
            tools.SafeCreateDirectory(tools.GetSettingPath());

            using (var sw = new StreamWriter(GetSettingFullPath(), false, new UTF8Encoding(false)))
            {
                clsSettings clsSetting = new clsSettings();
                clsSetting.UseDobleQuo = chkUseDobleQuo.Checked;
                clsSetting.OutputItemNm = chkOutputItemNm.Checked;
                clsSetting.EncodeType = cbEncode.SelectedIndex;

                var serializer = new XmlSerializer(typeof(clsSettings));

                serializer.Serialize(sw, clsSetting);
            }
        }

        /// <summary>
        /// Load and FormClosed both use this path, so the settings round-trip through one file.
        /// </summary>
        public static String GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(),
                "Down_Customer.config");
        }
    }


}
