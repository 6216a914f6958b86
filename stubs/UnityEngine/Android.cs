// Stand-in for Unity's engine (UnityEngine): the bridge to the app's Java classes. Off a device there is no Java side;
// here a class name reaches a C# stand-in of that class (only com.util.UtilAPI, the ad layer), any other name throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject
    {
        static readonly Dictionary<string, Type> javaClasses = new Dictionary<string, Type>
        {
            { "com.util.UtilAPI", typeof(com.util.UtilAPI) }
        };

        internal Type type;
        internal object target;

        internal AndroidJavaObject() { }

        internal AndroidJavaObject(string className)
        {
            if (!javaClasses.TryGetValue(className, out type)) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        public T Call<T>(string methodName, params object[] args) { return Invoke<T>(target, methodName, args); }

        protected T Invoke<T>(object self, string methodName, object[] args)
        {
            MethodInfo m = type.GetMethods(BindingFlags.Public | (self == null ? BindingFlags.Static : BindingFlags.Instance))
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
            if (m == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
            object result = m.Invoke(self, args);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject { type = result.GetType(), target = result };
            return (T)result;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args) { return Invoke<T>(null, methodName, args); }
    }
}
