using System.ComponentModel;
using System.Reflection;

namespace System
{
    public static class ObvolinEnumExtensions
    {
        /// <summary>
        /// The number of an enum member, as stored in the database and in files.
        /// </summary>
        public static int ToId(this Enum e)
        {
            return Convert.ToInt32(e);
        }

        public static int ToId<TEnum>(this TEnum e)
            where TEnum : struct, Enum
        {
            return Convert.ToInt32(e);
        }

        public static string ToEnumDescription<TEnum>(this TEnum e)
            where TEnum : struct, Enum
        {
            return ((Enum)(object)e).ToEnumDescription();
        }

        public static TEnum ToEnum<TEnum>(this int id)
            where TEnum : struct
        {
            return (TEnum)Enum.ToObject(typeof(TEnum), id);
        }

        public static TEnum ToEnum<TEnum>(this string name)
            where TEnum : struct
        {
            return (TEnum)Enum.Parse(typeof(TEnum), name);
        }

        /// <summary>
        /// The Description attribute of an enum member, or its name where it has none.
        /// </summary>
        public static string ToEnumDescription(this Enum e)
        {
            var field = e.GetType().GetField(e.ToString());
            var description = field?.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : e.ToString();
        }
    }
}
