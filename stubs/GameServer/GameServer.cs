// Stand-in for the game's server: a small program that listens on 127.0.0.1 (the port on its
// command line), keeps accounts, tokens, names, best scores and gold in memory, and answers the
// API that the game's request classes use. Every answer is JSON {"code", "msg", "data"}; a refusal
// has another code than "200" and a msg that says why.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.Json;
    using System.Threading;
    using System.Web;

    public static class Server
    {
        private class Account
        {
            public string UserId;
            public string Password;
            public string Username = "";
            public int? Score;
            public int Gold;
        }

        private static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private static readonly Dictionary<string, Account> tokens = new Dictionary<string, Account>();

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts listening; the requests are answered one by one on a background thread.</summary>
        public static void Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() => { while (true) Serve(listener.GetContext()); }) { IsBackground = true }.Start();
        }

        private static void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            NameValueCollection form = request.HttpMethod == "POST"
                ? HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd())
                : request.QueryString;
            byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(Answer(request.HttpMethod + " " + request.Url.AbsolutePath, form)));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static object Answer(string request, NameValueCollection form)
        {
            Account account;
            switch (request)
            {
                case "POST /api/v1/user/register":
                    if (string.IsNullOrEmpty(form["phoneNumber"]) || string.IsNullOrEmpty(form["password"]))
                        return Refuse("400", "phoneNumber and password are required");
                    if (accounts.ContainsKey(form["phoneNumber"]))
                        return Refuse("409", "the account is already registered");
                    account = new Account { UserId = (accounts.Count + 1).ToString(), Password = form["password"] };
                    accounts[form["phoneNumber"]] = account;
                    return LogIn(account);
                case "POST /api/v1/user/login":
                    if (!accounts.TryGetValue(form["phoneNumber"] ?? "", out account) || account.Password != form["password"])
                        return Refuse("401", "unknown account or wrong password");
                    return LogIn(account);
            }
            if (!tokens.TryGetValue(form["token"] ?? "", out account))
                return Refuse("401", "invalid token");
            int number;
            switch (request)
            {
                case "GET /jwt":
                    return Ok(null);
                case "GET /api/v1/user/username":
                    return Ok(new { username = account.Username });
                case "POST /api/v1/user/username":
                    account.Username = form["username"] ?? "";
                    return Ok(null);
                case "GET /api/v1/rank/rankList":
                    return Ok(Ranking().Take(50).Select(a => new { userName = a.Username, score = a.Score }));
                case "POST /api/v1/rank/rankList":
                    if (!int.TryParse(form["score"], out number))
                        return Refuse("400", "score is not a number");
                    account.Score = Math.Max(number, account.Score ?? number);
                    return Ok(null);
                case "GET /api/v1/rank/rankNum":
                    return Ok(new { rankNum = Ranking().IndexOf(account) });
                case "GET /api/v1/user/goldNumber":
                    return Ok(new { goldNumber = account.Gold });
                case "POST /api/v1/user/goldNumber":
                    if (!int.TryParse(form["goldNumberChange"], out number))
                        return Refuse("400", "goldNumberChange is not a number");
                    account.Gold += number;
                    return Ok(null);
                default:
                    return Refuse("404", "no such request");
            }
        }

        /// <summary>The accounts with a score, best first.</summary>
        private static List<Account> Ranking()
        {
            return accounts.Values.Where(a => a.Score != null).OrderByDescending(a => a.Score).ToList();
        }

        private static object LogIn(Account account)
        {
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = account;
            return Ok(new { token, userId = account.UserId });
        }

        private static object Ok(object data)
        {
            return new { code = "200", msg = "ok", data };
        }

        private static object Refuse(string code, string msg)
        {
            return new { code, msg, data = (object)null };
        }
    }
}
