using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// アップロードタスク設定画面
    /// </summary>
    public partial class frmUpTaskSetting : Form
    {
        #region "Enum"
        /// <summary>
        /// 送信伝票複数ROの場合の処理の対応方法 (clsUpTaskSetting.MultipleSlipAactionNew の値)
        /// </summary>
        public enum eMultipleSlipAction
        {
            /// <summary>連携を中止する</summary>
            Stop = 0,
            /// <summary>エラーのファイルを飛ばす</summary>
            SkipErrorFile = 1,
            /// <summary>エラーの行(伝票)を飛ばす</summary>
            SkipErrorRow = 2
        }
        #endregion
    }
}
