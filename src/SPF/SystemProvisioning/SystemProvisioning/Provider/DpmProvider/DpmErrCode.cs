namespace Caltetix.SystemProvisioning.Provider.DpmProvider
{
	/// <summary>
	/// Numeric result codes for DPM operations. TargetOperation treats only NORMAL (0) as success.
	/// It stores codes from a server reply unchanged, so ErrCode can hold values not listed here.
	/// WEB_CONNECT, HTTP_STATUS and API_TIMEOUT are assigned locally when no usable reply arrives.
	/// </summary>
	public class DpmErrCode
	{
        /// <summary>
        /// 正常
        /// </summary>
        public const int NORMAL = 0;
        /// <summary>
        /// 機器は既に起動済みです。
        /// </summary>
        public const int ALREADYPOWERON = 7456;
        /// <summary>
        /// この機器名は既に使用されています。別の機器名を入力してください。
        /// </summary>
        public const int CLTNAMEDUPLICATE = 7496;
        /// <summary>
        /// この機器はUUIDが正しく取得できていません。機器を再起動してください。
        /// </summary>
        public const int OVERLAPUUID = 7638;
        /// <summary>
        /// このMACアドレスは既に使用されています。別のMACアドレスを入力してください。
        /// </summary>
        public const int MACDUPLICATE = 7500;
        /// <summary>
        /// 機器が存在しません。機器との接続を確認してください。
        /// </summary>
        public const int CLIENTNOTFOUND = 7483;
        /// <summary>
        /// 配信用ファイルが登録されていませんので、作成できません。（未登録）
        /// </summary>
        public const int NON_PARAMFILE = 7558;
        /// <summary>
        /// Web接続エラー
        /// </summary>
        public const int WEB_CONNECT = 7203;
        /// <summary>
        /// Set by TargetOperation when the server answers with a non-success HTTP status; the
        /// message then names that status and the URL.
        /// </summary>
        public const int HTTP_STATUS = 7304;
        public const int DEL_MNGSERVER = 7326;
        /// <summary>
        /// Webエラー
        /// </summary>
        public const int NOTFOUND_WEB = 7200;
        public const int SOCKET = 7322;
        /// <summary>
        /// APIタイムアウト
        /// </summary>
        public const int API_TIMEOUT = 7316;
        /// <summary>
        /// DPMエラー
        /// </summary>
        public const int NOTFOUND_DPM = 7201;
        public const int GET_PARAMKEY = 7307;
        public const int NO_URL = 7331;
        /// <summary>
        /// クライアント通信エラー
        /// </summary>
        public const int SERVICEFAILED = 7545;
        /// <summary>
        /// 認証エラー
        /// </summary>
        public const int PASSWD_MISS = 7315;

        public const int ADMPASSWORDFAILED = 7454;
        public const int PASSVERIFYFAILED = 7491;
	}
}
