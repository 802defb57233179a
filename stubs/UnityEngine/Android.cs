// Stand-in for the Unity engine (headless): the bridge to Java. A Java class is played by a C# class
// of the same full name in the Plugins stand-in assembly (stubs/Plugins/Java); calls go to its static
// members by name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        Type javaClass => Type.GetType(className + ", Plugins") ?? throw new Exception("java.lang.ClassNotFoundException: " + className);

        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => (ReturnType)Invoke(methodName, args);

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            MemberInfo member = javaClass.GetMember(fieldName, BindingFlags.Public | BindingFlags.Static).First();
            return (FieldType)(member is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)member).GetValue(null));
        }

        object Invoke(string methodName, object[] args)
        {
            MethodInfo method = javaClass.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)
                ?? throw new Exception($"java.lang.NoSuchMethodError: no static method {methodName} in {javaClass.FullName}");
            try { return method.Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
