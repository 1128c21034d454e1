/*
 * Code-behind for a WPF user control that only builds its XAML-defined visual tree in the
 * constructor and adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using ServiceContract.drarolia.Check;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.View
{
    public partial class CheckWorkingResult : UserControl
    {
       
        public CheckWorkingResult()
        {
            InitializeComponent();
         
        }

        
    }
}
