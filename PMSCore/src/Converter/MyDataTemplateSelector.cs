/*
 * Picks the hierarchical template for a LeftTreeView node: nodes whose Token equals the
 * assessment-item module token get "PsysDataTemplate", and every other item gets
 * "DefaultDataTemplate", both looked up from the container's resources.
 */
using System.Windows;
using System.Windows.Controls;
using PMSCore.Data;
using ServiceContract.drarolia.Consts;


namespace PMSCore.Converter
{

    public class MyDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate
            SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            LeftTreeView data = item as LeftTreeView;
            if (data != null && !string.IsNullOrEmpty(data.Token))
            {
                if (data.Token.Equals(PmsConsts.TokenModuleAssessmentItem))
                {
                    // FindResource throws if the key is not in scope; a container that is not a
                    // FrameworkElement yields null instead.
                    return element?.FindResource("PsysDataTemplate") as HierarchicalDataTemplate;  
                }
            }
            return element?.FindResource("DefaultDataTemplate") as HierarchicalDataTemplate;
        }
    }
}
