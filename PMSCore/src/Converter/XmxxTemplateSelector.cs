/*
 * Chooses a cell template from the container's resources for a grid row item. A FastReport
 * Parameter always gets the string template. A SummaryItem is dispatched on its Kind text, with a
 * few spellings accepted per kind. Anything unmatched, including items of other types, falls back
 * to the text-block template.
 */
using System.Windows;
using System.Windows.Controls;
using FastReport.Data;
using ServiceContract.drarolia;


namespace PMSCore.Converter
{
    public class XmxxTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate
                SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            // Parameter is tested first, so a report parameter never reaches the Kind switch.
            Parameter parameter = item as Parameter;
                
            if (parameter!=null)
            {
                return element?.FindResource("CellTemplateString") as DataTemplate;
            }

            SummaryItem summaryItem = item as SummaryItem;
            // When the item is not a SummaryItem, summaryItem?.Kind is null and the switch takes
            // the default branch.
            switch (summaryItem?.Kind)
            {
                case "double":
                case "Double":
                    return element?.FindResource("CellTemplateDouble") as DataTemplate;
                // Only lowercase "integer" matches here; "Integer" falls through to the text-block
                // template.
                case "integer":
                    return element?.FindResource("CellTemplateInt") as DataTemplate;
                case "string":
                case "String":
                    return element?.FindResource("CellTemplateString") as DataTemplate;
                case "Combox":
                case "combox":
                    return element?.FindResource("CellTemplateComBox") as DataTemplate;
                case "DatePicker":
                    return element?.FindResource("CellTemplateDatePicker") as DataTemplate;
                // An empty Kind is listed on its own but returns the same template as the default
                // branch.
                case "":
                    return element?.FindResource("CellTemplateTextBlock") as DataTemplate;
                default:
                    return element?.FindResource("CellTemplateTextBlock") as DataTemplate;

            }
        }
    }
}
