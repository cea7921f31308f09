/*
 * Keeps one shared set of upload settings (an upload file string and a form size) and stores it as
 * an XML config file in the settings folder. LoadFromXmlFile deserializes that file and swaps it
 * in as the shared Instance. SaveToXmlFile writes the current Instance back. Both use UTF-8
 * without a byte-order mark.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LinkClientAgent
{
    [Serializable]
    public class clsUploadConnectCustomerSetting
    {
        /// <summary>
        /// XmlSerializer persists these fields through the public UploadFile and FormSize
        /// properties.
        /// </summary>
        private string m_strUploadFile;     //匯出檔案設定
        private Size m_siForm;              //Form大小設定

        [NonSerialized]
        static private clsUploadConnectCustomerSetting _instance;//instance

        public string UploadFile
        {
            set { this.m_strUploadFile = value; }
            get { return this.m_strUploadFile; }
        }
        public Size FormSize
        {
            set { this.m_siForm = value; }
            get { return this.m_siForm; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor before applying file values, so a file without
        /// FormSize keeps the 590x470 default.
        /// </summary>
        public clsUploadConnectCustomerSetting()
        {
            this.FormSize = new Size(590, 470);
        }

        [XmlIgnore]
        static public clsUploadConnectCustomerSetting Instance
        {
            get
            {
                // Created on first access, so callers get defaults if nothing was loaded.
                if (_instance == null)
                {
                    _instance = new clsUploadConnectCustomerSetting();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        public static void LoadFromXmlFile()
        {
            string strFullFileName = GetSettingFullPath();

            // When the file is missing, the current Instance stays unchanged.
            if (File.Exists(strFullFileName))
            {
                StreamReader st = new StreamReader(strFullFileName, new UTF8Encoding(false));
                XmlSerializer stReader = new XmlSerializer(typeof(clsUploadConnectCustomerSetting));

                object obj = stReader.Deserialize(st);
                st.Close();

                clsUploadConnectCustomerSetting.Instance = (clsUploadConnectCustomerSetting)obj;
            }
        }
        public static void SaveToXmlFile()
        {
            string strFullFileName = GetSettingFullPath();

            // The folder is created first because StreamWriter cannot open a file in a missing
            // directory.
            tools.SafeCreateDirectory(tools.GetSettingPath());

            // Passing false overwrites the whole file instead of appending.
            StreamWriter st = new StreamWriter(strFullFileName, false, new UTF8Encoding(false));
            XmlSerializer stWriter = new XmlSerializer(typeof(clsUploadConnectCustomerSetting));
            stWriter.Serialize(st, clsUploadConnectCustomerSetting.Instance);

            st.Close();
        }
        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "Up_ConnectCustomer.config");
        }
    }
}
