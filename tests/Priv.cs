using System;
using System.Reflection;

/// <summary>
/// Reaches the private handlers and fields of a form, as a click or the designer would.
/// </summary>
static class Priv
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static object Call(object o, string name, params object[] args)
    {
        Type t = o as Type ?? o.GetType();
        return t.GetMethod(name, All).Invoke(o is Type ? null : o, args);
    }

    public static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, All).GetValue(o);
    }

    public static void Set(object o, string name, object value)
    {
        o.GetType().GetField(name, All).SetValue(o, value);
    }
}
