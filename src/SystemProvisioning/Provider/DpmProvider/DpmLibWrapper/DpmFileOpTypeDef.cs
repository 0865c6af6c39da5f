using System;

namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// コンピュータ移動用情報
    /// </summary>
    public class DpmComputerMoveInfo
    {
        public string GroupPath;
        /// <summary>
        /// Reuses DpmTgtSnr, whose Result, ErrCode and ErrMsg fields also hold each target's
        /// outcome.
        /// </summary>
        public DpmTgtSnr[] TgtList = null;
    }

    /// <summary>
    /// 配信ファイル（複数ファイルコピー）データ情報
    /// </summary>
    public class DpmPrepFileCopyDataInfo
    {
        public byte[] FileData = null;     // ファイルデータ
        /// <summary>
        /// Kept separately from FileData.Length; nothing here makes the two agree.
        /// </summary>
        public UInt32 ByteSize = 0;    // ファイルデータのバイトサイズ
    }

    /// <summary>
    /// 配信ファイル（複数ファイルコピー）用コンピュータ情報
    /// </summary>
    public class DpmPrepFileCopyComputerInfo
    {
        public string TgtKey;         // 機器を特定するキー（UUID,GUIF）
        public string MacAddress;     // MACアドレス
        public string AdminiPasswd;   // 管理用パスワード
        public UInt32 OsType = 0;  // OSタイプ
    }

    /// <summary>
    /// 配信ファイル一覧取得結果情報構造体
    /// </summary>
    public class DpmFileOperationInfo
    {
        public string Uuid;          // UUID
        public string MacAddress;    // MACアドレス
        public string SrcFilePath;   // 指定ファイルパス
        public string DstPath;       // 配置先パス
        public UInt32 Type = 0;       // 作業ファイルタイプ
        public bool Compression = false;    // 圧縮フラグ(B'0','1')
        public bool Replace = false;        // 置換フラグ(B'0','1')
        public bool Encryption = false;     // 暗号化フラグ(B'0','1')
        public bool Upload = false;         // Uploadフラグ
        public bool Delete = false;         // 削除フラグ(B'0','1')
        public bool UploadReplace = false;  // Upload時置換フラグ(B'0','1')
        public UInt32 Os = 0;         // OSタイプ
        public bool AccessSet = false;    // ACL設定フラグ(B'0','1')
        public string UserName;      // ユーザー名
        public UInt32 AccessValue1 = 0; // Linux-ACL:所有者(user),Win-ACL:上級
        public UInt32 AccessValue2 = 0; // Linux-ACL:グループ(Group),Win-ACL:下級
        /// <summary>
        /// Separate from FileData.Length, as in DpmPrepFileCopyDataInfo; nothing keeps them equal.
        /// </summary>
        public UInt32 FileSize = 0;   // ファイルサイズ
        public byte[] FileData = null;      // ファイルデータ
        /// <summary>
        /// Starts false while ErrCode starts 0, so an unprocessed entry reads as failed with code
        /// 0.
        /// </summary>
        public bool Result = false;          // 結果ステータス
        public UInt32 ErrCode = 0;     // エラーコード
        public string ErrMsg;        // エラーメッセージ
    }

}
