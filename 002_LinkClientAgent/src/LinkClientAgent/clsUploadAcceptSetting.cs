/*
 * Keeps the upload-accept settings, an upload file path and a form size, in one shared instance
 * that is created on first access and can be persisted as XML. LoadFromXmlFile replaces that
 * shared instance with the contents of Up_Accept.config in the settings folder when the file
 * exists. SaveToXmlFile writes the current shared instance back, creating the folder first. Call
 * LoadFromXmlFile before reading Instance if saved values are wanted, since until then Instance
 * holds defaults.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

namespace LinkClientAgent
{
    /// <summary>
    /// アップロード受付設定クラス
    /// </summary>
    [Serializable]
    public class clsUploadAcceptSetting
    {
        #region メンバー

        /// <summary>
        /// アップロードファイル
        /// </summary>
        private string m_strUploadFile;

        /// <summary>
        /// アップロードファイル
        /// </summary>
        public string UploadFile
        {
            get
            {
                return m_strUploadFile;
            }
            set
            {
                m_strUploadFile = value;
            }
        }

        /// <summary>
        /// フォームサイズ
        /// </summary>
        private Size m_siForm;

        /// <summary>
        /// フォームサイズ
        /// </summary>
        public Size FormSize
        {
            get
            {
                return m_siForm;
            }
            set
            {
                m_siForm = value;
            }
        }

        #endregion

        #region 生成・破棄

        /// <summary>
        /// 生成子
        /// </summary>
        public clsUploadAcceptSetting()
        {
            // Default used when nothing is loaded; XmlSerializer also runs this constructor, so a
            // file without a FormSize element keeps 930 by 470.
            FormSize = new Size(930, 470);
        }

        #endregion

        #region 公開静的プロパティ

        /// <summary>
        /// インスタンス
        /// </summary>
        [NonSerialized]
        private static clsUploadAcceptSetting _instance = null;

        /// <summary>
        /// インスタンス
        /// </summary>
        [XmlIgnore]
        public static clsUploadAcceptSetting Instance
        {
            get
            {
                // Created lazily, so reading Instance never yields null; assigning null just makes
                // the next read create fresh defaults.
                if (_instance == null)
                {
                    _instance = new clsUploadAcceptSetting();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        #endregion

        #region 動作

        /// <summary>
        /// XMLファイルからの復元
        /// </summary>
        static public void LoadFromXmlFile()
        {
            //設定ファイルのパス
            string settingFullPath = GetSettingFullPath();
            // With no file, Instance is left as it is, normally the defaults.
            if (File.Exists(settingFullPath))
            {
                //デシリアライズ
                StreamReader reader = new StreamReader(settingFullPath, new System.Text.UTF8Encoding(false));
                XmlSerializer serializer = new XmlSerializer(typeof(clsUploadAcceptSetting));
                object obj = serializer.Deserialize(reader);
                reader.Close();
                // Swaps in a new object, so code still holding the previous Instance reference
                // won't see the loaded values.
                clsUploadAcceptSetting.Instance = (clsUploadAcceptSetting)obj;
            }
        }

        /// <summary>
        /// XMLファイルに保存する
        /// </summary>
        public static void SaveToXmlFile()
        {
            //設定ファイルのパス
            string settingFullPath = GetSettingFullPath();

            //設定フォルダが無ければ作成する
            tools.SafeCreateDirectory(tools.GetSettingPath());

            //シリアライズ
            StreamWriter writer = new StreamWriter(settingFullPath, false, new System.Text.UTF8Encoding(false));
            XmlSerializer serializer = new XmlSerializer(typeof(clsUploadAcceptSetting));
            // Going through the Instance getter writes a default object if none existed yet.
            serializer.Serialize(writer, clsUploadAcceptSetting.Instance);
            writer.Close();
        }

        /// <summary>
        /// 設定ファイルのフルパスを取得
        /// </summary>
        /// <returns></returns>
        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "Up_Accept.config");
        }
        #endregion
    }
}
