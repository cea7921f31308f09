/*
 * Turns a JSON response body into readable log lines, writing each line both to clsErrlog under
 * the given title and to the shared m_sbLog builder. The body is parsed dynamically, and
 * request_id and result are logged first. Then the error_list, warn_list and order_info arrays are
 * walked in that order, each only when present. Every entry is tagged with its list name and a
 * 1-based position.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Web;
using System.Net.Sockets;

namespace LinkClientAgent
{
    public partial class clsConnect
    {
        private void OutputErrorList(string rb, string strTitle)
        {
            // An empty body logs nothing at all, not even request_id.
            if (!rb.Equals(string.Empty))
            {
                // Parsed without a schema, so fields are read by name at run time and missing
                // top-level lists come back as null.
                dynamic objResp = JsonConvert.DeserializeObject(rb);

                // Each value is sent to the log file and to m_sbLog in the same order, so both
                // hold the same text.
                clsErrlog.WriteLog("request_id:" + objResp.request_id, strTitle, false);
                m_sbLog.AppendLine("request_id:" + objResp.request_id);

                clsErrlog.WriteLog("result:" + objResp.result, strTitle, false);
                m_sbLog.AppendLine("result:" + objResp.result);

                if (objResp.error_list != null)
                {
                    int intIndx = 1;

                    foreach (dynamic errorItem in objResp.error_list)
                    {
                        // The position counts from 1, so the third error's code line reads
                        // "error_list[3]:errorCode:…".
                        string strPre = "error_list[" + intIndx.ToString() + "]:";
                        clsErrlog.WriteLog(strPre + "errorItem:" + this.GetStr(errorItem.errorItem.Value), strTitle, false);
                        m_sbLog.AppendLine(strPre + "errorItem:" + this.GetStr(errorItem.errorItem.Value));
                        clsErrlog.WriteLog(strPre + "errorCode:" + this.GetStr(errorItem.errorCode.Value), strTitle, false);
                        m_sbLog.AppendLine(strPre + "errorCode:" + this.GetStr(errorItem.errorCode.Value));

                        if (errorItem.errorDetail != null)
                        {
                            // 對象轉 JSON 字串
                            string jsonString = JsonConvert.SerializeObject(errorItem.errorDetail);

                            clsErrlog.WriteLog(strPre + "errorDetail:" + jsonString, strTitle, false);
                            m_sbLog.AppendLine(strPre + "errorDetail:" + jsonString);
                        }

                        intIndx++;
                    }
                }

                if (objResp.warn_list != null)
                {
                    int intIndx = 1;

                    foreach (dynamic warnItem in objResp.warn_list)
                    {
                        // Same layout as error_list, with warnItem, warnCode and warnDetail in
                        // place of the error fields.
                        string strPre = "warn_list[" + intIndx.ToString() + "]:";
                        clsErrlog.WriteLog(strPre + "warnItem:" + this.GetStr(warnItem.warnItem.Value), strTitle, false);
                        m_sbLog.AppendLine(strPre + "warnItem:" + this.GetStr(warnItem.warnItem.Value));
                        clsErrlog.WriteLog(strPre + "warnCode:" + this.GetStr(warnItem.warnCode.Value), strTitle, false);
                        m_sbLog.AppendLine(strPre + "warnCode:" + this.GetStr(warnItem.warnCode.Value));

                        if (warnItem.warnDetail != null)
                        {
                            // 對象轉 JSON 字串
                            string jsonString = JsonConvert.SerializeObject(warnItem.warnDetail);

                            clsErrlog.WriteLog(strPre + "warnDetail:" + jsonString, strTitle, false);
                            m_sbLog.AppendLine(strPre + "warnDetail:" + jsonString);
                        }

                        intIndx++;
                    }
                }

                if (objResp.order_info != null)
                {
                    int intIndx = 1;

                    foreach (dynamic objInfo in objResp.order_info)
                    {
                        string strPre = "order_info[" + intIndx.ToString() + "]:";
                        // Order entries have no fixed fields here, so each one is logged whole as
                        // JSON after its position prefix.
                        string jsonString = JsonConvert.SerializeObject(objInfo);
                        clsErrlog.WriteLog(strPre + jsonString, strTitle, false);
                        m_sbLog.AppendLine(strPre + jsonString);

                        intIndx++;
                    }
                }
            }
        }
    }
}
