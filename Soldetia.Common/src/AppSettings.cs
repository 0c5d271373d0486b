/*
 * Reads and writes entries in an XML configuration file, by default the running application's own
 * configuration file. Each call loads the file fresh into a new XmlDocument, finds the first
 * appSettings element anywhere in it, and matches add elements on their key attribute. Setters
 * save the whole document back, so no state is kept between calls. Readers swallow every failure
 * and return an empty string, while the setters let load, lookup and save errors reach the caller.
 * The last two methods work on a MainForm-comboBoxWeb element in the same default file.
 */
using System;
using System.Xml;
using Soldetia.Common;


namespace Soldetia.Common
{
    /// <summary>
    /// AppSetting
    /// </summary>
    public class AppSettings
    {
        private static string AppFile
        {
            get
            {
                // The application domain's configuration file path, read again on each access.
                return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            }
        }


        /// <summary>
        /// 获取配置文件该项的值
        /// </summary>
        /// <param name="appKey">该项的key值</param>
        /// <returns>该项在配置文件的值</returns>
        public static string GetValue(string appKey)
        {
            return GetValue(AppFile, appKey);
        }

        public static string GetValue(string appFile, string appKey)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(appFile);
                XmlNode node = xmlDoc.SelectSingleNode("//appSettings");
                // The key sits inside a single-quoted XPath literal, so a key containing ' gives
                // an invalid expression. Only the add elements directly under appSettings are
                // searched.
                XmlElement element = (XmlElement)node.SelectSingleNode("add[@key='" + appKey + "']");
                if (element != null)
                    return element.GetAttribute("value");
                else
                    return "";
            }
            catch (Exception)
            {
                // A missing file, malformed XML, a file without appSettings (node is null, so the
                // next lookup throws) and a key that makes the XPath invalid all end here. An
                // empty result therefore cannot tell a missing key from one stored as empty.
                return "";
            }
        }

        /// <summary>
        /// 更新配置文件某项的值
        /// </summary>
        /// <param name="AppKey">key值</param>
        /// <param name="AppValue">value值</param>
        public static void SetValue(string AppKey, string AppValue)
        {
            SetValue(AppFile, AppKey, AppValue);
        }



        public static void SetValue(string appFile, string AppKey, string AppValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(appFile);
            XmlNode node = xmlDoc.SelectSingleNode("//appSettings");
            // Unlike GetValue there is no catch: a missing file or a missing appSettings element
            // throws to the caller.
            XmlElement element = (XmlElement)node.SelectSingleNode("add[@key='" + AppKey + "']");
            if (element != null)
            {
                element.SetAttribute("value", AppValue);
            }
            else
            {
                // A key not yet present is appended as the last add element. For example, key
                // "Port" with value "80" gives add key="Port" value="80".
                XmlElement newElem = xmlDoc.CreateElement("add");
                newElem.SetAttribute("key", AppKey);
                newElem.SetAttribute("value", AppValue);
                node.AppendChild(newElem);
            }
            // The whole document is rewritten to appFile, so the process needs write access to
            // that file.
            xmlDoc.Save(appFile);
        }

        /// <summary>
        /// Performs the same steps as the three-argument SetValue.
        /// </summary>
        public static void SetValue2(string appFile, string AppKey, string AppValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(appFile);
            XmlNode node = xmlDoc.SelectSingleNode("//appSettings");
            XmlElement element = (XmlElement)node.SelectSingleNode("add[@key='" + AppKey + "']");
            if (element != null)
            {
                element.SetAttribute("value", AppValue);
            }
            else
            {
                XmlElement newElem = xmlDoc.CreateElement("add");
                newElem.SetAttribute("key", AppKey);
                newElem.SetAttribute("value", AppValue);
                node.AppendChild(newElem);
            }
            xmlDoc.Save(appFile);
        }
        /// <summary>
        /// 得到下拉列表框xml文件静态节点值
        /// </summary>
        /// <returns></returns>
        public static XmlNode GetAddressValues()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(AppFile);
            // Returns the first MainForm-comboBoxWeb element anywhere in the file, or null if
            // there is none. Its children include the Item elements that SetAddressValue appends.
            return xmlDoc.SelectSingleNode("//MainForm-comboBoxWeb");
        }

        /// <summary>
        /// 设置下拉列表框xml文件静态节点值
        /// </summary>
        /// <param name="AppValue"></param>
        public static void SetAddressValue(string AppValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(AppFile);
            XmlNode element = xmlDoc.SelectSingleNode("//MainForm-comboBoxWeb");
            // Each call appends a new Item, so saving the same text twice leaves two Items. If the
            // element is missing, element is null and AppendChild throws.
            XmlNode newElem = xmlDoc.CreateNode(XmlNodeType.Element, "Item", "");
            newElem.InnerText = AppValue;
            element.AppendChild(newElem);
            xmlDoc.Save(AppFile);
        }
    }
}
