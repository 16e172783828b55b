// Stand-in for Unity's WWW, WWWForm, Ping, JsonUtility and the Android bridge (AndroidJavaClass,
// AndroidJavaObject). WWW makes real HTTP requests; Ping really pings, at the address the player's
// setting maps it to; the Android bridge calls the C# stand-ins of the Java classes, found by their
// Java names ([JavaClass]). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? "")); }
    }

    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task task;
        public string text { get; private set; } = "";
        public string error { get; private set; }

        public WWW(string url, WWWForm form)
        {
            task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r = form == null ? await client.GetAsync(url)
                        : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                    text = Encoding.UTF8.GetString(await r.Content.ReadAsByteArrayAsync());
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
            });
        }
        /// <summary>Blocks until the answer is in (used by the player between frames).</summary>
        public void Wait() { task.Wait(); }
    }

    public sealed class Ping
    {
        /// <summary>The player's setting: an address the scripts name, pinged at another (this machine).</summary>
        public static readonly Dictionary<string, string> AddressMap = new Dictionary<string, string>();
        readonly Task<long> task;
        /// <summary>Waits for the answer (frames outrun real time); done once a reply came or the ping failed.</summary>
        public bool isDone { get { task.Wait(); return true; } }
        /// <summary>The round trip in milliseconds, or -1 when the ping failed.</summary>
        public int time { get { return (int)task.Result; } }

        public Ping(string address)
        {
            string target = AddressMap.TryGetValue(address, out string mapped) ? mapped : address;
            task = Task.Run(() =>
            {
                try
                {
                    using (var p = new System.Net.NetworkInformation.Ping())
                    {
                        var reply = p.Send(target, 2000);
                        return reply.Status == System.Net.NetworkInformation.IPStatus.Success ? reply.RoundtripTime : -1L;
                    }
                }
                catch (Exception) { return -1L; }
            });
        }
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) { return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
    }

    /// <summary>Names the Java class that a C# stand-in in stubs/ plays.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
        public readonly string Name;
        public JavaClassAttribute(string name) { Name = name; }
    }

    public class AndroidJavaObject : IDisposable
    {
        protected readonly Type type;
        internal readonly object instance;
        internal AndroidJavaObject(Type type, object instance) { this.type = type; this.instance = instance; }

        protected static Type FindClass(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                    if (t.GetCustomAttribute<JavaClassAttribute>()?.Name == className) return t;
            }
            throw new Exception("java.lang.ClassNotFoundException: " + className);
        }
        static object Unwrap(object arg) { return arg is AndroidJavaObject o ? o.instance : arg; }
        static object Wrap<T>(object value)
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return value == null ? null : new AndroidJavaObject(value.GetType(), value);
            return value;
        }
        protected static T Invoke<T>(Type type, object target, string method, object[] args)
        {
            object[] plain = args.Select(Unwrap).ToArray();
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == plain.Length)
                ?? throw new Exception("java.lang.NoSuchMethodError: " + method);
            return (T)Wrap<T>(m.Invoke(target, plain));
        }
        protected static T Read<T>(Type type, object target, string field)
        {
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            object value = type.GetField(field, flags)?.GetValue(target) ?? type.GetProperty(field, flags)?.GetValue(target);
            return (T)Wrap<T>(value);
        }

        public T CallStatic<T>(string method, params object[] args) { return Invoke<T>(type, null, method, args); }
        public T GetStatic<T>(string field) { return Read<T>(type, null, field); }
        /// <summary>Releases the Java reference; the stand-in holds none.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null) { }
    }
}
