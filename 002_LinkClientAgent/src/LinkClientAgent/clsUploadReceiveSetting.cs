/*
 * Keeps an upload file string and a form size as one shared settings object and stores it as XML.
 * Instance creates a default object on first read. LoadFromXmlFile replaces that object with the
 * deserialized file when the file exists. SaveToXmlFile writes the current Instance back. Both use
 * the path from GetSettingFullPath.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;


namespace LinkClientAgent
{
    [Serializable]
    public class clsUploadReceiveSetting
    {
        private string m_strUploadFile;

        public string UploadFile
        {
            get { return m_strUploadFile; }
            set { m_strUploadFile = value; }
        }

        private System.Drawing.Size m_siForm;

        public System.Drawing.Size FormSize
        {
            get { return m_siForm; }
            set { m_siForm = value; }
        }

        public clsUploadReceiveSetting()
        {
            // XmlSerializer runs this constructor before applying elements, so a file without
            // FormSize still yields 930x470.
            this.FormSize = new System.Drawing.Size(930, 470);
        }

        [NonSerialized]
        private static clsUploadReceiveSetting _instance = null;

        [XmlIgnore()]
        public static clsUploadReceiveSetting Instance
        {
            get
            {
                // Reads before any load get this default object.
                if (_instance == null)
                {
                    _instance = new clsUploadReceiveSetting();
                }
                return _instance;
            }
            set { _instance = value; }
        }

        public static void LoadFromXmlFile()
        {
            string strPath = clsUploadReceiveSetting.GetSettingFullPath();
            if (System.IO.File.Exists(strPath) == true)
            {
                System.IO.StreamReader objReader = new System.IO.StreamReader(strPath, new UTF8Encoding(false));
                XmlSerializer objSerializer = new XmlSerializer(typeof(clsUploadReceiveSetting));
                XmlReaderSettings objSettings = new XmlReaderSettings();
                // A DTD in the file makes reading throw instead of being processed, and the null
                // resolver leaves external references unfetched.
                objSettings.DtdProcessing = DtdProcessing.Prohibit;
                objSettings.XmlResolver = null;
                XmlReader objXmlReader = XmlReader.Create(objReader, objSettings);
                object objObject = objSerializer.Deserialize(objXmlReader);
                objXmlReader.Close();
                objReader.Close();

                // Earlier references to the old Instance keep their old values; a missing file
                // leaves Instance unchanged.
                clsUploadReceiveSetting.Instance = (clsUploadReceiveSetting)objObject;
            }
        }
        public static void SaveToXmlFile()
        {
            string strPath = clsUploadReceiveSetting.GetSettingFullPath();

            // Creates the folder first so the writer below can open a file in it.
            tools.SafeCreateDirectory(tools.GetSettingPath());

            // Overwrites any existing file, using UTF-8 without a byte-order mark, the same
            // encoding the loader reads.
            System.IO.StreamWriter objWriter = new System.IO.StreamWriter(strPath, false, new UTF8Encoding(false));
            XmlSerializer objSerializer = new XmlSerializer(typeof(clsUploadReceiveSetting));

            objSerializer.Serialize(objWriter, clsUploadReceiveSetting.Instance);
            objWriter.Close();
        }


        public static string GetSettingFullPath()
        {
            string strFullPath = Path.Combine(tools.GetSettingPath(), "Up_Receive.config");
            return strFullPath;
        }
    }
        
}
