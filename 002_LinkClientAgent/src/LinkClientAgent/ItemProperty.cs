/*
 * Holds one item's ID, name, column index, zero-pad length and default value, filled either from
 * five explicit arguments or partly from a clsConnect.ItemInfo record.
 */
namespace LinkClientAgent
{
    public class ItemProperty
    {
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public int ColumnIdx { get; set; }
        public int ZeroPadLen { get; set; }
        public string DefVal { get; set; }

        public ItemProperty(string strItemId, string strItemName, int intColumnIdx, int intZeroPadLen, string strDefVal)
        {
            this.ItemId = strItemId;
            this.ItemName = strItemName;
            this.ColumnIdx = intColumnIdx;
            this.ZeroPadLen = intZeroPadLen;
            this.DefVal = strDefVal;
        }

        /// <summary>
        /// Only the ID and column index come from the caller; ItemName, ZeroPadLen and DefVal are
        /// copied from the name, zero_pad_length and def_val fields of ii.
        /// </summary>
        public ItemProperty(string strItemId, int intColumnIdx, clsConnect.ItemInfo ii)
        {
            this.ItemId = strItemId;
            this.ItemName = ii.name;
            this.ColumnIdx = intColumnIdx;
            this.ZeroPadLen = ii.zero_pad_length;
            this.DefVal = ii.def_val;
        }
    }
}
