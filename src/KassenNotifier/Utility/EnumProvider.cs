/*
 * Extension that turns an enum value into display text. It finds the member name whose parsed
 * value equals the given value and returns that member's DescriptionAttribute text, falling back
 * to ToString.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Evreren.KassenNotifier.Utility
{
    static class EnumProvider
    {
        /// <summary>
        /// ToStringの補助メソッド。
        /// <para>DescriptionAttributeがあればその値を返し、無ければToString()した文字列を返します</para>
        /// </summary>
        /// <typeparam name="T">値を取得するEnum型</typeparam>
        /// <param name="enumerationValue">値を取得するEnum値</param>
        /// <returns>DescriptionAttributeがあればその値を返し、無ければToString()した文字列</returns>
        public static string GetDescription<T>(this T enumerationValue) where T : struct
        {
            var type = enumerationValue.GetType();
            // The struct constraint also admits non-enum structs such as int, so the enum check
            // has to happen at run time and throws for them.
            if (!type.IsEnum)
            {
                throw new ArgumentException("EnumerationValue must be of Enum type", nameof(enumerationValue));
            }

            //Tryparseにはenum型の型引数が必要　Type型からは変換できないための前準備
            var names = Enum.GetNames(type);
            foreach (var name in names)
            {
                // Enum.Parse gives a boxed value of the same enum type, so Equals compares by
                // value; if several names share one value, the first matching name in the GetNames
                // order is used.
                if (enumerationValue.Equals(Enum.Parse(type, name)))
                {
                    var memberInfo = type.GetMembers().Where(member => member.Name == name).FirstOrDefault();
                    if (memberInfo is not null)
                    {
                        var attribute = memberInfo.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
                        return attribute?.Description ?? enumerationValue.ToString();
                    }
                }
            }

            // Reached when the value matches no named member, such as a cast integer with no name;
            // callers then get an empty string, not ToString.
            return string.Empty;
        }
    }
}
