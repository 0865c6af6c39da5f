/*
 * Sends power and scenario operations for managed machines to a DPM web endpoint over HTTP, and
 * passes change notices and scenario progress to subscribers through static events. Each public
 * operation on WinlinuxDpmApi or HpuxDpmApi ends up in TargetOperation. TargetOperation posts one
 * form per DpmTgtSnr to the same URL and writes that target's error code, message and success flag
 * back into the array the caller passed. HpuxDpmApi has no HTTP logic of its own and forwards to a
 * new WinlinuxDpmApi, so both use the one static HttpClient. The event classes raise separate
 * static events for each platform, always with a null sender.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// 変更通知イベントクラス
    /// </summary>
    public class DpmNoticeEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the caller's array reference itself, so every handler sees, and may change, the
        /// same array the sender passed.
        /// </summary>
        public DpmChgInfo[] ChgInfoList;

        public DpmNoticeEventArgs(DpmChgInfo[] ChgInfoList)
        {
            this.ChgInfoList = ChgInfoList;
        }
    }
    /// <summary>
    /// 変更通知イベントハンドラ
    /// </summary>
    public delegate void DpmNoticeEventHandler(object sender, DpmNoticeEventArgs e);
    /// <summary>
    /// Static event and raiser for Winlinux change notices; HpuxDpmNoticeEvent keeps its own
    /// separate event, so subscribers must attach to the class for the platform they want.
    /// </summary>
    public class WinlinuxDpmNoticeEvent
    {
        /// <summary>
        /// このライブラリのイベントハンドラです。
        /// </summary>
        public static event DpmNoticeEventHandler eventHandler;

        public static void SendEvent(DpmChgInfo[] DpmChgInfoList)
        {
            // Copying the delegate to a local first means a subscriber that removes itself on
            // another thread between the null check and the call cannot cause a
            // NullReferenceException.
            DpmNoticeEventHandler handler = eventHandler;
            if (handler != null)
            {
                // The sender is always null because the event is static, so handlers must rely on
                // the event args alone.
                handler(null, new DpmNoticeEventArgs(DpmChgInfoList));
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as WinlinuxDpmNoticeEvent but with an independent event field.
    /// </summary>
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

        /// <summary>
        /// MarshalAs U1 marks Result as a one-byte boolean when this signature crosses into native
        /// code; in purely managed calls it has no effect.
        /// </summary>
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
    /// <summary>
    /// コールバックイベントハンドラ
    /// </summary>
    public delegate void DpmScenarioCallbackHandler(object sender, DpmScenarioCallbakEventArgs e);
    /// <summary>
    /// Each SendEvent call copies its arguments one for one into a new DpmScenarioCallbakEventArgs
    /// before raising the event.
    /// </summary>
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
    /// <summary>
    /// Reuses the scenario callback handler and args types, so one handler method can be attached
    /// both here and to HpuxDpmScenarioCallbackEvent.
    /// </summary>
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
    /// 対象機器への操作種別
    /// </summary>
    enum OperationType
    {
        /// <summary>
        /// Member names are sent as text in the Operation form field through ToString, so renaming
        /// a member changes what the server receives, while reordering does not.
        /// </summary>
        PowOn,
        Shutdown,
        Reboot,
        AssignScenario,
        ReleaseScenario,
        InterruptScenario,
        ResetErrStatus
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
        public bool PowOn(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            // Port 0 makes CreateDpmUrl leave the port out, so MgnIP may itself be given as
            // host:port.
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.PowOn);
        }
        /// <summary>
        /// 電源OFF要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Shutdown(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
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
        public bool Reboot(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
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
        public bool AssignScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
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
        public bool ReleaseScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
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
        public bool InterruptScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.InterruptScenario);
        }
        /// <summary>
        /// エラーステータス解除要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ResetErrStatus(string MgnIP, DpmTgtSnr[] TgtList)
        {
            // Sends an empty string as Passwd, so the form still carries that field.
            return TargetOperation(MgnIP, "", TgtList, 0, OperationType.ResetErrStatus);
        }
        #endregion

        #region "private functions"

        /// <summary>
        /// 対象機器ごとに操作要求をDPMへ送信する
        /// </summary>
        /// <param name="MgnIP">DPM管理IP（"ホスト:ポート"も可）</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報（結果を格納する）</param>
        /// <param name="port">ポート（0=既定）</param>
        /// <param name="type">操作種別</param>
        /// <returns>true=全機器成功 false=失敗あり</returns>
        internal bool TargetOperation(string MgnIP, string Passwd, DpmTgtSnr[] TgtList, int port, OperationType type)
        {
            // The URL is built once and reused for every target in the list.
            Uri url = CreateDpmUrl("http", MgnIP, port);
            bool result = true;
            // Every target is tried even after one fails; an empty list posts nothing and returns
            // true, and a null list throws at the foreach.
            foreach (DpmTgtSnr tgt in TgtList)
            {
                // A new form is built per target because the body carries that target's key, MAC
                // address and scenario name.
                FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "Operation", type.ToString() },
                    { "Passwd", Passwd },
                    { "TgtKey", tgt.TgtKey },
                    { "MacAddress", tgt.MacAddress },
                    { "SnrName", tgt.SnrName }
                });
                try
                {
                    // GetAwaiter().GetResult() blocks until the POST finishes and rethrows the
                    // original exception rather than an AggregateException, so the catch clauses
                    // below can match directly; the using disposes the response.
                    using (HttpResponseMessage response = httpClient.PostAsync(url, form).GetAwaiter().GetResult())
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            // 応答の1行目がエラーコード、残りがメッセージ
                            string[] lines = response.Content.ReadAsStringAsync().GetAwaiter().GetResult().Split(new char[] { '\n' }, 2);
                            // Trim strips a trailing carriage return from CRLF bodies. For
                            // example, the body "7456\r\nalready on" gives ErrCode 7456 and ErrMsg
                            // "already on", and the body "0" gives ErrCode 0 with an empty ErrMsg.
                            // UInt32.Parse throws on a first line that is non-numeric or negative,
                            // and this method does not catch that exception.
                            tgt.ErrCode = UInt32.Parse(lines[0].Trim());
                            // Splitting with a count of 2 keeps any further newlines inside the
                            // message.
                            tgt.ErrMsg = lines.Length > 1 ? lines[1].Trim() : "";
                        }
                        else
                        {
                            // For a non-success status the body is not read; the numeric status
                            // and the URL go into ErrMsg instead.
                            tgt.ErrCode = DpmErrCode.HTTP_STATUS;
                            tgt.ErrMsg = string.Format("HTTP status {0} from {1}", (int)response.StatusCode, url);
                        }
                    }
                }
                catch (HttpRequestException ex)
                {
                    tgt.ErrCode = DpmErrCode.WEB_CONNECT;
                    tgt.ErrMsg = string.Format("Cannot connect to {0}: {1}", url, ex.Message);
                }
                catch (TaskCanceledException ex)
                {
                    // HttpClient reports its own timeout as a TaskCanceledException, so a request
                    // that runs past HttpClient.Timeout is recorded as API_TIMEOUT.
                    tgt.ErrCode = DpmErrCode.API_TIMEOUT;
                    tgt.ErrMsg = string.Format("No answer from {0}: {1}", url, ex.Message);
                }
                // Only error code 0 counts as success; this line runs after whichever branch set
                // ErrCode.
                tgt.Result = tgt.ErrCode == DpmErrCode.NORMAL;
                // One failing target makes the whole call return false, while later targets are
                // still processed and still get their own results.
                result &= tgt.Result;
            }
            return result;
        }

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
        /// <summary>
        /// One client is shared by every instance of this class, and by HpuxDpmApi through its
        /// forwarding, so creating new instances does not create new clients.
        /// </summary>
        private static HttpClient httpClient = new HttpClient();	// DPM通信用HTTPクライアント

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
        public bool PowOn(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            // HpuxDpmApi exposes only power on, shutdown, reboot and scenario interruption; each
            // one goes through the same HTTP path as Winlinux, using the default port.
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.PowOn);
        }
        /// <summary>
        /// 電源OFF要求
        /// </summary>
        /// <param name="MgnIP">DPM管理IP</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="TgtList">対象機器情報</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Shutdown(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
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
        public bool Reboot(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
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
        public bool InterruptScenario(string MgnIP, string Passwd, DpmTgtSnr[] TgtList)
        {
            return TargetOperation(MgnIP, Passwd, TgtList, 0, OperationType.InterruptScenario);
        }
        #endregion

        #region "private functions"

        /// <summary>
        /// 対象機器ごとに操作要求をDPMへ送信する（Winlinuxと同じ手順）
        /// </summary>
        private bool TargetOperation(string MgnIP, string Passwd, DpmTgtSnr[] TgtList, int port, OperationType type)
        {
            // Creating a new WinlinuxDpmApi on every call is cheap because the HttpClient is
            // static, and results are written into the caller's TgtList as usual.
            return new WinlinuxDpmApi().TargetOperation(MgnIP, Passwd, TgtList, port, type);
        }

        #endregion

        #region "private member"
        private static bool loadflag = false;	// LoadDpmWebApiライブラリロード済みフラグ

        private static bool setwatchflag = false;	// SetWatchTableライブラリロード済みフラグ

        private static bool startwatchflag = false;	// StartWatchTableライブラリロード済みフラグ

        #endregion
    }
}
