// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace Soldetia.Server
{
    /// <summary>
    /// 一个用户(数据文件中的User及其所在部门和公司)
    /// </summary>
    public class ServerUser
    {
        public string Pid;
        public string Password;
        public string Name;
        public string Sex;
        public string Tel;
        public string Mobile;
        public string Email;
        public string Post;
        public string Cid;
        public string CompanyName;
        public string GroupCode;
        public string GroupName;
    }

    /// <summary>
    /// 数据文件中的公司、部门和用户；修改的密码只保存在内存中
    /// </summary>
    public class ServerData
    {
        #region 变量
        private XmlElement _style;
        private List<XmlElement> _groups = new List<XmlElement>();
        private List<ServerUser> _users = new List<ServerUser>();
        #endregion

        /// <summary>
        /// 读取数据文件
        /// </summary>
        /// <param name="file">数据文件</param>
        public ServerData(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            _style = (XmlElement)doc.SelectSingleNode("/ServerData/Style");
            foreach (XmlElement group in doc.SelectNodes("/ServerData/Company/Group"))
            {
                _groups.Add(group);
                XmlElement company = (XmlElement)group.ParentNode;
                foreach (XmlElement user in group.SelectNodes("User"))
                {
                    _users.Add(new ServerUser
                    {
                        Pid = user.GetAttribute("PID"),
                        Password = user.GetAttribute("Password"),
                        Name = user.GetAttribute("Name"),
                        Sex = user.GetAttribute("Sex"),
                        Tel = user.GetAttribute("Tel"),
                        Mobile = user.GetAttribute("Mobile"),
                        Email = user.GetAttribute("Email"),
                        Post = user.GetAttribute("Post"),
                        Cid = company.GetAttribute("CID"),
                        CompanyName = company.GetAttribute("Name"),
                        GroupCode = group.GetAttribute("Code"),
                        GroupName = group.GetAttribute("Name")
                    });
                }
            }
        }

        #region 用户
        /// <summary>
        /// 按帐号查找用户，没有时返回null
        /// </summary>
        public ServerUser FindUser(string pid)
        {
            return _users.Find(u => u.Pid == pid);
        }

        /// <summary>
        /// 帐号和密码是否正确
        /// </summary>
        public bool CheckPassword(string pid, string password)
        {
            ServerUser user = FindUser(pid);
            lock (this)
            {
                return user != null && user.Password == password;
            }
        }

        /// <summary>
        /// 修改密码，返回 true、notcorrect(原密码不对) 或 error(没有该用户)
        /// </summary>
        public string ChangePassword(string pid, string oldPassword, string newPassword)
        {
            ServerUser user = FindUser(pid);
            if (user == null)
                return "error";
            lock (this)
            {
                if (user.Password != oldPassword)
                    return "notcorrect";
                user.Password = newPassword;
                return "true";
            }
        }
        #endregion

        #region XML
        /// <summary>
        /// 组织结构XML(CID, GroupCode, CompanyNameSI, GroupName)，请求者所在公司排在前面
        /// </summary>
        /// <param name="cid">请求者的公司</param>
        public string GroupXml(string cid)
        {
            DataTable table = new DataTable("GroupList");
            foreach (string column in new string[] { "CID", "GroupCode", "CompanyNameSI", "GroupName" })
                table.Columns.Add(column);
            List<XmlElement> groups = _groups.FindAll(g => ((XmlElement)g.ParentNode).GetAttribute("CID") == cid);
            groups.AddRange(_groups.FindAll(g => ((XmlElement)g.ParentNode).GetAttribute("CID") != cid));
            foreach (XmlElement group in groups)
            {
                XmlElement company = (XmlElement)group.ParentNode;
                table.Rows.Add(company.GetAttribute("CID"), group.GetAttribute("Code"), company.GetAttribute("Name"), group.GetAttribute("Name"));
            }
            return ToXml(table);
        }

        /// <summary>
        /// 用户XML；每条记录中OnLine是UserPID之后的第11个元素(客户端按此数兄弟节点)
        /// </summary>
        /// <param name="online">在线用户的帐号及其地址和上线时间</param>
        public string UserXml(IDictionary<string, string[]> online)
        {
            DataTable table = new DataTable("UserList");
            foreach (string column in new string[] { "UserCID", "UserGroupCode", "UserPID", "UserName", "UserSex", "UserTel", "UserMobile",
                "UserEmail", "UserPostName", "UserGroupName", "UserCompanyName", "UserIP", "UserLoginTime", "OnLine" })
                table.Columns.Add(column);
            foreach (ServerUser u in _users)
            {
                string[] state;
                bool isOnline = online.TryGetValue(u.Pid, out state);
                table.Rows.Add(u.Cid, u.GroupCode, u.Pid, u.Name, u.Sex, u.Tel, u.Mobile, u.Email, u.Post, u.GroupName, u.CompanyName,
                    isOnline ? state[0] : "", isOnline ? state[1] : "", isOnline.ToString());
            }
            return ToXml(table);
        }

        /// <summary>
        /// 聊天文字风格XML
        /// </summary>
        public string StyleXml(string pid)
        {
            DataTable table = new DataTable("MsgStyle");
            foreach (string column in new string[] { "UserPID", "Font", "FontSize", "FontColor" })
                table.Columns.Add(column);
            table.Rows.Add(pid, _style.GetAttribute("Font"), _style.GetAttribute("FontSize"), _style.GetAttribute("FontColor"));
            return ToXml(table);
        }

        /// <summary>
        /// DataSet可读的XML文本
        /// </summary>
        private static string ToXml(DataTable table)
        {
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            return ds.GetXml();
        }
        #endregion
    }
}
