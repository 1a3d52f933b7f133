// Stand-in for the game's web servers (time, account, save backup, notices, switches, events) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace Server
{
    public sealed class GameServer : IDisposable
    {
        // One backup upload per account every ShangChuanLengQueMinutes minutes.
        public const int ShangChuanLengQueMinutes = 10;

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;
        private readonly string stateFile;
        private readonly int port;
        private Thread thread;
        private ZhuangTai zhuangTai;
        private readonly List<string> yanZhengMas = new List<string>(); // captchas given out and not yet used

        public GameServer(int port = 0, string dataFolder = null)
        {
            this.port = port != 0 ? port : FreePort();
            this.dataFolder = dataFolder ?? Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "ServerData");
            stateFile = Path.Combine(this.dataFolder, "state.json");
        }

        public string Url => "http://127.0.0.1:" + port;

        public void Start()
        {
            zhuangTai = File.Exists(stateFile) ? JsonSerializer.Deserialize<ZhuangTai>(File.ReadAllText(stateFile)) : new ZhuangTai();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
            thread.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Close();
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e) { Reply(ctx, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message)); }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string[] duan = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            string name = duan[duan.Length - 1];
            var form = new Dictionary<string, string>();
            if (ctx.Request.HttpMethod == "POST")
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                var q = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                foreach (string k in q.AllKeys) if (k != null) form[k] = q[k];
            }
            string text;
            switch (name)
            {
                case "time.asp":
                case "time5a.pr":
                    text = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
                    break;
                case "yanZhengMa.asp":
                    text = Random.Shared.Next(1000, 10000).ToString();
                    yanZhengMas.Add(text);
                    if (yanZhengMas.Count > 20) yanZhengMas.RemoveAt(0);
                    break;
                case "qingQiu.asp":
                    text = QingQiu(form);
                    break;
                case "dateXinXi.asp":
                    text = DateXinXi(form);
                    break;
                case "beiFen.asp":
                    text = BeiFen(form);
                    break;
                case "xiaZai.asp":
                    text = XiaZai(form);
                    break;
                default:
                    // Notices, switches and events: the file <data folder>/<last two path segments>.
                    string path = duan.Length >= 2 ? Path.Combine(dataFolder, duan[duan.Length - 2], name) : null;
                    if (path == null || !File.Exists(path))
                    {
                        Reply(ctx, 404, "text/plain", Array.Empty<byte>());
                        return;
                    }
                    Reply(ctx, 200, name.EndsWith(".png") ? "image/png" : "text/plain; charset=utf-8", File.ReadAllBytes(path));
                    return;
            }
            Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Reply(HttpListenerContext ctx, int code, string type, byte[] body)
        {
            ctx.Response.StatusCode = code;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        private static string Get(Dictionary<string, string> form, string key) => form.TryGetValue(key, out var v) ? v : string.Empty;

        // Each captcha given out is good for one request.
        // qingQiuID "0" registers: -1 fields missing, 0 wrong captcha, 1 registered, 2 account exists.
        // qingQiuID "100" logs in: 000 wrong captcha, 111 logged in, 222 wrong password, 333 unknown account.
        private string QingQiu(Dictionary<string, string> form)
        {
            string id = Get(form, "playerID"), miMa = Get(form, "playerMiMa");
            if (id == string.Empty || miMa == string.Empty) return "-1";
            bool yanZhengMaDui = yanZhengMas.Remove(Get(form, "yanZhengMa"));
            zhuangTai.ZhangHaos.TryGetValue(id, out var zhangHao);
            switch (Get(form, "qingQiuID"))
            {
                case "0":
                    if (!yanZhengMaDui) return "0";
                    if (zhangHao != null) return "2";
                    zhangHao = new ZhangHao { MiMa = miMa };
                    zhuangTai.ZhangHaos[id] = zhangHao;
                    Save();
                    return "1";
                case "100":
                    if (!yanZhengMaDui) return "000";
                    if (zhangHao == null) return "333";
                    return zhangHao.MiMa == miMa ? "111" : "222";
                default:
                    return "-1";
            }
        }

        // Finds the account for a backup request: null and sets cuoWu to "-1", "0" (unknown) or "1" (wrong password).
        private ZhangHao ZhaoZhangHao(Dictionary<string, string> form, out string cuoWu)
        {
            string id = Get(form, "playerID"), miMa = Get(form, "playerMiMa");
            cuoWu = "-1";
            if (id == string.Empty || miMa == string.Empty) return null;
            cuoWu = "0";
            if (!zhuangTai.ZhangHaos.TryGetValue(id, out var zhangHao)) return null;
            cuoWu = "1";
            if (zhangHao.MiMa != miMa) return null;
            return zhangHao;
        }

        // "upTime#upCount#downTime#downCount"; "-1" for any error (the only error the caller knows).
        private string DateXinXi(Dictionary<string, string> form)
        {
            var z = ZhaoZhangHao(form, out _);
            if (z == null) return "-1";
            return ShiJian(z.ShangChuanTime) + "#" + z.ShangChuanCiShu + "#" + ShiJian(z.XiaZaiTime) + "#" + z.XiaZaiCiShu;
        }

        // -1 fields missing, 0 unknown account, 1 wrong password, 2 too soon, 3 stored.
        private string BeiFen(Dictionary<string, string> form)
        {
            var z = ZhaoZhangHao(form, out string cuoWu);
            if (z == null) return cuoWu;
            string date = Get(form, "playerDate");
            if (date == string.Empty) return "-1";
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (z.ShangChuanCiShu > 0 && now - z.ShangChuanTime < ShangChuanLengQueMinutes * 60) return "2";
            z.Date = date;
            z.ShangChuanTime = now;
            z.ShangChuanCiShu++;
            Save();
            return "3";
        }

        // The stored save; -1 fields missing, 0 unknown account or nothing stored, 1 wrong password.
        private string XiaZai(Dictionary<string, string> form)
        {
            var z = ZhaoZhangHao(form, out string cuoWu);
            if (z == null) return cuoWu;
            if (string.IsNullOrEmpty(z.Date)) return "0";
            z.XiaZaiTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            z.XiaZaiCiShu++;
            Save();
            return z.Date;
        }

        private static string ShiJian(long t) => t == 0 ? string.Empty : DateTimeOffset.FromUnixTimeSeconds(t).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");

        private void Save()
        {
            Directory.CreateDirectory(dataFolder);
            File.WriteAllText(stateFile, JsonSerializer.Serialize(zhuangTai));
        }

        private sealed class ZhuangTai
        {
            public Dictionary<string, ZhangHao> ZhangHaos { get; set; } = new Dictionary<string, ZhangHao>();
        }

        private sealed class ZhangHao
        {
            public string MiMa { get; set; }
            public string Date { get; set; }
            public long ShangChuanTime { get; set; }
            public int ShangChuanCiShu { get; set; }
            public long XiaZaiTime { get; set; }
            public int XiaZaiCiShu { get; set; }
        }
    }
}
