/*
 * Holds a module name and one shared DebugLog that is built from that name when the class is first
 * initialized.
 */
namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    class Log
    {
        /// <summary>
        /// ログに出力するモジュール名
        /// </summary>
        private static string moduleName = "DpmLibWrapper";

        /// <summary>
        /// ログ出力クラスのインスタンス
        /// </summary>
        private static DebugLog debugLog = new DebugLog(moduleName);
    }
}
