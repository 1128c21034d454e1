/*
 * Backs the dialog that edits one method's parameter values for a chosen target. The constructor
 * copies the method's Adds into PbbfViewAdds as MyAdd items and keeps the raw description template
 * in InDescription. Description is that template with placeholders filled, refreshed whenever a
 * MyAdd value change broadcasts IsChange 1. Nothing reaches the shared review configuration until
 * OnButtonOk, which uses the key passed in to pick the review flow region or one named review's
 * method or point. Cancelling therefore leaves the configuration unchanged.
 */
using DevExpress.Mvvm;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using Add = ServiceContract.drarolia.zb.Review.Add;
using System.Collections.Generic;

namespace SolraTra.ViewModel
{
    public class PbbfSetParameterViewModel: ViewModelBase
    {
        /// <summary>
        /// Chooses the write target in OnButtonOk: pbbf, tjzbr, jsbhzfs or dftgz. Any other key
        /// writes nothing.
        /// </summary>
        private string Key;

        /// <summary>
        /// Used to find the review entry: matched against Token for tjzbr and against Text for
        /// jsbhzfs and dftgz, and ignored for pbbf.
        /// </summary>
        private string Stepname;

        private string _description;
        private string _indescription;
        private PbbfView _pbbfViewAdds = new PbbfView();
        public PbbfSetParameterViewModel(MethodItem methodItem,string key, string stepname)
        {
            this.Key = key;
            this.Stepname = stepname;
            Description =InDescription =  methodItem.Description.Value;           
            foreach (var add in methodItem.Adds.AddList)
            {
                // These copies are created before the messenger registration below, so their
                // IsChange 1 broadcasts do not reach this instance; the description is filled
                // explicitly afterwards.
                PbbfViewAdds.PbbfList.Add(new MyAdd { 
                    Datatype=add.Datatype,
                    Key=add.Key,
                    Text=add.Text,
                    Tokenref=add.Tokenref,
                    Value=add.Value,
                    DisplayName="TzbReviewAdd"                   
                });
            }

            Messenger.Default.Register<NeedDescriptionChang>(this, OnNeedDescriptionChangMessage);
            if (PbbfViewAdds.PbbfList.Count > 0)
            {
                Description = InDescription;
                foreach (var addItem in PbbfViewAdds.PbbfList)
                {
                    // Example: template "top {k} of {m}" with k = 2 and m = 10 becomes "top 2 of
                    // 10".
                    Description = Description.Replace("{" + addItem.Key + "}", addItem.Value);
                }
            }
        }

        //点击确定按钮
        public void OnButtonOk()
        {
            // The target is reached through the active workbench's main window; without one, OK
            // does nothing.
            var mainWindow = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (mainWindow != null)
            {
                var consoleView = mainWindow as IZbConsole;
                switch (Key)
                {
                    case  "pbbf":
                        var pbbf = consoleView.ZbDataContext.ReviewConig.ReviewFlow;
                        if(pbbf!=null)
                        {
                            // The target's parameter list is replaced, not merged, with fresh
                            // copies of the edited items, and Des receives the filled-in
                            // Description.
                            pbbf.ReviewRegion.Adds.AddList = new List<Add>();
                            foreach (var pbbfvAdd in PbbfViewAdds.PbbfList)
                            {
                                pbbf.ReviewRegion.Adds.AddList.Add(new ZbAdd
                                {
                                    Datatype = pbbfvAdd.Datatype,
                                    Key = pbbfvAdd.Key,
                                    Text = pbbfvAdd.Text,
                                    Tokenref = pbbfvAdd.Tokenref,
                                    Value = pbbfvAdd.Value,
                                    DisplayName = pbbfvAdd.DisplayName
                                });
                            }
                            pbbf.ReviewRegion.Des = Description;

 

                        }
                        break ;
                    case "tjzbr":
                        // Find returns null when no review has this token; the null-conditional
                        // then leaves tjzbrmethod null and nothing is written.
                        var tjzbrReview = consoleView.ZbDataContext.ReviewConig.Reviews.ReviewList.Find(a=>a.Token==Stepname);
                        var tjzbrmethod = tjzbrReview?.ReviewMethod;
                        if (tjzbrmethod!=null)
                        {
                            tjzbrmethod.Adds.AddList =new List<ZbAdd>();
                            foreach (var pbbfvAdd in PbbfViewAdds.PbbfList)
                            {
                                tjzbrmethod.Adds.AddList.Add(new ZbAdd
                                {
                                    Datatype = pbbfvAdd.Datatype,
                                    Key = pbbfvAdd.Key,
                                    Text = pbbfvAdd.Text,
                                    Tokenref = pbbfvAdd.Tokenref,
                                    Value = pbbfvAdd.Value,
                                    DisplayName = pbbfvAdd.DisplayName
                                });
                            }
                            tjzbrmethod.Des = Description;
                        }
                        break;
                    case "jsbhzfs":
                        // This branch writes to the review's ReviewPoint instead of its
                        // ReviewMethod.
                        var jsbhzfs = consoleView?.ZbDataContext.ReviewConig.Reviews.ReviewList
                            .Find(a=>a.Text==Stepname)?.ReviewPoint;
                        if (jsbhzfs!=null)
                        {
                            jsbhzfs.Adds.AddList =new List<ZbAdd>();
                            foreach (var pbbfvAdd in PbbfViewAdds.PbbfList)
                            {
                                jsbhzfs.Adds.AddList.Add(new ZbAdd
                                {
                                    Datatype = pbbfvAdd.Datatype,
                                    Key = pbbfvAdd.Key,
                                    Text = pbbfvAdd.Text,
                                    Tokenref = pbbfvAdd.Tokenref,
                                    Value = pbbfvAdd.Value,
                                    DisplayName = pbbfvAdd.DisplayName
                                });
                            }
                            jsbhzfs.Des = Description;
                        }
                        break ;
                    case "dftgz":
                        // Same lookup by Text as jsbhzfs, but the values go to the review's
                        // method.
                        var dftgzReview = consoleView.ZbDataContext.ReviewConig.Reviews.ReviewList.Find(a =>a.Text==Stepname);
                        var dftgz = dftgzReview?.ReviewMethod;
                        if (dftgz!=null)
                        {
                            dftgz.Adds.AddList=new List<ZbAdd>();
                            foreach (var pbbfvAdd in PbbfViewAdds.PbbfList)
                            {
                                dftgz.Adds.AddList.Add(new ZbAdd
                                {
                                    Datatype = pbbfvAdd.Datatype,
                                    Key = pbbfvAdd.Key,
                                    Text = pbbfvAdd.Text,
                                    Tokenref = pbbfvAdd.Tokenref,
                                    Value = pbbfvAdd.Value,
                                    DisplayName = pbbfvAdd.DisplayName
                                });
                            }
                            dftgz.Des = Description;
                        }
                        break;
                }
            }
        }

        //点击取消按钮
        public void OnCancel()
        {
 
        }

        private void OnNeedDescriptionChangMessage(NeedDescriptionChang needchange)
        {
            // Only value edits (IsChange 1) matter here. Every instance listens, and an empty
            // parameter list leaves Description as it is.
            if (needchange.IsChange == 1)
            {
                if (PbbfViewAdds.PbbfList.Count > 0)
                {
                    // Always restarts from the untouched template, because placeholders already
                    // replaced in Description could no longer be found.
                    Description = InDescription;
                    foreach (var addItem in PbbfViewAdds.PbbfList)
                    {
                        Description = Description.Replace("{" + addItem.Key + "}", addItem.Value);
                    }
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                this.RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// 定义时  方法的描述
        /// </summary>
        public string InDescription
        {
            get { return _indescription; }
            // Has no change notification. It is set in the constructor and only read after that.
            set
            {
                _indescription = value;
            }
        }

        public PbbfView PbbfViewAdds
        {
            get { return _pbbfViewAdds; }
            set
            {
                _pbbfViewAdds = value;
                this.RaisePropertyChanged("PbbfViewAdds");
            }
        }
    }
}
