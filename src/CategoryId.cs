/*
 * Value that holds either a long or a string; each implicit conversion sets one field and leaves
 * the other null, so `CategoryId c = 5` gives Integer 5 and String null.
 */
using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

public struct CategoryId
{
    public long? Integer;
    public string String;

    public static implicit operator CategoryId(long Integer) => new CategoryId { Integer = Integer };
    public static implicit operator CategoryId(string String) => new CategoryId { String = String };
}
