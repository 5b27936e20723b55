/*
 * Value converter that turns a Nation into an icon file name by appending ".ico" to the nation's
 * description, so a description "X" gives "X.ico". Any other input gives null, and ConvertBack
 * returns null unconditionally.
 */
using System;
using System.Windows.Data;
using Evreren.Library.Type;
using Evreren.KassenNotifier.Utility;

namespace Evreren.KassenNotifier.Converter
{
    /// <summary>
    /// Nationに対応するFlagアイコンのURIを返す
    /// </summary>
    class FlagIconConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is Nation nation)
            {
                return $"{nation.GetDescription()}.ico";
            }
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
