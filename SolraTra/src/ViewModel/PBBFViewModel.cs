/*
 * Backs the selector for the review-region method. The constructor takes the current review flow
 * from the main console, loads the method repository from the project's temporary directory, fills
 * ComboxItems with the methods of one fixed group, and selects the method already stored in the
 * flow. After construction, each selection change rewrites the flow's ReviewRegion description,
 * text and method key from the chosen method. ButtonSetParameter opens a modal dialog to edit that
 * method's parameters, and the firstin flag separates the initial selection from user changes.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using SolraTra.Common;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using SolraTra.Operation;
using System;
using System.Collections.ObjectModel;

namespace SolraTra.ViewModel
{
    public class PBBFViewModel :ViewModelBase
    {
        private ZbReviewFlow _zbReviewFlow;
        public PBBFViewModel()
        {
            // Without a main window nothing is loaded, ComboxItems stays empty and firstin stays
            // true, so later selections never write to a flow.
            var mainWindow = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (mainWindow != null)
            {
                IZbConsole consoleview = mainWindow as IZbConsole;
                BundleActivator.prjTemporaryDir = consoleview.ZbDataContext.TemporaryPath;
                ZbReviewFlow = consoleview.ZbDataContext.ReviewConig.ReviewFlow;
                string path = System.IO.Path.Combine(BundleActivator.prjTemporaryDir, PmsConsts.EvalDir + PmsConsts.ReviewMethodRepositoryXml);
                ReviewMethodRepositoryMgr reviewrep = new ReviewMethodRepositoryMgr(path);
                var Rep = reviewrep.GetReviewMethodRep();
                // If no group has the fixed key, Find returns null and the following member access
                // throws.
                ComboxItems = new ObservableCollection<MethodItem>(Rep.Groups.MethodgroupsList.Find(a=>a.Key.Equals(PmsConsts.RwffzMethodGroupKey)).MethodItems.MethodItemList);
                // Assigning SelectedIndex here only selects the matching item; while firstin is
                // set the setter leaves Des, Text and Methodkey untouched.
                SelectedIndex = ComboxItems.FindIndex(a => a.MethodKey == ZbReviewFlow.ReviewRegion.Methodkey);              
                // Only from here on do SelectedIndex changes write into ZbReviewFlow.ReviewRegion.
                firstin = false;
            }
        }

        public ZbReviewFlow ZbReviewFlow
        {
            set
            {
                _zbReviewFlow = value;
                this.RaisePropertyChanged("ZbReviewFlow");
            }
            get { return _zbReviewFlow; }
        }

        private bool firstin = true;

        //设置参数
        public void ButtonSetParameter()
        {
            // Needs a selection. The dialog gets the selected method, the key pbbf and an empty
            // step name, and ShowDialog blocks until it closes.
            if (SelectedIndex >= 0 && ComboxItems[SelectedIndex]!=null)
            {
                View.PbbfSetParameter pbbf = new View.PbbfSetParameter(ComboxItems[SelectedIndex],"pbbf","");
                pbbf.ShowDialog();
            }            
        }



        private ObservableCollection<MethodItem> _comboxItems=new ObservableCollection<MethodItem>();

        public ObservableCollection<MethodItem> ComboxItems
        {
            set
            {
                _comboxItems = value;
                this.RaisePropertyChanged("ComboxItems");
            }
            get { return _comboxItems; }
        }        

        private int _selectedIndex;

        public int SelectedIndex
        {
            set
            {
                _selectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
                if (_selectedIndex>=0 && !firstin)
                {
                    // Rebuilds Des from the method's description template by replacing each {key}
                    // with that parameter's default Value; e.g. "rate {r}" with r = 0.5 gives
                    // "rate 0.5".
                    ZbReviewFlow.ReviewRegion.Des = ComboxItems[SelectedIndex].Description.Value;
                    foreach(var t in ComboxItems[SelectedIndex].Adds.AddList)
                    {
                        ZbReviewFlow.ReviewRegion.Des = ZbReviewFlow.ReviewRegion.Des.Replace("{" + t.Key + "}", t.Value);
                    }
                    ZbReviewFlow.ReviewRegion.Text = ComboxItems[SelectedIndex].Text;
                    ZbReviewFlow.ReviewRegion.Methodkey = ComboxItems[SelectedIndex].MethodKey;
                }
            }
            get { return _selectedIndex; }
        }

    }
}
