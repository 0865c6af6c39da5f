using System;

namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// パッケージファイル情報
    /// </summary>
    public class DpmPkgFileInfo
    {
        public string FilePath;      // ファイルのパス
        public string FileVersion;   // ファイルのバージョン
        public UInt32 ChangeType = 0;  // ファイル変更種別
    }

    /// <summary>
    /// パッケージレジストリ情報
    /// </summary>
    public class DpmPkgRegInfo
    {
        public string KeyName;       // キー名
        public string Name;          // 名前
        public string ValueData;     // 値
        public UInt32 RegType = 0;     // レジストリ型
        public UInt32 ChangeType = 0;  // レジストリ変更種別

    }

    /// <summary>
    /// パッケージ構造体
    /// </summary>
    public class DpmPackageInfo
    {
        public string PackageID;         // パッケージID
        public UInt32 PkgType = 0;         // パッケージ種別
        public string PkgDesc;           // パッケージ説明
        /// <summary>
        /// Stored as text; no date format is checked here.
        /// </summary>
        public string ReleaseDate;       // パッケージ作成日時
        public UInt32 UrgencyLevel = 0;    // 緊急度
        public string MSNumber;          // 関連したKB番号
        /// <summary>
        /// Versions are strings, so they compare as text, not numerically, unless parsed first.
        /// </summary>
        public string MajorVersion;      // メジャーバージョン
        public string MinorVersion;      // マイナーバージョン
        public string[] FolderList = null;   // データ格納フォルダ
        public string ExecFile;          // 実行ファイル名
        public string InstallParam;      // サイレントインストールオプション
        /// <summary>
        /// Boolean is the same type as bool; both flags default to false.
        /// </summary>
        public Boolean BootAfterInstall = false;         // インストール後に自動再起動する
        public Boolean InstallAlone = false;            // 単独でインストールしないといけないかのフラグ
        public DpmPkgFileInfo[] PkgFile = null;   // パッケージファイル情報
        public DpmPkgRegInfo[] PkgReg = null;      // パッケージレジストリ情報
        /// <summary>
        /// Starts at 0, equal to DpmErrCode.NORMAL, so an unset status reads as success.
        /// </summary>
        public UInt32 ErrCode = 0;         // ステータス
        public string ErrorMessage;      // エラーメッセージ
    }
}
