/*
 * WPF binding converter that maps a history index string from "1" to "10" to the pack URI of the
 * matching image inside the PMSCore assembly; it converts one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSCore.Converter
{ 
    public class HistoryIndexToImageConvert : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // A direct cast, so a non-string value such as a boxed int throws
            // InvalidCastException, while null passes and lands in the default case.
            var index = (string) value;

            switch (index)
            {
                case "1":
                    return "/PMSCore;component/Image/1.png";
                case "2":
                    return "/PMSCore;component/Image/2.png";
                case "3":
                    return "/PMSCore;component/Image/3.png";
                case "4":
                    return "/PMSCore;component/Image/4.png";
                case "5":
                    return "/PMSCore;component/Image/5.png";
                case "6":
                    return "/PMSCore;component/Image/6.png";
                case "7":
                    return "/PMSCore;component/Image/7.png";
                case "8":
                    return "/PMSCore;component/Image/8.png";
                case "9":
                    return "/PMSCore;component/Image/9.png";
                case "10":
                    return "/PMSCore;component/Image/10.png";
                // Any other text, for example "0" or "11", yields an empty path instead of a URI.
                default:
                    return "";
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Bindings using this converter must not write back, since every ConvertBack call
            // throws.
            throw new NotImplementedException();
        }
    }

   
}
