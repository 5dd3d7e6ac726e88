/*
 * This IComparer orders ListView items by the entities held in their Tag. It returns 0 when either
 * item lacks the ColumnIndex subitem, and sorts untagged items before tagged ones. Tagged pairs go
 * to Comparer with SortType and Type, so Comparer must be set before any tagged pair is sorted.
 */
using System;
using System.Collections;
using TORMETO.BaseFramework;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs {
	/// <summary>
	/// OutputSpecifyListViewSorter の概要の説明です。
	/// </summary>
	internal class OutputSpecifyListViewSorter : IComparer 
	{
		#region Property

		public int ColumnIndex { get; set; }
		public SortOrder Order { get; set; }
		public DatabaseCollationType Type { get; set; }
		public IEntityComparer Comparer { get; set; }
		public SortColumnType SortType { get; set; }

		#endregion

		#region Constructor

		public OutputSpecifyListViewSorter()
		{
			this.ColumnIndex = 0;
			this.Order = SortOrder.Ascending;
			this.Type = DatabaseCollationType.Default;
		}

		#endregion

		#region Function

		#region Function Interface

		public int Compare(object x, object y) 
		{
			ListViewItem itemX = (ListViewItem)x;
			ListViewItem itemY = (ListViewItem)y;

			if ((itemX.SubItems.Count <= this.ColumnIndex)
					|| (itemY.SubItems.Count <= this.ColumnIndex)) {
				return 0;
			}

			int ret = 0;

			if ((itemX.Tag == null) && (itemY.Tag == null))
			{
				ret = 0;
			}
			else if ((itemX.Tag != null) && (itemY.Tag == null))
			{
				ret = 1;
			}
			else if ((itemX.Tag == null) && (itemY.Tag != null))
			{
				ret = -1;
			}
			else
			{
				ret = this.Comparer.Compare(this.SortType, itemX.Tag, itemY.Tag, this.Type);
			}

			// Descending negates the result, and None makes every pair equal.
			switch (this.Order) {
				case SortOrder.Descending:
					return -ret;
				case SortOrder.None:
					return 0;
				case SortOrder.Ascending:
				default:
					return ret;
			}
		}

		#endregion


		#endregion
	}
}
