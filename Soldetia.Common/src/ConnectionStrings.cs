/*
 * Reads and writes the connectionString attribute of add elements in the application's
 * configuration file. Each call loads the file, and the setter saves it straight back. The getter
 * returns an empty string on any failure, while the setter lets errors reach the caller.
 */
using System;
using System.Xml;

namespace Soldetia.Common
{
    /// <summary>
    /// ConnectionString
    /// </summary>
    public class ConnectionStrings
    {
        private static string AppFile
        {
            get
            {
                return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            }
        }



        /// <summary>
        /// 返回连接字符串
        /// </summary>
        /// <param name="ConnectionStringName"></param>
        /// <returns></returns>
        public static string GetConnectionString(string ConnectionStringName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(AppFile);
                XmlNode node = xmlDoc.SelectSingleNode("//connectionStrings");
                // The leading // searches the whole document, not only connectionStrings, so the
                // first add with this name attribute anywhere is returned. A name containing '
                // makes the XPath invalid and ends in the catch.
                XmlElement element = (XmlElement)node.SelectSingleNode("//add[@name='" + ConnectionStringName + "']");
                if (element != null)
                    return element.GetAttribute("connectionString");
                else
                    return "";
            }
            catch (Exception)
            {
                return "";
            }
        }


        /// <summary>
        /// 设置连接字符串
        /// </summary>
        /// <param name="connectionString"></param>
        public static void SetConnectionString(string ConName,string connectionString)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(AppFile);
            XmlNode node = xmlDoc.SelectSingleNode("//connectionStrings");
            XmlElement element = (XmlElement)node.SelectSingleNode("//add[@name='" + ConName + "']");
            if (element != null)
            {
                element.SetAttribute("connectionString", connectionString);
            }
            else
            {
                XmlElement newElem = xmlDoc.CreateElement("add");
                newElem.SetAttribute("name", ConName);
                newElem.SetAttribute("connectionString", connectionString);
                // A new name is appended under connectionStrings. If that element is absent, node
                // is null and this call throws.
                node.AppendChild(newElem);
            }
            xmlDoc.Save(AppFile);        
        }
    }
}
