/*
 * Captures a snapshot of facts about the local machine once, when an instance is constructed. It
 * records the host name and resolved IP addresses, the machine, domain and user names, the runtime
 * build number, the OS platform and the processor count. The constructor runs Run, which fills
 * private fields, and every public property only returns those stored values, so later changes on
 * the machine are not seen. The processor count comes from the Win32 GetSystemInfo call through
 * the CPU_INFO struct. The MAC address and CPU id helpers return empty strings.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;

namespace Soldetia.Common
{
    /// <summary>
    /// 本地机器信息对象
    /// </summary>
    public class LocalHostInfo
    {
        private string _hostname;
        private string[] _ips;
        private string _machinename;
        private string _userdomainname;
        private string _username;
        private int _versionbuild;
        private string _osplatform;
        private string _macaddress;
        private string _cpuid;
        private uint _dwnumberofprocessors;
        

        /// <summary>
        /// 构造方法
        /// </summary>
        public LocalHostInfo()
        {
            // All gathering happens here, so a failed DNS lookup in Run surfaces as an exception
            // from the constructor.
            Run();
        }
        #region Properties Methods List
        /// <summary>
        /// 主机名
        /// </summary>
        public string HostName
        {
            get
            {
                return _hostname;
            }
        }
        /// <summary>
        /// 本地IP地址集合
        /// </summary>
        public string[] IPs
        {
            get
            {
                // Returns the stored array itself, so a caller that changes its elements changes
                // what later readers see.
                return _ips;
            }
        }
        /// <summary>
        /// 本机名
        /// </summary>
        public string MachineName
        {
            get
            {
                return _machinename;
            }
        }
        /// <summary>
        /// 域
        /// </summary>
        public string UserDomainName
        {
            get
            {
                return _userdomainname;
            }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get
            {
                return _username;
            }
        }
        /// <summary>
        /// 版本编译
        /// </summary>
        public int VersionBuild
        {
            get
            {
                return _versionbuild;
            }
        }
        /// <summary>
        /// 操作系统
        /// </summary>
        public string OSPlatform
        {
            get
            {
                return _osplatform;
            }
        }
        /// <summary>
        /// MAC地址
        /// </summary>
        public string MacAddress
        {
            get
            {
                return _macaddress;
            }
        }
        /// <summary>
        /// CPU序号
        /// </summary>
        public string CpuId
        {
            get
            {
                return _cpuid;
            }
        }
        /// <summary>
        /// CPU数量
        /// </summary>
        public uint DwNumberOfProcessors
        {
            get
            {
                return _dwnumberofprocessors;
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 获取信息
        /// </summary>
        private void Run()
        {
            _hostname = Dns.GetHostName();
            IPHostEntry localhost = null;
            // GetHostEntry resolves the host name and can list both IPv4 and IPv6 addresses; each
            // one is kept in its text form.
            localhost = Dns.GetHostEntry(_hostname);
            if (localhost == null)
            {
                // Fallback of a single placeholder entry, used when no host entry is returned.
                _ips = new string[1];
                _ips[0] = "未知IP";
            }
            else
            {
                _ips = new string[localhost.AddressList.Length];
                for (int i = 0; i < localhost.AddressList.Length; i++)
                {
                    IPAddress address = localhost.AddressList[i];
                    _ips[i] = address.ToString();
                }
            }
            _machinename = System.Environment.MachineName;
            _userdomainname = System.Environment.UserDomainName;
            _username = System.Environment.UserName;
            // Environment.Version is the version of the running common language runtime, so this
            // is the runtime's build number, not the operating system's.
            _versionbuild = System.Environment.Version.Build;
            // The name of the PlatformID enum value, for example "Win32NT" on Windows NT-based
            // systems.
            _osplatform = System.Environment.OSVersion.Platform.ToString();
            _macaddress = GetMoAddress();
            _cpuid = GetCpuId();
            // The struct starts zero-filled, and GetSystemInfo overwrites it in place through the
            // ref parameter.
            CPU_INFO info = new CPU_INFO();
            GetSystemInfo(ref info);
            _dwnumberofprocessors = info.dwNumberOfProcessors;// 得到CPU数目
        }
        #endregion

        #region 得到CPU序列号
        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns>MAC地址</returns>
        public string GetMoAddress()
        {
            // Always returns an empty string, so MacAddress is always empty.
            return "";
        }
        /// <summary>
        /// 获取CPU序号
        /// </summary>
        /// <returns>CPU序号</returns>
        public string GetCpuId()
        {
            // Always returns string.Empty, so CpuId is always empty.
            return string.Empty;
        }
        #endregion

    
        /// <summary>
        /// 用于获取CPU信息的相关API函数
        /// </summary>
        /// <param name="cpuinfo">CPU类</param>
        [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
        public static extern void GetSystemInfo(ref CPU_INFO cpuinfo);

        /// <summary>
        /// CPU信息结构（保留）
        /// </summary>
        public struct CPU_INFO
        {
            /// <summary>
            /// Field order and sizes must follow the native SYSTEM_INFO layout, because the API
            /// writes into this struct by position: the two addresses and the processor mask are
            /// pointer-sized, the processor level and revision are 16-bit.
            /// </summary>
            public uint dwOemId;
            public uint dwPageSize;
            public UIntPtr lpMinimumApplicationAddress;
            public UIntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;//-------处理器个数
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort dwProcessorLevel;
            public ushort dwProcessorRevision;
        }

    }
}
