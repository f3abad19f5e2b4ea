/*
 * Attribute taking a Type argument that its constructor does not store.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {}
}
