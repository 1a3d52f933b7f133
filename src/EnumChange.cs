/*
 * Converts between a value of T and its name string: ToString gives the name, and Enum.Parse reads
 * it back.
 */
using System;
public class EnumChange<T>
{
    public static string EnumToString(T _enumType)
    {
        return _enumType.ToString();
    }
    public static T StringToEnum(string _value)
    {
        return (T)Enum.Parse(typeof(T), _value);
    }
}
