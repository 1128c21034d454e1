/*
 * Backs the parameter dialog for one review content of a named step. The constructor builds one
 * Parameter node per add category, offers the methods of a repository group, preloads the
 * category's saved values, and sets the group description from the content's saved Des. OnButtonOk
 * copies each node's method key, value and parameters back into the category at the same position,
 * and stores the combined description in the content's Des. While the dialog is open, the
 * Parameter nodes and ParameterListGroup keep their descriptions in step through
 * NeedDescriptionChang messages.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using Add = ServiceContract.drarolia.zb.Review.Add;
using SolraTra.Operation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace SolraTra.ViewModel
{
    public class SetParameterViewModel :ViewModelBase
    {
        public SetParameterViewModel(ZbReviewContent zbReviewContent, string stepName)
        {
            ParameterListGroup = new ParameterListGroup();
            // Path.Combine throws if BundleActivator.prjTemporaryDir is still null;
            // PBBFViewModel's constructor is one place that sets it.
            string managerPath = System.IO.Path.Combine(BundleActivator.prjTemporaryDir,
                "Evaluation\\ReviewMethodRepository.xml");
            ReviewMethodRepositoryMgr reviewrep = new ReviewMethodRepositoryMgr(managerPath);
            var Rep = reviewrep.GetReviewMethodRep();
            this.thiszbReviewContent = zbReviewContent;
            this.StepName = stepName;
            Title = "【参数设置】" + thiszbReviewContent.Text;
            AddCategories = thiszbReviewContent.AddCategorys.AddCategoryList;
            foreach (var addcategory in thiszbReviewContent.AddCategorys.AddCategoryList)
            {
                string methodKey;
                string defaultKey;
                // A method key or default key stored on the content overrides the one on each
                // category, so every category then draws from the same group or default.
                if (!string.IsNullOrEmpty(zbReviewContent.Methodkey))
                {
                    methodKey = zbReviewContent.Methodkey;
                }else
                {
                    methodKey = addcategory.Methodkey;
                }
                if (!string.IsNullOrEmpty(zbReviewContent.Defaultkey))
                {
                    defaultKey = zbReviewContent.Defaultkey;
                }else
                {
                    defaultKey = addcategory.Defaultkey;
                }
                // Value starts as the category's Wayref and is replaced by the method's Text if
                // the selection below finds a match.
                var parameter = new Parameter { Text = addcategory.Text, Value = addcategory.Adds.Wayref, IsRoot = true };
                // Throws if no repository group has methodKey as its key.
                parameter.ComboxItems =new ObservableCollection<MethodItem>(Rep.Groups.MethodgroupsList.Find(a => a.Key == methodKey).MethodItems.MethodItemList);
                // A found index makes the Parameter setter load the method's defaults and
                // broadcast IsChange 2; -1 loads nothing.
                parameter.SelectedIndex = parameter.ComboxItems.FindIndex(a => a.MethodKey == defaultKey);                
                // The next lines override what the selection loaded: the key becomes the
                // category's own default key, and the parameters become the category's saved
                // values.
                parameter.Defaultkey = addcategory.Defaultkey;
                parameter.AddList = new ObservableCollection<MyAdd>();
                foreach (var add in addcategory.Adds.AddList)
                {
                    MyAdd myAdd = new MyAdd { Datatype = add.Datatype, Key = add.Key, Text = add.Text, Tokenref = add.Tokenref, Value = add.Value,DisplayName = "TzbReviewAdd"};
                    parameter.AddList.Add(myAdd);
                }
                ParameterListGroup.ParameterList.Add(parameter);
            }
            // Set last, so the saved description replaces whatever IsChange 2 messages built
            // during construction.
            ParameterListGroup.Description = thiszbReviewContent.Des;
        }

        private string _title;
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }

        private List<AddCategory> _addCategories;
        public List<AddCategory> AddCategories
        {
            set
            {
                _addCategories = value;
                this.RaisePropertyChanged("AddCategories");
            }
            get { return _addCategories; }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void OnCancel()
        {
        }

        /// <summary>
        /// 点击确定的事件
        /// </summary>
        public void OnButtonOk()
        {
            ObservableCollection<Parameter> parameters = this.ParameterListGroup.ParameterList;
            // Each parameter is written only into the category it was built from, at the same position.
            foreach (var addcategory in thiszbReviewContent.AddCategorys.AddCategoryList)
            {
                foreach (var parameter in this.ParameterListGroup.ParameterList)
                {
                    // exitsameKey means the first two characters of both keys match, and
                    // isgenericoperator means the keys are identical; either allows the write.
                    // Example: AB12 and AB07 share AB, so they qualify.
                    bool exitsameKey = false;
                    //允许通用算子类算法子方法选择范围大  只有前缀相同就行
                    bool isgenericoperator=  parameter.Defaultkey.Equals(addcategory.Defaultkey);
                    try
                    {
                        // A key shorter than two characters makes Substring throw. The exception
                        // is logged and exitsameKey stays false, so only exact equality can
                        // qualify.
                        string parameterPreKey = parameter.Defaultkey.Substring(0, 2);
                        string addCategoryPreKey = addcategory.Defaultkey.Substring(0, 2);
                        if (parameterPreKey.Equals(addCategoryPreKey))
                        {
                            exitsameKey = true;
                        }
                    }
                    catch (Exception e)
                    {
                        BundleActivator.log.Error(e);
                    }
                    
                    if ((isgenericoperator || exitsameKey) && parameters.IndexOf(parameter) == thiszbReviewContent.AddCategorys.AddCategoryList.IndexOf(addcategory))
                    {
                        // Wayref is updated only when the chosen key is among the node's method
                        // items; otherwise the category keeps its old Wayref.
                        int findindex = parameter.ComboxItems.FindIndex(a => a.MethodKey.Equals(parameter.Defaultkey));
                        if (findindex > -1)
                        {
                            addcategory.Adds.Wayref = parameter.ComboxItems[findindex].Wayref;
                        }
                        addcategory.Adds.Innertext = parameter.Value;
                        addcategory.Defaultkey = parameter.Defaultkey;
                        addcategory.Adds.Methodkey = parameter.Defaultkey;
                        // The category's parameter list is replaced, not merged.
                        addcategory.Adds.AddList = new List<Add>();
                        foreach (var add in parameter.AddList)
                        {
                            addcategory.Adds.AddList.Add(new Add
                            {
                                Datatype = add.Datatype,
                                Key = add.Key,
                                Text = add.Text,
                                Tokenref = add.Tokenref,
                                Value = add.Value,
                                DisplayName = add.DisplayName
                            });
                        }
                    }

                }
            }
            // Written after the loop, from the group's combined description as last rebuilt by the
            // messages.
            thiszbReviewContent.Des = this.ParameterListGroup.Description;

            var mainWindow = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (mainWindow != null)
            {
                IZbConsole consoleview = mainWindow as IZbConsole;
                var tempcontent =
                    consoleview.ZbDataContext.ReviewConig.Reviews.ReviewList.Find(a => a.Text == StepName)
                    .ReviewContents.RcList.Find(a => a.Tokenref == thiszbReviewContent.Tokenref);
                tempcontent = thiszbReviewContent;
            }
            // Clears the group, so OnButtonOk relies on the group built in the constructor and
            // works once per instance.
            this.ParameterListGroup = null;
        }

        private string _stepName;
        public string StepName
        {
            set { _stepName = value; }
            get { return _stepName; }
        }


        private ZbReviewContent thiszbReviewContent = new ZbReviewContent();

        private ParameterListGroup _parameterListGroup;

        /// <summary>
        /// 参数组
        /// </summary>
        public ParameterListGroup ParameterListGroup
        {
            set
            {
                _parameterListGroup = value;
                this.RaisePropertyChanged("ParameterListGroup");
            }
            get { return _parameterListGroup; }
        }
    }
}
