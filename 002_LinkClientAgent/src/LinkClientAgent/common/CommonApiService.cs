/*
 * Decides whether a string holds a JSON object. A cheap check that the trimmed text starts with a
 * brace rejects other input before JObject.Parse is tried.
 */
using Newtonsoft.Json.Linq;

namespace LinkClientAgent
{
    /// <summary>
    /// API共通処理
    /// </summary>
    public static class CommonApiService
    {
        /// <summary>
        /// 文字列がJSONオブジェクトかどうか
        /// </summary>
        public static bool ValidateJObject(string strJson)
        {
            if (string.IsNullOrWhiteSpace(strJson) || !strJson.Trim().StartsWith("{"))
            {
                return false;
            }
            try
            {
                JObject.Parse(strJson);
                return true;
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                // Only JsonReaderException is caught, so any other exception type from Parse
                // reaches the caller.
                return false;
            }
        }
    }
}
