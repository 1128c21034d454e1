/*
 * Keeps an editable list of activity property controls in step with the activities held by an
 * ActivityStepMgr, so each add, delete or load here changes both together. Content comes in either
 * from a flow XML file through LoadFromFile, which also records the path, or from an activity list
 * through loadactivity, which leaves the path unchanged. Saving broadcasts the current activities
 * through the messenger when there are any. It writes the controls and the step manager back to
 * disk only when the recorded path names an existing file, and save-as saves first and then copies
 * that file.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using SolraTra.Common;
using SolraTra.FlowXml;
using SolraTra.View;
using ServiceContract.drarolia.zb.Review;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF.PMSUI.views;

namespace SolraTra.ViewModel
{
    public class ActivityTemplateEdtVm : ViewModelBase
    {
        /// <summary>
        /// Holds the same Activity objects that UserControlList shows; the add, delete and load
        /// paths update it together with the list so both hold the same activities.
        /// </summary>
        private ActivityStepMgr _stepMgr;

        /// <summary>
        /// Path of the last loaded flow file; it stays null until LoadFromFile runs, and
        /// File.Exists on null is false, so nothing is written to disk until a file has been
        /// loaded.
        /// </summary>
        private string FlowXml { get; set; }
        public ObservableCollection<UserControl> UserControlList { get; set; } = new ObservableCollection<UserControl>();

        public ActivityTemplateEdtVm()
        {
            _stepMgr = new ActivityStepMgr();
        }

        //新增
        public ICommand BtnAddCommand => DelegateCommandFactory.Create<object>(BtnAdd);

        private void BtnAdd(object obj)
        {
            var ap = new ActivityProp() { Activity = new Activity() };
            UserControlList.Add(ap);
            _stepMgr.AddActivity(ap.Activity);
            RaisePropertiesChanged("UserControlList");
        }
        //删除
        public ICommand BtnDelCommand => DelegateCommandFactory.Create<object>(BtnDel);

        private void BtnDel(object obj)
        {
            var uc = obj as UserControl;
            if (uc != null)
            {
                if (UserControlList.Contains(uc))
                {
                    // The hard cast relies on every entry in the list being an ActivityProp, which
                    // holds for entries added by this class.
                    var ap = (ActivityProp)uc;
                    UserControlList.Remove(uc);
                    _stepMgr.DelActivity(ap.Activity);
                    RaisePropertiesChanged("UserControlList");
                }
            }
        }
        //保存
        public ICommand BtnSaveCommand => DelegateCommandFactory.Create<object>(BtnSave);

        private void BtnSave(object obj)
        {
            var curactivityList = new List<Activity>();
            foreach (UserControl uc in UserControlList)
            {
                var ap = uc as ActivityProp;
                curactivityList.Add(ap.Activity);
            }
            if (curactivityList.Count > 0)
            {
                Messenger.Default.Send(new SendModifyActivittyList(curactivityList));
                BZMessageBoxEx.Info("保存成功!", (Window)null);
            }
            // Both branches can run, so a loaded file with at least one activity shows the success
            // message twice.
            if (System.IO.File.Exists(FlowXml))
            {
                foreach (UserControl uc in UserControlList)
                {
                    var ap = (ActivityProp)uc;
                    ap.Save();
                }
                _stepMgr.SaveToFile();
                BZMessageBoxEx.Info("保存成功!", Application.Current.MainWindow);
            }
        }
        //另存为
        public ICommand BtnSaveAsCommand => DelegateCommandFactory.Create<object>(BtnSaveAs);

        private void BtnSaveAs(object obj)
        {
            // Saving first means the file copied below already holds the current edits.
            BtnSave(null);
            var saveDlg = new Microsoft.Win32.SaveFileDialog();
            saveDlg.Filter = "xml files(*.xml)|*.xml";
            saveDlg.FileName = "Activity_XXX";
            saveDlg.DefaultExt = "xml";                     //默认的文件扩展名
            saveDlg.AddExtension = true;                    //自动在文件名中添加扩展名        
            saveDlg.FilterIndex = 2;                        //我们所设置的文件类型显示在文件类型下拉框的顺序
            saveDlg.RestoreDirectory = true;                //记忆之前的路径
            bool? res = saveDlg.ShowDialog();
            if (res == true && System.IO.File.Exists(FlowXml))
            {
                // The overwrite flag is true, so an existing target file is replaced.
                System.IO.File.Copy(FlowXml, saveDlg.FileName, true);
                BZMessageBoxEx.Info("另存【" + saveDlg.FileName + "】成功!", null);
            }
        }
        /// <summary>
        /// Replaces the controls and _stepMgr's activities, so a later file save writes these
        /// activities.
        /// </summary>
        public void loadactivity(List<Activity> activityList)
        {
            UserControlList.Clear();
            _stepMgr.GetActivities().Clear();
            foreach (Activity activity in activityList)
            {
                var ap = new ActivityProp(activity);
                UserControlList.Add(ap);
                _stepMgr.AddActivity(activity);
            }
            RaisePropertiesChanged("UserControlList");
        }
        public void LoadFromFile(string fileName)
        {
            // Recording the path before loading is what enables the on-disk branch of BtnSave.
            FlowXml = fileName;
            _stepMgr.LoadFromFile(fileName);
            UserControlList.Clear();
            _stepMgr.GetActivities().ForEach(p => UserControlList.Add(new ActivityProp() { Activity = p }));
            RaisePropertiesChanged("UserControlList");
        }

        public List<Activity> GetStep()
        {
            return _stepMgr.GetActivities();
        }

        public ZbReview GetReview()
        {
            return _stepMgr.GetReview();
        }
    }
}
