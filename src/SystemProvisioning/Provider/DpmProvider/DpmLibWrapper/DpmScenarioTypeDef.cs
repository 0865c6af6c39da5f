/*
 * Carries the settings for creating a scenario in one object made only of public fields. The
 * nested Snr holds the scenario name together with its result, error code and message, as DpmSnr
 * does elsewhere.
 */
using System;

namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// 作成用シナリオデータ構造体
    /// </summary>
    public class DpmCreateSnrData
    {
        public DpmSnr Snr = null;
        /// <summary>
        /// Has the same boxed-struct array shape as DpmSnrData.Func, so values can be handed across
        /// by reference.
        /// </summary>
        public ValueType[] Func = null;
        public DpmImgInfo[] ImgList = null;
        public string OsName;
        public UInt32 OSType = 0;
        public UInt32 ParaType = 0;
        public string ParaFileName;
        public string OEMDriver;
        public string SysUpdate;
        public bool UpdateNow = false;
        public bool RebootAfterUpdate = false;
        public string DiskNumber;
        public bool Partition = false;
        public string PartNumber;
        /// <summary>
        /// History, and MulticastTTL below, are bytes, so they range from 0 to 255 and any wider
        /// number must be narrowed before it is assigned.
        /// </summary>
        public byte History = 0;
        public bool Verify = false;
        public bool UnicastTrans = false;
        public int MaxTargetNum = 0;
        public int MaxWaitTime = 0;
        public string RupdMulticastIP;
        public string BkresMulticastIP;
        public byte MulticastTTL = 0;
        public int MaxTransRate = 0;
        public bool BKCompress = false;
        public UInt32 BKImageCopy = 0;
        public bool PartitionHide = false;
        public bool PowerOffAfterSnr = false;
        public bool RebootBeforeSnr = false;
        public UInt32 RetryCount = 0;
        public string GroupName;
        public string Remarks;
        public bool FullBkOption = false;
    }

}
