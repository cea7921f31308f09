/*
 * A modal dialog for editing a client ID and password. The caller sets ClientId and ClientPassword
 * before showing it, and Load copies them into the text boxes. Register checks both fields, writes
 * them back to the properties and closes with OK. Cancel closes with Cancel and leaves the
 * properties unchanged. While the password box is masked, the first accepted keystroke or paste
 * replaces its whole content and unmasks it; after that only allowed characters, backspace, Ctrl+C
 * and Ctrl+V get through.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LinkClientAgent.Properties;

namespace LinkClientAgent
{
    public partial class frmLoginConfig : Form
    {
        public frmLoginConfig()
        {
            InitializeComponent();
        }

        private string strClientId;
        /// <summary>
        /// Written only by a successful Register, so after Cancel it still holds whatever the
        /// caller set.
        /// </summary>
        public string ClientId
        {
            get { return strClientId; }
            set { strClientId = value; }
        }

        private string strClientPassword;
        public string ClientPassword
        {
            get { return strClientPassword; }
            set { strClientPassword = value; }
        }

        #region イベント

#region btnRegist_Click
        /// <summary>
        /// The ID is checked before the password, and the first empty field gets focus. Text made
        /// only of spaces counts as filled.
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            // 必須項目のチェック
            if (txtClientId.Text.Equals(string.Empty))
            {
                CustomMessageBox.Show(this, "クライアントIDが未入力です。",
                                        "必須項目チェック",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                txtClientId.Focus();
                return;
            }
            if (txtClientPassword.Text.Equals(string.Empty))
            {
                CustomMessageBox.Show(this, "クライアントパスワードが未入力です。",
                                        "必須項目チェック",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                txtClientPassword.Focus();
                return;
            }
            strClientId = txtClientId.Text;
            strClientPassword = txtClientPassword.Text;

            DialogResult = DialogResult.OK;
            Close();
        }
#endregion

#region btnCancel_Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
#endregion

#region frmLoginConfig_Load
        /// <summary>
        /// Setting both size limits to the current size stops resizing. The properties are read
        /// here, so they must be set before the form is shown.
        /// </summary>
        private void frmLoginConfig_Load(object sender, EventArgs e)
        {
            Icon = Resources.App;

            MaximumSize = Size;
            MinimumSize = Size;

            txtClientId.Text = strClientId;
            txtClientPassword.Text = strClientPassword;
        }
#endregion

#region txtClientPassword_KeyPress
        private void txtClientPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtClientPassword.UseSystemPasswordChar)
            {
                // Char 22 is Ctrl+V. Clipboard text replaces the entire password and unmasks it,
                // and pasted text is not filtered through checkChar.
                if (e.KeyChar == 22)
                {
                    // ペーストを捌く
                    IDataObject iObj = Clipboard.GetDataObject();
                    if (iObj.GetDataPresent(DataFormats.Text))
                    {
                        txtClientPassword.Clear();
                        txtClientPassword.UseSystemPasswordChar = false;
                        txtClientPassword.Text = (string)iObj.GetData(DataFormats.Text);
                        txtClientPassword.SelectionStart = txtClientPassword.Text.Length;
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // An allowed character replaces the masked value instead of being appended.
                    // For example, typing "a" over a masked "secret" leaves a visible "a".
                    if (this.checkChar(e.KeyChar))
                    {
                        txtClientPassword.Clear();
                        txtClientPassword.UseSystemPasswordChar = false;
                        txtClientPassword.Text = e.KeyChar.ToString();
                        txtClientPassword.SelectionStart = txtClientPassword.Text.Length;
                        e.Handled = true;
                        return;
                    }
                    else if (this.checkBS(e.KeyChar))
                    {
                        // Handled stays false, so the backspace still reaches the box, which is
                        // now empty.
                        txtClientPassword.Clear();
                        txtClientPassword.UseSystemPasswordChar = false;
                        return;
                    }
                    else
                    {
                        // Any other character is dropped while the box is masked.
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                // Once unmasked, allowed characters, backspace, Ctrl+C (3) and Ctrl+V (22) pass;
                // everything else is dropped.
                if (!this.checkChar(e.KeyChar) &&
                    !this.checkBS(e.KeyChar) &&
                    e.KeyChar != 3 && e.KeyChar != 22)
                {
                    e.Handled = true;
                }
            }
        }
#endregion

#region checkChar
        private bool checkChar(char value)
        {
            // Matches one character: an ASCII digit or letter, or one of # $ - = ? @ [ ] _.
            return Regex.IsMatch(value.ToString(), "[0-9]|[a-z]|[A-Z]|[#\\$\\-=\\?@\\[\\]_]");
        }
#endregion

#region checkBS
        private bool checkBS(char value)
        {
            // Inside a character class, \b means the backspace character.
            return Regex.IsMatch(value.ToString(), "[\\b]");
        }
#endregion

#region txtClientPassword_KeyDown
        private void txtClientPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete raises no KeyPress, so it is handled here and clears and unmasks the box the
            // same way backspace does.
            if (txtClientPassword.UseSystemPasswordChar && e.KeyCode == Keys.Delete)
            {
                txtClientPassword.Clear();
                txtClientPassword.UseSystemPasswordChar = false;
            }
        }
#endregion

#region frmLoginConfig_KeyDown
        private void frmLoginConfig_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!e.Alt && !e.Control)
                {
                    // KeyPreview lets the form see Enter first, so Enter moves focus forward and
                    // Shift+Enter moves it back. SuppressKeyPress keeps the key from reaching the
                    // focused control.
                    this.ProcessTabKey(!e.Shift);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }
#endregion

        #endregion

    }
}
