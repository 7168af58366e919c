/*
 * Keeps per-user settings in an XML file in the user's system data folder, copying it from a
 * template in the system data folder the first time. Init picks which file to load. After that,
 * ReadSetting and WriteSetting look up or change the direct children of the first Params element
 * by name, and SaveSetting writes the whole document back. m_bUserSetting records whether a
 * document loaded, and reads, writes and saves quietly do nothing while it is false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;


namespace GageViewMovie
{
    public class UserSetting
    {
        private XmlDocument m_xmlDoc;
        private string m_strXMLFilename;
        private bool m_bUserSetting;
        private bool m_bUpgrade;

        public bool bUserSetting
        {
            get { return m_bUserSetting; }
            set { m_bUserSetting = value; }

        }

        public bool bUpgrade
        {
            get { return m_bUpgrade; }
            set { m_bUpgrade = value; }
        }


        public UserSetting()
        {
        }

        /// <summary>
        /// Loads the program's .UserSetting.xml from the user folder, first copying the template of
        /// the same name there when the file is missing. A failed copy or load is shown through
        /// Global.DisplayError and leaves m_bUserSetting false.
        /// </summary>
        private void SetupUserSetting()
        {
            m_strXMLFilename = PanFile.GetUserSystemDataDir() + "\\" + Global.strSystemProgramName + ".UserSetting.xml";
            m_bUserSetting = false;
            if (File.Exists(m_strXMLFilename))
            {
                try
                {
                    m_xmlDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities named in the file are not
                    // fetched while it loads.
                    m_xmlDoc.XmlResolver = null;
                    m_xmlDoc.Load(m_strXMLFilename);
                    m_bUserSetting = true;
                }
                catch (Exception err)
                {
                    Global.DisplayError(err);
                }
            }
            else
            {
                try
                {
                    File.Copy(PanFile.GetSystemDataDir() + "\\" + Global.strSystemProgramName + ".UserSetting.xml", m_strXMLFilename);
                    m_xmlDoc = new XmlDocument();
                    m_xmlDoc.XmlResolver = null;
                    m_xmlDoc.Load(m_strXMLFilename);
                    m_bUserSetting = true;
                }
                catch (Exception err)
                {
                    Global.DisplayError(err);
                }
            }
        }

        /// <summary>
        /// Works like SetupUserSetting but for the program's .UpgradeSetting.xml. When that file is
        /// missing, it is made by copying the .UserSetting.xml template, and success is again
        /// tracked in m_bUserSetting.
        /// </summary>
        private void SetupUpgradeSetting()
        {
            m_strXMLFilename = PanFile.GetUserSystemDataDir() + "\\" + Global.strSystemProgramName + ".UpgradeSetting.xml";
            m_bUserSetting = false;
            if (File.Exists(m_strXMLFilename))
            {
                try
                {
                    m_xmlDoc = new XmlDocument();
                    m_xmlDoc.XmlResolver = null;
                    m_xmlDoc.Load(m_strXMLFilename);
                    m_bUserSetting = true;
                }
                catch (Exception err)
                {
                    Global.DisplayError(err);
                }
            }
            else
            {
                try
                {
                    File.Copy(PanFile.GetSystemDataDir() + "\\" + Global.strSystemProgramName + ".UserSetting.xml", m_strXMLFilename);
                    m_xmlDoc = new XmlDocument();
                    m_xmlDoc.XmlResolver = null;
                    m_xmlDoc.Load(m_strXMLFilename);
                    m_bUserSetting = true;
                }
                catch (Exception err)
                {
                    Global.DisplayError(err);
                }
            }
        }

        /// <summary>
        /// Chooses the upgrade file or the user file. It must be called before any read, write or
        /// save, since m_bUserSetting starts false.
        /// </summary>
        public void Init(bool bUpgrade)
        {
            if (bUpgrade)
            {
                SetupUpgradeSetting();
            }
            else
            {
                SetupUserSetting();
            }
        }

        /// <summary>
        /// Appends a new element to the document root rather than to the Params element that
        /// FindNode and ChangeNodeValue search. There is no m_bUserSetting check here, so a
        /// document must already have loaded.
        /// </summary>
        public void AddSetting(string strNodeName, string strNodeValue)
        {
            XmlNode newChild = m_xmlDoc.CreateNode(XmlNodeType.Element, strNodeName, null);
            newChild.InnerText = strNodeValue;

            m_xmlDoc.DocumentElement.AppendChild(newChild);
        }

        /// <summary>
        /// Returns the text of the first child of the first Params element that has this name. A
        /// missing Params, a missing name and empty text all give a single space; "" comes only
        /// from ReadSetting when nothing has loaded.
        /// </summary>
        private string FindNode(string strFind)
        {
            string strResult = " ";

            XmlNodeList xmlNodeListObj = m_xmlDoc.GetElementsByTagName("Params");
            XmlNode xmlNodeObj = null;
            XmlNode xmlNodeTempObj = null;
            if (xmlNodeListObj.Count > 0)
            {
                bool bFound = false;

                xmlNodeTempObj = xmlNodeListObj[0];
                for (int i = 0; i < xmlNodeTempObj.ChildNodes.Count && !bFound; i++)
                {
                    xmlNodeObj = xmlNodeTempObj.ChildNodes[i];
                    if (xmlNodeObj.Name == strFind)
                    {
                        bFound = true;
                        strResult = xmlNodeObj.InnerText;
                        if (strResult == "")
                        {
                            strResult = " ";
                        }
                    }
                }
            }
            return strResult;
        }

        /// <summary>
        /// Sets the text of the first matching child; a name that is not there is not added. It
        /// returns the last child looked at, which is the match when one exists, or null when
        /// Params is missing or has no children.
        /// </summary>
        private XmlNode ChangeNodeValue(string strFind, string StrValue)
        {
            XmlNodeList xmlNodeListObj = m_xmlDoc.GetElementsByTagName("Params");
            XmlNode xmlNodeObj = null;
            XmlNode xmlNodeTempObj = null;
            if (xmlNodeListObj.Count > 0)
            {
                bool bFound = false;

                xmlNodeTempObj = xmlNodeListObj[0];
                for (int i = 0; i < xmlNodeTempObj.ChildNodes.Count && !bFound; i++)
                {
                    xmlNodeObj = xmlNodeTempObj.ChildNodes[i];
                    if (xmlNodeObj.Name == strFind)
                    {
                        bFound = true;
                        xmlNodeObj.InnerText = StrValue;
                    }
                }
            }
            return xmlNodeObj;
        }


        /// <summary>
        /// Also caches the value in Global.strUpgradePath; a missing entry gives a single space.
        /// </summary>
        public string ReadUpgradePath()
        {
            Global.strUpgradePath = ReadSetting("UpGradePath");
            return (Global.strUpgradePath);
        }

        public void WriteUpgradePath(string strUpgradePath)
        {
            WriteSetting("UpGradePath", strUpgradePath);
            Global.strUpgradePath = strUpgradePath;
        }

        public string ReadSetting(string strSetting)
        {
            if (m_bUserSetting == false) { return ""; }

            return FindNode(strSetting);
        }

        public void WriteSetting(string strSetting, string strValue)
        {
            if (m_bUserSetting == false) { return; }

            ChangeNodeValue(strSetting, strValue);
        }

        /// <summary>
        /// Overwrites the file last loaded with the document in indented form; with a null encoding
        /// the writer uses UTF-8.
        /// </summary>
        public void SaveSetting()
        {
            if (m_bUserSetting == false) { return; }

            XmlTextWriter xtw = new XmlTextWriter(m_strXMLFilename, null);
            xtw.Formatting = Formatting.Indented;
            m_xmlDoc.Save(xtw);
            xtw.Close();
        }
    }
}
