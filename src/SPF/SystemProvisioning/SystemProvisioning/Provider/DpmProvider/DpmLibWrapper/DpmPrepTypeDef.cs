using System;

namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// コンピュータ作成用OS構造体格納領域
    /// </summary>
    public class DpmLinuxOSInfo
    {
        public string OSName;    // OS名
        /// <summary>
        /// InstallOS also appears in DpmBaseInfoOfParam; nothing keeps the two values equal.
        /// </summary>
        public UInt32 InstallOS = 0;   // OSタイプ
        public string InitrdDir; // 起動ディレクトリ
        public string ISOFullPath;   // ISOファイルフルパス名
        /// <summary>
        /// Starts at 0, the value of DpmErrCode.NORMAL, so an unset status cannot be told apart
        /// from success.
        /// </summary>
        public UInt32 ErrCode = 0;     // ステータス
        public string ErrorMessage;      // エラーメッセージ
    }

    /// <summary>
    /// ベース情報構造体格納領域
    /// </summary>
    public class DpmBaseInfoOfParam
    {
        public UInt32 InstallOS = 0;   // OSタイプ
        public bool UEFIMode = false;       // UEFIモードかどうか
        public string Keyboard;       // キーボード
        public string Timezone;         // キテーブルタイムゾーン
        public string NFSServer;        // NFSサーバIPアドレス
        public string Device;           // NFSサーバディスク
        public string BootDirectory;    // 起動ディレクトリ
    }


    /// <summary>
    /// ブートローダインストール情報構造体格納領域
    /// </summary>
    public class DpmBootLoaderInfoOfParam
    {
        public bool NewInstallBootLoader = false; // 新しいブートロダーをインストールするフラグ
        public string GRUBPassword;     // GRUBのパスワード
        public UInt32 Location = 0;    // GRUBをインストールするデバイス
        public string KernelParam;      // カーネルパラメータ
    }


    /// <summary>
    /// パーティション情報構造体格納領域
    /// </summary>
    public class DpmPartitionInfoOfParam
    {
        public string MountPoint;      // マウント先ポイント
        public string FileSystemType;  // ファイルシステム種別
        public UInt32 Size = 0;        // パーティションサイズ
        public UInt32 AddSizeOption = 0;       // サイズ増加オプション
        public UInt32 AddMaxSize = 0;          // 最大サイズ
        public bool UseSwapSize = false;    // Swapパーティションを使用するかどうか
        public bool IsPrimary = false;       // プライマリかどうか
        public UInt32 PartitionLocation = 0;   // パーティションポイント
        public string Drive;           // ドライブ
        public string Partition;       // パーティション
        public bool Format = false;         // フォーマットを行うかどうか
    }


    /// <summary>
    /// ディスク情報構造体格納領域
    /// </summary>
    public class DpmDiskInfoOfParam
    {
        public bool ClearMasterBootRecord = false;   // MBRをクリアするかどうか
        public UInt32 PartitionSetting = 0;    // パーティション設定
        public bool InitDiskLabel = false;          // ディスクラベルを初期化かどうか
        public bool AutoSetPartition = false;       // 自動的にパーティションを設定するかどうか
        /// <summary>
        /// Null until assigned, so readers must handle null as well as an empty array.
        /// </summary>
        public DpmPartitionInfoOfParam[] PartitionInfoList = null;   // パーティション情報配列
    }

    /// <summary>
    /// ネットワーク情報構造体格納領域
    /// </summary>
    public class DpmNetworkInfoOfParam
    {
        public string HostName;      // ホスト名
        public UInt32 NetworkType = 0;    // ネットワーク種別
        public string IPAddress;     // IPアドレス
        public string NetMask;       // ネットマスク
        public string Gateway;       // ゲートウェイ
        public string NameServer;    // ネームサーバ
    }

    /// <summary>
    /// 認証情報構造体格納領域
    /// </summary>
    public class DpmAuthorizationInfoOfParam
    {
        public bool UseShadowPassword = false;      // シャドウパスワードを使用するかどうか
        public bool UseMD5 = false;                 // MD5を使用するかどうか
        public string NisDomain;     // NISドメイン
        public string NisServer;     // NISサーバ
        public string LdapServer;    // LDAPサーバ
        public string LdapBaseDN;    // LDAPベースDN
        public string Krb5Realm;     // Kerberos認証ドメイン
        public string Krb5KDC;       // KDCサーバ
        public string Krb5AdminServer;         // KDC管理サーバ
        public string HesiodLHS;     // Hesiod情報処理の左辺リソース
        public string HesiodRHS;     // Hesiod情報処理の右辺リソース
    }


    /// <summary>
    /// ファイアーウォール情報構造体格納領域
    /// </summary>
    public class DpmFirewallInfoOfParam
    {
        public bool EnableFirewall = false;         // ファイアーウォールを有効にするかどうか
        public string Incoming;      // 受信
        public string Port;          // ポート
    }


    /// <summary>
    /// Xwindow情報構造体格納領域
    /// </summary>
    public class DpmXWindowInfoOfParam
    {
        public bool SetXWindow = false;  // Xwindowを設定するかどうか
        public UInt32 Desktop = 0;     // デスクトップ
        public bool StartXWindow = false;// Xwindowを起動するかどうか
    }


    /// <summary>
    /// スクリプト情報構造体格納領域
    /// </summary>
    public class DpmScriptInfoOfParam
    {
        public bool NoChroot = false;        // Chroot環境下なしで実行するかどうか
        public string Interpreter;    // インタプリタ
        public string[] Script = null;       // スクリプト情報配列
    }

    /// <summary>
    /// Linuxインストールパラメータ構造体格納領域
    /// </summary>
    public class DpmLinuxInstallParamInfo
    {
        public string InstallParamName;             // LinuxインストールパラメータIF構造体名
        public string DPMServerIP;                  // DPMSAのIPアドレス
        /// <summary>
        /// Every nested section below starts null. A producer allocates each one it fills, and a
        /// reader must null-check each before use.
        /// </summary>
        public DpmBaseInfoOfParam BaseInfo = null;                       // ベース情報
        public DpmBootLoaderInfoOfParam BootLoaderInfo = null;           // ブートローダインストール情報
        public DpmDiskInfoOfParam DiskInfo = null;                       // ディスク情報
        public DpmNetworkInfoOfParam NetworkInfo = null;                 // ネットワーク情報
        public DpmAuthorizationInfoOfParam AuthorizationInfo = null;     // 認証情報
        public DpmFirewallInfoOfParam FirewallInfo = null;               // ファイアウォール情報
        public DpmXWindowInfoOfParam XWindowInfo = null;                 // X−window情報
        /// <summary>
        /// Plain strings, separate from the DpmPackageInfo array in DpmCreateImageInfo.
        /// </summary>
        public string[] PackageInfo = null;                        // パッケージ情報
        public DpmScriptInfoOfParam ScriptInfo = null;                   // スクリプト情報
        /// <summary>
        /// Same 0 default as DpmLinuxOSInfo.ErrCode, which equals DpmErrCode.NORMAL.
        /// </summary>
        public UInt32 ErrCode = 0;                        // ステータス
        public string ErrorMessage;                 // エラーメッセージ
    }

    /// <summary>
    /// 内蔵HDDインストールイメージ作成用情報構造体格納領域
    /// </summary>
    public class DpmCreateImageInfo
    {
        /// <summary>
        /// The three lists are independent arrays, each null until set; nothing here keeps their
        /// lengths or order in step.
        /// </summary>
        public DpmPackageInfo[] PackageInfoList = null;                  // PACKAGE情報
        public DpmLinuxOSInfo[] LinuxOSInfoList = null;                  // LinuxOS情報
        public DpmLinuxInstallParamInfo[] LinuxInstallParamInfoList = null;     // Linuxインストールパラメータ情報
    }

    /// <summary>
    /// 内蔵HDDインストールイメージ作成イメージ情報構造体格納領域
    /// </summary>
    public class DpmImageInfo
    {
        public string ImageName;           // インストールイメージ作成名
        public string Description;         // インストールイメージ作成Desc
        /// <summary>
        /// Stored as text; no date format is checked here.
        /// </summary>
        public string CreateDateTime;      // インストールイメージ作成日時
    }

    /// <summary>
    /// KeyValue管理情報構造体格納領域
    /// </summary>
    public class DpmKeyValue
    {
        /// <summary>
        /// Nothing here enforces unique keys within a DpmSection, so duplicates are kept as
        /// separate entries.
        /// </summary>
        public string Key;
        public string Value;
    }

    /// <summary>
    /// セクション情報構造体格納領域
    /// </summary>
    public class DpmSection
    {
        /// <summary>
        /// Section name as plain text; KeyValueList is null, not empty, when no entries were
        /// assigned.
        /// </summary>
        public string Section;
        public DpmKeyValue[] KeyValueList = null;
    }

}
