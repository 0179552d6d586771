/*
 * Stand-in for the game's online score server. It answers the four pages the game's scripts
 * request over HTTP GET through WWW (register, scoreSync, changeName, HS2): reg.php, get.php,
 * post.php and changename.php, matched on the file name at the end of the path whatever host the
 * request names, so the game's own URLs reach it when http_proxy points here. Users
 * (name -> password hash) and their times per level are kept in memory only.
 *
 * Start: dotnet run --project stubs/ScoreServer [-- --port N] [--secret KEY]
 *   port:   --port N, a bare number, or env SCORE_SERVER_PORT (default 8089; 0 picks a free one)
 *   secret: --secret KEY or env SCORE_SERVER_SECRET (default the game's secretKey value)
 * It binds 127.0.0.1 only and prints "score server listening on http://127.0.0.1:PORT" once ready.
 *
 * Protocol (all answers are plain text; hash = lower-case hex MD5 of the UTF-8 text):
 *   reg.php?username&password&hash            hash = md5(username + secret)
 *     "user created."      new name, stored with this password hash
 *     "user recognized."   known name, same password hash
 *     "login error."       known name, other password hash (another device)
 *   get.php?username&password&level&hash      hash = md5(username + secret)
 *     the stored time of that level in hundredths of a second ("12345"), "0" when none;
 *     "login error." for an unknown name or another password
 *   post.php?username&password&level&time&hash   time = seconds as "SSS.CC", hash = md5(username + time + secret)
 *     "new record."        stored: none yet, or longer than the stored one (a survival time)
 *     "no new record."     kept the stored time, it is as long or longer
 *     "login error."       unknown name or another password
 *   changename.php?username&password&temp&newname&hash   hash = md5(username + secret),
 *                                                       temp = the password hash that goes with newname
 *     "user recognized."   newname empty or equal to username: a login, nothing changes
 *     "name changed."      the user, password (temp, when given) and times move to newname
 *     "name taken."        newname belongs to another user
 *     "login error."       unknown name or another password
 *   Any page: "hash error." when the hash does not match, "missing parameters." when username is
 *   empty; "invalid time." from post.php for a time that is not a number. Other paths: 404.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ScoreServer
{
    public static class Program
    {
        public const int DefaultPort = 8089;
        public const string DefaultSecret = "YOUR_SECRET_KEY";

        public static async Task<int> Main(string[] args)
        {
            int port = DefaultPort;
            string secret = DefaultSecret;
            string envPort = Environment.GetEnvironmentVariable("SCORE_SERVER_PORT");
            if (!string.IsNullOrEmpty(envPort) && !int.TryParse(envPort, out port))
                return Usage("SCORE_SERVER_PORT is not a number: " + envPort);
            string envSecret = Environment.GetEnvironmentVariable("SCORE_SERVER_SECRET");
            if (envSecret != null) secret = envSecret;

            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if ((a == "--port" || a == "-p") && i + 1 < args.Length)
                {
                    if (!int.TryParse(args[++i], out port)) return Usage("bad port: " + args[i]);
                }
                else if (a == "--secret" && i + 1 < args.Length) secret = args[++i];
                else if (int.TryParse(a, out int p)) port = p;
                else return Usage("unknown argument: " + a);
            }
            if (port < 0 || port > 65535) return Usage("bad port: " + port);

            var store = new ScoreStore(secret);
            WebApplication app = Build(store, port);
            await app.StartAsync();
            Console.WriteLine("score server listening on " + BoundAddress(app));
            Console.Out.Flush();
            await app.WaitForShutdownAsync();
            return 0;
        }

        static int Usage(string problem)
        {
            Console.Error.WriteLine(problem);
            Console.Error.WriteLine("usage: ScoreServer [--port N | N] [--secret KEY]  (env SCORE_SERVER_PORT, SCORE_SERVER_SECRET)");
            return 2;
        }

        /// <summary>Builds the server on 127.0.0.1:port (0 = any free port) around a store.</summary>
        public static WebApplication Build(ScoreStore store, int port)
        {
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(k =>
            {
                k.Listen(IPAddress.Loopback, port);
                k.AddServerHeader = false;
            });
            WebApplication app = builder.Build();
            app.Run(ctx => Handle(ctx, store));
            return app;
        }

        /// <summary>The address the server is bound to, e.g. "http://127.0.0.1:8089".</summary>
        public static string BoundAddress(WebApplication app)
        {
            var feature = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>();
            return feature.Addresses.First();
        }

        static async Task Handle(HttpContext ctx, ScoreStore store)
        {
            string page = Path.GetFileName(ctx.Request.Path.Value ?? "").ToLowerInvariant();
            IQueryCollection q = ctx.Request.Query;
            string answer;
            switch (page)
            {
                case "reg.php":
                    answer = store.Register(q["username"], q["password"], q["hash"]);
                    break;
                case "get.php":
                    answer = store.Get(q["username"], q["password"], q["level"], q["hash"]);
                    break;
                case "post.php":
                    answer = store.Post(q["username"], q["password"], q["level"], q["time"], q["hash"]);
                    break;
                case "changename.php":
                    answer = store.ChangeName(q["username"], q["password"], q["temp"], q["newname"], q["hash"]);
                    break;
                default:
                    answer = null;
                    break;
            }
            Console.WriteLine(ctx.Request.Method + " " + ctx.Request.Path + " "
                + Describe(q) + " -> " + (answer ?? "404"));
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            if (answer == null)
            {
                ctx.Response.StatusCode = 404;
                answer = "unknown page.";
            }
            await ctx.Response.WriteAsync(answer);
        }

        static string Describe(IQueryCollection q)
        {
            return string.Join(" ", q.Where(kv => kv.Key != "password" && kv.Key != "temp" && kv.Key != "hash")
                .Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    /// <summary>
    /// Users and their times, in memory. Every method takes the query values as sent and returns
    /// the plain-text answer the game's scripts read.
    /// </summary>
    public class ScoreStore
    {
        public const string Created = "user created.";
        public const string Recognized = "user recognized.";
        public const string LoginError = "login error.";
        public const string HashError = "hash error.";
        public const string Missing = "missing parameters.";
        public const string NewRecord = "new record.";
        public const string NoNewRecord = "no new record.";
        public const string InvalidTime = "invalid time.";
        public const string NameChanged = "name changed.";
        public const string NameTaken = "name taken.";

        class User
        {
            public string Password;
            public readonly Dictionary<string, long> Times = new Dictionary<string, long>(StringComparer.Ordinal);
        }

        readonly string secret;
        readonly object gate = new object();
        readonly Dictionary<string, User> users = new Dictionary<string, User>(StringComparer.Ordinal);

        public ScoreStore(string secret)
        {
            this.secret = secret ?? "";
        }

        public static string Md5Hex(string text)
        {
            byte[] sum = MD5.HashData(Encoding.UTF8.GetBytes(text ?? ""));
            return Convert.ToHexString(sum).ToLowerInvariant();
        }

        bool HashOk(string signed, string hash)
        {
            return string.Equals(Md5Hex(signed + secret), (hash ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static bool SamePassword(User u, string password)
        {
            return string.Equals(u.Password, (password ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>reg.php: creates a name or recognizes it with the same password hash.</summary>
        public string Register(string username, string password, string hash)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) return Missing;
            if (!HashOk(username, hash)) return HashError;
            lock (gate)
            {
                if (users.TryGetValue(username, out User u))
                    return SamePassword(u, password) ? Recognized : LoginError;
                users[username] = new User { Password = password.Trim() };
                return Created;
            }
        }

        /// <summary>get.php: the level's time in hundredths, "0" when there is none.</summary>
        public string Get(string username, string password, string level, string hash)
        {
            if (string.IsNullOrEmpty(username)) return Missing;
            if (!HashOk(username, hash)) return HashError;
            lock (gate)
            {
                if (!users.TryGetValue(username, out User u) || !SamePassword(u, password)) return LoginError;
                if (!string.IsNullOrEmpty(level) && u.Times.TryGetValue(level, out long t))
                    return t.ToString(CultureInfo.InvariantCulture);
                return "0";
            }
        }

        /// <summary>post.php: keeps the longer time (seconds as sent, stored in hundredths).</summary>
        public string Post(string username, string password, string level, string time, string hash)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(level)) return Missing;
            if (!HashOk(username + time, hash)) return HashError;
            if (!decimal.TryParse(time, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite,
                    CultureInfo.InvariantCulture, out decimal seconds))
                return InvalidTime;
            long hundredths = (long)Math.Round(seconds * 100m, MidpointRounding.AwayFromZero);
            lock (gate)
            {
                if (!users.TryGetValue(username, out User u) || !SamePassword(u, password)) return LoginError;
                if (u.Times.TryGetValue(level, out long old) && old >= hundredths) return NoNewRecord;
                u.Times[level] = hundredths;
                return NewRecord;
            }
        }

        /// <summary>changename.php: a login when newname is the same name, else a rename.</summary>
        public string ChangeName(string username, string password, string temp, string newname, string hash)
        {
            if (string.IsNullOrEmpty(username)) return Missing;
            if (!HashOk(username, hash)) return HashError;
            lock (gate)
            {
                if (!users.TryGetValue(username, out User u) || !SamePassword(u, password)) return LoginError;
                if (string.IsNullOrEmpty(newname) || newname == username) return Recognized;
                if (users.ContainsKey(newname)) return NameTaken;
                users.Remove(username);
                if (!string.IsNullOrWhiteSpace(temp)) u.Password = temp.Trim();
                users[newname] = u;
                return NameChanged;
            }
        }
    }
}
