/*
 * Turns a tree depth into a left margin for indenting rows; converting back throws
 * NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace PMSTBPDFPrint.Converter
{
    public class LevelToIndentConverter : IValueConverter
    {
        private const double c_IndentSize = 19.0;

        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int. For example, level 2 gives Thickness(38, 0, 0, 0).
            return new Thickness((int)o * c_IndentSize, 0, 0, 0);
        }

        public object ConvertBack(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
