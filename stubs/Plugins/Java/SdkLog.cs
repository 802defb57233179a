// Stand-in helper for the Java side of the Android SDKs: every call into it is printed.
using System.Linq;
using UnityEngine;

static class SdkLog
{
    public static void Print(string javaClass, string method, params object[] args) =>
        Host.Output.WriteLine($"[SDK] {javaClass}.{method}({string.Join(", ", args.Select(a => a is AndroidJavaObject ? "activity" : a?.ToString()))})");
}
