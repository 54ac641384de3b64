/*
 * Extension that returns an enum value's Description attribute text, or the member name when the
 * field has no such attribute.
 */
using System.ComponentModel;
using System.Reflection;

namespace Welrodex.Model.Helpers;

public static class EnumHelper
{
    public static string GetEnumDescription(this Enum value)
    {
        var name = value.ToString();
        return value.GetType().GetField(name)?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
    }
}
