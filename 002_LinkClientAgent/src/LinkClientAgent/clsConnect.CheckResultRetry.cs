/*
 * Sorts a server response body into OK, retry or NG for a server request. An empty body is logged
 * and gives NG. A body whose result field is 1 is logged along with its error list, and then each
 * error code is checked in turn.
 */
using System;
using System.Windows;
using System.Net.Http;
using Newtonsoft.Json;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        #region 解析処理メソッド

        /// <summary>
        /// 受信結果判定処理(サーバ要求用)
        /// </summary>
        /// <param name="rb">受信データ</param>
        /// <param name="strTitle">ログ出力時に付加する識別名</param>
        /// <returns>判定結果</returns>
        private enumUploadReceiveResult CheckResultRetry(string rb, string strTitle)
        {
            // Stays OK when the response parses and its result is anything other than 1.
            enumUploadReceiveResult ret = enumUploadReceiveResult.Result_OK;

            if (!rb.Equals(string.Empty))
            {
                //解析
                dynamic jsonData = JsonConvert.DeserializeObject(rb);

                //失敗ならエラー内容を確認
                if (jsonData.result == 1)
                {
                    clsErrlog.WriteLog("失敗レスポンス受信", strTitle, false);
                    OutputErrorList(rb, strTitle);

                    //エラー種別チェック
                    foreach (var oErrorData in jsonData.error_list)
                    {
                        string strErrorCode = oErrorData.errorCode.ToString();
                        // Empty codes are skipped, so they neither trigger a retry nor count as
                        // failures.
                        if (string.IsNullOrEmpty(strErrorCode))
                        {
                            continue;
                        }

                        //リトライエラー情報があるか？
                        switch (strErrorCode)
                        {
                            //再送する必要のあるエラーコード
                            case "ODR17_002":    //セッションID無し
                                // The loop keeps going instead of returning here, so a later
                                // unrecognised code can still turn the result into NG. For
                                // example, the codes ODR17_002 and then X give NG.
                                ret = enumUploadReceiveResult.Result_Retry;
                                break;
                            //再送しても解決しないエラー
                            default:
                                // Any code that is not listed stops the check at once. This
                                // happens even if an earlier code has already asked for a retry.
                                return enumUploadReceiveResult.Result_NG;
                        }                       
                    }
                }
            }
            else
            {
                clsErrlog.WriteLog("レスポンスが空", strTitle, false);
                return enumUploadReceiveResult.Result_NG;
            }

            //処理継続
            return ret;
        }
        #endregion
    }
}
