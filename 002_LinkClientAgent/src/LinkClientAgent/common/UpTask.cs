/*
 * Holds the settings of one upload task and keeps one process-wide current copy in the static
 * Instance. LoadFromXmlFile first resets Instance to defaults, then replaces it with the object
 * read from the XML config file built from the given name, and converts the old boolean
 * multiple-slip option into its integer replacement. Callers read and change values through
 * Instance, and SaveToXmlFile writes Instance back to the same file name. A load discards any
 * changes made to Instance that were not saved first.
 */
namespace LinkClientAgent
{
	using System;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.IO;
	using System.Text;
	using System.Collections.Generic;

	/// <summary>
	/// 転送タスク設定を含むプロパティを定義しています。
	/// </summary>
	[Serializable]
	public class clsUpTaskSetting
	{

		#region "Enum"
		/// <summary>
		/// 定期実行の時間単位(定数)
		/// </summary>
		public enum timeunittype
		{
			/// <summary>
			/// 分
			/// </summary>
			[XmlEnum("Minute")]
			Minute,
			/// <summary>
			/// 時間
			/// </summary>
			[XmlEnum("Hour")]
			Hour
		}
		/// <summary>
		/// 処理の実行方法(定数)
		/// </summary>
		public enum jobtype
		{
			/// <summary>
			/// 定時実行
			/// </summary>
			[XmlEnum("DateTime")]
			DateTime,
			/// <summary>
			/// 定期実行
			/// </summary>
			[XmlEnum("Interval")]
			Interval
		}
		/// <summary>
		/// 転送ファイルの文字コード(定数)
		/// </summary>
		public enum encodetype
		{
			/// <summary>
			/// Unicode(Little Endien UTF-16)
			/// </summary>
			[XmlEnum("Unicode")]
			Unicode,
			/// <summary>
			/// Shift0JISコード
			/// </summary>
			[XmlEnum("ShiftJIS")]
			ShiftJIS,
			/// <summary>
			/// UTF8コード
			/// </summary>
			[XmlEnum("UTF8")]
			UTF8,
			/// <summary>
			/// Unicode、UTF-8、シフトJISに対応し、Shift_JISとして自動解析
			/// </summary>
			[XmlEnum("Auto")]
			Auto
		}

		#endregion

		#region "UpTaskParam"

		#region "注文データアップ"
		/// <summary>
		/// Constants are never written by XmlSerializer, so these names do not appear in the config
		/// file.
		/// </summary>
		public const String UP_ORDER = "Order";
		#endregion

		#region "注文ステータス状態返照データアップ"
		public const String UP_ORDER_STATUS = "OrderStatus";
		#endregion

		#region "納品データアップ"
		public const String UP_RECEIVE = "Receive";
		#endregion

		#region "回収データアップ"
		public const String UP_ACCEPT = "Accept";
		#endregion

		#endregion

		#region "私有フィールド"

		/// <summary>
		/// Backing field for Instance, shared by the whole process. XmlSerializer writes no static
		/// members, so it never reaches the file.
		/// </summary>
		[NonSerialized()]
		private static clsUpTaskSetting _instance = null;

		// 伝票番号をキーに統合するか
		private bool blnAutoLink;
		// 統合台帳の保存場所
		private string strLinkFolder;

		// アップロードするファイルの名称
		private string strUploadFile;

		// ファイルの文字コード
		private encodetype m_EncodeType;

		// 取込済みフォルダの保存場所
		private string strProcessedFolder;
		// 取込済みファイルの保存日数
		private int intProcessedFileDays;
		// 取込済みログの保存日数
		private int intProcessedDays;
		// 取込済みファイル情報をログに出力するか
		private bool blnProcessedLog;

		// エラーファイルの保存場所
		private string strErrorFolder;
		// エラーファイルの保存日数
		private int intErrorDays;
		// エラーファイルをログに出力するか
		private bool blnErrorLog;

		// 処理の実行方法
		private jobtype m_JobType;
		// 定期実行の時間単位
		private timeunittype m_TimeUnitType;
		// 定期実行の間隔
		private int intTimeInterval;
		// 定時実行の時間
		private List<string> lsTime;

		/// <summary>
		/// 複数ピース対応（1:ここで対応、2:ここでは対応しない）
		/// </summary>
		private int? intMultipleSlipAaction = null; // 送信伝票複数RO対応
		
		/// <summary>
		/// 複数ピース対応（true:ここで対応、false:ここでは対応しない）
		/// </summary>
		private bool? blnMultipleSlipAaction = null; // 送信伝票複数RO対応

		/// <summary>
		/// Stays null until a value is set or read from the file.
		/// </summary>
		private bool? blnUploadReceiveImmediate = null; // 納品データアップ_すぐ送信

		
		/// <summary>
		/// 納品データアップにてRO枝番0を除外するかどうか
		/// nullは未設定時
		/// </summary>
		private bool? blnUploadReceiveExNoShip = null;

		#endregion

		#region "公開プロパティ"

		/// <summary>
		/// 伝票番号をキーに統合するか
		/// </summary>
		public bool AutoLink
		{
			get
			{
				return blnAutoLink;
			}
			set
			{
				blnAutoLink = value;
			}
		}
		/// <summary>
		/// 統合台帳の保存場所
		/// </summary>
		public string LinkFolder
		{
			get
			{
				return strLinkFolder;
			}
			set
			{
				strLinkFolder = value;
			}
		}
		/// <summary>
		/// アップロードするファイルの名称
		/// </summary>
		public string UploadFile
		{
			get
			{
				return strUploadFile;
			}
			set
			{
				strUploadFile = value;
			}
		}

		/// <summary>
		/// ファイルの文字コード
		/// </summary>
		[XmlElement("EncodeType")]
		public encodetype EncodeType
		{
			get
			{
				return m_EncodeType;
			}
			set
			{
				m_EncodeType = value;
			}
		}
		/// <summary>
		/// 取込済みフォルダの保存場所
		/// </summary>
		public string ProcessedFolder
		{
			get
			{
				return strProcessedFolder;
			}
			set
			{
				strProcessedFolder = value;
			}
		}
		/// <summary>
		/// 取込済みファイルの保存日数
		/// </summary>
		public int ProcessedFileDays
		{
			get
			{
				return intProcessedFileDays;
			}
			set
			{
				intProcessedFileDays = value;
			}
		}
		/// <summary>
		/// 取込済みログの保存日数
		/// </summary>
		public int ProcessedDays
		{
			get
			{
				return intProcessedDays;
			}
			set
			{
				intProcessedDays = value;
			}
		}
		/// <summary>
		/// 取込済みファイル情報をログに出力するか
		/// </summary>
		public bool OutputProcessedLog
		{
			get
			{
				return blnProcessedLog;
			}
			set
			{
				blnProcessedLog = value;
			}
		}
		/// <summary>
		/// エラーファイルの保存場所
		/// </summary>
		public string ErrorFolder
		{
			get
			{
				return strErrorFolder;
			}
			set
			{
				strErrorFolder = value;
			}
		}
		/// <summary>
		/// エラーファイルの保存日数
		/// </summary>
		public int ErrorDays
		{
			get
			{
				return intErrorDays;
			}
			set
			{
				intErrorDays = value;
			}
		}
		/// <summary>
		/// エラーファイルをログに出力するか
		/// </summary>
		public bool OutputErrorLog
		{
			get
			{
				return blnErrorLog;
			}
			set
			{
				blnErrorLog = value;
			}
		}
		/// <summary>
		/// 処理の実行方法
		/// </summary>
		[XmlElement("JobType")]
		public jobtype JobType
		{
			get
			{
				return m_JobType;
			}
			set
			{
				m_JobType = value;
			}
		}
		/// <summary>
		/// 定期実行の時間単位
		/// </summary>
		[XmlElement("TimeUnitType")]
		public timeunittype TimeUnitType
		{
			get
			{
				return m_TimeUnitType;
			}
			set
			{
				m_TimeUnitType = value;
			}
		}
		/// <summary>
		/// 定期実行の間隔
		/// </summary>
		public int TimeInterval
		{
			get
			{
				return intTimeInterval;
			}
			set
			{
				intTimeInterval = value;
			}
		}
		/// <summary>
		/// 定時実行の時間
		/// </summary>
		public List<string> lsTimes
		{
			// Returns the stored list itself, not a copy, so a caller's Add or Remove changes the
			// settings directly.
			get
			{
				return lsTime;
			}
			set
			{
				lsTime = value;
			}
		}
		
		/// <summary>
		/// 送信伝票複数ROの場合の処理の対応方法
		/// </summary>
		[XmlElement("MultipleSlipAactionNew")]
		public int? MultipleSlipAactionNew
		{
			get
			{
				return this.intMultipleSlipAaction;
			}
			set
			{
				this.intMultipleSlipAaction = value;
			}
		}
		
		/// <summary>
		/// 送信伝票複数ROの場合の処理の対応方法
		/// </summary>
		[XmlElement("MultipleSlipAaction")]
		public bool? MultipleSlipAaction
		{
			get
			{
				return this.blnMultipleSlipAaction;
			}
			set
			{
				this.blnMultipleSlipAaction = value;
			}
		}

		/// <summary>
		/// Has no XmlElement attribute, so it is serialized under its property name,
		/// UploadImmediate.
		/// </summary>
		public bool? UploadImmediate
		{
			get
			{
				return this.blnUploadReceiveImmediate;
			}
			set
			{
				this.blnUploadReceiveImmediate = value;
			}
		}

		/// <summary>
		/// Also serialized under its property name, and null when the file has no such element.
		/// </summary>
		public bool? UploadExNoShip
		{
			get
			{
				return blnUploadReceiveExNoShip;
			}
			set
			{
				blnUploadReceiveExNoShip = value;
			}
		}

		#endregion

		#region "New"

		/// <summary>
		/// XmlSerializer calls this constructor before filling in elements, so any element missing
		/// from the file keeps the default set here. Example: a file without ErrorDays loads with
		/// 10, and a file without OutputErrorLog loads with true.
		/// </summary>
		public clsUpTaskSetting()
		{
			this.AutoLink = false;
			this.LinkFolder = string.Empty;
			this.UploadFile = string.Empty;

			this.EncodeType = encodetype.Auto;

			this.ProcessedFolder = string.Empty;
			this.ProcessedFileDays = 0;
			this.ProcessedDays = 10;
			this.OutputProcessedLog = false;

			this.ErrorFolder = string.Empty;
			this.ErrorDays = 10;
			this.OutputErrorLog = true;

			this.JobType = jobtype.DateTime;
			this.TimeUnitType = timeunittype.Minute;
			this.TimeInterval = 10;
			this.lsTime = new List<string>();

			// Both multiple-slip fields start as null so ConvertOldSettingMultipleSlipAaction can
			// tell an element that was never written apart from a real value.
			this.MultipleSlipAactionNew = null;
			this.MultipleSlipAaction = null;
			this.blnUploadReceiveImmediate = null;
			this.blnUploadReceiveExNoShip = null;
		}		

		#endregion

		#region "静的プロパティ"

		/// <summary>
		/// 現在の設定のインスタンス
		/// </summary>
		[XmlIgnore()]
		public static clsUpTaskSetting Instance
		{
			get
			{
				// Created lazily, so reading Instance before any load gives a default object
				// instead of null.
				if (_instance == null)
				{
					_instance = new clsUpTaskSetting();
				}
				return _instance;
			}
			set
			{
				_instance = value;
			}
		}

		#endregion

		#region "静的メソッド"

		/// <summary>
		/// XMLファイルから設定を読み込む
		/// </summary>
		public static int LoadFromXmlFile(string strFileName)
		{
			int intReadStatus;

			// Example: "Order" resolves to UpTask_Order.config in the folder returned by
			// tools.GetSettingPath().
			string strSettingFile = GetSettingFullPath(strFileName);

			// Instance is reset before the file check, so it holds defaults when the method
			// returns 0. It also holds defaults when deserialization throws and the method returns
			// -1.
			Instance = new clsUpTaskSetting();

			if (File.Exists(strSettingFile))
			{
				try
				{
					// UTF8Encoding(false) matches the writer in SaveToXmlFile. StreamReader still
					// detects a byte order mark if the file has one.
					using (StreamReader objSR = new StreamReader(strSettingFile, new UTF8Encoding(false)))
					{
						XmlSerializer objSerializer = new XmlSerializer(typeof(clsUpTaskSetting));
						Instance = (clsUpTaskSetting)objSerializer.Deserialize(objSR);
					}
					// The conversion runs only after a successful read. A missing file (0) or a
					// failed read (-1) leaves MultipleSlipAactionNew null.
					ConvertOldSetting();
					intReadStatus = 1;
				}
				catch
				{
					intReadStatus = -1;//構成ファイルの読み込みでエラーが発生しました
				}
			}
			else
			{
				return 0;//指定された構成ファイルが見つかりません
			}
			return intReadStatus;
		}
		/// <summary>
		/// Entry point for conversions of old settings after a load. At present it runs only the
		/// multiple-slip conversion.
		/// </summary>
		private static void ConvertOldSetting()
		{
			ConvertOldSettingMultipleSlipAaction();
		}
		private static void ConvertOldSettingMultipleSlipAaction()
		{
			// A value already stored in MultipleSlipAactionNew takes precedence, and the old
			// boolean is then ignored entirely.
			if (!Instance.MultipleSlipAactionNew.HasValue)
			{
				if (Instance.MultipleSlipAaction.HasValue)
				{
					//送信伝票複数RO対応（true:ここで対応、false:ここでは対応しない）
					//False … シフト対応
					//True… 登録時対応

					//送信伝票複数RO対応（1:ここで対応、2:ここでは対応しない）
					//1 … 登録時対応
					//2 … シフト対応

					//旧 False → 新 MultipleSlipAactionNew = 2（シフト対応）
					//旧 True → 新 MultipleSlipAactionNew = 1 （登録時対応）

					if (Instance.MultipleSlipAaction.GetValueOrDefault())
					{
						// Example: a file with MultipleSlipAaction true and no
						// MultipleSlipAactionNew loads as 1.
						Instance.MultipleSlipAactionNew = 1;
					}
					else
					{
						// Reached when the old value is false, which gives 2.
						Instance.MultipleSlipAactionNew = 2;
					}
				}
				else
				{
					//＜設定ファイルに該当の項目が無い場合＞
					//処理方法はシフト（MultipleSlipAactionNew = 2）
					Instance.MultipleSlipAactionNew = 2;
				}
			}
		}

		/// <summary>
		/// 指定されたファイルにXMLで保存
		/// </summary>
		public static void SaveToXmlFile(string strFileName)
		{
			string strSettingFile = GetSettingFullPath(strFileName);

			// Called before the writer is opened. The folder it is given comes from the private
			// GetSettingPath, not from tools.GetSettingPath used in the file path.
			tools.SafeCreateDirectory(GetSettingPath());

			// The append argument is false, so an existing file is overwritten as a whole.
			// UTF8Encoding(false) writes the file without a byte order mark.
			using (StreamWriter objSW = new StreamWriter(strSettingFile, false, new UTF8Encoding(false)))
			{
				XmlSerializer objSerializer = new XmlSerializer(typeof(clsUpTaskSetting));
				// Always serializes the current Instance, not a separate object, so the changes
				// that are saved are the ones made through Instance.
				objSerializer.Serialize(objSW, Instance);
			}
		}
		/// <summary>
		/// 定義ファイルのパスを含めたファイル名
		/// </summary>
		public static string GetSettingFullPath(string strFileName)
		{
			// Prefixes "UpTask_" and appends ".config" to the given name, so each task name maps
			// to its own file. An empty name gives "UpTask_.config".
			return Path.Combine(tools.GetSettingPath(), "UpTask_" + strFileName + ".config");
		}
		/// <summary>
		/// 定義ファイルの保存されているフォルダパスを取得
		/// </summary>
		private static string GetSettingPath()
		{
			// Builds ApplicationData\CompanyName\ProductName from the per-user application data
			// folder and the application's assembly company and product names.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName + "\\" + Application.ProductName);
		}
		#endregion

	}
}
