/*
 * Keeps a local chat history in two XML record files, one for one-to-one talk and one for group
 * talk, and rebuilds contact trees in a WinForms TreeView from those files and from user list XML
 * files. The public save methods choose the target file and the Direction flag, then pass a flat
 * list of attributes to a private saver that writes one User element under RecordList. Each
 * loading method first clears the node it is given and then adds TreeViewItem children. User
 * details are filled in by looking up UserPID in the first table of a DataSet read from a user
 * list file. Paths come from the constructor, from method arguments, and from LoginHelper.UserPath
 * joined with frmMain.USERXML.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using Soldetia.Common;
using Soldetia.Controls;
using Soldetia.Calvitec.IM.TreeViewExt;

namespace Soldetia.Calvitec.IM
{
    public class MessageLocalOperation
    {
        /// <summary>
        /// Path of the one-to-one record file, used by both SaveSimpleMessage and GetRecordList;
        /// the savers never create it, so it must already exist before anything is stored.
        /// </summary>
        private string _simplepath;
        /// <summary>
        /// Path of the group record file, kept under the same rules as _simplepath.
        /// </summary>
        private string _multipath;

        /// <summary>
        /// 构造类
        /// </summary>
        /// <param name="SimplePath">私聊消息路径</param>
        /// <param name="MultiPath">群聊消息路径</param>
        public MessageLocalOperation(string SimplePath, string MultiPath)
        {
            _simplepath = SimplePath;
            _multipath = MultiPath;
        }

        #region  保存文件操作
        /// <summary>
        /// 保存消息
        /// </summary>
        /// <param name="sPid">用户ID</param>
        /// <param name="msgType">内容类型</param>
        /// <param name="time">信息发送时间</param>
        /// <param name="content">内容</param>
        private void SaveSimpleMessage(string sPid, string sName, string msgType, string time, string content,
                                       string filePath, bool direction, string FontFamilyName, string Italic, string Bold, string Underline, string Strikeout, string FontSize, string FontColor)
        {
            // Both checks make saving a silent no-op when the record file is unset or absent: no
            // exception is raised, no file is created, and the message is not stored.
            if (string.IsNullOrEmpty(_simplepath)) return;             //路径为空，放弃保存
            if (!FileUtil.IsExistFile(_simplepath)) return;            //文件不存在，放弃保存
            // AttrName and AttrValue are parallel arrays matched by index, so adding or moving a
            // name here needs the same change in AttrValue; Direction is "1" for a received and
            // "0" for a sent message, and Read always starts as "False".
            string[] AttrName = new string[]{"UserPID","UserName","Type","Time","FilePath","Direction","Read",
                                             "FontFamilyName","Italic","Bold","Underline","Strikeout","FontSize","FontColor"};
            string[] AttrValue = new string[] { sPid, sName, msgType, time, filePath, direction ? "1" : "0", "False",
                                                     FontFamilyName, Italic, Bold, Underline, Strikeout, FontSize, FontColor };
            // A fresh helper with RecordList as root is opened on every call, and Save runs before
            // Dispose so the new element is written out.
            XmlHelper helper = new XmlHelper(_simplepath, "RecordList");
            helper.InsertElement("User", AttrName, AttrValue, content);
            helper.Save();
            helper.Dispose();
        }

        /// <summary>
        /// 保存消息
        /// </summary>
        /// <param name="pidCollections">用户ID</param>
        /// <param name="msgType">内容类型</param>
        /// <param name="time">信息发送时间</param>
        /// <param name="content">内容</param>
        private void SaveMultiMessage(string pidCollections, string nameCollections, string sender, string senderName,
                                      string msgType, string time, string content, string filePath, bool direction, string FontFamilyName, string Italic, string Bold, string Underline, string Strikeout, string FontSize, string FontColor)
        {
            // Same silent skip as in SaveSimpleMessage when the group file is unset or absent.
            if (string.IsNullOrEmpty(_multipath)) return;              //路径为空，放弃保存
            if (!FileUtil.IsExistFile(_multipath)) return;             //文件不存在，放弃保存
            // Same parallel-array rule as in SaveSimpleMessage, with Sender and SenderName placed
            // after UserName; here UserPID holds the whole comma-separated list of participants.
            string[] AttrName = new string[]{"UserPID","UserName","Sender","SenderName","Type","Time","FilePath",
                                             "Direction","Read","FontFamilyName","Italic","Bold","Underline","Strikeout","FontSize","FontColor"};
            string[] AttrValue = new string[]{  pidCollections,
                                                nameCollections,
                                                sender,
                                                senderName,
                                                msgType,
                                                time,
                                                filePath,
                                                direction? "1":"0",
                                                "False",
                                                FontFamilyName,
                                                Italic,Bold,Underline,Strikeout,FontSize,FontColor
                                             };
            // Each call opens, writes and disposes its own helper, so no file handle is kept
            // between messages.
            XmlHelper helper = new XmlHelper(_multipath, "RecordList");
            helper.InsertElement("User", AttrName, AttrValue, content);
            helper.Save();
            helper.Dispose();
        }

        /// <summary>
        /// 保存收到的信息
        /// </summary>
        public void SaveReceivedMessage(string pidCollections, string nameCollections, string sender, string senderName, string msgType, string time, string content,
                                        string filePath, string FontFamilyName, string Italic, string Bold, string Underline, string Strikeout, string FontSize, string FontColor)
        {
            // The number of comma-separated PIDs chooses the file: "u1,u2" gives 2 and is saved as
            // one-to-one, "u1,u2,u3" gives 3 and goes to the group file; a single PID or an empty
            // string gives 1 and also goes to the group file, and a null list throws.
            string[] pids = pidCollections.Split(',');
            if (pids.Length == 2)										 //如果是两个，是當前登錄人和對方，是单聊保存
            {
                // In one-to-one records UserPID is the sender, so received messages are filed
                // under the other party's PID, the same key SaveSendMessage uses for outgoing
                // ones.
                SaveSimpleMessage(sender, senderName, msgType, time, content, filePath, true, FontFamilyName, Italic, Bold, Underline, Strikeout, FontSize, FontColor);
            }
            else
            {
                // Group records keep the full PID and name lists together with the sender's own
                // PID and name, marked as received.
                SaveMultiMessage(pidCollections, nameCollections, sender, senderName, msgType, time, content, filePath,
                                 true, FontFamilyName, Italic, Bold, Underline, Strikeout, FontSize, FontColor);
            }
        }

        /// <summary>
        /// 保存文字消息
        /// </summary>
        public void SaveSendMessage(string sPid, string sName, string msgType, string time, string content, string filePath, bool isMulti,
                                    string FontFamilyName, string Italic, string Bold, string Underline, string Strikeout, string FontSize, string FontColor)
        {
            // Here the caller chooses the file; sPid is the other party's PID for one-to-one talk
            // and the participant list for group talk.
            if (!isMulti)                                                      //非多人对话，单人存储
            {
                SaveSimpleMessage(sPid, sName, msgType, time, content, filePath,
                                  false, FontFamilyName, Italic, Bold, Underline, Strikeout, FontSize, FontColor);
            }
            else                                                            //多人对话，多人存储
            {
                // For outgoing group messages the sender columns come from the logged-in user held
                // by LoginHelper.
                SaveMultiMessage(sPid, sName, LoginHelper.UserPid, LoginHelper.UserName, msgType, time, content, filePath,
                                 false, FontFamilyName, Italic, Bold, Underline, Strikeout, FontSize, FontColor);
            }
        }
        #endregion

        #region 获取最近会话
        /// <summary>
        /// 获取最近会话列表
        /// </summary>
        /// <param name="rootNode"></param>
        public void GetRecordList(TreeNode rootNode, string userListPath)
        {
            // Clearing first makes repeated calls rebuild the list instead of appending
            // duplicates.
            rootNode.Nodes.Clear();
            DataSet ds = new DataSet();
            // When the user list file is missing the DataSet keeps zero tables, which the branches
            // below test before any detail lookup.
            if (FileUtil.IsExistFile(userListPath))
                ds.ReadXml(userListPath);
            XmlHelper helper;
            XmlNodeList childNodeList;
            // Group records are read before one-to-one ones, so group conversations are listed
            // first under rootNode.
            if (FileUtil.IsExistFile(_multipath))
            {
                helper = new XmlHelper(_multipath, "RecordList");
                childNodeList = helper.GetNodeList("User");
                foreach (XmlNode node in childNodeList)
                {
                    string pid = node.Attributes["UserPID"].Value;
                    string userName = node.Attributes["UserName"].Value;
                    // A conversation has one User element per message; ContainsKey on the node
                    // Name, which is set to the UserPID value, keeps one node per distinct PID or
                    // PID list and takes the UserName from its first record.
                    if (!rootNode.Nodes.ContainsKey(pid))
                    {
                        TreeViewItem item = new TreeViewItem();
                        item.Name = pid;
                        item.FriendID = pid;
                        item.FriendName = userName;
                        item.ItemType = FriendItemdType.Converse;
                        // Group nodes get Tag "Multi" and ItemType Converse, while one-to-one
                        // nodes below get ItemType User and no Tag.
                        item.Tag = "Multi";
                        // Without a user table the group node is added with no member nodes.
                        if (ds.Tables.Count == 0)
                        {
                            rootNode.Nodes.Add(item);
                            continue;
                        }
                        // Each PID in the key becomes a member node, so "u1,u2,u3" yields up to
                        // three children; PIDs with no row in the user table are skipped.
                        string[] childrenNode = pid.Split(',');
                        foreach (string s in childrenNode)
                        {
                            // Only the first matching row is used; int.Parse and bool.Parse throw
                            // if UserSex or OnLine hold text that is not a number or True/False.
                            DataRow[] rows = ds.Tables[0].Select("UserPID='" + s + "'");
                            if (rows.Length > 0)
                            {
                                string userPhone;
                                string userMobile, userPosition, userDepartment;
                                int userSex;
                                string Name = rows[0]["UserName"].ToString();
                                userSex = int.Parse(rows[0]["UserSex"].ToString());
                                bool online = bool.Parse(rows[0]["OnLine"].ToString());
                                userPhone = rows[0]["UserTel"].ToString();
                                userMobile = rows[0]["UserMobile"].ToString();
                                userPosition = rows[0]["UserPostName"].ToString();
                                userDepartment = rows[0]["UserGroupName"].ToString();
                                TreeViewItem childItem = new TreeViewItem();
                                childItem.Name = s;
                                childItem.FriendID = s;
                                childItem.FriendName = Name;
                                childItem.FriendSex = userSex;
                                childItem.Online = online;
                                childItem.UserPhone = userPhone;
                                childItem.UserMobile = userMobile;
                                childItem.UserPosition = userPosition;
                                childItem.UserDepartment = userDepartment;
                                childItem.ItemType = FriendItemdType.User;
                                item.Nodes.Add(childItem);

                            }
                        }
                        // The group node is added only after its members are attached, so it
                        // enters the tree complete.
                        rootNode.Nodes.Add(item);
                    }
                }
                // helper is reassigned below, so this instance is disposed before the one-to-one
                // file is opened.
                helper.Dispose();
            }
            if (FileUtil.IsExistFile(_simplepath))
            {
                helper = new XmlHelper(_simplepath, "RecordList");
                childNodeList = helper.GetNodeList("User");
                foreach (XmlNode node in childNodeList)
                {
                    string pid = node.Attributes["UserPID"].Value;
                    string userName = node.Attributes["UserName"].Value;
                    if (!rootNode.Nodes.ContainsKey(pid))
                    {
                        TreeViewItem item = new TreeViewItem();
                        item.Name = pid;
                        item.FriendID = pid;
                        item.FriendName = userName;
                        // Without a user table, or with no row for the PID, the node keeps only
                        // the ID and name taken from the record.
                        if (ds.Tables.Count > 0)
                        {
                            DataRow[] rows = ds.Tables[0].Select("UserPID='" + pid + "'");
                            if (rows.Length > 0)
                            {
                                string userPhone;
                                string userMobile, userPosition, userDepartment;
                                int userSex;
                                userSex = int.Parse(rows[0]["UserSex"].ToString());
                                bool online = bool.Parse(rows[0]["OnLine"].ToString());
                                userPhone = rows[0]["UserTel"].ToString();
                                userMobile = rows[0]["UserMobile"].ToString();
                                userPosition = rows[0]["UserPostName"].ToString();
                                userDepartment = rows[0]["UserGroupName"].ToString();
                                item.FriendSex = userSex;
                                item.Online = online;
                                item.UserPhone = userPhone;
                                item.UserMobile = userMobile;
                                item.UserPosition = userPosition;
                                item.UserDepartment = userDepartment;
                            }
                        }
                        item.ItemType = FriendItemdType.User;
                        rootNode.Nodes.Add(item);
                    }
                }
                helper.Dispose();
            }
            // Expanded only after both files are read, so every added conversation is visible.
            rootNode.Expand();
            ds.Dispose();
        }
        #endregion


        #region 常用联系人
        /// <summary>
        /// 获取常用联系人列表
        /// </summary>
        /// <param name="node"></param>
        public void GetOftenConatactPerson(TreeNode node, string userPath, string fileName)
        {
            node.Nodes.Clear();
            // userPath and fileName are joined as given, so userPath must end with its own
            // separator.
            string oftenContactFilePath = userPath + fileName;
            XmlHelper helper = new XmlHelper(oftenContactFilePath, "OftenContactUsers");
            XmlNodeList nodeList = helper.GetNodeList("user");
            XmlDocument xmlDocument = new XmlDocument();
            // The full user list is loaded to read each contact's online state; XmlDocument.Load
            // throws if that file is missing.
            xmlDocument.Load(LoginHelper.UserPath + frmMain.USERXML);
            // GetElementsByTagName collects every UserPID element in the document, at any depth.
            XmlNodeList serverNodeList = xmlDocument.GetElementsByTagName("UserPID");
            foreach (XmlNode n in nodeList)
            {
                TreeViewItem item = new TreeViewItem();
                item.Name = n.Attributes["UserPID"].Value.ToString();
                item.FriendID = n.Attributes["UserPID"].Value.ToString();
                item.FriendName = n.Attributes["UserName"].Value.ToString();
                item.FriendSex = int.Parse(n.Attributes["UserSex"].Value.ToString());
                //查询在线状态
                foreach (XmlNode serverNode in serverNodeList)
                {
                    if (serverNode.InnerText == n.Attributes["UserPID"].Value.ToString())
                    {
                        // The online value is read from the eleventh sibling after the matching
                        // UserPID element, so this relies on the element order inside each user
                        // record; bool.Parse then needs True or False there.
                        XmlNode serverLineNode = serverNode.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling;
                        item.Online = bool.Parse(serverLineNode.InnerText);
                        break;
                    }
                }

                // All of these attributes must be present in the contact file, because a missing
                // one makes Attributes[...] return null and the Value read throws.
                item.UserPhone = n.Attributes["UserPhone"].Value.ToString();
                item.UserMobile = n.Attributes["UserMobile"].Value.ToString();
                item.UserPosition = n.Attributes["UserPostName"].Value.ToString();
                item.UserDepartment = n.Attributes["UserGroupName"].Value.ToString();
                item.ItemType = FriendItemdType.User;
                node.Nodes.Add(item);
            }
            helper.Dispose();
            xmlDocument = null;
        }
        #endregion

        #region 常用群组
        /// <summary>
        /// 获取常用群组列表
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="userPath"></param>
        /// <param name="fileName"></param>
        internal void GetOftenGroupPerson(TreeNode treeNode, string userPath, string fileName)
        {
            treeNode.Nodes.Clear();
            // userPath and fileName are joined with no separator.
            XmlHelper helper = new XmlHelper(userPath + fileName, "OftenContactGroups");
            // Each group element becomes one node keyed by its id attribute, and that key is
            // matched below against each user's UserGroupCode.
            XmlNodeList childNodeList = helper.GetNodeList("group");
            foreach (XmlNode node in childNodeList)
            {
                TreeViewItem item = new TreeViewItem();
                item.Name = node.Attributes["id"].Value.ToString();
                item.FriendName = node.Attributes["GroupName"].Value.ToString();
                item.FriendSex = int.Parse(node.Attributes["Sex"].Value.ToString());
                // Sex and OnLine come from the group element itself and must parse as an integer
                // and as True/False.
                item.Online = bool.Parse(node.Attributes["OnLine"].Value.ToString());
                item.ItemType = FriendItemdType.Group;
                treeNode.Nodes.Add(item);
            }

            #region 填充群成员
            string userFile = LoginHelper.UserPath + frmMain.USERXML;
            // Without the user file the groups are shown with no members.
            if (!FileUtil.IsExistFile(userFile)) return;
            DataSet ds = new DataSet();
            ds.ReadXml(userFile);
            if (ds.Tables.Count == 0) return;
            DataTable userTable = ds.Tables[0];
            DataView v = new DataView(userTable);
            // ReadXml without a schema infers string columns, so this sorts the text "True" above
            // "False", and online members are added before offline ones within each group.
            v.Sort = "OnLine DESC";
            for (int i = 0; i < v.Count; i++)//遍历datatable
            {
                // Nodes[key] looks up a node by its Name, so a user with UserGroupCode "g1" lands
                // under the group whose id is "g1"; users whose code matches no group are skipped.
                if (treeNode.Nodes[v[i]["UserGroupCode"].ToString()] == null) continue;//如果treeView没有该节点，跳过
                string userCID = v[i]["UserCID"].ToString();
                string userGroupCode = v[i]["UserGroupCode"].ToString();
                string userPID = v[i]["UserPID"].ToString();
                string userName = v[i]["UserName"].ToString();
                int userSex = int.Parse(v[i]["UserSex"].ToString());
                string userPhone = v[i]["UserTel"].ToString();
                string userMobile = v[i]["UserMobile"].ToString();
                string userPosition = v[i]["UserPostName"].ToString();
                string userDepartment = v[i]["UserGroupName"].ToString();
                bool online = bool.Parse(v[i]["OnLine"].ToString());
                TreeViewItem item = new TreeViewItem();
                item.ItemType = FriendItemdType.User;
                item.Name = userPID;
                item.FriendID = userPID;
                item.FriendName = userName;
                item.FriendSex = userSex;
                item.Online = online;
                item.UserPhone = userPhone;
                item.UserMobile = userMobile;
                item.UserPosition = userPosition;
                item.UserDepartment = userDepartment;
                if (treeNode.Nodes[userGroupCode] != null)
                {
                    treeNode.Nodes[userGroupCode].Nodes.Add(item);
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Builds user-defined groups; members are listed in the group's IdCln attribute as
        /// comma-separated UserPIDs. The parameter userPath is not used; the path comes from
        /// LoginHelper.UserPath.
        /// </summary>
        internal void GetDefineGroup(TreeNode treeNode, string userPath, string fileName)
        {
            treeNode.Nodes.Clear();
            XmlHelper helper = new XmlHelper(LoginHelper.UserPath + fileName, "DefineGroups");
            XmlNodeList childNodeList = helper.GetNodeList("group");
            string[] memberPids;
            // item is reused across the loop and always refers to the group node currently being
            // filled.
            TreeViewItem item = null;
            foreach (XmlNode node in childNodeList)
            {
                item = new TreeViewItem();
                // The group node is added before its members are looked up, so a group with no
                // resolvable members still appears, but empty.
                item.Name = node.Attributes["id"].Value.ToString();
                item.FriendName = node.Attributes["GroupName"].Value.ToString();
                item.FriendSex = int.Parse(node.Attributes["Sex"].Value.ToString());
                item.Online = bool.Parse(node.Attributes["OnLine"].Value.ToString());
                item.ItemType = FriendItemdType.DefineGroup;
                item.ImageIndex = 4; item.SelectedImageIndex = 5;
                treeNode.Nodes.Add(item);
                // For example "u1,u2,u3" gives three PIDs to look up; any PID without a user row
                // is skipped below.
                memberPids = node.Attributes["IdCln"].Value.ToString().Split(',');
                string userFile = LoginHelper.UserPath + frmMain.USERXML;
                // A missing or empty user file leaves the group without member nodes and goes on
                // to the next group.
                if (!FileUtil.IsExistFile(userFile)) continue;
                // The user file is read again for every group, so each group is filled from its
                // own fresh DataSet.
                DataSet ds = new DataSet();
                ds.ReadXml(userFile);
                if (ds.Tables.Count == 0) continue;
                DataTable userTable = ds.Tables[0];
                List<TreeViewItem> offlinelist = new List<TreeViewItem>();
                for (int i = 0; i < memberPids.Length; i++)
                {
                    // The PID goes into the filter inside single quotes, and only the first
                    // matching row is used.
                    DataRow[] dr = userTable.Select(string.Format("UserPID ='{0}'", memberPids[i].ToString()));
                    if (dr == null || dr.Length == 0) continue;
                    string userCID = dr[0]["UserCID"].ToString();
                    string userGroupCode = dr[0]["UserGroupCode"].ToString();
                    string userPID = dr[0]["UserPID"].ToString();
                    string userName = dr[0]["UserName"].ToString();
                    int userSex = int.Parse(dr[0]["UserSex"].ToString());
                    string userPhone = dr[0]["UserTel"].ToString();
                    string userMobile = dr[0]["UserMobile"].ToString();
                    string userPosition = dr[0]["UserPostName"].ToString();
                    string userDepartment = dr[0]["UserGroupName"].ToString();
                    bool online = bool.Parse(dr[0]["OnLine"].ToString());
                    TreeViewItem childItem = new TreeViewItem();
                    childItem.ItemType = FriendItemdType.User;
                    childItem.Name = userPID;
                    childItem.FriendID = userPID;
                    childItem.FriendName = userName;
                    childItem.FriendSex = userSex;
                    childItem.Online = online;
                    childItem.UserPhone = userPhone;
                    childItem.UserMobile = userMobile;
                    childItem.UserPosition = userPosition;
                    childItem.UserDepartment = userDepartment;
                    // offlinelist holds the offline members; they are added after the loop so
                    // online members come first in each group.
                    if (!online)
                    {
                        offlinelist.Add(childItem);
                    }
                    else
                    {
                        item.Nodes.Add(childItem);
                    }
                }
                // For example, members u1 online, u2 offline and u3 online are added as u1, u3,
                // u2, with the original order kept within each part.
                for (int i = 0; i < offlinelist.Count; i++)
                {
                    item.Nodes.Add(offlinelist[i]);
                }
            }
        }
    }
}
