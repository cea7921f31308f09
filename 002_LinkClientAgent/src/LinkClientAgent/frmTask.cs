using System.Text;
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// 自動連携画面
    /// </summary>
    public partial class frmTask : Form
    {
        private clsConnect cn;

        public frmTask(clsConnect clsCn)
        {
            cn = clsCn;
        }

        #region "タスク情報"
        /// <summary>
        /// 自動連携で実行した処理の結果
        /// </summary>
        public class TaskInfo
        {
            /// <summary>処理名</summary>
            public string job_name;
            /// <summary>実行日時</summary>
            public string run_datetime;
            /// <summary>結果</summary>
            public string result;
            /// <summary>備考</summary>
            public string notes;
            /// <summary>ファイル名</summary>
            public string file_name;
            /// <summary>ログファイル名</summary>
            public string log_file_name;
            /// <summary>移動先のファイルパス</summary>
            public string moved_file_path;
            /// <summary>警告</summary>
            public string warning;
            /// <summary>詳細ログ</summary>
            public StringBuilder allLog;
        }
        #endregion
    }
}
