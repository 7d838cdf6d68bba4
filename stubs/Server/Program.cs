// Stand-in for the IxveVia web server (PHP on the real host): answers the client's calls on
// 127.0.0.1. Users, passwords and their ports come from users.txt beside it, one user a line:
//   user password port,port,...
// Usage: Server PORT [TIMESTAMP]   (TIMESTAMP is what version.php answers)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace IxveVia.Server
{
    public static class Program
    {
        /// <summary>Every cli_sendlog.php entry received, as printed.</summary>
        public static readonly List<string> Log = new List<string>();

        public static void Main(string[] args)
        {
            long timestamp = args.Length > 1 ? long.Parse(args[1]) : 1600000000;
            var users = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.txt"))
                .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).Where(f => f.Length >= 2)
                .ToDictionary(f => f[0], f => new User { Password = f[1], Ports = f.Length > 2 ? f[2].Split(',') : new string[0] });
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString, users, timestamp);
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private class User
        {
            public string Password;
            public string[] Ports;
        }

        private static string Answer(string path, NameValueCollection query, Dictionary<string, User> users, long timestamp)
        {
            string name = query["usern"] ?? "", password = query["userp"];
            User user;
            bool known = users.TryGetValue(name, out user);
            switch (path)
            {
                case "/version.php":
                    return "{\"timestamp\":" + timestamp + "}";
                case "/api/cli_login.php":
                    if (!known || user.Password != password)
                        return "{\"result\":1}";
                    return "{\"result\":0,\"ports\":[" + string.Join(",", user.Ports.Select(p => "\"" + p + "\"")) + "]}";
                case "/api/cli_chgpwd.php":
                    if (!known || user.Password != password || string.IsNullOrEmpty(query["newp"]))
                        return "{\"result\":1}";
                    user.Password = query["newp"];
                    Console.WriteLine("chgpwd: " + name);
                    return "{\"result\":0}";
                case "/api/cli_sendlog.php":
                    string entry = "sendlog: usern=" + name + " bondtype=" + query["bondtype"] + " bondname=" + query["bondname"];
                    lock (Log)
                        Log.Add(entry);
                    Console.WriteLine(entry);
                    return "{\"result\":0}";
                default:
                    return "{\"result\":404}";
            }
        }
    }
}
