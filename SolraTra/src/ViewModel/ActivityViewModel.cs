/*
 * Holds one workflow activity being edited and exposes its parts as bindable properties: the name,
 * the type and extended type, the subject, a task list and extended settings parsed from the
 * activity's extended text. Assigning the Activity property is the single entry point that reloads
 * every view field from the model. The selection setters then write each user choice back into the
 * model or into the parsed ActivityExtendedText. Task edits stay in TaskList, and extended
 * settings other than the view-file flags stay in ActivityExtendedText, until BtnSaveActivity
 * copies them into the model. BtnSaveAsActivity then serializes the model to an XML file.
 */
using System.Linq;
using DevExpress.Mvvm;
using ServiceContract.drarolia.Public;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Input;
using DevExpress.Mvvm.Native;
using SolraTra.FlowXml;
using System;
using System.Text;
using System.IO;
using WPF.PMSUI.views;

namespace SolraTra.ViewModel
{
	public class ActivityViewModel : ViewModelBase
	{
		/// <summary>
		/// Each flag is a distinct power of two, so ViewFiles can hold any mix of them as one
		/// decimal string, e.g. Bus plus Cre is 1 + 4 = "5".
		/// </summary>
		readonly int BusFile = 1;
		readonly int TecFile = 2;
		readonly int CreFile = 4;
		readonly int ZgFile = 8;
		readonly int QtFile = 16;

		Activity _activity = new Activity();
		public  Activity Activity
		{
			// The selection fields are assigned directly rather than through their property
			// setters, so loading does not write the values straight back into the model.
			set
			{
				_activity = value;

				// This must run before the StatDesc, SumMtd, VoteFrom and VoteMtd lookups below,
				// which read the freshly parsed text.
				ActivityExtendedText = SolraTra.FlowXml.ActivityExtendedTextHelp.ParseExtendedText(_activity.ActivityExtended.Text);

				// The same collection instance is cleared and refilled, so bindings to TaskList
				// keep pointing at it.
				TaskList.Clear();
				_activity.ActivityTasks.ForEach(p => TaskList.Add(p));

				// The model stores the type as integer text written by SelectActivityType; it is
				// turned back into the enum name because ActivityType is keyed by names. If the
				// name is not a key, the previous selection is kept.
				string sActivityType = EnumHelper.StringToEnumValue<EasyWorkFlowActivityType>(_activity.ActivityType).ToString();
				if (ActivityType.ContainsKey(sActivityType))
				{
					// The filter keeps only the pair whose key matches, so FirstOrDefault yields
					// that single entry.
					_selectActivityType = ActivityType.Where(p => p.Key == sActivityType).ToDictionary(d => d.Key, d => d.Value).FirstOrDefault();
				}

				string sActivityExtendType = EnumHelper.StringToEnumValue<ActivityExtendType>(_activity.ActivityExtended.ExtendedType).ToString();
				if (ActivityExtendType.ContainsKey(sActivityExtendType))
				{
					_selectActivityExtendType = ActivityExtendType.Where(p => p.Key == sActivityExtendType).ToDictionary(d => d.Key, d => d.Value).FirstOrDefault();
				}

				ActivityName = _activity.ActivityName;
				string sActivitySubject = _activity.ActivitySubject;
				if (DicSubjects.ContainsKey(sActivitySubject))
				{
					_selectSubject = DicSubjects.FirstOrDefault(p => p.Key.Equals(sActivitySubject));
				}

				// This reverses the mapping in SelectStatDesc: "" selects the Empty key, "1" the
				// Has key, and any other text is looked up as a key unchanged.
				string sStateDes = ActivityExtendedText.StatDesc;
				if (sStateDes.Equals(""))
				{
					sStateDes = ActivityStatDescType.Empty.ToString();
				}
				else if (sStateDes.Equals("1"))
				{
					sStateDes = ActivityStatDescType.Has.ToString();
				}
				if (DicStatDesc.ContainsKey(sStateDes))
				{
					_selectStatDesc = DicStatDesc.FirstOrDefault(p => p.Key.Equals(sStateDes));
				}

				// Empty text is shown through the "Empty" key, which SelectPsType and
				// SelectVoteFrom turn back into "".
				string sSumMtd = (ActivityExtendedText.SumMtd == "" ? "Empty" : ActivityExtendedText.SumMtd);
				if (DicPsType.ContainsKey(sSumMtd))
				{
					_selectPsType = DicPsType.FirstOrDefault(p => p.Key.Equals(sSumMtd));
				}
				string sVoteFrom = (ActivityExtendedText.VoteFrom == "" ? "Empty" : ActivityExtendedText.VoteFrom);
				if (DicVoteFrom.ContainsKey(sVoteFrom))
				{
					_selectVoteFrom = DicVoteFrom.FirstOrDefault(p => p.Key.Equals(sVoteFrom));
				}
				string sVoteMtd = (ActivityExtendedText.VoteMtd);
				if (DicVoteType.ContainsKey(sVoteMtd))
				{
					_selectVoteType = DicVoteType.FirstOrDefault(p => p.Key.Equals(sVoteMtd));
				}

				// Notifications are raised only after every field is set, so bound controls read a
				// consistent state.
				RaisePropertyChanged("ActivityExtendedText");
				RaisePropertyChanged("ActivityTasks");
				// The combo boxes bound to SelectActivityType and the others are told of the new
				// values here.
				RaisePropertyChanged("SelectActivityType");
				RaisePropertyChanged("SelectActivityExtendType");
				RaisePropertyChanged("ActivityName");
				RaisePropertyChanged("SelectSubject");
				RaisePropertyChanged("SelectStatDesc");
				RaisePropertyChanged("SelectPsType");
				RaisePropertyChanged("SelectVoteFrom");
				RaisePropertyChanged("SelectVoteType");

				// The view-file checkboxes re-read their bits from the newly parsed ViewFiles
				// value.
				RaisePropertiesChanged("ViewBus");
				RaisePropertiesChanged("ViewTec");
				RaisePropertiesChanged("ViewCre");
				RaisePropertiesChanged("ViewZg");
				RaisePropertiesChanged("ViewQt");

				RaisePropertiesChanged("Activity");
			}
			get
			{
				return _activity;
			}
		}

		/// <summary>
		/// Keys are enum names; the displayed value is "Value-Key".
		/// </summary>
		Dictionary<string, string> _activityType = EnumHelper.GetDic<EasyWorkFlowActivityType>()
			.ToDictionary(t => t.Key, tt => tt.Value + "-" + tt.Key);
		public Dictionary<string, string> ActivityType
		{
			set
			{
				_activityType = value;
				RaisePropertyChanged("ActivityType");
			}
			get
			{
				return _activityType;
			}
		}

		KeyValuePair<string, string> _selectActivityType;
        public KeyValuePair<string, string> SelectActivityType
		{
			set
			{
				_selectActivityType = value;
                // The model keeps the numeric enum value as text, e.g. a member with value 3 is
                // stored as "3".
                _activity.ActivityType = ((int)EnumHelper.StringToEnumValue<EasyWorkFlowActivityType>(value.Key)).ToString();

				RaisePropertyChanged("SelectActivityType");
			}
			get
			{
				return _selectActivityType;
			}
		}

		/// <summary>
		/// This is an editing copy of the model's tasks; add, delete and move act only here until
		/// BtnSaveActivity copies it back.
		/// </summary>
		ObservableCollection<ActivityTask> _taskList = new ObservableCollection<ActivityTask>();
		public ObservableCollection<ActivityTask> TaskList {
			set
			{
				_taskList = value;
				RaisePropertyChanged("TaskList");
			}
			get
			{
				return _taskList;
			}
		}

		Dictionary<string, string> _activityExtendType = EnumHelper.GetDic<ActivityExtendType>()
			.ToDictionary(t => t.Key, tt => tt.Value + "-" + tt.Key);
		public Dictionary<string, string> ActivityExtendType
		{
			set
			{
				_activityExtendType = value;
				RaisePropertyChanged("ActivityExtendType");
			}
			get
			{
				return _activityExtendType;
			}
		}

		KeyValuePair<string, string> _selectActivityExtendType;
		public KeyValuePair<string, string> SelectActivityExtendType
		{
			set
			{
				_selectActivityExtendType = value;
                _activity.ActivityExtended.ExtendedType = ((int)EnumHelper.StringToEnumValue<ActivityExtendType>(value.Key)).ToString();
				RaisePropertyChanged("SelectActivityExtendType");
			}
			get
			{
				return _selectActivityExtendType;
			}
		}

		/// <summary>
		/// This is the parsed form of the model's ActivityExtended.Text. The StatDesc, PsType and
		/// vote setters change only this object, and it is serialized back into the model by
		/// SetViewFiles or BtnSaveActivity.
		/// </summary>
		ActivityExtendedText _activityExtendText = new ActivityExtendedText();
		public ActivityExtendedText ActivityExtendedText
		{
			set
			{
				_activityExtendText = value;
				RaisePropertiesChanged("ActivityExtendedText");
			}
			get
			{
				return _activityExtendText;
			}
		}

		public string ActivityExtendViewFiles {
			set
			{
				_activityExtendText.ViewFiles = value;
				RaisePropertyChanged("ActivityExtendViewFiles");
			}
			get
			{
				return _activityExtendText.ViewFiles;
			}
		}

		/// <summary>
		/// Adds or subtracts one flag, assuming the flag is clear when selected and set when
		/// cleared, so the arithmetic sets or clears a single bit. For example, "5" with Cre
		/// cleared becomes 5 - 4 = "1".
		/// </summary>
		private void SetViewFiles(bool selected, int flag, string propName)
		{
			int viewFiles = Convert.ToInt32(_activityExtendText.ViewFiles);
			if (selected)
			{
				_activityExtendText.ViewFiles = (viewFiles + flag).ToString();
			}
			else
			{
				_activityExtendText.ViewFiles = (viewFiles - flag).ToString();
			}

			// The extended text is re-serialized at once, so the model already holds view-file
			// changes before any save.
			_activity.ActivityExtended.Text = _activityExtendText.ToString();
			RaisePropertyChanged(propName);
		}
		public bool ViewBus
		{
			set
			{
				SetViewFiles(value, BusFile, "ViewBus");
			}
			get
			{
				int viewFiles = Convert.ToInt32(_activityExtendText.ViewFiles);
				// The mask tests one bit; the &= changes only the local copy. For example, 5 & 1 =
				// 1 gives true, and 5 & 2 = 0 gives false for ViewTec.
				return( viewFiles &= BusFile) == BusFile;
			}

		}

		public bool ViewTec
		{
			set
			{
				SetViewFiles(value, TecFile, "ViewTec");
			}
			get
			{
				int viewFiles = Convert.ToInt32(_activityExtendText.ViewFiles);
				return( viewFiles &= TecFile) == TecFile;
			}

		}

		public bool ViewCre
		{
			set
			{
				SetViewFiles(value, CreFile, "ViewCre");
			}
			get
			{
				int viewFiles = Convert.ToInt32(_activityExtendText.ViewFiles);
				return( viewFiles &= CreFile) == CreFile;
			}

		}

		public bool ViewZg
		{
			set
			{
				SetViewFiles(value, ZgFile, "ViewZg");
			}
			get
			{
				int viewFiles = Convert.ToInt32(_activityExtendText.ViewFiles);
				return( viewFiles &= ZgFile) == ZgFile;
			}

		}

		public bool ViewQt
		{
			set
			{
				SetViewFiles(value, QtFile, "ViewQt");
			}
			get
			{
				int viewFiles = Convert.ToInt32(_activityExtendText.ViewFiles);
				return( viewFiles &= QtFile) == QtFile;
			}

		}


		/// <summary>
		/// Subjects and tasks come from EditorConfig.xml in the application directory. The Activity
		/// setter looks up DicSubjects, so the dictionary must exist before any activity is loaded.
		/// </summary>
		public ActivityViewModel()
		{
			string configFile = Path.Combine(AppHelper.AppDir, @"EditorConfig.xml");
			var editconfig = new SolraTra.Reviews.EditorConfigMgr(configFile);
			this.FlowSubjectList = editconfig.GetFlowSubjects();
			this.FlowTaskList = editconfig.GetFlowTasks();

			// Keys are subject names and the display is "Label(Name)". ToDictionary throws if two
			// subjects share a name.
			this.DicSubjects = this.FlowSubjectList.ToDictionary(t => t.Name, tt => tt.Label + "(" + tt.Name + ")");
		}

		public List<SolraTra.Reviews.Subject> FlowSubjectList { get; set; }
		public List<SolraTra.Reviews.Task> FlowTaskList { get; set; }

		public Dictionary<string, string> DicSubjects { get; set; }
		KeyValuePair<string, string> _selectSubject;
		public KeyValuePair<string, string> SelectSubject
		{
			set
			{
				_selectSubject = value;
				_activity.ActivitySubject = _selectSubject.Key;
				// A non-empty subject also renames the activity to that subject's label. The name
				// becomes null if no subject with that name is in FlowSubjectList.
				if (!_selectSubject.Key.Equals(""))
				{
                    
					_activityName = FlowSubjectList.Where(p => p.Name.Equals(_selectSubject.Key)).FirstOrDefault()?.Label;
					_activity.ActivityName = _activityName;
					RaisePropertiesChanged("ActivityName");
				}

				RaisePropertiesChanged("SelectSubject");
			}
			get
			{
				return _selectSubject;
			}
		}

		string _activityName;
		public string ActivityName
		{
			set
			{
				_activityName = value;
				_activity.ActivityName = _activityName;

				RaisePropertiesChanged("ActivityName");
			}
			get
			{
				return _activityName;
			}
		}


		// Task下拉框绑定
		public Dictionary<string, string> DicTasks { get; set; }

		/// <summary>
		/// The chosen task is only stored here and is not written into the model.
		/// </summary>
		KeyValuePair<string, string> _selectTask;
		public KeyValuePair<string, string> SelectTask
		{
			set
			{
				_selectTask = value;

				RaisePropertiesChanged("SelectTask");
			}
			get
			{
				return _selectTask;
			}
		}


		/// <summary>
		/// Unlike ActivityType, the display here is "Key(Value)".
		/// </summary>
		Dictionary<string, string> _dicStatDesc = EnumHelper.GetDicEx<ActivityStatDescType>()
			.ToDictionary(t => t.Key, tt => tt.Key + "(" + tt.Value + ")");
		public Dictionary<string, string> DicStatDesc
		{
			set
			{
				_dicStatDesc = value;
				RaisePropertiesChanged("DicStatDesc");
			}
			get
			{
				return _dicStatDesc;
			}
		}

		KeyValuePair<string, string> _selectStatDesc;
		public KeyValuePair<string, string> SelectStatDesc
		{
			set
			{
				// The Empty key is stored as "" and the Has key as "1". Any other key is stored as
				// it is.
				_selectStatDesc = value;
				if (_selectStatDesc.Key.Equals(ActivityStatDescType.Empty.ToString()))
				{
					_activityExtendText.StatDesc = "";
				}
				else if (_selectStatDesc.Key.Equals(ActivityStatDescType.Has.ToString()))
				{
					_activityExtendText.StatDesc = "1";
				}
				else
				{
					_activityExtendText.StatDesc = _selectStatDesc.Key;
				}

				RaisePropertiesChanged("SelectStatDesc");
			}
			get
			{
				return _selectStatDesc;
			}
		}


		Dictionary<string, string> _dicPsType = EnumHelper.GetDicEx<ActivityPsType>()
			.ToDictionary(t => t.Key, tt => tt.Key + "(" + tt.Value + ")");
		public Dictionary<string, string> DicPsType
		{
			set
			{
				_dicPsType = value;
				RaisePropertiesChanged("DicPsType");
			}
			get
			{
				return _dicPsType;
			}
		}

		KeyValuePair<string, string> _selectPsType;
		public KeyValuePair<string, string> SelectPsType
		{
			set
			{
				_selectPsType = value;
				// The "Empty" key stands for no value and is stored as an empty string.
				_activityExtendText.SumMtd = (_selectPsType.Key == "Empty" ? "" : _selectPsType.Key);

				RaisePropertiesChanged("SelectPsType");
			}
			get
			{
				return _selectPsType;
			}
		}

		Dictionary<string, string> _dicVoteFrom = EnumHelper.GetDicEx<ActivityVoteFrom>()
			.ToDictionary(t => t.Key, tt => tt.Key + "(" + tt.Value + ")");
		public Dictionary<string, string> DicVoteFrom
		{
			set
			{
				_dicVoteFrom = value;
				RaisePropertiesChanged("DicVoteFrom");
			}
			get
			{
				return _dicVoteFrom;
			}
		}

		KeyValuePair<string, string> _selectVoteFrom;
		public KeyValuePair<string, string> SelectVoteFrom
		{
			set
			{
				_selectVoteFrom = value;
				_activityExtendText.VoteFrom = (_selectVoteFrom.Key == "Empty" ? "" : _selectVoteFrom.Key);

				RaisePropertiesChanged("SelectVoteFrom");
			}
			get
			{
				return _selectVoteFrom;
			}
		}

		Dictionary<string, string> _dicVoteType = EnumHelper.GetDicEx<ActivityVoteType>()
			.ToDictionary(t => t.Key, tt => tt.Key + "(" + tt.Value + ")");
		public Dictionary<string, string> DicVoteType
		{
			set
			{
				_dicVoteType = value;
				RaisePropertiesChanged("DicVoteType");
			}
			get
			{
				return _dicVoteType;
			}
		}

		KeyValuePair<string, string> _selectVoteType;
		public KeyValuePair<string, string> SelectVoteType
		{
			set
			{
				_selectVoteType = value;
				_activityExtendText.VoteMtd = (_selectVoteType.Key == "Empty" ? "" : _selectVoteType.Key);

				RaisePropertiesChanged("SelectVoteType");
			}
			get
			{
				return _selectVoteType;
			}
		}

		public ICommand BtnAddTaskCommand
		{
			// Each read creates a new command wrapping the handler.
			get { return DelegateCommandFactory.Create<object>(BtnAddTask); }
		}
		public void BtnAddTask(object sender)
		{
			// A blank task is added to the editing list only; the model gets it on save.
			TaskList.Add(new ActivityTask());

		}

		public ICommand BtnDelTaskCommand
		{
			get { return DelegateCommandFactory.Create<object>(BtnDelTask); }
		}
		public void BtnDelTask(object sender)
		{
			// The command parameter must be the task row itself; null or any other object is
			// ignored.
			ActivityTask srcNode = sender as ActivityTask;
			if (srcNode == null) return;
			if (TaskList.Contains(srcNode))
			{
				TaskList.Remove(srcNode);
				RaisePropertiesChanged("TaskList");
				BZMessageBoxEx.Info("删除成功！", System.Windows.Application.Current.MainWindow);
			}
		}

		public ICommand BtnUpTaskCommand
		{
			get { return DelegateCommandFactory.Create<object>(BtnUpTask); }
		}
		public void BtnUpTask(object sender)
		{
			ActivityTask srcNode = sender as ActivityTask;
			if (srcNode == null) return;

			// IndexOf returns -1 when the row is not in the list, and that case does nothing.
			int index = TaskList.IndexOf(srcNode);
			if (index < 0) return;
			if (index == 0)
			{
				BZMessageBoxEx.Info("当前行已经是第一行了！！！", System.Windows.Application.Current.MainWindow);
				return;
			}

			// Move shifts the row one place toward the start, e.g. from index 2 to 1, keeping the
			// other rows in order.
			TaskList.Move(index, index - 1);
			RaisePropertiesChanged("TaskList");
		}

		public ICommand BtnDownTaskCommand {get {
				return DelegateCommandFactory.Create<object>(BtnDownTask); }
		}
		public void BtnDownTask(object sender)
		{
			ActivityTask srcNode = sender as ActivityTask;
			if (srcNode == null) return;

			int iIndex = TaskList.IndexOf(srcNode);
			if (iIndex < 0) return;
			// The last row has index Count - 1, so with 4 rows a row at index 3 cannot move down.
			if (iIndex == TaskList.Count - 1)
			{
				BZMessageBoxEx.Info("当前行已经是第后一行了！！！", System.Windows.Application.Current.MainWindow);
				return;
			}

			TaskList.Move(iIndex, iIndex + 1);
			RaisePropertiesChanged("TaskList");
		}

		public ICommand BtnNewActivityCommand { get { return DelegateCommandFactory.Create<object>(BtnNewActivity); } }
		public void BtnNewActivity(object sender)
		{
			// Going through the Activity setter resets the task list, the selections and the
			// extended settings to match the empty activity.
			Activity = new Activity();
		}

		public ICommand BtnOpenActivityCommand { get { return DelegateCommandFactory.Create<object>(BtnOpenActivity); } }
		public void BtnOpenActivity(object sender)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "xml files(*.xml)|*.xml";
			openFileDialog.RestoreDirectory = true;
			if (openFileDialog.ShowDialog() == true)
			{
				// The file is read as UTF-8, and the result is loaded through the Activity setter
				// like any other activity.
				Activity = XmlSerializerHelper.XmlDeserializeFromFile<Activity>(openFileDialog.FileName, System.Text.Encoding.UTF8);
			}
		}

		public ICommand BtnSaveActivityCommand
		{
			get { return DelegateCommandFactory.Create<object>(BtnSaveActivity); }
		}
		/// <summary>
		/// No file is written here; the edit state is only copied into the model.
		/// </summary>
		public void BtnSaveActivity(object sender)
		{
			// 任务列表
			Activity.ActivityExtended.Text = ActivityExtendedText.ToString();
			// Clearing first makes the model's task order match TaskList exactly, without
			// duplicates.
			Activity.ActivityTasks.Clear();
			_taskList.ForEach(p => Activity.ActivityTasks.Add(p));
		}

		public ICommand BtnSaveAsActivityCommand
		{
			get { return DelegateCommandFactory.Create<object>(BtnSaveAsActivity); }
		}
		public void BtnSaveAsActivity(object sender)
		{
			// Syncing first makes the serialized file include the latest task and extended-text
			// edits.
			BtnSaveActivity(null);

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "xml files(*.xml)|*.xml";
			saveFileDialog.FileName = "Activity_XXX";
			saveFileDialog.DefaultExt = "xml";
			saveFileDialog.AddExtension = true;
			saveFileDialog.FilterIndex = 2;
			saveFileDialog.RestoreDirectory = true;
			if (saveFileDialog.ShowDialog() == true)
			{
			// The success message is shown only after the dialog is confirmed and serialization
			// returns.
			XmlSerializerHelper.XmlSerializeToFile( Activity, saveFileDialog.FileName, System.Text.Encoding.UTF8 );
				System.Windows.MessageBox.Show("保存成功!");
			}
		}

	}
}
