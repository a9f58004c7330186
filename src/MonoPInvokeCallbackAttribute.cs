/*
 * Marks a method as a native callback; the constructor ignores its type.
 */
using System;
using System.Runtime.CompilerServices;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
