/*
 * Wraps one XmlDocument tied to a file path and a root element name. The constructor loads the
 * file or, when the file does not exist, builds a new document with a gb2312 declaration and an
 * empty root and writes it out. After that, the insert, replace and delete methods change only the
 * in-memory document, and nothing reaches disk until Save is called. A static ReaderWriterLock is
 * shared by every instance and is taken only while the constructor loads or creates the file.
 * Dispose drops the document and releases that lock for the calling thread. Lookups take XPath
 * expressions or tag names from the caller.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml.XPath;


namespace Soldetia.Common
{
    /// <summary>
    /// XML操作类
    /// </summary>
    public class XmlHelper
    {
        #region 变量 
        /// <summary>
        /// Because the lock is static, one lock covers construction across all instances and all
        /// files in the process.
        /// </summary>
        private static ReaderWriterLock rw = new ReaderWriterLock();

        private string _xmlFilePath;
        private string _rootName;
        private XmlDocument document = new XmlDocument();
        #endregion

        #region 构造函数
        /// <summary>
        /// rootName names the new root element and is also used as an XPath from the document node
        /// in the insert methods, so it should be a plain element name such as "Config".
        /// </summary>
        public XmlHelper(string xmlFilePath, string rootName)
        {
            _xmlFilePath = xmlFilePath;
            _rootName = rootName;
            document.XmlResolver = null;

            //读锁定
            rw.AcquireReaderLock(100);
            // AcquireReaderLock waits at most 100 milliseconds and throws ApplicationException if
            // the lock is not granted. That happens before this try is entered, so no release is
            // attempted in that case.
            try
            {
                if (File.Exists(_xmlFilePath))
                {
                    try
                    {
                        document.Load(_xmlFilePath);
                    }
                    catch
                    {
                        // Any parse or IO error is replaced by a generic Exception, and the
                        // original exception is not kept as its inner exception.
                        throw new Exception("读取xml文件失败！");
                    }
                }
                else
                {
                    XmlDeclaration xmldecl;
                    // Save writes the file in the encoding named by this declaration.
                    xmldecl = document.CreateXmlDeclaration("1.0", "gb2312", null);
                    document.AppendChild(xmldecl);
                    XmlElement root = document.CreateElement("", rootName, "");
                    document.AppendChild(root);
                    // The new document is written first so that the file exists; the reload then makes
                    // memory match what was written. Both run under the writer lock.
                    LockCookie lockCookie = rw.UpgradeToWriterLock(100);
                    Save();
                    document.Load(_xmlFilePath);
                    rw.DowngradeFromWriterLock(ref lockCookie);
                }
            }
            finally
            {
                // After the downgrade the thread holds a reader lock again, so this one release
                // covers both branches.
                rw.ReleaseReaderLock();//释放读锁
            }
        }		
        #endregion

        #region GetData
        /// <summary>
        /// 根据结点名字空间（如aa/bb）返回DataView的数据
        /// </summary>
        /// <param name="xmlPathNode"></param>
        /// <returns></returns>
        public DataView GetData(string xmlPathNode)
        {
            //创建DataSet
            DataSet ds = new DataSet();
            
            //读取指定节点的XML
            StringReader sr = new StringReader(document.SelectSingleNode(xmlPathNode).OuterXml);
            //读入额XML文档
            ds.ReadXml(sr);

            //返回表对象的视图
            return ds.Tables[0].DefaultView;

        }
        #endregion


        #region Replace
        /// <summary>
        /// 替换XML节点的内容
        /// </summary>
        /// <param name="xmlPathNode">XML文档结点名字</param>
        /// <param name="content">修改后的内容</param>
        public void Replace(string xmlPathNode, string content)
        {
            //将父结点中节点修改
            document.SelectSingleNode(xmlPathNode).InnerText = content;
        }
        #endregion


        #region Delete
        /// <summary>
        /// 删除节点及其子节点
        /// </summary>
        /// <param name="node"></param>
        public void Delete(string node)
        {
            // The parent path is everything before the last slash, so "root/items/item" gives
            // "root/items". A path with no slash makes LastIndexOf return -1, and Substring
            // throws.
            string parentNodeString = node.Substring(0, node.LastIndexOf("/"));
            // Each path is evaluated separately and only its first match is used. If the node
            // found is not a child of the parent found, RemoveChild throws ArgumentException.
            document.SelectSingleNode(parentNodeString).RemoveChild(document.SelectSingleNode(node));
        }
        #endregion

        #region InsertNode(添加一个节点) 
        /// <summary>
        /// 添加一个节点
        /// </summary>
        /// <param name="childNode">父节点下的子节点</param>
        /// <param name="element">子节点</param>
        /// <param name="content">内容</param>
        public void InsertNode(string childNode, string element, string content)
        {
            // SelectSingleNode with the root name is evaluated from the document node, so it finds
            // the document element when the names match. Otherwise root is null and AppendChild
            // throws.
            XmlNode root = document.SelectSingleNode(_rootName);

            // A new wrapper element is created on every call, even if one with that name already
            // exists. For example, ("Item","Name","A") appends Item containing Name with text A.
            XmlElement childNodeEl = document.CreateElement(childNode);
            root.AppendChild(childNodeEl);

            XmlElement XmlEl = document.CreateElement(element);
            XmlEl.InnerText = content;
            childNodeEl.AppendChild(XmlEl);
        }
        #endregion

        #region InsertElement (添加一个节点) 
        /// <summary>
        /// 添加一个有一个属性和一个标识的节点到根节点
        /// </summary>
        /// <param name="element">属性节点名字</param>
        /// <param name="attrib">属性的名字</param>
        /// <param name="attribContent">值</param>
        /// <param name="content">节点的名字</param>
        public void InsertElement(string element, string attrib, string attribContent, string content)
        {
            XmlNode root = document.SelectSingleNode(_rootName);
            XmlElement xmlEl = document.CreateElement(element);
            // For example, ("User","id","7","Tom") appends a User element with id="7" and text Tom
            // as the root's last child.
            xmlEl.SetAttribute(attrib, attribContent);//属性名字,属性值
            xmlEl.InnerText = content;
            root.AppendChild(xmlEl);
        }


        /// <summary>
        /// 添加一个有多个属性标识的节点到根节点
        /// </summary>
        /// <param name="element">属性节点名字</param>
        /// <param name="attribs">属性的名字数组</param>
        /// <param name="attribContent">值数组</param>
        /// <param name="content">节点的名字</param>
        public void InsertElement(string element, string[] attribs, string[] attribContents, string content)
        {
            XmlNode root = document.SelectSingleNode(_rootName);
            XmlElement xmlEl = document.CreateElement(element);
            // attribContents is indexed in step with attribs, so it must be at least as long;
            // extra values are ignored. SetAttribute overwrites, so a repeated attribute name
            // keeps the last value.
            for (int i = 0; i < attribs.Length; i++)
            {
                xmlEl.SetAttribute(attribs[i], attribContents[i]);//属性名字,属性值
            }
            xmlEl.InnerText = content;
            root.AppendChild(xmlEl);
        }

        /// <summary>
        /// 指定节点添加一个有多个属性标识的节点
        /// </summary>
        /// <param name="element">属性节点名字</param>
        /// <param name="attribs">属性的名字数组</param>
        /// <param name="attribContent">值数组</param>
        /// <param name="content">节点的名字</param>
        public XmlNode InsertNode(XmlNode node, string nodeName, string[] attribs, string[] attribContents, string content)
        {
            XmlElement xmlEl = document.CreateElement(nodeName);
            for (int i = 0; i < attribs.Length; i++)
            {
                xmlEl.SetAttribute(attribs[i], attribContents[i]);//属性名字,属性值
            }
            xmlEl.InnerText = content;
            // Returns the appended element so callers can nest further nodes under it. node can be
            // any element, not only the root.
            return node.AppendChild(xmlEl);
        }

        /// <summary>
        /// 从根节点删除第一个属性值匹配的子节点
        /// </summary>
        /// <param name="element">属性节点名字</param>
        /// <param name="attrib">属性的名字</param>
        /// <param name="attribContent">值</param>       
        public void RemoveElement(string element, string attrib, string attribContent)
        {
            XmlNode root = document.SelectSingleNode(_rootName);
            // Unlike the insert methods, this one tolerates a missing root and removes nothing.
            if (root == null) return;
            XmlNodeList childnodes = root.ChildNodes;
            foreach (XmlNode childnode in childnodes)
            {
                // A child without attrib, or a text or comment node, is passed over.
                if (childnode.Attributes != null && childnode.Attributes[attrib] != null && childnode.Attributes[attrib].Value.Equals(attribContent))//属性名字,属性值
                {
                    root.RemoveChild(childnode);
                    // Stops after the first match, which also means ChildNodes is not enumerated
                    // further once it has been changed.
                    break;
                }
            }
        }        


        /// <summary>
        /// 添加一个节点
        /// </summary>
        /// <param name="element">节点名字</param>
        /// <param name="content">值</param>       
        public void InsertElement(string element, string content)
        {
            XmlNode root = document.SelectSingleNode(_rootName);
            XmlElement xmlEl = document.CreateElement(element);
            xmlEl.InnerText = content;
            root.AppendChild(xmlEl);
        }

        /// <summary>
        /// 添加一个带属性的节点
        /// </summary>
        /// <param name="element">节点名字</param>
        /// <param name="content">节点内容</param>
        /// <param name="attributes">节点属性列表</param>
        public void InsertElement(string element, string content,Dictionary<string,string> attributes)
        {
            XmlNode root = document.SelectSingleNode(_rootName);
            XmlElement xmlEl = document.CreateElement(element);
            xmlEl.InnerText = content;
            // Attributes are added in the dictionary's enumeration order. A null dictionary throws
            // before the element is appended.
            foreach(KeyValuePair<string,string> pair in attributes)
                xmlEl.SetAttribute(pair.Key,pair.Value);
            root.AppendChild(xmlEl);
        }
		#endregion

        #region SelectNode
        /// <summary>
        /// 获取指定名称的XmlNode
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public XmlNode SelectNodeByTag(string tagName)
        {
            // GetElementsByTagName searches all descendants in document order, so this returns the
            // first element with that name at any depth, or null if there is none.
            XmlNodeList nodeList = GetNodeList(tagName);
            if (nodeList.Count == 0)
                return null;
            return nodeList[0];
        }

        public XmlNode SelectNodeById(string idName)
        {
            // GetElementById finds only attributes declared as type ID in the document's DTD; if
            // none are declared, it returns null.
            return document.GetElementById(idName);
        }
        /// <summary>
        /// 获取指定名称的XmlNodeList
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public XmlNodeList GetNodeList(string nodeName)
        {
            return document.GetElementsByTagName(nodeName);
        }
#endregion
		
        #region save (保存Xml)
        /// <summary>
        /// 保存Xml
        /// </summary>
        public void Save()
        {
            try
            {
                if (File.Exists(_xmlFilePath))// Check to see if the file is read-only.
                {
                    FileInfo xmlFile = new FileInfo(_xmlFilePath);
                    // A read-only file would make the save fail, so that flag is cleared first;
                    // the file's other attributes are left unchanged.
                    if ((xmlFile.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Turn off the ReadOnly attribute.
                        xmlFile.Attributes = xmlFile.Attributes & ~FileAttributes.ReadOnly;

                    }
                }
                document.Save(_xmlFilePath);                
            }
            catch
            {
                // As in the constructor, any failure here, including being unable to clear the
                // flag, is reported as this generic Exception without the original cause.
                throw new Exception("保存Xml文件时失败！");
            }
            finally
            {
            }
        }
        #endregion


        #region Dispose()
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Any later call on this instance that uses document throws NullReferenceException.
            document = null;
            // ReleaseLock releases every reader or writer lock the current thread holds on the
            // shared lock, whatever its count.
            rw.ReleaseLock();//释放当前线程持有的锁
        }
        #endregion
        #region 插入一个子节点
        /// <summary>
        /// 插入一个子节点，添加属性
        /// </summary>
        /// <param name="xmlNode">父节点</param>
        /// <param name="abtCom">属性名称</param>
        /// <param name="abtComContent">属性值</param>
        /// <returns>创建的节点</returns>
        public XmlNode InsertNode(XmlNode xmlNode,string[] abtCom,string[] abtComContent,string p)
        {
            // Throws on every call without changing the document.
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
