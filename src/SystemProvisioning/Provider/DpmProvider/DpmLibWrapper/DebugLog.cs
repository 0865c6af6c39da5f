namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    /// <summary>
    /// デバッグログ出力クラス
    /// </summary>
    class DebugLog
    {
        /// <summary>
        /// ログに出力するモジュール名
        /// </summary>
        private string moduleName;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="moduleName">ログに出力するモジュール名</param>
        public DebugLog(string moduleName)
        {
            // Stored as given; a null name is not rejected here.
            this.moduleName = moduleName;
        }
    }
}
