/*
 * Keeps one shared settings object holding an upload file path and a form size, stored as UTF-8
 * XML without a byte order mark. LoadFromXmlFile swaps in the deserialized object only when the
 * config file exists, so defaults remain otherwise. SaveToXmlFile writes the current Instance.
 * Both methods find the file through GetSettingFullPath.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;

namespace LinkClientAgent
{
    [Serializable]
    public class clsUploadAcceptConnectSetting
    {
        private string m_strUploadFile;
        private Size m_siForm;

        [NonSerialized]
        private static clsUploadAcceptConnectSetting _instance;

        public string UploadFile
        {
            get { return m_strUploadFile; }
            set { m_strUploadFile = value; }
        }

        public Size FormSize
        {
            get { return m_siForm; }
            set { m_siForm = value; }
        }

        public clsUploadAcceptConnectSetting()
        {
            // XmlSerializer runs this constructor before applying file values, so a file without a
            // FormSize element keeps 930x470.
            FormSize = new Size(930, 470);
        }

        [XmlIgnore]
        public static clsUploadAcceptConnectSetting Instance
        {
            get
            {
                // Created on first read, so callers that never load still get a default object.
                if (_instance == null)
                {
                    _instance = new clsUploadAcceptConnectSetting();
                }
                return _instance;
            }
            set { _instance = value; }
        }

        public static void LoadFromXmlFile()
        {
            string strFullPath = GetSettingFullPath();
            if (File.Exists(strFullPath))
            {
                StreamReader sr = new StreamReader(strFullPath, new UTF8Encoding(false));
                XmlSerializer serializer = new XmlSerializer(typeof(clsUploadAcceptConnectSetting));
                object info = serializer.Deserialize(sr);
                sr.Close();

                // Replaces the whole object, so references to the earlier Instance taken before
                // loading keep the old values.
                clsUploadAcceptConnectSetting.Instance = (clsUploadAcceptConnectSetting)info;
            }
        }

        public static void SaveToXmlFile()
        {
            string strFullPath = GetSettingFullPath();

            // The directory has to exist before StreamWriter can create the file.
            tools.SafeCreateDirectory(tools.GetSettingPath());
            StreamWriter sw = new StreamWriter(strFullPath, false, new UTF8Encoding(false));
            XmlSerializer xs = new XmlSerializer(typeof(clsUploadAcceptConnectSetting));
            xs.Serialize(sw, Instance);
            sw.Close();
        }

        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "Up_AcceptConnect.config");
        }
    }
}
