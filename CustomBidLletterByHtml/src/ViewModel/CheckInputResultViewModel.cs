/*
 * Holds the list of failed properties for the check-result dialog and an OK command that closes
 * it. The list starts empty and is filled by adding items. Assigning a new list raises a change
 * notification so bindings switch to it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using CustomBidLletterByHtml.Data;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;

namespace CustomBidLletterByHtml.ViewModel
{
    class CheckInputResultViewModel : ViewModelBase
    {
        #region Property

        private ObservableCollection<Property> _errorCollection = new ObservableCollection<Property>();
        public ObservableCollection<Property> ErrorCollection
        {
            get => _errorCollection;
            set
            {
                _errorCollection = value;
                RaisePropertiesChanged(new []{nameof(ErrorCollection)});
            }
        }

        #endregion

        public CheckInputResultViewModel()
        {
        }

        #region Command

        /// <summary>
        /// A new command is built each time this property is read, and it takes the window to close
        /// as its parameter.
        /// </summary>
        public System.Windows.Input.ICommand OkCommand => DelegateCommandFactory.Create<Window>(Ok);

        private void Ok(Window window)
        {
            // If no window is passed, the command does nothing.
            if(window == null) return;
            window.DialogResult = true;
            window.Close();
        }

        #endregion
    }
}
