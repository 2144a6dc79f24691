/*
 * Maps Environment.OSVersion to a VersionType, reading the platform family first and then the
 * major and minor version numbers. Any case not matched returns the starting value Win7.
 */
using System;


namespace UniversalProject
{ 
    /// <summary>
    /// 系统相关信息类
    /// </summary>
    public class SystemInfo
    {
        /// <summary>
        /// 版本类型
        /// </summary>
        public enum VersionType
        {
            /// <summary>
            /// 微软Windows操作系统95
            /// </summary>
            Win95,
            /// <summary>
            /// 微软Windows操作系统98
            /// </summary>
            Win98,
            /// <summary>
            /// 微软Windows操作系统98第二版
            /// </summary>
            Win98_2,
            /// <summary>
            /// 微软Windows操作系统Me
            /// </summary>
            WinMe,
            /// <summary>
            /// 微软Windows NT操作系统3.51
            /// </summary>
            WinNT_3P51,
            /// <summary>
            /// 微软Windows NT操作系统4.0
            /// </summary>
            WinNT_4P0,
            /// <summary>
            /// 微软Windows操作系统2000
            /// </summary>
            Win2000,
            /// <summary>
            /// 微软Windows操作系统2003
            /// </summary>
            Win2003,
            /// <summary>
            /// 微软Windows操作系统XP
            /// </summary>
            WinXP,
            /// <summary>
            /// 微软Windows操作系统Vista
            /// </summary>
            WinVista,
            /// <summary>
            /// 微软Windows操作系统7
            /// </summary>
            Win7,
        }

        /// <summary>
        /// 取得操作系统版本
        /// </summary>
        /// <returns>VersionType枚举值之一</returns>        
        public static VersionType GetOS_Version()
        {
            // Win7 is kept for Win32S, WinCE, other platforms and unlisted numbers such as NT 6.2
            // or 10.0.
            VersionType _system = VersionType.Win7; //默认定位 Win7
            OperatingSystem osv = System.Environment.OSVersion;
            PlatformID pid = osv.Platform;
            switch (pid)
            {
                case PlatformID.Win32S:
                    break;
                case PlatformID.Win32Windows:
                    // For this family, minor 0 gives Win95, 10 gives Win98 and 90 gives WinMe, and
                    // any other minor keeps the default.
                    switch (osv.Version.Minor)
                    {
                        case 0:
                            _system = VersionType.Win95;
                            break;
                        case 10:
                            if (osv.Version.Revision.ToString() == "2222A ")
                                _system = VersionType.Win98_2;
                            else
                                _system = VersionType.Win98;
                            break;
                        case 90:
                            _system = VersionType.WinMe;
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    // Majors 3 and 4 give WinNT_3P51 and WinNT_4P0 whatever their minor number.
                    switch (osv.Version.Major)
                    {
                        case 3:
                            _system = VersionType.WinNT_3P51;
                            break;
                        case 4:
                            _system = VersionType.WinNT_4P0;
                            break;
                        case 5:
                            // Version 5.0 gives Win2000, 5.1 gives WinXP and 5.2 gives Win2003,
                            // and any other 5.x keeps Win7.
                            switch (osv.Version.Minor)
                            {
                                case 0:
                                    _system = VersionType.Win2000;
                                    break;
                                case 1:
                                    _system = VersionType.WinXP;
                                    break;
                                case 2:
                                    _system = VersionType.Win2003;
                                    break;
                            }
                            break;
                        case 6:
                            // Version 6.0 gives WinVista and 6.1 gives Win7, and any other 6.x
                            // also ends at Win7 through the default.
                            switch (osv.Version.Minor)
                            {
                                case 0:
                                    _system = VersionType.WinVista;
                                    break;
                                case 1:
                                    _system = VersionType.Win7;
                                    break;
                            }
                            break;
                    }
                    break;
                // This platform, like Win32S, leaves the default in place.
                case PlatformID.WinCE:
                    break;
            }
            return _system;
        }
    }
}
