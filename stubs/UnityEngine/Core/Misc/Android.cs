// Stand-in for the Unity engine (UnityEngine): the Java bridge of Android builds. There is no Java here: the
// object records the calls made on it (and logs them) and answers with default values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // Stand-in only: every call made through any Java object, "Class.method", in order.
        public static readonly List<string> Calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName = className;
            Record("<init>");
        }

        public string ClassName { get; private set; }

        private void Record(string method)
        {
            Calls.Add(ClassName + "." + method);
            Debug.Log("[AndroidJavaObject] " + ClassName + "." + method);
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName);
            return default(T);
        }

        public T Get<T>(string fieldName)
        {
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}
