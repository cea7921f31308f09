using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// Shiftキーの押下状態を持つDataGridView
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// Shiftキーが押されているか
        /// </summary>
        public bool IsShift { get; set; }
    }
}
