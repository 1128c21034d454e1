/*
 * A bindable tree node with a name, content, display text, a deleted mark, a node type and child
 * nodes. Selecting a node records the node itself in its SelectNode.
 */
using DevExpress.Mvvm;
using System.Collections.Generic;

namespace SolraTra.ViewModel
{
	public class DirNode : ViewModelBase
	{
		public DirNode()
		{
			IsDeleted = false;
			Nodes = new List<DirNode>();
		}

		private string _nodeName;
		public string NodeName
		{
			set
			{
				this._nodeName = value;
				RaisePropertiesChanged("NodeName");
			}
			get
			{
				return this._nodeName;
			}
		}

		public string NodeContent { get; set; }

		public string NodeDisp { get; set; }

		public bool IsDeleted { get; set; }

		public NodeType NodeType { get; set; }

		public List<DirNode> Nodes
		{
			set;
			get;
		}


		private DirNode _selectNode;

		public DirNode SelectNode
		{
			set
			{
				// The equality guard skips notification when the same node is assigned again.
				if (this._selectNode != value)
				{
					this._selectNode = value;
					this.RaisePropertiesChanged("SelectNode");
				}
			}
			get
			{
				return this._selectNode;
			}
		}


		private bool _isSelected;//表示是否被选中。在xmal的控件中，(控件).IsSelected =“{Binding xxx}”
		public bool IsSelected//而该属性是在viewmodel中，这样在viewmodel的项目中改变了该值，则会改变xmal中的相应值，它们值相同。
		{

			get
			{
				return _isSelected;
			}

			set
			{
				if (this._isSelected != value)
				{
					this._isSelected = value;
					this.RaisePropertyChanged("IsSelected");

					// Only selection updates SelectNode; deselecting leaves the last value in
					// place.
					if (this._isSelected)
					{
						this.SelectNode = this;
					}
				}
			}
		}
	}
}
