using System.Collections.Generic;

namespace LinkClientAgent
{
    /// <summary>
    /// 共通の宣言
    /// </summary>
    public static class Decralation
    {
        /// <summary>
        /// 添付ファイルの内容(キー:ファイル名)
        /// </summary>
        public static Dictionary<string, byte[]> dicFileEntity = new Dictionary<string, byte[]>();
    }
}
