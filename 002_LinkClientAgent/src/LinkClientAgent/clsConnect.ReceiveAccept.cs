/*
 * Exchanges receiving (受入) and acceptance (検収) data with the server. The two download methods turn
 * a filter dictionary into a JSON request and post it. They gunzip the reply, flatten each record
 * into a CSV line by reflection and save the text through a dialog or to a given path. They then
 * post a completion notice listing the keys that were downloaded. The four upload methods post
 * caller-built JSON, gunzip an OK reply and let CheckResult judge it. All six share the instance
 * fields rs, rb, strErrorMsg and m_ResponseDetailInfo; only the downloads set Result and
 * m_ResponseDetailInfo2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LinkClientAgent
{
	/// <summary>
	/// サーバーとの接続
	/// </summary>
	public partial class clsConnect
	{
		/// <summary>
		/// 受入をダウンロードする
		/// （返却値：true OR false）
		/// </summary>
		/// <param name="dic">ヘッダー</param>
		/// <param name="blnOutputItemNm">項目名出力</param>
		/// <param name="owner">オーナー</param>
		/// <param name="blnDataAdd">追加書き込み</param>
		/// <param name="strSaveFileName">保存先</param>
		public async Task<bool> DownloadReceive(Dictionary<string, string> dic, bool blnUseDobleQuo, bool blnOutputItemNm, IWin32Window owner, clsDownTaskSetting.encodetype EncodeType, bool blnDataAdd, string strSaveFileName = "")
		{
			try
			{
				// Returns true when the receive request answers OK and, if a notice is sent, when
				// CheckResult accepts the notice reply. Result ends as 1 (saved), -1 (dialog
				// cancelled) or -2 (no lines to save), and stays 0 when the server does not answer
				// OK.
				bool blnFlg = false;
				strErrorMsg = string.Empty;				// エラーメッセージ
				this.Result = 0;
				m_ResponseDetailInfo = new ResponseDetailInfo("受入情報をダウンロード");
				m_ResponseDetailInfo2 = new ResponseDetailInfo("受入情報をダウンロード(受入データ取込完了通知)");
				// Stays -1 when the reply has no item_count, and that keeps the completion notice
				// from being sent.
				int item_count_num = -1;

				// ●JSON形式で情報を送信
				// ヘッダー作成
				DataTable dt = new DataTable("Order");
				dt.Columns.Add("s_order_slip_no");
				dt.Columns.Add("s_order_d_no");
				// The filter table gets at most one row, and none when neither order key is given,
				// so order_info then serializes as [].
				if (dic.ContainsKey("s_order_slip_no") || dic.ContainsKey("s_order_d_no"))
				{
					DataRow dr = dt.NewRow();
					if (dic.ContainsKey("s_order_slip_no")) dr["s_order_slip_no"] = dic["s_order_slip_no"];
					if (dic.ContainsKey("s_order_d_no")) dr["s_order_d_no"] = dic["s_order_d_no"];
					dt.Rows.Add(dr);
				}
				string json = JsonConvert.SerializeObject(dt);

				Dictionary<string, string> dic2 = new Dictionary<string, string>();
				dic2.Add("response_type", "json");
				// Serializing the dictionary gives "order_info":"@@REP@@", and replacing the
				// quoted token with the table JSON, e.g.
				// [{"s_order_slip_no":"A1","s_order_d_no":"1"}], turns the value from a string
				// into a real array.
				dic2.Add("order_info", "@@REP@@");			// 「"」括弧は置き換えるときに付ける
				foreach (var v in dic.Keys)
				{
					// Only these filter keys are copied into the request and any other keys in dic
					// are dropped; the two order keys travel inside order_info instead.
					if (v == "receive_date_from" || v == "receive_date_to" || v == "shipment_date_from" || v == "shipment_date_to" || v == "target_kbn" || v == "rownum")
					{
						dic2.Add(v, dic[v].ToString());
					}
				}
				string data = JsonConvert.SerializeObject(dic2).Replace("\"@@REP@@\"", json);

				DispDebugRequest("[P18] 受入取得", data);

				// ●サーバーに接続する
				rs = await rq.PostShipments(data, strAccessToken);
				// blnFlg turns true as soon as the server answers OK, so a download with no
				// records still counts as success.
				if (rs.StatusCode == HttpStatusCode.OK)
				{
					blnFlg = true;
					// The body is read as gzip; a reply that is not gzip-compressed throws here
					// and ends in the outer catch.
					using (Stream st = await rs.Content.ReadAsStreamAsync())
					using (Stream gzipped = new GZipStream(st, CompressionMode.Decompress))
					using (StreamReader sr = new StreamReader(gzipped))
					{
						rb = sr.ReadToEnd();
					}
					DispDebugResponse("[P18] 受入取得", rb);
					Dictionary<string, List<string>> dicResult = new Dictionary<string, List<string>>();
					StringBuilder sb = new StringBuilder();		// ファイル出力内容
					int removeDataLength = 0;

					if (!rb.Equals(string.Empty))
					{
						// rb is passed by reference, so the text it holds after this call is what
						// gets deserialized.
						GetPropertyNameForDownloadReceive(ref rb);
						Receive objList1 = JsonConvert.DeserializeObject<Receive>(rb);
						// Records become CSV lines only when request_id is present; otherwise sb
						// stays empty and Result becomes -2.
						if (objList1.request_id != null)
						{
							if (objList1.item_count != null) item_count_num = (int)objList1.item_count;
							foreach (var v in objList1.shipment_info)
							{
								// The header is built from the first record only, and
								// blnOutputItemNm is cleared right after it so later records add
								// none.
								if (blnOutputItemNm)
								{
									StringBuilder sb_item_nm = new StringBuilder();
									bool flg = true;
									// Columns follow the order GetProperties returns and skip
									// names in lsNoOutputItem, the same filter the data lines use,
									// which keeps header and values aligned; a name missing from
									// dicReceiveItemNm gives an empty header cell.
									foreach (PropertyInfo info in v.GetType().GetProperties())
									{
										if (lsNoOutputItem.Contains(info.Name)) continue;
										if (!flg) sb_item_nm.Append(",");
										string item_nm = dicReceiveItemNm.ContainsKey(info.Name) ? dicReceiveItemNm[info.Name] : string.Empty;
										if (blnUseDobleQuo) item_nm = "\"" + item_nm + "\"";
										sb_item_nm.Append(item_nm);
										flg = false;
									}
									sb.AppendLine(sb_item_nm.ToString());
									// Records the header's length including its line break so an
									// append can strip it; it stays 0 when no header was built,
									// and then nothing is removed.
									removeDataLength = sb.Length;
								}
								blnOutputItemNm = false;
								StringBuilder sb_lineData = new StringBuilder();
								bool flg_lineData = true;
								foreach (PropertyInfo info in v.GetType().GetProperties())
								{
									if (lsNoOutputItem.Contains(info.Name)) continue;
									if (!flg_lineData) sb_lineData.Append(",");
									string strReplace = string.Empty;
									// StringBuilderに格納したデータを改行単位でファイルに書き込んでいくが、
									// 受入情報ではフリーテキストなどで改行コードが入っていると正常にファイルが作成できないので改行コードを削除してからファイルに書き込む
									if (info.GetValue(v) != null)
									{
										strReplace = info.GetValue(v).ToString();
										strReplace = strReplace.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
									}
									// Quoting example: a"b becomes "a""b" and x,y becomes "x,y";
									// with blnUseDobleQuo every value is wrapped, an empty one as
									// "".
									if (blnUseDobleQuo || strReplace.Contains(",") || strReplace.Contains("\"")) strReplace = "\"" + strReplace.Replace("\"", "\"\"") + "\"";
									sb_lineData.Append(strReplace);
									flg_lineData = false;

									// 受入データ取込完了通知のパラメータを設定する
									if (info.Name.Equals("s_order_d_no")
										&& info.GetValue(v) != null
										&& v.s_order_slip_no != null)
									{
										string strOrderNo = v.s_order_slip_no.Trim();
										if (!dicResult.ContainsKey(strOrderNo))
										{
											dicResult.Add(strOrderNo, new List<string>());
										}
										dicResult[strOrderNo].Add(info.GetValue(v).ToString().Trim());
									}
								}
								sb.AppendLine(sb_lineData.ToString());
							}
						}
					}
					// 保存ダイアログを開く
					//https://msdn.microsoft.com/ja-jp/library/system.windows.forms.savefiledialog(v=vs.110).aspx
					if (sb.Length > 0)
					{
						if (strSaveFileName.Equals(string.Empty))
						{
							bool blnRetry = false;
							// A failed write shows a message and continue reopens the dialog
							// without setting blnRetry; the loop ends on a successful save (Result
							// 1) or a cancel (Result -1).
							while (!blnRetry)
							{
								SaveFileDialog sfd = new SaveFileDialog();
								sfd.Title = "受入情報保存";
								sfd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
								if (sfd.ShowDialog() == DialogResult.OK)
								{
									try
									{
										using (StreamWriter w = new StreamWriter(sfd.FileName, false, GetEncoding(EncodeType)))
										{
											w.Write(sb.ToString());
										}
									}
									catch (Exception ex)
									{
										CustomMessageBox.Show(owner, "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message, "ファイル保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Hand);
										continue;
									}
									Result = 1;
								}
								else
								{
									Result = -1;
								}
								blnRetry = true;
							}
						}
						else
						{// （通信予約、通常取込、ファイルドロップから呼ばれたとき）ファイルに保存
							// When appending to a file that already exists, the header prefix is
							// cut so the file keeps a single header; a new file keeps it.
							if (blnDataAdd && File.Exists(strSaveFileName))
							{
								sb.Remove(0, removeDataLength);
							}
							try
							{
								using (StreamWriter sw = new StreamWriter(strSaveFileName, blnDataAdd, GetEncoding(EncodeType)))
								{
									sw.Write(sb.ToString());
								}
							}
							catch (Exception ex)
							{
								strErrorMsg = "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message;
								// This early return skips GetErrorMsg and leaves Result at 0.
								return false;
							}
							Result = 1;
						}
					}
					else
					{
						Result = -2;
					}

					// ダウンロードできていれば取込完了通知
					if (Result.Equals(1) && item_count_num > 0)
					{
						dt = new DataTable("Order");
						dt.Columns.Add("s_order_slip_no");
						dt.Columns.Add("s_order_d_no");
						// One row per slip and detail pair, e.g. {A1:[1,2]} gives rows (A1,1) and
						// (A1,2).
						foreach (var keyValue in dicResult)
						{
							foreach (string strOrderD in dicResult[keyValue.Key])
							{
								dt.Rows.Add(new object[] { keyValue.Key, strOrderD });
							}
						}
						json = JsonConvert.SerializeObject(dt);

						dic2 = new Dictionary<string, string>();
						dic2.Add("response_type", "json");
						dic2.Add("order_info", "@@REP@@");			// 「"」括弧は置き換えるときに付ける
						data = JsonConvert.SerializeObject(dic2).Replace("\"@@REP@@\"", json);

						DispDebugRequest("[P18] 受入取得([P19] 受入データ取込完了通知)", data);

						// サーバーに接続する
						rs = await rq.PostShipmentsNotice(data, strAccessToken);
						if (rs.StatusCode == HttpStatusCode.OK)
						{
							using (Stream st = await rs.Content.ReadAsStreamAsync())
							using (Stream gzipped = new GZipStream(st, CompressionMode.Decompress))
							using (StreamReader sr = new StreamReader(gzipped))
							{
								rb = sr.ReadToEnd();
							}
							// The notice verdict replaces the true set on download, so the method
							// returns false if CheckResult rejects the reply, even though the file
							// is already saved.
							blnFlg = CheckResult(rb, "[P18] 受入取得([P19] 受入データ取込完了通知)");
						}
						else
						{
							// The file has already been written when this failure return happens,
							// and GetErrorMsg is skipped.
							OutputErrorList(rb, "[P18] 受入取得([P19] 受入データ取込完了通知)");
							strErrorMsg = "受入取得完了通知失敗";
							return false;
						}
						DispDebugResponse("[P18] 受入取得([P19] 受入データ取込完了通知)", rb);
					}
				}
				else
				{
					// Only a BadRequest body is read into rb; for other statuses the fresh body
					// goes to OutputErrorList as a separate argument and rb is left as it was.
					if (rs.StatusCode == HttpStatusCode.BadRequest)
					{
						rb = rs.Content.ReadAsStringAsync().Result;
						OutputErrorList(rb, "[P18] 受入取得");
						DispDebugResponse("[P18] 受入取得", rb);
					}
					else
					{
						OutputErrorList(rb, "[P18] 受入取得", rs.Content.ReadAsStringAsync().Result);
						DispDebugResponse("[P18] 受入取得", rs.Content.ReadAsStringAsync().Result);
					}
				}

				// Every path that reaches here calls GetErrorMsg with the final success flag.
				GetErrorMsg(blnFlg);
				return blnFlg;
			}
			catch (Exception ex)
			{
				// Network, gzip, JSON or other exceptions raised in the try end here: the message
				// is logged, kept in m_ResponseDetailInfo.other, and false is returned.
				clsErrlog.WriteLog("[P18] 受入取得失敗：" + ex.Message, "DownloadReceive", Debug);
				m_ResponseDetailInfo.other = "[P18] 受入取得失敗：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 検収情報を登録する
		/// （返却値：true OR false）
		/// </summary>
		/// <param name="strJson">登録データ</param>
		public async Task<bool> UploadAccept(string strJson)
		{
			try
			{
				// Sends strJson unchanged; the result is CheckResult's verdict on the gunzipped OK
				// reply, and any other status returns false.
				bool blnFlg = false;
				strErrorMsg = string.Empty;							// エラーメッセージ
				m_ResponseDetailInfo = new ResponseDetailInfo("検収情報を登録する");

				DispDebugRequest("[P20] 検収情報登録", strJson);

				// サーバーに接続する
				rs = await rq.PostAccept(strJson, strAccessToken);
				// The body is first read as text so the error branch has it; on OK the content is
				// read again as a gzip stream and that text replaces rb.
				rb = await rs.Content.ReadAsStringAsync();
				if (rs.StatusCode == HttpStatusCode.OK)
				{
					using (Stream st = await rs.Content.ReadAsStreamAsync())
					using (Stream gzipped = new GZipStream(st, CompressionMode.Decompress))
					using (StreamReader sr = new StreamReader(gzipped))
					{
						rb = sr.ReadToEnd();
					}
					blnFlg = CheckResult(rb, "[P20] 検収情報登録");
					// OutputErrorList is given the OK reply as well, after CheckResult has judged
					// it.
					OutputErrorList(rb, "[P20] 検収情報登録");
				}
				else
				{
					OutputErrorList(rb, "[P20] 検収情報登録");
				}
				DispDebugResponse("[[P20] 検収情報登録", rb);

				GetErrorMsg(blnFlg);
				return blnFlg;
			}
			catch (Exception ex)
			{
				clsErrlog.WriteLog("[P20] 検収情報登録失敗：" + ex.Message, "UploadAccept", Debug);
				m_ResponseDetailInfo.other = "[P20] 検収情報登録失敗：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 検収を紐付けする
		/// （返却値：true OR false）
		/// </summary>
		/// <param name="strJson">登録データ</param>
		public async Task<bool> UploadAcceptConnect(string strJson)
		{
			try
			{
				// Uses the same post, decompress and CheckResult steps as UploadAccept, through
				// PostAcceptConnect.
				bool blnFlg = false;
				strErrorMsg = string.Empty;							// エラーメッセージ
				m_ResponseDetailInfo = new ResponseDetailInfo("検収を紐付けする");

				DispDebugRequest("[P21] 検収紐付け", strJson);

				// サーバーに接続する
				rs = await rq.PostAcceptConnect(strJson, strAccessToken);
				rb = await rs.Content.ReadAsStringAsync();
				if (rs.StatusCode == HttpStatusCode.OK)
				{
					using (Stream st = await rs.Content.ReadAsStreamAsync())
					using (Stream gzipped = new GZipStream(st, CompressionMode.Decompress))
					using (StreamReader sr = new StreamReader(gzipped))
					{
						rb = sr.ReadToEnd();
					}
					blnFlg = CheckResult(rb, "[P21] 検収紐付け");
					OutputErrorList(rb, "[P21] 検収紐付け");
				}
				else
				{
					OutputErrorList(rb, "[P21] 検収紐付け");
				}
				DispDebugResponse("[P21] 検収紐付け", rb);

				GetErrorMsg(blnFlg);
				return blnFlg;
			}
			catch (Exception ex)
			{
				clsErrlog.WriteLog("[P21] 検収紐付け失敗：" + ex.Message, "UploadAcceptConnect", Debug);
				m_ResponseDetailInfo.other = "[P21] 検収紐付け失敗：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 検収をダウンロードする
		/// （返却値：true OR false）
		/// </summary>
		public async Task<bool> DownloadAccept(Dictionary<string, string> dic, bool blnUseDobleQuo, bool blnOutputItemNm,
			IWin32Window owner, clsDownTaskSetting.encodetype EncodeType, bool blnDataAdd, string strSaveFileName = "")
		{
			try
			{
				// Works like DownloadReceive for acceptance data, with the same CSV building,
				// saving and Result codes; here the notice depends on the collected accept_no
				// values, not on item_count.
				bool blnFlg = false;
				strErrorMsg = string.Empty;								// エラーメッセージ
				this.Result = 0;

				m_ResponseDetailInfo = new ResponseDetailInfo("検収情報をダウンロード");
				m_ResponseDetailInfo2 = new ResponseDetailInfo("検収情報をダウンロード(検収データ取込完了通知)");
				

				// ●JSON形式で情報を送信
				// ヘッダー作成
				DataTable dt = new DataTable("Order");
				dt.Columns.Add("s_order_slip_no");
				dt.Columns.Add("s_order_d_no");
				if (dic.ContainsKey("s_order_slip_no") || dic.ContainsKey("s_order_d_no"))
				{
					DataRow dr = dt.NewRow();
					if (dic.ContainsKey("s_order_slip_no")) dr["s_order_slip_no"] = dic["s_order_slip_no"];
					if (dic.ContainsKey("s_order_d_no")) dr["s_order_d_no"] = dic["s_order_d_no"];
					dt.Rows.Add(dr);
				}
				string json = JsonConvert.SerializeObject(dt);

				Dictionary<string, string> dic2 = new Dictionary<string, string>();
				dic2.Add("response_type", "json");
				dic2.Add("order_info", "@@REP01@@");			// 「"」括弧は置き換えるときに付ける
				// These two placeholders are always replaced with empty arrays below, so
				// ext_accept_id_info and ext_accept_no_info go out as [].
				dic2.Add("ext_accept_id_info", "@@REP02@@");			
				dic2.Add("ext_accept_no_info", "@@REP03@@");			
				foreach (var v in dic.Keys)
				{
					// supplier_cd and the accept dates pass through here; the shipment and receive
					// dates of the receive request are not copied.
					if (v == "supplier_cd" 
						|| v == "accept_date_from" || v == "accept_date_to"
						|| v == "target_kbn" || v == "rownum")
					{
						dic2.Add(v, dic[v].ToString());
					}
				}
				string data = JsonConvert.SerializeObject(dic2).Replace("\"@@REP01@@\"", json);
				data = data.Replace("\"@@REP02@@\"", "[]");
				data = data.Replace("\"@@REP03@@\"", "[]");

				DispDebugRequest("[P22] 検収データ取得", data);

				// ●サーバーに接続する
				rs = await rq.PostAccepts(data, strAccessToken);
				if (rs.StatusCode == HttpStatusCode.OK)
				{
					blnFlg = true;
					using (Stream st = await rs.Content.ReadAsStreamAsync())
					using (Stream gzipped = new GZipStream(st, CompressionMode.Decompress))
					using (StreamReader sr = new StreamReader(gzipped))
					{
						rb = sr.ReadToEnd();
					}
					DispDebugResponse("[P22] 検収データ取得", rb);
					// Gathers each non-null trimmed accept_no; its count decides whether the
					// notice is sent.
					List<string> ls = new List<string>();

					StringBuilder sb = new StringBuilder();		// ファイル出力内容
					int removeDataLength = 0;

					if (!rb.Equals(string.Empty))
					{
						GetPropertyNameForDownloadAccept(ref rb);
						Accept objList1 = JsonConvert.DeserializeObject<Accept>(rb);
						// Unlike the receive path, records are built whenever accepts_info is
						// non-null, whatever request_id holds.
						if (objList1.accepts_info != null)
						{
							foreach (var v in objList1.accepts_info)
							{
								if (blnOutputItemNm)
								{
									StringBuilder sb_item_nm = new StringBuilder();
									bool flg = true;
									foreach (PropertyInfo info in v.GetType().GetProperties())
									{
										if (lsNoOutputItem.Contains(info.Name)) continue;
										if (!flg) sb_item_nm.Append(",");

										// A name missing from dicAcceptItemNm gives an empty
										// header cell, and the column is still counted so the data
										// stays aligned.
										string item_nm = dicAcceptItemNm.ContainsKey(info.Name) ? dicAcceptItemNm[info.Name] : string.Empty;
										if (blnUseDobleQuo) item_nm = "\"" + item_nm + "\"";
										sb_item_nm.Append(item_nm);
										flg = false;
									}
									sb.AppendLine(sb_item_nm.ToString());
									removeDataLength = sb.Length;
								}
								blnOutputItemNm = false;
								StringBuilder sb_lineData = new StringBuilder();
								bool flg_lineData = true;
								foreach (PropertyInfo info in v.GetType().GetProperties())
								{
									if (lsNoOutputItem.Contains(info.Name)) continue;
									if (!flg_lineData) sb_lineData.Append(",");

									string strReplace = string.Empty;
									// StringBuilderに格納したデータを改行単位でファイルに書き込んでいくが、
									// 受入情報ではフリーテキストなどで改行コードが入っていると正常にファイルが作成できないので改行コードを削除してからファイルに書き込む
									if (info.GetValue(v) != null)
									{
										strReplace = info.GetValue(v).ToString();
										strReplace = strReplace.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
									}
									if (blnUseDobleQuo || strReplace.Contains(",") || strReplace.Contains("\"")) strReplace = "\"" + strReplace.Replace("\"", "\"\"") + "\"";
									sb_lineData.Append(strReplace);
									flg_lineData = false;

									// 検収データ取込完了通知のパラメータを設定する
									if (info.Name.Equals("accept_no") && info.GetValue(v) != null)
									{
										ls.Add(info.GetValue(v).ToString().Trim());
									}
								}
								sb.AppendLine(sb_lineData.ToString());
							}
						}
					}


					// 保存ダイアログを開く
					//https://msdn.microsoft.com/ja-jp/library/system.windows.forms.savefiledialog(v=vs.110).aspx
					if (sb.Length > 0)
					{
						if (strSaveFileName.Equals(string.Empty))
						{
							bool blnRetry = false;
							while (!blnRetry)
							{
								SaveFileDialog sfd = new SaveFileDialog();
								sfd.Title = "検収データ保存";
								sfd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
								if (sfd.ShowDialog() == DialogResult.OK)
								{
									try
									{
										using (StreamWriter w = new StreamWriter(sfd.FileName, false, GetEncoding(EncodeType))) 
										{
											w.Write(sb.ToString());
										}
									}
									catch (Exception ex)
									{
										CustomMessageBox.Show(owner, "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message, "ファイル保存失敗", MessageBoxButtons.OK, MessageBoxIcon.Hand);
										continue;
									}
									Result = 1;
								}
								else
								{
									Result = -1;
								}
								blnRetry = true;
							}
						}
						else
						{// （通信予約、通常取込、ファイルドロップから呼ばれたとき）ファイルに保存
							if (blnDataAdd && File.Exists(strSaveFileName))
							{
								// Strips the header saved in removeDataLength when appending to an
								// existing file; nothing is cut when no header was built.
								sb.Remove(0, removeDataLength);
							}
							try
							{
								using (StreamWriter sw = new StreamWriter(strSaveFileName, blnDataAdd, GetEncoding(EncodeType)))
								{
									sw.Write(sb.ToString());
								}
							}
							catch (Exception ex)
							{
								strErrorMsg = "ファイル保存出来ませんでした。" + Environment.NewLine + ex.Message;
								return false;
							}
							Result = 1;
						}
					}
					else
					{
						// No data lines were built, so nothing is saved and no notice is sent.
						Result = -2;
					}

					// ダウンロードできていれば取込完了通知
					if (Result.Equals(1) && ls.Count > 0)
					{
						// Each row carries one accept_no; the ext_accept_id column is added but
						// never set.
						dt = new DataTable("Accept");
						dt.Columns.Add("accept_no");
						dt.Columns.Add("ext_accept_id");
						foreach (string s in ls)
						{
							DataRow dr = dt.NewRow();
							dr["accept_no"] = s;
							dt.Rows.Add(dr);
						}
						string accept_info = JsonConvert.SerializeObject(dt);

						//親リクエスト
						dic2 = new Dictionary<string, string>();
						dic2.Add("response_type", "json");
						dic2.Add("accept_info", "@@REP@@");			// 「"」括弧は置き換えるときに付ける
						json = JsonConvert.SerializeObject(dic2);
						// The same placeholder splice as the request: accept_info becomes the
						// table's JSON array rather than a quoted string.
						string data2 = json.Replace("\"@@REP@@\"", accept_info);

						DispDebugRequest("[P22] 検収データ取得([P23] 検収データ取込完了通知)", data2);

						// サーバーに接続する
						rs = await rq.PostAcceptsNotice(data2, strAccessToken);
						if (rs.StatusCode == HttpStatusCode.OK)
						{
							using (Stream st = await rs.Content.ReadAsStreamAsync())
							using (Stream gzipped = new GZipStream(st, CompressionMode.Decompress))
							using (StreamReader sr = new StreamReader(gzipped))
							{
								rb = sr.ReadToEnd();
							}

							// The notice verdict replaces the true set on download, so a rejected
							// notice makes the whole call return false.
							blnFlg = CheckResult(rb, "[P22] 検収データ取得([P23] 検収データ取込完了通知)");
						}
						else
						{
							OutputErrorList(rb, "[P22] 検収データ取得([P23] 検収データ取込完了通知)");
							strErrorMsg = "検収データ取込完了通知失敗";
							// The file has already been written when this return happens, and
							// GetErrorMsg is not called.
							return false;
						}
						DispDebugResponse("[P22] 検収データ取得([P23] 検収データ取込完了通知)", rb);
					}
				}
				else
				{
					if (rs.StatusCode == HttpStatusCode.BadRequest)
					{
						// Blocks on the read with .Result, then hands the BadRequest body to
						// OutputErrorList and the debug output.
						rb = rs.Content.ReadAsStringAsync().Result;
						OutputErrorList(rb, "[P22] 検収データ取得");
						DispDebugResponse("[P22] 検収データ取得", rb);
					}
					else
					{
						OutputErrorList(rb, "[P22] 検収データ取得", rs.Content.ReadAsStringAsync().Result);
						DispDebugResponse("[P22] 検収データ取得", rs.Content.ReadAsStringAsync().Result);
					}
				}

				GetErrorMsg(blnFlg);
				return blnFlg;
			}
			catch (Exception ex)
			{
				clsErrlog.WriteLog("[P22] 検収データ取得失敗：" + ex.Message, "DownloadAccept", Debug);
				m_ResponseDetailInfo.other = "[P22] 検収データ取得失敗：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 検収を確定する
		/// （返却値：true OR false）
		/// </summary>
		/// <param name="strJson">登録データ</param>
		public async Task<bool> UploadAcceptClose(string strJson)
		{
			try
			{
				// Uses the same request and response handling as UploadAccept, posted through
				// PostAcceptClose.
				bool blnFlg = false;
				strErrorMsg = string.Empty;							// エラーメッセージ
				m_ResponseDetailInfo = new ResponseDetailInfo("検収を確定する");

				DispDebugRequest("[P24] 検収確定登録", strJson);

				// サーバーに接続する
				rs = await rq.PostAcceptClose(strJson, strAccessToken);
				rb = await rs.Content.ReadAsStringAsync();
				if (rs.StatusCode == HttpStatusCode.OK)
				{
					using (Stream st = await rs.Content.ReadAsStreamAsync())
					using (Stream gzipped = new GZipStream(st, CompressionMode.Decompress))
					using (StreamReader sr = new StreamReader(gzipped))
					{
						rb = sr.ReadToEnd();
					}
					blnFlg = CheckResult(rb, "[P24] 検収確定登録");
					// OutputErrorList also receives the OK reply, after CheckResult has set the
					// flag.
					OutputErrorList(rb, "[P24] 検収確定登録");
				}
				else
				{
					OutputErrorList(rb, "[P24] 検収確定登録");
				}
				DispDebugResponse("[P24] 検収確定登録", rb);

				GetErrorMsg(blnFlg);
				return blnFlg;
			}
			catch (Exception ex)
			{
				clsErrlog.WriteLog("[P24] 検収確定登録失敗：" + ex.Message, "UploadAcceptClose", Debug);
				m_ResponseDetailInfo.other = "[P24] 検収確定登録失敗：" + ex.Message;
				return false;
			}
		}
	}
}
