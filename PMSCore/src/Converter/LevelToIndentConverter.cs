/*
 * Turns an integer nesting level into a left-only Thickness of 19 units per level, for indenting
 * tree rows.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace PMSCore.Converter
{
    public class LevelToIndentConverter : IValueConverter
    {
        private const double CIndentSize = 19.0;

        public object Convert(object o, System.Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (o != null)
            {
                // Unboxing cast: the value must be a boxed int, e.g. level 3 gives a left margin
                // of 57, while a long or a string throws.
                return new Thickness((int)o * CIndentSize, 0, 0, 0);
            }
            else
            {
                return new Thickness(0, 0, 0, 0);
            }

        }

        public object ConvertBack(object o, System.Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
