/*
 * Provides WPF binding helpers for the check-result views. A base class raises PropertyChanged
 * either by name or from a lambda that names the property. Three one-way converters turn values
 * into display data: an enum into its description text, an int flag into a yes/no label, and a
 * check result into a button-enabled flag. Every ConvertBack throws NotSupportedException, so
 * these converters suit one-way bindings only.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Data;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Common
{
    public class BaseNotifyPropertyChanged: INotifyPropertyChanged
    {
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; derived classes call this after
        /// a property value changes.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // The lambda body must be a plain member access such as () => Name, and that member's
            // name is what gets raised, so renaming the property keeps the notification in step.
            string propertyName = (propertyExpression.Body as MemberExpression).Member.Name;
            OnPropertyChanged(propertyName);
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
    }

    public class EnumValueConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Casts the bound value to Enum and returns EnumHelper.GetDescription for it; a bound
            // value that is not an enum fails the cast.
            return
                ServiceContract.drarolia.Public.EnumHelper.GetDescription((Enum) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class IntToIsMustChange: IValueConverter
    {
      

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Unboxing requires the bound value to be a boxed int. Only 0 maps to the 否 label;
                // null and any other number, such as 1 or 2, fall through to "是".
                int type = (int) value;
                switch (type)
                {
                    case 0:
                        return "否（可能影响得分）";
                }
            }
            return "是";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class ButtonEnableConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // True only when the value is CheckResultEnum.Fail; null gives false.
            var val =(value == null?false: ((ServiceContract.drarolia.Check.Enum.CheckResultEnum)value).Equals(ServiceContract.drarolia.Check.Enum.CheckResultEnum.Fail))? 1:0;
            return val == 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
