// Stand-in for the game's account server that EmailLogin talks to over HTTP: accounts, verification,
// password reset, parent and child profiles, each account's opened boxes and finished maps, all in
// memory. The mails it would send are printed on the console; every serial key is refused. Not the
// maker's code.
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

namespace KubeServer
{
    public static class Server
    {
        sealed class Account
        {
            public string id, email, password, code, resetCode;
            public bool verified;
            public Dictionary<string, string> parent;
            public List<string> boxes = new List<string>(), maps = new List<string>();
        }
        sealed class Child { public string id, parentId; public Dictionary<string, string> profile; }

        static readonly List<Account> accounts = new List<Account>();
        static readonly List<Child> children = new List<Child>();
        static readonly Random random = new Random();
        static readonly string[] parentFields = { "fName", "lName", "gender" };
        static readonly string[] childFields = { "fName", "lName", "gender", "age", "grade", "school", "city" };
        static HttpListener listener;

        /// <summary>Listens at the address (an http prefix ending in a slash); false if the port is taken.</summary>
        public static bool Start(string prefix)
        {
            if (listener != null) return true;
            var l = new HttpListener();
            l.Prefixes.Add(prefix);
            try { l.Start(); } catch (HttpListenerException) { return false; }
            listener = l;
            new Thread(Serve) { IsBackground = true }.Start();
            return true;
        }

        static void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                object answer;
                lock (accounts) answer = Handle(ctx.Request.Url.AbsolutePath.Trim('/'), HttpUtility.ParseQueryString(body));
                byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static object Error(string message) { return new { status = "error", message }; }

        static void Mail(Account a, string what, string code)
        {
            Console.WriteLine("[mail to " + a.email + "] Your Kube " + what + " is " + code);
        }

        static string NewCode() { return random.Next(100000, 1000000).ToString(); }

        static Dictionary<string, string> Profile(NameValueCollection f, string[] fields)
        {
            return fields.ToDictionary(k => k, k => f[k] ?? "");
        }

        /// <summary>What a logged-in account gets: its id, boxes, maps, parent profile and children.</summary>
        static object Session(Account a)
        {
            return new
            {
                status = "ok", userId = a.id, boxes = a.boxes, maps = a.maps, parent = a.parent,
                children = children.Where(c => c.parentId == a.id).Select(c => new { id = c.id, fName = c.profile["fName"] })
            };
        }

        static object Handle(string path, NameValueCollection f)
        {
            Account a = path == "signup" || path == "login" || path == "forgot" || path == "reset"
                ? accounts.FirstOrDefault(x => x.email == f["email"])
                : accounts.FirstOrDefault(x => x.id == f["userId"]);
            if (path == "signup")
            {
                if (a != null) return Error("Email is already registered");
                a = new Account { id = (accounts.Count + 1).ToString(), email = f["email"], password = f["password"], code = NewCode() };
                accounts.Add(a);
                Mail(a, "verification code", a.code);
                return new { status = "ok", userId = a.id };
            }
            if (a == null) return Error(path == "forgot" ? "No account with this email" : "Email or password is not valid");
            switch (path)
            {
                case "login":
                    if (a.password != f["password"]) return Error("Email or password is not valid");
                    return a.verified ? Session(a) : new { status = "unverified", userId = a.id };
                case "verify":
                    if (a.code != f["code"]) return Error("Verification code is not valid");
                    a.verified = true;
                    return Session(a);
                case "resend":
                    a.code = NewCode();
                    Mail(a, "verification code", a.code);
                    return new { status = "ok" };
                case "forgot":
                    a.resetCode = NewCode();
                    Mail(a, "password reset code", a.resetCode);
                    return new { status = "ok" };
                case "reset":
                    if (a.resetCode == null || a.resetCode != f["code"]) return Error("Reset code is not valid");
                    a.password = f["password"];
                    a.resetCode = null;
                    return new { status = "ok", message = "Password has been changed" };
                case "parent":
                    a.parent = Profile(f, parentFields);
                    return new { status = "ok", parent = a.parent };
                case "addchild":
                    var child = new Child { id = (children.Count + 1).ToString(), parentId = a.id, profile = Profile(f, childFields) };
                    children.Add(child);
                    return new { status = "ok", childId = child.id, child = child.profile };
            }
            Child c = children.FirstOrDefault(x => x.id == f["childId"] && x.parentId == a.id);
            switch (path)
            {
                case "parentprofile":
                    return new { status = "ok", parent = a.parent };
                case "child":
                case "editchild":
                    if (c == null) return Error("No such child");
                    if (path == "editchild") c.profile = Profile(f, childFields);
                    return new { status = "ok", childId = c.id, child = c.profile };
                case "activate":
                    Console.WriteLine("[server] serial key refused for box " + f["box"]);
                    return Error("Serial key is not valid");
            }
            return Error("Unknown request " + path);
        }
    }
}
