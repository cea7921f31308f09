/*
 * Form showing the request text sent to an API and the response text received, in two text boxes;
 * SetRequest and SetResponse each replace a box's whole text.
 */
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// デバッグ画面(APIの送信内容と受信内容を表示する)
    /// </summary>
    public partial class frmDebug : Form
    {
        public frmDebug()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 送信内容を表示
        /// </summary>
        public void SetRequest(string strRequest)
        {
            this.txtRequest.Text = strRequest;
        }

        /// <summary>
        /// 受信内容を表示
        /// </summary>
        public void SetResponse(string strResponse)
        {
            this.txtResponse.Text = strResponse;
        }
    }
}
