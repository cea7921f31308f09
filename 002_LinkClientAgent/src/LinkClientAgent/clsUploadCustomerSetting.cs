/*
 * Keeps the upload customer settings, a file path and a form size, in one shared instance that is
 * saved to and loaded from an XML file. The instance is created with defaults on first read.
 * LoadFromXmlFile replaces it with the file's contents and SaveToXmlFile writes it back, both at
 * the path from GetSettingFullPath.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace LinkClientAgent
{
    [System.Serializable]
    public class clsUploadCustomerSetting
    {
        string m_strUploadFile;
        Size m_siForm;

        #region 属性

        public string UploadFile
        {
            get { return m_strUploadFile; }
            set { m_strUploadFile = value; }
        }

        public Size FormSize
        {
            set { m_siForm = value; }
            get { return m_siForm; }
        }

        #endregion 属性

        // 务必确保构造函数是公开的，否则XmlSerializer会提示该对象不可序列化
        public clsUploadCustomerSetting()
        {
            // XmlSerializer runs this constructor before filling properties, so a file without a
            // FormSize element keeps 590x470.
            this.FormSize = new Size(590, 470);
        }

        #region Instance

        [System.NonSerialized]
        static clsUploadCustomerSetting _instance;

        [XmlIgnore]
        public static clsUploadCustomerSetting Instance
        {
            get
            {
                // Until LoadFromXmlFile assigns Instance, callers get this default object.
                if (_instance == null)
                {
                    _instance = new clsUploadCustomerSetting();
                }
                return clsUploadCustomerSetting._instance;
            }
            set { _instance = value; }
        }

        #endregion Instance

        public static void LoadFromXmlFile()
        {
            string szPath = GetSettingFullPath();
            // With no file, Instance is left as it was.
            if (File.Exists(szPath))
            {
                StreamReader sr = new StreamReader(szPath, new UTF8Encoding(false));
                XmlSerializer xml = new XmlSerializer(typeof(clsUploadCustomerSetting));
                object obj = xml.Deserialize(sr);
                sr.Close();

                clsUploadCustomerSetting.Instance = (clsUploadCustomerSetting)obj;
            }
            
        }
        public static void SaveToXmlFile()
        {
            string szPath = GetSettingFullPath();
            // The directory is created first because StreamWriter cannot create missing folders.
            tools.SafeCreateDirectory(tools.GetSettingPath());
            // false means overwrite, not append.
            StreamWriter sw = new StreamWriter(szPath, false, new UTF8Encoding(false));
            XmlSerializer xml = new XmlSerializer(typeof(clsUploadCustomerSetting));
            xml.Serialize(sw, clsUploadCustomerSetting.Instance);
            sw.Close();
        }
        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "Up_Customer.config");
        }
    }
}
