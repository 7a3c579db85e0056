// Stand-in for Unity's bridge to Android (AndroidJavaClass, AndroidJavaObject), written for this
// project; no Android is here. An object keeps its Java class name and what is put into it, a static
// field answers with its qualified name, and startActivity prints the intent it would start.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (args.Length > 0)
            {
                fields["value"] = string.Join(", ", args);
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "putExtra")
            {
                extras[args[0].ToString()] = args[1];
            }
            else if (methodName.StartsWith("set"))
            {
                fields[methodName.Substring(3).ToLower()] = args[0];
            }
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(className + "." + methodName + ": " + string.Join(", ", args));
        }

        public override string ToString()
        {
            IEnumerable<string> parts = fields.Select(f => f.Key + "=" + f.Value);
            if (extras.Count > 0)
            {
                parts = parts.Append("extras={" + string.Join(", ", extras.Select(e => e.Key + ": " + e.Value)) + "}");
            }
            return className + "(" + string.Join(", ", parts) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            string name = className + "." + fieldName;
            return typeof(T) == typeof(string) ? (T)(object)name : (T)(object)new AndroidJavaObject(name);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className + "." + methodName, args);
        }
    }
}
