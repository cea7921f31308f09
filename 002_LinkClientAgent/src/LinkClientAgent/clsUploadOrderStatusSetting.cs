/*
 * Keeps the upload-order-status settings (an upload file path and a form size) in one shared
 * instance that is saved to and loaded from an XML file in the settings folder. Callers read or
 * change Instance, then call SaveToXmlFile to write it. LoadFromXmlFile replaces Instance with the
 * file's contents if the file exists, and otherwise leaves Instance as it is.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;

namespace LinkClientAgent
{
    [Serializable()]
    public class clsUploadOrderStatusSetting
    {
        [NonSerialized()]
        static clsUploadOrderStatusSetting _instance = null;
        string m_strUploadFile;
        Size m_siForm;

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

        /// <summary>
        /// XmlSerializer runs this constructor before it applies file values, so a file with no
        /// FormSize element keeps the 590 by 470 default.
        /// </summary>
        public clsUploadOrderStatusSetting()
        {
            FormSize = new System.Drawing.Size(590, 470);
        }

        [XmlIgnore()]
        public static clsUploadOrderStatusSetting Instance
        {
            get
            {
                // The getter always returns an instance: a null assigned through the setter is
                // replaced by a fresh default on the next read.
                if (_instance == null)
                    _instance = new clsUploadOrderStatusSetting();
                return _instance;
            }
            set { _instance = value; }
        }

        public static void LoadFromXmlFile()
        {
            string strPath = GetSettingFullPath();

            if (File.Exists(strPath))
            {
                StreamReader stREdr = new StreamReader(strPath, new UTF8Encoding(false));
                XmlSerializer xmlSer = new XmlSerializer(typeof(clsUploadOrderStatusSetting));
                Object _Instance = xmlSer.Deserialize(stREdr);
                stREdr.Close();
                Instance = (clsUploadOrderStatusSetting)_Instance;
            }
        }

        public static void SaveToXmlFile()
        {
            string strPath = GetSettingFullPath();

            tools.SafeCreateDirectory(tools.GetSettingPath());
            // Passing false overwrites any existing file, and UTF8Encoding(false) writes no
            // byte-order mark, the same encoding the loader reads with.
            StreamWriter stwer = new StreamWriter(strPath, false, new UTF8Encoding(false));
            XmlSerializer xmlSer = new XmlSerializer(typeof(clsUploadOrderStatusSetting));
            xmlSer.Serialize(stwer, Instance);
            stwer.Close();
        }

        public static string GetSettingFullPath()
        {
            string strPath = Path.Combine(tools.GetSettingPath(), "Up_OrderStatus.config");
            return strPath;
        }
    }
}
