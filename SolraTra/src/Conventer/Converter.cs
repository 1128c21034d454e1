/*
 * WPF binding helpers for a tree and an editable grid. LevelToIndentConverter turns a node's depth
 * into a left margin. Each of the four point converters reads and writes one keyed entry in the
 * first category of an AddCategorys source. Convert stores the source in lastSource and returns
 * the entry's text, and ConvertBack writes the edited text into that stored entry and hands the
 * source back, so ConvertBack depends on Convert having run first on the same instance. The three
 * template selectors look up a cell DataTemplate by resource key, chosen from the row object's
 * type and its kind string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ServiceContract.drarolia;
using ServiceContract.drarolia.zb.Review;
using SolraTra.ViewModel;

namespace SolraTra.Conventer
{
    /// <summary>
    /// 节点层次与距离
    /// </summary>
    public class LevelToIndentConverter : IValueConverter
    {
        /// <summary>
        /// Width in device-independent pixels for each depth level, so the margin grows linearly
        /// with depth.
        /// </summary>
        private const double CIndentSize = 19.0;

        public object Convert(object o, Type type, object parameter,
            CultureInfo culture)
        {
            // The value must be a boxed int because the cast unboxes it. For example, depth 3
            // gives a left margin of 3 × 19 = 57 and no top, right or bottom margin, and a null
            // depth gives no indentation.
            if (o != null) return new Thickness((int) o*CIndentSize, 0, 0, 0);
            return new Thickness(0, 0, 0, 0);
        }

        public object ConvertBack(object o, Type type, object parameter,
            CultureInfo culture)
        {
            // Indentation is never turned back into a level, so the binding can only be one-way.
            throw new NotSupportedException();
        }

    }

    /// <summary>
    /// 绑定文本
    /// </summary>
    public class GetPointDefaultvalue : IValueConverter
    {
        /// <summary>
        /// Holds the source from the last Convert call, and ConvertBack edits this object. One
        /// instance shared by several bindings therefore writes into whichever source it converted
        /// most recently.
        /// </summary>
        AddCategorys lastSource = new AddCategorys();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            lastSource = value as AddCategorys;
            // With a null source the comparison is false (null is not 0), so control goes to the
            // else branch, where the null-conditional chain returns null instead of text.
            if (lastSource?.AddCategoryList.Count == 0)
            {
                return "";
            }
            else
            {
              // Only the first category is read. Find returns the first entry whose Key is exactly
              // point_default, and a missing entry gives null rather than an empty string.
              return  lastSource?.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point_default"))?.Value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            // Throws when Convert has received a null source, since lastSource is then null.
            if (lastSource.AddCategoryList.Count ==0)
            {
                // With no categories there is nothing to edit, so an empty List<AddCategory> is
                // returned in place of the source object.
                return new List<AddCategory>();
            }
            else
            {
                var item= lastSource.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point_default"));
                // The text is written into the existing entry in place. If the key is absent
                // nothing is added, but the unchanged source is still returned.
                if(item!=null)item.Value = text;
                return lastSource;
            }
        }
    }

    /// <summary>
    /// Same read and write-back scheme as GetPointDefaultvalue, keyed on point.
    /// </summary>
    public class GetPointvalue : IValueConverter
    {
        AddCategorys lastSource = new AddCategorys();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            lastSource = value as AddCategorys;
            if (lastSource?.AddCategoryList.Count == 0)
            {
                return "";
            }
            else
            {
                var item= lastSource?.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point"));
                // Unlike the point_default, point_low and point_high converters, this one shows a
                // missing entry as an empty string, not null.
                if (item != null) return item.Value;
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (lastSource.AddCategoryList.Count == 0)
            {
                return new List<AddCategory>();
            }
            else
            {
                var item= lastSource.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point"));
                if (item != null) item.Value = text;
                return lastSource;
            }
        }
    }

    /// <summary>
    /// Same scheme keyed on point_low, and a missing entry converts to null.
    /// </summary>
    public class GetPointLowvalue : IValueConverter
    {
        AddCategorys lastSource = new AddCategorys();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            lastSource = value as AddCategorys;
            if (lastSource?.AddCategoryList.Count == 0)
            {
                return "";
            }
            else
            {
                return lastSource?.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point_low"))?.Value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (lastSource.AddCategoryList.Count == 0)
            {
                return new List<AddCategory>();
            }
            else
            {
                var item= lastSource.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point_low"));
                if (item != null) item.Value = text;
                return lastSource;
            }
        }
    }

    /// <summary>
    /// Same scheme keyed on point_high, and a missing entry converts to null.
    /// </summary>
    public class GetPointHighvalue : IValueConverter
    {
        AddCategorys lastSource = new AddCategorys();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            lastSource = value as AddCategorys;
            if (lastSource?.AddCategoryList.Count == 0)
            {
                return "";
            }
            else
            {
                return lastSource?.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point_high"))?.Value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (lastSource.AddCategoryList.Count == 0)
            {
                return new List<AddCategory>();
            }
            else
            {
                var item= lastSource.AddCategoryList[0]?.Adds.AddList?.Find(a => a.Key.Equals("point_high"));
                if (item != null) item.Value = text;
                return lastSource;
            }
        }
    }

    /// <summary>
    /// Grid cell selector in which Parameter rows always get the combo box template and MyAdd rows
    /// are chosen by Datatype.
    /// </summary>
    public class MyDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            Parameter parameter= item as Parameter;
            if (parameter != null)
            {
                // FindResource searches up from the container through its ancestors to application
                // resources and throws if the key is defined nowhere, so every key used here must
                // exist in the surrounding XAML.
                return element?.FindResource("CellTemplateComBox") as DataTemplate;
            }
            else
            {
                var data = item as MyAdd;
                // Only all-lowercase or capitalised spellings match. For example, double or Double
                // picks the double editor, while DOUBLE, an empty kind, null data or any other
                // value falls through to the string editor.
                switch (data?.Datatype)
                {
                    case "double":
                    case "Double":
                        return element?.FindResource("CellTemplateDouble") as DataTemplate;
                    case "integer":
                    case "Integer":
                        return element?.FindResource("CellTemplateInt") as DataTemplate;
                    case "string":
                    case "":
                    case "String":
                        return element?.FindResource("CellTemplateString") as DataTemplate;
                    default:
                        return element?.FindResource("CellTemplateString") as DataTemplate;
                }
            }
        }
    }

    /// <summary>
    /// Works like MyDataTemplateSelector but is keyed on SummaryItem.Kind, and Parameter rows get
    /// the string template instead of the combo box.
    /// </summary>
    public class XmxxTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            Parameter parameter = item as Parameter;
            if (parameter != null)
            {
                return element?.FindResource("CellTemplateString") as DataTemplate;          
            }
            else
            {
                var data = item as SummaryItem;
                // DatePicker matches only with that exact casing, so datepicker, an empty kind,
                // null data or any unknown kind gets CellTemplateTextBlock.
                switch (data?.Kind)
                {
                    case "double":
                    case "Double":
                        return element?.FindResource("CellTemplateDouble") as DataTemplate;
                    case "integer":
                    case "Integer":
                        return element?.FindResource("CellTemplateInt") as DataTemplate;
                    case "string":
                    case "String":
                        return element?.FindResource("CellTemplateString") as DataTemplate;
                    case "Combox":
                    case "combox":
                        return element?.FindResource("CellTemplateComBox") as DataTemplate;
                    case "DatePicker":
                        return element?.FindResource("CellTemplateDatePicker") as DataTemplate;
                    case "":
                        return element?.FindResource("CellTemplateTextBlock") as DataTemplate;
                    default:
                        return element?.FindResource("CellTemplateTextBlock") as DataTemplate;
                }
            }
        }
    }

    /// <summary>
    /// Parameter rows and ordinary review content both use CellTemplateStringTextBlock. Only review
    /// content whose Tokenref equals PmsConsts.Jsbdef gets CellTemplateStringFour.
    /// </summary>
    public class TjzbrTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            Parameter parameter = item as Parameter;
            if (parameter != null)
            {
                return element?.FindResource("CellTemplateStringTextBlock") as DataTemplate;
            }
            else
            {
                var data = item as ZbReviewContent;
                if (data.Tokenref.Equals(ServiceContract.drarolia.Consts.PmsConsts.Jsbdef))
                {
                    return element?.FindResource("CellTemplateStringFour") as DataTemplate;
                }
                else return element?.FindResource("CellTemplateStringTextBlock") as DataTemplate;
            }
        }
    }

}
