/*
 * Holds the download task settings in one shared object and stores it as an XML file through
 * XmlSerializer. Callers read and change the settings through Instance. LoadFromXmlFile replaces
 * that object with one read from disk, and SaveToXmlFile writes the current one back to the same
 * path, which GetSettingFullPath builds. XmlSerializer builds each object through the public
 * parameterless constructor and then sets only the elements present in the file, so the
 * constructor's values act as defaults for any setting an older file lacks.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LinkClientAgent
{
    /// <summary>
    /// ダウンロードタスクの設定情報保存用クラス
    /// </summary>
    [Serializable]
    public class clsDownTaskSetting
    {

        #region クラス定数定義

        /// <summary>発注情報</summary>
        public const string DOWN_ORDER = "Order";
        /// <summary>入荷情報</summary>
        public const string DOWN_RECEIVE = "Receive";
        /// <summary>出荷情報</summary>
        public const string DOWN_SHIP = "Ship";
        /// <summary>受注確定情報</summary>
        public const string DOWN_ACCEPT = "Accept";

        #endregion

        #region メンバ変数

        /// <summary>
        /// These fields back the public properties below. XmlSerializer writes the properties, not
        /// the fields, so XML element names follow the property names (for example lsTimes).
        /// Renaming a property changes the file format, and that setting is then lost from files
        /// saved earlier.
        /// </summary>
        private bool blnAutoLink;
        private string strDownloadFolder;
        private filenametype m_FileNameType;
        private string strDownloadFile;
        private encodetype m_EncodeType;
        private bool blnUseDobleQuo;
        private bool blnOutputItemNm;
        private string strErrorFolder;
        private int intErrorDays;
        private bool blnErrorLog;
        private jobtype m_JobType;
        private timeunittype m_TimeUnitType;
        private int intTimeInterval;
        private List<string> lsTime;
        /// <summary>
        /// Static, so it is never written as part of a settings object; the Instance property below
        /// is the only way to reach it.
        /// </summary>
        [NonSerialized()]
        private static clsDownTaskSetting _instance;
        #endregion

        #region プロパティ

        /// <summary>
        /// 自動連携を実行するかどうかのプロパティ
        /// </summary>
        public bool AutoLink
        {
            get { return blnAutoLink; }
            set { blnAutoLink = value; }
        }

        /// <summary>
        /// ダウンロードフォルダのプロパティ
        /// </summary>
        public string DownloadFolder
        {
            get { return strDownloadFolder; }
            set { strDownloadFolder = value; }
        }

        /// <summary>
        /// ダウンロードファイル名に日時を付与するかのプロパティ
        /// </summary>
        public filenametype DownloadFileNameType
        {
            get { return m_FileNameType; }
            set { m_FileNameType = value; }
        }

        /// <summary>
        /// ダウンロードファイル名のプロパティ
        /// </summary>
        public string DownloadFile
        {
            get { return strDownloadFile; }
            set { strDownloadFile = value; }
        }

        /// <summary>
        /// 保存する文字コードのプロパティ
        /// </summary>
        [XmlElement("EncodeType")]
        public encodetype EncodeType
        {
            get { return m_EncodeType; }
            set { m_EncodeType = value; }
        }

        /// <summary>
        /// 文字列部のダブルコーテーション囲みを行うかのプロパティ
        /// </summary>
        public bool UseDobleQuo
        {
            get { return blnUseDobleQuo; }
            set { blnUseDobleQuo = value; }
        }

        /// <summary>
        /// 品名を出力するか
        /// </summary>
        public bool OutputItemNm
        {
            get { return blnOutputItemNm; }
            set { blnOutputItemNm = value; }
        }

        /// <summary>
        /// 連携エラーファイル出力先フォルダのプロパティ
        /// </summary>
        public string ErrorFolder
        {
            get { return strErrorFolder; }
            set { strErrorFolder = value; }
        }

        /// <summary>
        /// エラーログファイル保存日数のプロパティ
        /// </summary>
        public int ErrorDays
        {
            get { return intErrorDays; }
            set { intErrorDays = value; }
        }

        /// <summary>
        /// エラーログのファイル出力設定のプロパティ
        /// </summary>
        public bool OutputErrorLog
        {
            get { return blnErrorLog; }
            set { blnErrorLog = value; }
        }

        /// <summary>
        /// ジョブ起動時間及びインターバル起動
        /// </summary>
        [XmlElement("JobType")]
        public jobtype JobType
        {
            get { return m_JobType; }
            set { m_JobType = value; }
        }

        /// <summary>
        /// インターバル起動時の時間単位
        /// </summary>
        [XmlElement("TimeUnitType")]
        public timeunittype TimeUnitType
        {
            get { return m_TimeUnitType; }
            set { m_TimeUnitType = value; }
        }

        /// <summary>
        /// インターバル起動時の時間アイテム数変数
        /// </summary>
        public int TimeInterval
        {
            get { return intTimeInterval; }
            set { intTimeInterval = value; }
        }

        /// <summary>
        /// 時間指定起動時の時間
        /// </summary>
        public List<string> lsTimes
        {
            get { return lsTime; }
            set { lsTime = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// New
        /// </summary>
        public clsDownTaskSetting()
        {
            // Defaults for a new object and for any element missing from a loaded file: empty
            // folder and file names, date and time added to the file name, Shift_JIS encoding,
            // quoting and item names on, error logs kept 10 days, start at set times, and an
            // interval of 10 in Minute units.
            strDownloadFolder = string.Empty;
            strDownloadFile = string.Empty;
            m_FileNameType = filenametype.AddDateTime;
            EncodeType = encodetype.ShiftJIS;
            blnUseDobleQuo = true;
            blnOutputItemNm = true;
            strErrorFolder = string.Empty;
            intErrorDays = 10;
            blnErrorLog = true;
            JobType = jobtype.DateTime;
            TimeUnitType = timeunittype.Minute;
            intTimeInterval = 10;
            // Starting with an empty list keeps lsTimes non-null even when no start time has been
            // set or loaded.
            lsTimes = new List<string>();
        }

        #endregion

        #region 設定インスタンス

        /// <summary>
        /// 設定クラスのインスタンスへのアクセサ
        /// </summary>
        [XmlIgnore()]
        public static clsDownTaskSetting Instance
        {
            get
            {
                // Created on first read, so the getter never returns null, even before any load or
                // after null was assigned.
                if (_instance == null)
                {
                    _instance = new clsDownTaskSetting();
                }
                return _instance;
            }
            // The setter lets LoadFromXmlFile swap in a whole new object; code that kept a
            // reference from an earlier read still points at the old object afterwards.
            set { _instance = value; }
        }

        #endregion

        #region XML設定ファイル操作関数

        /// <summary>
        /// Returns 1 when the file was read, 0 when it does not exist and -1 when opening or
        /// parsing it threw; in the last two cases Instance is a fresh object holding constructor
        /// defaults.
        /// </summary>
        public static int LoadFromXmlFile(string strFileName)
        {
            string strSetting = GetSettingFullPath(strFileName);
            // Resetting first means a missing or unreadable file never leaves the previous
            // settings in place.
            Instance = new clsDownTaskSetting();
            int intRtn;
            if (File.Exists(strSetting))
            {
                try
                {
                    // Read as UTF-8 without a byte order mark, matching what SaveToXmlFile writes.
                    using (StreamReader sr = new StreamReader(
                        strSetting, new UTF8Encoding(false)))
                    {
                        XmlSerializer serializer =
                            new XmlSerializer(typeof(clsDownTaskSetting));
                        // Instance is only replaced after Deserialize returns, so a parse failure
                        // reaches the catch with the defaults from the earlier reset still
                        // installed.
                        Instance =
                            (clsDownTaskSetting)serializer.Deserialize(sr);
                    }
                    intRtn = 1;
                }
                catch
                {
                    // Any exception ends here, including an enum string that matches no XmlEnum
                    // name, and it is reported only through the -1 return.
                    intRtn = -1;
                }
            }
            else
            {
                // 設定ファイル無し
                return 0;
            }
            return intRtn;
        }

        /// <summary>
        /// Writes Instance to the path from GetSettingFullPath, replacing any existing file rather
        /// than appending; exceptions from writing are not caught here and reach the caller.
        /// </summary>
        public static void SaveToXmlFile(string strFileName)
        {
            string strSetting = GetSettingFullPath(strFileName);
            // StreamWriter does not create missing folders, so the settings folder is created
            // before the file is opened.
            tools.SafeCreateDirectory(tools.GetSettingPath());
            using (StreamWriter sw = new StreamWriter(
                strSetting, false, new UTF8Encoding(false)))
            {
                XmlSerializer serializer =
                new XmlSerializer(typeof(clsDownTaskSetting));
                serializer.Serialize(sw, Instance);
            }
        }

        /// <summary>
        /// Builds the file name from the given key inside the folder from tools.GetSettingPath; a
        /// key of "A" gives that folder combined with "DownTask_A.config".
        /// </summary>
        public static string GetSettingFullPath(string strFileName)
        {
            return Path.Combine(tools.GetSettingPath(), "DownTask_" + strFileName + ".config");
        }

        /// <summary>
        /// Combines the per-user roaming application data folder with the assembly's company and
        /// product names, giving a path of the form ApplicationData\Company\Product.
        /// </summary>
        public static string GetSettingPath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName, Application.ProductName);
        }

        #endregion

        #region 列挙体

        /// <summary>文字コード</summary>
        public enum encodetype
        {
            /// <summary>Unicode</summary>
            [System.Xml.Serialization.XmlEnum("Unicode")]
            Unicode = 0,
            /// <summary>ShiftJIS</summary>
            [System.Xml.Serialization.XmlEnum("ShiftJIS")]
            ShiftJIS = 1,
            /// <summary>UTF8(BOM無し)</summary>
            [System.Xml.Serialization.XmlEnum("UTF8")]
            UTF8 = 2

        }

        /// <summary>ファイル名</summary>
        public enum filenametype
        {
            /// <summary>ファイル名固定</summary>
            [System.Xml.Serialization.XmlEnum("NoAdd")]
            NoAdd = 0,
            /// <summary>ファイル名+日付時</summary>
            [System.Xml.Serialization.XmlEnum("AddDateTime")]
            AddDateTime = 1
        }

        /// <summary>ジョブ起動</summary>
        public enum jobtype
        {
            /// <summary>時間指定</summary>
            [System.Xml.Serialization.XmlEnum("DateTime")]
            DateTime = 0,
            /// <summary>インターバル</summary>
            [System.Xml.Serialization.XmlEnum("Interval")]
            Interval = 1 
        }

        /// <summary>時間単位</summary>
        public enum timeunittype
        {
            /// <summary>分単位</summary>
            [System.Xml.Serialization.XmlEnum("Minute")]
            Minute = 0,
            /// <summary>時間単位</summary>
            [System.Xml.Serialization.XmlEnum("Hour")]
            Hour = 1
        }

        #endregion
    }
}
