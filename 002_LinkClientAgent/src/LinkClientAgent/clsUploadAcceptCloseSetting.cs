/*
 * Keeps an upload file path and a form size as one shared instance and stores it as UTF-8 XML,
 * without a byte order mark, in Up_AcceptClose.config under tools.GetSettingPath().
 * LoadFromXmlFile replaces Instance with the file's contents when the file exists. SaveToXmlFile
 * writes the current Instance back, so values changed through Instance persist only after a save.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;

namespace LinkClientAgent
{
    [Serializable]
    public class clsUploadAcceptCloseSetting
    {
        private string m_strUploadFile;
        private Size m_siForm;

        [NonSerialized]
        private static clsUploadAcceptCloseSetting _instance;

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

        public clsUploadAcceptCloseSetting()
        {
            // XmlSerializer runs this constructor before applying the file, so a file lacking
            // FormSize still yields 930 by 470.
            FormSize = new Size(930, 470);
        }

        [XmlIgnore]
        public static clsUploadAcceptCloseSetting Instance
        {
            get
            {
                // Created on first read, so Instance never returns null, even after being set to
                // null.
                if (_instance == null)
                {
                    _instance = new clsUploadAcceptCloseSetting();
                }
                return _instance;
            }
            set { _instance = value; }
        }

        public static void LoadFromXmlFile()
        {
            string strFullPath = GetSettingFullPath();
            // A missing file keeps the current Instance; otherwise the deserialized object
            // replaces it wholesale.
            if (File.Exists(strFullPath))
            {
                StreamReader sr = new StreamReader(strFullPath, new UTF8Encoding(false));
                XmlSerializer serializer = new XmlSerializer(typeof(clsUploadAcceptCloseSetting));
                object info = serializer.Deserialize(sr);
                sr.Close();

                clsUploadAcceptCloseSetting.Instance = (clsUploadAcceptCloseSetting)info;
            }
        }

        public static void SaveToXmlFile()
        {
            string strFullPath = GetSettingFullPath();

            // The folder is created first because StreamWriter will not create it; any existing
            // file is overwritten.
            tools.SafeCreateDirectory(tools.GetSettingPath());
            StreamWriter sw = new StreamWriter(strFullPath, false, new UTF8Encoding(false));
            XmlSerializer xs = new XmlSerializer(typeof(clsUploadAcceptCloseSetting));
            xs.Serialize(sw, Instance);
            sw.Close();
        }

        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "Up_AcceptClose.config");
        }
    }
}
