// Stand-in for the DPM management server (not the real DPM): DPM管理サーバのスタンドイン。DpmLibWrapperの操作要求に答え、機器の電源状態だけを覚える。
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

namespace DpmStub
{
    /// <summary>
    /// DPM管理サーバのスタンドイン
    /// </summary>
    public class DpmServer
    {
        private HttpListener listener = new HttpListener();
        private string passwd;
        private Dictionary<string, bool> powerOn = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);	// 機器キー → 電源ON

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Port">待ち受けポート</param>
        /// <param name="Passwd">パスワード</param>
        /// <param name="Keys">管理する機器（UUIDまたはMACアドレス）、起動時はすべて電源OFF</param>
        public DpmServer(int Port, string Passwd, IEnumerable<string> Keys)
        {
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/DPM/", Port));
            passwd = Passwd;
            foreach (string key in Keys)
            {
                powerOn[key] = false;
            }
        }

        /// <summary>
        /// 待ち受けを開始する
        /// </summary>
        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        break;	// Stop()で終了
                    }
                    Answer(context);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 待ち受けを終了する
        /// </summary>
        public void Stop()
        {
            listener.Close();
        }

        /// <summary>
        /// 操作要求に答える（1行目がエラーコード、2行目がメッセージ）
        /// </summary>
        private void Answer(HttpListenerContext context)
        {
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            string operation = form["Operation"];
            string key = form["TgtKey"] ?? "";
            if (!powerOn.ContainsKey(key) && !string.IsNullOrEmpty(form["MacAddress"]))
            {
                key = form["MacAddress"];	// TgtKeyで見つからなければMACアドレスで探す
            }
            int code;
            string message;
            if (operation != "ResetErrStatus" && form["Passwd"] != passwd)
            {
                code = 7315;
                message = "Password mismatch";
            }
            else if (!powerOn.ContainsKey(key))
            {
                code = 7483;
                message = "Machine not found";
            }
            else if (operation == "PowOn" && powerOn[key])
            {
                code = 7456;
                message = "Machine is already powered on";
            }
            else
            {
                code = 0;
                message = operation + " accepted";
                if (operation == "PowOn" || operation == "Reboot" || operation == "Shutdown")
                {
                    powerOn[key] = operation != "Shutdown";
                }
            }
            Console.WriteLine("{0} {1}{2} -> {3}", operation, key, string.IsNullOrEmpty(form["SnrName"]) ? "" : " SnrName=" + form["SnrName"], code);
            using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
            {
                writer.Write("{0}\n{1}", code, message);
            }
        }

        /// <summary>
        /// dotnet run --project stubs/DpmServer -- PORT PASSWORD KEY...
        /// </summary>
        public static void Main(string[] args)
        {
            DpmServer server = new DpmServer(int.Parse(args[0]), args[1], args[2..]);
            server.Start();
            Console.WriteLine("DPM stand-in listening on http://127.0.0.1:{0}/DPM/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
