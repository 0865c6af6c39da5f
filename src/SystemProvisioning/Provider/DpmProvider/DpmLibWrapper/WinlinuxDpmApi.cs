using System;
using System.Runtime.InteropServices;

namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// 変更通知イベントクラス
    /// </summary>
    public class DpmNoticeEventArgs : EventArgs
    {
        public DpmChgInfo[] ChgInfoList;

        public DpmNoticeEventArgs(DpmChgInfo[] ChgInfoList)
        {
            this.ChgInfoList = ChgInfoList;
        }
    }
    public class WinlinuxDpmNoticeEvent
    {
        /// <summary>
        /// このライブラリのイベントハンドラです。
        /// </summary>
        public static event DpmNoticeEventHandler eventHandler;

        public static void SendEvent(DpmChgInfo[] DpmChgInfoList)
        {
            DpmNoticeEventHandler handler = eventHandler;
            if (handler != null)
            {
                handler(null, new DpmNoticeEventArgs(DpmChgInfoList));
            }
        }
    }
    public class HpuxDpmNoticeEvent
    {
        /// <summary>
        /// このライブラリのイベントハンドラです。
        /// </summary>
        public static event DpmNoticeEventHandler eventHandler;

        public static void SendEvent(DpmChgInfo[] DpmChgInfoList)
        {
            DpmNoticeEventHandler handler = eventHandler;
            if (handler != null)
            {
                handler(null, new DpmNoticeEventArgs(DpmChgInfoList));
            }
        }
    }
    /// <summary>
    /// コールバックイベントクラス
    /// </summary>
    public class DpmScenarioCallbakEventArgs : EventArgs
    {
        public string WebIP;
        public string MgnIP;
        public string Uuid;
        public string MacAddress;
        public bool Result;
        public uint ErrCode;
        public string ErrMes;
        public uint CurSnrNo;
        public uint SnrCnt;
        public uint CurPhaseNo;
        public uint PhaseCnt;

        public DpmScenarioCallbakEventArgs(string WebIP, string MgnIP, string Uuid, string MacAddress, [MarshalAs(UnmanagedType.U1)] bool Result, uint ErrCode, string ErrMes, uint CurSnrNo, uint SnrCnt, uint CurPhaseNo, uint PhaseCnt)
        {
            this.WebIP = WebIP;
            this.MgnIP = MgnIP;
            this.Uuid = Uuid;
            this.MacAddress = MacAddress;
            this.Result = Result;
            this.ErrCode = ErrCode;
            this.ErrMes = ErrMes;
            this.CurSnrNo = CurSnrNo;
            this.SnrCnt = SnrCnt;
            this.CurPhaseNo = CurPhaseNo;
            this.PhaseCnt = PhaseCnt;
        }
    }
    public class WinlinuxDpmScenarioCallbackEvent
    {
        /// <summary>
        /// このライブラリのイベントハンドラです。
        /// </summary>
        public static event DpmScenarioCallbackHandler eventHandler;

        public static void SendEvent(string WebIP, string MgnIP, string Uuid, string MacAddress,
                                     [MarshalAs(UnmanagedType.U1)]bool Result, uint ErrCode, string ErrMes, uint CurSnrNo, uint SnrCnt, uint CurPhaseNo, uint PhaseCnt)
        {
            DpmScenarioCallbackHandler handler = eventHandler;
            if (handler != null)
            {
                handler(null, new DpmScenarioCallbakEventArgs(WebIP, MgnIP, Uuid, MacAddress,
                                    Result, ErrCode, ErrMes, CurSnrNo, SnrCnt, CurPhaseNo, PhaseCnt));
            }
        }

    }
    public class HpuxDpmScenarioCallbackEvent
    {
        /// <summary>
        /// このライブラリのイベントハンドラです。
        /// </summary>
        public static event DpmScenarioCallbackHandler eventHandler;

        public static void SendEvent(string WebIP, string MgnIP, string Uuid, string MacAddress,
                                     [MarshalAs(UnmanagedType.U1)]bool Result, uint ErrCode, string ErrMes, uint CurSnrNo, uint SnrCnt, uint CurPhaseNo, uint PhaseCnt)
        {
            DpmScenarioCallbackHandler handler = eventHandler;
            if (handler != null)
            {
                handler(null, new DpmScenarioCallbakEventArgs(WebIP, MgnIP, Uuid, MacAddress,
                                    Result, ErrCode, ErrMes, CurSnrNo, SnrCnt, CurPhaseNo, PhaseCnt));
            }
        }

    }
    public class HpuxDpmCreatePramCallbackEvent
    {
        /// <summary>
        /// このライブラリのイベントハンドラです。
        /// </summary>
        public static event DpmScenarioCallbackHandler eventHandler;

        public static void SendEvent(string WebIP, string MgnIP, string Uuid, string MacAddress,
                                     [MarshalAs(UnmanagedType.U1)]bool Result, uint ErrCode, string ErrMes, uint CurSnrNo, uint SnrCnt, uint CurPhaseNo, uint PhaseCnt)
        {
            DpmScenarioCallbackHandler handler = eventHandler;
            if (handler != null)
            {
                handler(null, new DpmScenarioCallbakEventArgs(WebIP, MgnIP, Uuid, MacAddress,
                                    Result, ErrCode, ErrMes, CurSnrNo, SnrCnt, CurPhaseNo, PhaseCnt));
            }
        }

    }
    /// <summary>
    /// Winlinux専用 DPM API管理クラス
    /// </summary>
    public partial class WinlinuxDpmApi
    {
        #region "public methods"
        /// <summary>
        /// 電源ON要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        /// <returns>true=成功 false=失敗</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool PowOn(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.PowOn);
        }
        /// <summary>
        /// 電源OFF要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Shutdown(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.Shutdown);
        }
        /// <summary>
        /// 再起動要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Reboot(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.Reboot);
        }
        /// <summary>
        /// シナリオ配信要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AssignScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.AssignScenario);
        }
        /// <summary>
        /// シナリオ解放要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ReleaseScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.ReleaseScenario);
        }
        /// <summary>
        /// シナリオ中止要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InterruptScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.InterruptScenario);
        }
        /// <summary>
        /// エラーステータス解除要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ResetErrStatus(string MgnIP, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, "", TgtList, 0, OperationType.ResetErrStatus);
        }
        #endregion

        #region "private functions"

        /// <summary>
        /// DPM用URLを作る
        /// </summary>
        /// <param name="scheme">スキーム</param>
        /// <param name="host">ホスト</param>
        /// <param name="port">ポート</param>
        /// <returns>URL</returns>
		private Uri CreateDpmUrl(string scheme, string host, int port)
		{
			if ( port > 0 )
				return new Uri( string.Format( "{0}://{1}:{2}/DPM/Default.aspx", scheme, host, port ) );
			else
				return new Uri( string.Format( "{0}://{1}/DPM/Default.aspx", scheme, host ) );
		}

        #endregion

        #region "private member"
        private static bool loadflag = false;	// LoadDpmWebApiライブラリロード済みフラグ

        private static bool setwatchflag = false;	// SetWatchTableライブラリロード済みフラグ

        private static bool startwatchflag = false;	// StartWatchTableライブラリロード済みフラグ

        private static bool setserverflag = false;	// SetAccessServerライブラリロード済みフラグ
        #endregion
    }

    /// <summary>
    /// HPUX専用 DPM API管理クラス
    /// </summary>
    public partial class HpuxDpmApi
    {
        #region "public methods"
        /// <summary>
        /// 電源ON要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        /// <returns>true=成功 false=失敗</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool PowOn(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.PowOn);
        }
        /// <summary>
        /// 電源OFF要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Shutdown(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.Shutdown);
        }
        /// <summary>
        /// 再起動要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Reboot(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.Reboot);
        }
        /// <summary>
        /// シナリオ中止要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InterruptScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.InterruptScenario);
        }
        #endregion

        #region "private member"
        private static bool loadflag = false;	// LoadDpmWebApiライブラリロード済みフラグ

        private static bool setwatchflag = false;	// SetWatchTableライブラリロード済みフラグ

        private static bool startwatchflag = false;	// StartWatchTableライブラリロード済みフラグ

        #endregion
    }
}
