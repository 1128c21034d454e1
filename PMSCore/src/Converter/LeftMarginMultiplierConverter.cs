/*
 * Converts a TreeViewItem into a left margin of Length times the item's depth, so nested items
 * indent in equal steps.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace PMSCore.Converter
{
    public class LeftMarginMultiplierConverter : IValueConverter
    {
        /// <summary>
        /// Indent width per tree level, set from XAML; left at its default of 0, every item gets no
        /// indent.
        /// </summary>
        public double Length { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TreeViewItem item = value as TreeViewItem;
          
            if (item == null)
            {
                return new Thickness(0);
            }

            // For example, Length 19 and a depth of 2 give a left margin of 38.
            return new Thickness(this.Length * item.GetDepth(), 0.0, 0.0, 0.0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
