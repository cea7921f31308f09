/*
 * Main menu that passes one shared connection object to either the manual menu or the
 * automatic-link screen and stays hidden while that screen is open. On its first show it opens the
 * automatic screen by itself once when cn.AutoExec is set. It also keeps clsErrlog.owner pointed
 * at whichever form is currently in front.
 */
using System;
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// メインメニュー(手動連携・自動連携)
    /// </summary>
    public partial class frmMainMenu : Form
    {
        private clsConnect cn;

        public frmMainMenu(clsConnect clsCn, bool blnVisibleChkDebug)
        {
            InitializeComponent();
            cn = clsCn;
            chkDebug.Visible = blnVisibleChkDebug;
        }

        #region "イベント"
        private void frmMainMenu_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.App;
            clsErrlog.owner = this;
            chkDebug.Checked = cn.Debug;
        }

        private void frmMainMenu_Shown(object sender, EventArgs e)
        {
            // 起動時に自動連携を開始
            if (cn.AutoExec)
            {
                // The flag is cleared on the shared connection before opening, so this automatic
                // start happens only once for this cn.
                cn.AutoExec = false;
                btnAuto_Click(sender, e);
            }
        }

        private void chkDebug_CheckedChanged(object sender, EventArgs e)
        {
            cn.Debug = chkDebug.Checked;
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            OpenForm(new frmMenu(cn));
        }

        private void btnAuto_Click(object sender, EventArgs e)
        {
            OpenForm(new frmTask(cn));
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// フォームを開き、閉じるまでメインメニューを隠す
        /// </summary>
        private void OpenForm(Form openForm)
        {
            this.Visible = false;
            clsErrlog.owner = openForm;
            // ShowDialog blocks until the child closes. A form shown modally is not disposed on
            // close, so Dispose is called explicitly before the owner is handed back and the menu
            // reappears.
            openForm.ShowDialog(this);
            openForm.Dispose();
            clsErrlog.owner = this;
            this.Visible = true;
        }
    }
}
