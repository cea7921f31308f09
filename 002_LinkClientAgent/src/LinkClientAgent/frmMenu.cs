/*
 * Hosts the manual-link menu and passes the one connection object it was given to every job form
 * it opens. On load it moves the tab control onto the background picture box and turns on double
 * buffering for every control under the tabs. It also hides the receive-history button unless the
 * connection is in debug mode. Every button shares one click handler, which hides the menu and
 * picks a form by the button's Name. That handler points clsErrlog.owner at the new form, shows it
 * modally, then disposes it and restores both the owner and the menu. Repaints of the picture box
 * and tab changes copy the form's background image into the selected tab page, so the page looks
 * see-through.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LinkClientAgent
{
    public partial class frmMenu : Form
    {
        /// <summary>
        /// Connection handed in by the caller and reused by every child form this menu creates.
        /// </summary>
        private clsConnect cn;

        public frmMenu(clsConnect clsCn)
        {
            InitializeComponent();
            cn = clsCn;
        }

        private void frmMenu_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.App;
            // Moves the tab control out of the form's own controls into pbBack, so it is drawn on
            // top of the docked background picture.
            tabJobType.Parent = pbBack;
            // ダブルバッファ
            foreach (Control c in GetAllControls(tabJobType))
            {
                // The list covers every nested tab page and button, but not tabJobType itself.
                EnableDoubleBuffering(c);
            }

            //デバックモード
            if(!cn.Debug)
            {
                btnDownloadReceiveHistory.Visible = false;
                // Moves the ship button up into the hidden button's slot (y 151 instead of 203),
                // so no blank row is left on the receive tab.
                btnDownloadShip.Top = btnDownloadReceiveHistory.Top;
            }
        }

        /// <summary>フォームを開く
        /// </summary>
        private void btnFormOpenClick(object sender, EventArgs e)
        {
            this.Visible = false;
            Form openForm = null;
            // The child form is chosen by the button's Name string, so a renamed button falls
            // through to default.
            switch((sender as RoundButton).Name)                
            {
                case "btnUploadCustomer":
                    openForm = new frmUploadCustomer(cn);
                    break;
                case "btnUploadConnectCustomer":
                    openForm = new frmUploadConnectCustomer(cn);
                    break;
                case "btnSendOrder":
                    openForm = new frmUploadOrder(cn, false);
                    break;
                case "btnCancelOrder":
                    openForm = new frmUploadCancelOrder(cn);
                    break;
                case "btnSendOrderStatus":
                    openForm = new frmUploadOrderStatus(cn, false);
                    break;
                case "btnDownloadCustommer":
                    openForm = new frmDownloadCustomer(cn);
                    break;
                case "btnDownloadOrder":
                    openForm = new frmDownloadOrder(cn, false);
                    break;
                case "btnUploadReceive":
                    openForm = new frmUploadReceive(cn, false);
                    break;
                case "btnUploadReceiveClose":
                    openForm = new frmUploadReceiveClose(cn, false);
                    break;
                case "btnDownloadReceive":
                    openForm = new frmDownloadReceive(cn, false);
                    break;
                case "btnDownloadReceiveHistory":
                    openForm = new frmDownloadReceiveHistory(cn);
                    break;
                case "btnDownloadShip":
                    openForm = new frmDownloadShip(cn, false);
                    break;
                case "btnUploadAccept":
                    openForm = new frmUploadAccept(cn, false);
                    break;
                case "btnUploadAcceptConnect":
                    openForm = new frmUploadAcceptConnect(cn);
                    break;
                case "btnDownloadAccept":
                    openForm = new frmDownloadAccept(cn, false);
                    break;
                case "btnUploadAcceptClose":
                    openForm = new frmUploadAcceptClose(cn);
                    break;
                default:
                    // The menu was already hidden above, so this branch must show it again before
                    // returning.
                    clsErrlog.owner = this;
                    this.Visible = true;
                    return;
            }

            //開いたフォームをメッセージ表示先に指定
            clsErrlog.owner = openForm;

            // ShowDialog blocks until the child closes. Forms shown this way are not disposed on
            // close, hence the explicit Dispose that follows.
            openForm.ShowDialog(this);
            openForm.Dispose();

            //ログ出力先を戻す
            clsErrlog.owner = this;
            this.Visible = true;
        }

        #region タブを透明化
        private void pbBack_Paint(object sender, PaintEventArgs e)
        {
            tabPageTransparent(tabJobType);
        }
        private void tabJobType_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabPageTransparent(sender as TabControl);
        }
        private void tabPageTransparent(TabControl tab)
        {
            // Only the selected page is redrawn; other pages get their bitmap when they are
            // selected.
            int w = tab.TabPages[tab.SelectedIndex].Size.Width;
            int h = tab.TabPages[tab.SelectedIndex].Size.Height;

            Image oldImage = tab.TabPages[tab.SelectedIndex].BackgroundImage;
            tab.TabPages[tab.SelectedIndex].BackgroundImage =
                new Bitmap(w, h);
            // The old bitmap is disposed only after the page holds the new one, so the page never
            // refers to a disposed image and repeated repaints do not pile up bitmaps.
            if (oldImage != null) oldImage.Dispose();
            Graphics g = Graphics.FromImage(
                tab.TabPages[tab.SelectedIndex].BackgroundImage);
            // The whole form background is scaled into the page size (for example 578x261), not
            // just the part that lies behind the page.
            g.DrawImage(this.BackgroundImage, 0, 0, w, h);
            g.Dispose();
        }

        #endregion

        #region ダブルバッファ
        /// <summary>ダブルバッファを有効にする
        /// </summary>
        public static void EnableDoubleBuffering(Control control)
        {
            // DoubleBuffered is protected on Control, so it is set through reflection with the
            // NonPublic and SetProperty flags.
            control.GetType().InvokeMember("DoubleBuffered",
                System.Reflection.BindingFlags.SetProperty |
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic,
                null, control, new object[] { true });
        }
        /// <summary>コントロールリストを取得
        /// </summary>
        public Control[] GetAllControls(Control top)
        {
            // Collects depth-first: each child is followed by all of its descendants, for example
            // tabPage1, then its three buttons, then tabPage2.
            ArrayList items = new ArrayList();
            foreach (Control c in top.Controls)
            {
                items.Add(c);
                items.AddRange(GetAllControls(c));
            }
            return (Control[])items.ToArray(typeof(Control));
        }
        #endregion
    }
}
