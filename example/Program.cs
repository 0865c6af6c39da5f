/*
 * Runs one DPM operation, chosen by name on the command line, against a list of targets by
 * reflection. An operation starting with "Hpux." selects HpuxDpmApi and any other selects
 * WinlinuxDpmApi. The result returned by the call is printed first, then each target's Result,
 * ErrCode and ErrMsg as they stand after the call.
 */
using System;
using System.Linq;
using System.Reflection;
using Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper;

namespace Example
{
    /// <summary>
    /// dotnet run --project example -- MGNIP PASSWORD OPERATION TARGET...
    /// OPERATION: WinlinuxDpmApiの公開メソッド名、または "Hpux." + HpuxDpmApiの公開メソッド名
    /// TARGET: UUID[,MAC[,SNRNAME]]
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            object api = args[2].StartsWith("Hpux.") ? new HpuxDpmApi() : new WinlinuxDpmApi();
            // Replace strips every "Hpux." in the name, so "Hpux.PowOn" looks up "PowOn".
            MethodInfo method = api.GetType().GetMethod(args[2].Replace("Hpux.", ""));
            // Each argument after the third becomes one target: "uuid-1,00:11:22:33:44:55" gives
            // that MacAddress and a null SnrName, because ElementAtOrDefault yields null past the
            // end, while "uuid-1,,S1" gives an empty MacAddress.
            DpmTgtSnr[] tgtList = args.Skip(3).Select(arg => arg.Split(',')).Select(part => new DpmTgtSnr
            {
                TgtKey = part[0],
                MacAddress = part.ElementAtOrDefault(1),
                SnrName = part.ElementAtOrDefault(2)
            }).ToArray();
            // ResetErrStatus はパスワードを取らない
            object[] parameters = method.GetParameters().Length == 2 ? new object[] { args[0], tgtList } : new object[] { args[0], args[1], tgtList };
            // The two-element form passes (MgnIP, tgtList) and the three-element form passes
            // (MgnIP, password, tgtList).
            Console.WriteLine("{0} returned {1}", args[2], method.Invoke(api, parameters));
            // These are the same DpmTgtSnr objects handed to the call, so any fields it set are
            // visible here.
            foreach (DpmTgtSnr tgt in tgtList)
            {
                Console.WriteLine("  {0}: Result={1} ErrCode={2} ErrMsg={3}", tgt.TgtKey, tgt.Result, tgt.ErrCode, tgt.ErrMsg);
            }
        }
    }
}
