/*
 * Keeps the upload order screen settings (pattern name, upload file, form size) in one shared
 * instance that is saved to and restored from an XML file in the settings folder. Instance creates
 * a default object on first access. LoadFromXmlFile replaces that object with the file's contents
 * when the file exists, and SaveToXmlFile writes the current instance back. Callers should load
 * before reading Instance if they want saved values; otherwise the constructor defaults apply.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;


namespace LinkClientAgent
{
    [Serializable]
    public class clsUploadOrderSetting
    {
        /// <summary>
        /// 共有するインスタンス
        /// </summary>
        [NonSerialized]
        private static clsUploadOrderSetting _instance;

        /// <summary>
        /// パターン名
        /// </summary>
        private string m_strPatternName;
        /// <summary>
        /// 発注画面パターン名
        /// </summary>
        public string PatternName
        {
            get { return m_strPatternName; }
            set { m_strPatternName = value; }
        }
        /// <summary>
        /// アップロードファイル
        /// </summary>
        private string m_strUploadFile;
        /// <summary>
        /// アップロードファイルを取得・設定
        /// </summary>
        public string UploadFile
        {
            get { return m_strUploadFile; }
            set { m_strUploadFile = value; }
        }
        /// <summary>
        /// 設定中 フォームサイズを格納
        /// </summary>
        private Size m_siForm;
        /// <summary>
        /// フォームサイズを取得・設定
        /// </summary>
        public Size FormSize
        {
            get { return m_siForm; }
            set { m_siForm = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsUploadOrderSetting()
        {
            // XmlSerializer runs this parameterless constructor before it sets values from the
            // file, so any element missing from the file keeps these defaults.
            m_strPatternName = "標準発注パターン";

            // The form size stays 590 by 470 until a saved size is loaded or set.
            this.FormSize = new Size(590, 470);
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        [XmlIgnore]
        public static clsUploadOrderSetting Instance
        {
            get
            {
                // The first read creates a default instance, and the setter can replace it later.
                if (_instance == null)
                {
                    _instance = new clsUploadOrderSetting();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// Xmlファイルから読み込む
        /// </summary>
        public static void LoadFromXmlFile()
        {
            // Xmlファイルから読み込む
            string file = clsUploadOrderSetting.GetSettingFullPath();
            // If the file is missing, Instance is left as it was, either the defaults or earlier
            // loaded values.
            if (System.IO.File.Exists(file) == true)
            {
                //Xmlファイルを読み込む
                StreamReader sr = new StreamReader(file, new System.Text.UTF8Encoding(false));
                // クラスを上書きしないようXmlSerializerを生成して設定をデシリアライズ。
                XmlSerializer xs = new XmlSerializer(typeof(clsUploadOrderSetting));
                // XMLファイルから読み込んで、逆シリアル化する
                object obj = xs.Deserialize(sr);

                sr.Close();
                // 読み込んだ値を格納
                Instance = (clsUploadOrderSetting)obj;
            }
        }
        /// <summary>
        /// Xmlファイルに書き込む
        /// </summary>
        public static void SaveToXmlFile()
        {
            // Xmlファイルに書き込む
            string file = clsUploadOrderSetting.GetSettingFullPath();
            // The folder is created first because StreamWriter throws when the target directory
            // does not exist.
            string strCommonPath = tools.GetSettingPath();
            // フォルダがない場合に作成する
            tools.SafeCreateDirectory(strCommonPath);

            // Passing false overwrites any existing file, and the encoding is UTF-8 without a BOM,
            // the same one the loader reads with.
            StreamWriter sr = new StreamWriter(file, false, new System.Text.UTF8Encoding(false));
            // XmlSerializerオブジェクトを作成
            // オブジェクトの型を指定する
            XmlSerializer xs = new XmlSerializer(typeof(clsUploadOrderSetting));
            // シリアル化して書き込む
            xs.Serialize(sr, clsUploadOrderSetting.Instance);
            sr.Close();
        }

        /// <summary>
        /// 保存先のファイルパス(XMLファイル)
        /// </summary>
        /// <returns></returns>
        public static string GetSettingFullPath()
        {
            // Load and save both use this path, so they always work on the same file.
            return System.IO.Path.Combine(tools.GetSettingPath(), "Up_Order.config");
        }
    }
}
