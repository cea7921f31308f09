/*
 * Keeps a form's settings (an upload file path and the form size) in one shared instance that is
 * loaded from and saved to an XML file in the settings folder. LoadFromXmlFile swaps in a
 * deserialized instance only when that file exists, so otherwise the constructor defaults remain.
 * SaveToXmlFile writes whatever Instance holds at that moment.
 */
namespace LinkClientAgent
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    [Serializable]
    public class clsUploadCancelOrderSetting
    {
        private string m_strUploadFile;
        private Size m_siForm;
        /// <summary>
        /// Static, so XmlSerializer never writes it into the file.
        /// </summary>
        [NonSerialized]
        private static clsUploadCancelOrderSetting _instance;

        public string UploadFile
        {
            get { return this.m_strUploadFile; }
            set { this.m_strUploadFile = value; }
        }

        public Size FormSize
        {
            get { return this.m_siForm;  }
            set { this.m_siForm = value; }
        }

        public clsUploadCancelOrderSetting()
        {
            // XmlSerializer runs this constructor before setting the properties it finds, so a
            // file without a FormSize element still gives 590 by 470.
            this.FormSize = new Size(590, 470);
        }

        [XmlIgnore]
        public static clsUploadCancelOrderSetting Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new clsUploadCancelOrderSetting();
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
            var path = GetSettingFullPath();
            if (File.Exists(path))
            {
                var streamReader = new StreamReader(path, new UTF8Encoding(false));
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(clsUploadCancelOrderSetting));
                object obj2 = xmlSerializer.Deserialize(streamReader);
                streamReader.Close();
                // Code that kept the earlier Instance object keeps its old values.
                Instance = (clsUploadCancelOrderSetting)obj2;
            }
        }

        public static void SaveToXmlFile()
        {
            var path = GetSettingFullPath();
            // The folder must exist first, since opening the StreamWriter fails if the directory
            // is missing.
            tools.SafeCreateDirectory(tools.GetSettingPath());

            // Overwrites any existing file, without a byte-order mark, matching the reader's
            // encoding.
            var streamWriter = new StreamWriter(path, false, new UTF8Encoding(false));
            var serializer = new XmlSerializer(typeof(clsUploadCancelOrderSetting));
            serializer.Serialize(streamWriter, Instance);
            streamWriter.Close();
        }

        public static string GetSettingFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), @"Up_CancelOrder.config");
        }
    }
}
