/*
 * Defines plain data holders that carry requests to, and results from, the DPM wrapper. They cover
 * target machines, scenarios, NIC and IP settings, per-OS preparation parameters and web server
 * details. The classes have only public fields and no logic, so callers fill the inputs and read
 * the outputs on the same object. Many classes pair input fields with Result, ErrCode and ErrMsg
 * (or ErrMes) outputs that start as false, 0 and null; TargetOperation in the API class fills
 * these on each DpmTgtSnr it receives. Array fields start as null, not as empty arrays, so readers
 * must check for null before iterating.
 */
using System;

namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// One change notice; an array of these is what the notice events hand to their subscribers
    /// through DpmNoticeEventArgs.
    /// </summary>
    public class DpmChgInfo
    {
        public UInt32 ChgTgtType = 0;
        public UInt32 ChgType = 0;
        public string WebSvName;
        public string DpmSvName;
        public string NewValue1;
        public string NewValue2;
        public string NewValue3;
    }
    public class DpmSnrInfo
    {
        public string SnrName;
        /// <summary>
        /// Typed as ValueType, so each element is a boxed struct of any kind and must be cast to
        /// its concrete type when read; the array stays null until it is set.
        /// </summary>
        public ValueType[] Func = null;
    }

    public class DpmTgtInfo
    {
        public string Uuid;
        public string MacAddress;
        public string ServerName;
        public string IdentName;
        /// <summary>
        /// A boxed value of unspecified struct type kept beside the string Uuid; it stays null
        /// until assigned.
        /// </summary>
        public ValueType UuidOfGuid = null;
    }

    public class DpmDpmSvInfo
    {
        public string NetMask;
        public string DpmVersion;
        public UInt32 LicenseCnt = 0;
        public DpmTgtInfo[] TgtList = null;
        public DpmSnrInfo[] SnrList = null;
    }

    public class DpmImgInfo
    {
        public UInt32 Img = 0;
        public string[] ImgNameList = null;
        public string[] ImgParamList = null;
        public bool bIncludeMAC = false;
        public bool bIncludeUUID = false;
        public bool bIncludeCOMPNAME = false;
    }

    public class DpmIpInfo
    {
        public string IPAddress;
        public string NetMask;
    }

    public class DpmIpv6Info
    {
        public string IPAddress;
        public string V6PrefixLen;
    }

    /// <summary>
    /// IPv4 and IPv6 settings are kept in separate arrays: IpInfoList pairs an address with a mask,
    /// Ipv6InfoList pairs an address with a prefix length held as a string, and gateway, DNS and
    /// WINS entries are plain strings.
    /// </summary>
    public class DpmNICInfo
    {
        public string MacAddress;
        public DpmIpInfo[] IpInfoList = null;
        public string[] GateWayList = null;
        public string[] DnsList = null;
        public string[] WinsList = null;
        public DpmIpv6Info[] Ipv6InfoList = null;
        public string[] Ipv6GateWayList = null;
        public string[] Ipv6DnsList = null;
    }

    public class DpmPrepCompData
    {
        public string TgtKey;
        public string ServerName;
        public string MacAddress;
        public UInt32 OsType = 0;
        public string UserName;
        public string CompName;
        public string ProductKey;
        public string AdminPasswd;
        public DpmNICInfo[] NICList = null;
        public string WorkName;
        public string DomName;
        public string DomAccount;
        public string DomPasswd;
        public string[] ScriptList = null;
        /// <summary>
        /// Result, ErrCode and ErrMsg start as false, 0 and null, so an object that was never
        /// processed looks like a failure with error code 0; read Result and ErrCode together.
        /// </summary>
        public bool Result = false;
        public UInt32 ErrCode = 0;
        public string ErrMsg;
    }

    public class DpmPrepLinuxData
    {
        public string TgtKey;
        public string ServerName;
        public string MacAddress;
        public string[] DNSServerList = null;
        public string TimeZone;
        public string RootPasswd;
        public DpmNICInfo[] NICList = null;
        public string[] ScriptList = null;
        public bool Result = false;
        public UInt32 ErrCode = 0;
        /// <summary>
        /// This field is named ErrMes here but ErrMsg in DpmPrepCompData, so code that copies
        /// between the two classes must map the names by hand.
        /// </summary>
        public string ErrMes;
    }

    public class DpmSnr
    {
        public string SnrName;
        public bool Result = false;
        public UInt32 ErrCode = 0;
        public string ErrMsg;
        public string SnrGroup;
    }

    public class DpmSnrData
    {
        public DpmSnr Snr = null;
        /// <summary>
        /// timeUpdate is a boxed struct of unspecified type and stays null until set.
        /// </summary>
        public ValueType timeUpdate = null;
        public ValueType[] Func = null;
        public DpmImgInfo[] ImgList = null;
        public UInt32 OSType = 0;
        public UInt32 RestoreType = 0;
        public UInt32 ParaType = 0;
        public string ParaFileName;
        public bool PowerOffAfterSnr = false;
        public bool RebootBeforeSnr = false;
        public bool UpdateNow = false;
        public bool RebootAfterUpdate = false;
        public string SnrGroupPath;
        public bool NeedWaitAfterCallback = false;
    }

    public class DpmTgtData
    {
        public string Uuid;
        public ValueType UuidOfGuid = null;
        public string MacAddress;
        public bool Result = false;
        public string[] MacAddressList = null;
        /// <summary>
        /// GetPowerStatus is the only flag in this class that defaults to true; GetAgentStatus and
        /// the other flags default to false.
        /// </summary>
        public bool GetPowerStatus = true;
        public bool GetAgentStatus = false;
        public UInt32 ErrCode = 0;
        public string ErrMes;
        public string ServerName;
        public string IdentName;
        public string OSName;
        public string OSVer;
        public string SPName;
        public string SPVer;
        public string[] HFNameList = null;
        public string[] AppNameList = null;
        public string SnrName;
        public UInt32 GrpID = 0;
        public string GrpName;
        public UInt32 UnitID = 0;
        public UInt32 SlotID = 0;
        public UInt32 SlotCnt = 0;
        public UInt32 ServerType = 0;
        public UInt32 PowerStatus = 0;
        public bool AgentStatus = false;
        public UInt32 ClStatus = 0;
        public UInt32 ArchTect = 0;
        public UInt32 AgentType = 0;
        public UInt32 OsType = 0;
        public UInt32 OPErrCode = 0;
        public string OPErrMsg;
        public string GroupPath;
        public uint AutoUpdateStatus = 0;
    }

    /// <summary>
    /// Per-target request and result record for TargetOperation: TgtKey, MacAddress and SnrName are
    /// posted as form fields, and ErrCode, ErrMsg and Result are overwritten with the outcome for
    /// that target.
    /// </summary>
    public class DpmTgtSnr
    {
        public string TgtKey;
        public string MacAddress;
        public string SnrName;
        public string[] PkgNameList = null;
        public string[] PkgOptionList = null;
        public bool ErrAutoClear = false;
        public bool Result = false;
        public UInt32 ErrCode = 0;
        public string ErrMsg;
        /// <summary>
        /// TargetOperation leaves CurPhaseNo and PhaseCnt untouched; the scenario callback event
        /// args carry their own fields of the same names.
        /// </summary>
        public UInt32 CurPhaseNo = 0;
        public UInt32 PhaseCnt = 0;
    }

    public class DpmWebSvCon
    {
        public string WebSvName;
        public UInt32 CommPro = 0;
        public UInt32 PortNo = 0;
        public UInt32 TimeOut = 0;
    }

    public class DpmWebSvInfo
    {
        public string WebSvVersion;
        public string IPAddress;
        public string ServerName;
        public string ProductName;
        public string ProductVersion;
        public string UUID;
    }

    public class DpmComputerData
    {
        public string TgtKey;       // 対象機器を特定するキー（UUID、GUID）
        public string MacAddress;   // MACアドレス
        /// <summary>
        /// MacValid has no initializer, so it starts as false, like Result.
        /// </summary>
        public bool MacValid;       // MACアドレスが有効かどうか をセットするフラグ
        public string ComputerName; // コンピュータ名
        public string IdentName;    // 機器識別名
        public string IPAddress;    // 管理IPアドレス
        public string GroupPath;    // グループパス
        public UInt32 GroupKind = 0;    // グループ種別
        public UInt32 UnitID = 0;    // ユニットID
        public UInt32 SlotID = 0;    // スロットID
        public UInt32 SlotWidth = 0;    // スロット幅
        public bool Result = false;     // 処理結果
        public UInt32 ErrCode = 0;    // エラーコード
        public string ErrMsg;    // エラーメッセージ
        public UInt32 VMtype = 0;    // VMの種別
        public string VMversion;    // VM上の製品名　バージョン
    }


    public class DpmTgtHPUXData
    {
        public string TgtKey;
        public bool Result = false;
        public UInt32 ErrCode = 0;
        public string ErrMsg;
        public string OSName;
        public string OSVer;
        public string CpuName;
        public string CpuVersion;
        public UInt32 CpuSpeed = 0;
        public UInt32 MemSize = 0;
        public string ProductName;
        /// <summary>
        /// Uses the same DpmNICInfo type as the NICList fields of the preparation classes, so a NIC
        /// description can be passed between them without conversion.
        /// </summary>
        public DpmNICInfo[] DpmNICInfoList = null;
    }

    public class DpmESXParaInfo
    {
        public string SnrName;
        public string Hostname;
        public string TimeZone;
        public string RootPasswd;
        public string IpAddr;
        public string DNSServer;
        public string NetMask;
        public string GateWay;
        public string NFSIp;
        public string BootDir;
        public bool Result = false;
        public UInt32 ErrCode = 0;
        public string ErrMes;
    }

    public class DpmPrepHPUXData
    {
        /// <summary>
        /// Targets here are keyed by Uuid, whereas the Windows and Linux preparation classes use
        /// TgtKey.
        /// </summary>
        public string Uuid;
        public string ServerName;
        public string MacAddress;
        public string[] DNSServerList = null;
        public string[] DnsDomainList = null;
        public string TimeZone;
        public string RootPasswd;
        public DpmNICInfo[] NICList = null;
        public bool Result = false;
        public UInt32 ErrCode = 0;
        public string ErrMes;
    }

}
