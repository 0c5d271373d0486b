/*
 * Produces the next version label from a current one shaped like a letter followed by a decimal.
 * It drops the first character, parses the rest and adds one, so "v1.0" gives "v2.0" and "v1.5"
 * gives "v2.5". Null or empty input yields "v1.0".
 */
using System;
using System.Collections.Generic;

namespace Soldetia.Common
{
    /// <summary>
    /// 版本控制类
    /// </summary>
    public class VersionControl
    {
        /// <summary>
        /// 字符串前的版本号
        /// </summary>
        private string _version = null;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="version">当前版本号</param>
        public VersionControl(string version)
        {
            _version = version;
        }

        /// <summary>
        /// 获取新的版本号
        /// </summary>
        /// <returns>新的版本号</returns>
        public string GetNewVersion()
        {
            if (string.IsNullOrEmpty(_version))
            {
                return "v1.0";
            }

            decimal currentVersion = 0.0M;
            try
            {
                currentVersion = decimal.Parse(_version.Remove(0, 1));
                currentVersion++;
            }
            catch (Exception)
            {
                // Any parse failure becomes a plain Exception with a fixed message. This includes
                // a one-character label such as "v", which leaves an empty string to parse.
                throw new Exception("文件的版本号错误，请检查！");
            }

            return "v" + currentVersion;
        }
    }
}
