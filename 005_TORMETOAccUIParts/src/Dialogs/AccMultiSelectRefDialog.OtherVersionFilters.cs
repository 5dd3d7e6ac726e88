/*
 * Narrows the lists held in ConditionData (Bu, BuGroup, Kmk, HojoSimple, Hojo) to the rows whose
 * code, kana or name matches typed text, and turns entities into three-column ListViewItem rows
 * for the dialog's multi-select list. Each filter reads its collation from the list view column
 * being filtered. It then either tests containment when IsContainPartly is set, or compares a
 * leading slice of the field. Row builders write into a caller-allocated array through a shared
 * ref row cursor. For hojo lists, the kmk list derived from the filtered hojo rows supplies each
 * row's list-view group position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>
	/// 会計システム複数選択型参照ダイアログ
	/// </summary>
	public partial class AccMultiSelectRefDialog : TormetoDialog
	{
		/// <summary>
		/// 外貨一覧の作成
		/// </summary>
		/// <param name="entity">外貨エンティティ</param>
		/// <param name="items">ListViewItem配列</param>
		/// <param name="selectAll">全て選択</param>
		/// <param name="row">行インデックス</param>
		private void addData(BEForeignCurrency entity, ListViewItem[] items, bool selectAll, ref int row)
		{
			// Columns follow the Code, Kana, Name order that the filter methods map to column
			// indexes 0, 1 and 2, so filtering a column tests the same field that column displays.
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				entity.Code,
				entity.Kana,
				entity.Name
			});
			// Storing the entity in Tag links the row back to the record it shows.
			listViewItem.Tag = entity;
			listViewItem.Selected = selectAll;
			// Writes at the current cursor and advances it. When the caller passes the same row
			// variable to successive calls, items[0], items[1] and so on are filled in turn, so
			// the array needs one slot per entity or the write throws IndexOutOfRangeException.
			items[row] = listViewItem;
			row++;
		}
		/// <summary>
		/// 配賦計算項目一覧の作成
		/// </summary>
		/// <param name="allocationCalculatedItem">配賦計算項目エンティティ</param>
		/// <param name="items">ListViewItem配列</param>
		/// <param name="selectAll">全て選択</param>
		/// <param name="row">行インデックス</param>
		private void AddData(BEAllocationCalculatedItem allocationCalculatedItem, ListViewItem[] items, bool selectAll, ref int row)
		{
			// Same row layout as the foreign-currency builder; which overload runs depends on the
			// entity type passed in.
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				allocationCalculatedItem.Code,
				allocationCalculatedItem.Kana,
				allocationCalculatedItem.Name
			});
			listViewItem.Tag = allocationCalculatedItem;
			listViewItem.Selected = selectAll;
			items[row] = listViewItem;
			row++;
		}
		/// <summary>
		/// 配賦基準一覧の作成
		/// </summary>
		/// <param name="allocationBasis">配賦基準データ</param>
		/// <param name="items">ListViewItem配列</param>
		/// <param name="selectAll">全て選択</param>
		/// <param name="row">行インデックス</param>
		private void AddData(BEAllocationBasis allocationBasis, ListViewItem[] items, bool selectAll, ref int row)
		{
			// Same three-column layout, Tag and cursor handling as the other builders.
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				allocationBasis.Code,
				allocationBasis.Kana,
				allocationBasis.Name
			});
			listViewItem.Tag = allocationBasis;
			listViewItem.Selected = selectAll;
			items[row] = listViewItem;
			row++;
		}
		/// <summary>
		/// 部署一覧の表示テキストの取得
		/// </summary>
		/// <param name="columnIndex">列位置</param>
		/// <param name="text">フィルタリング情報</param>
		/// <returns>部署一覧を抽出</returns>
		private List<BEBu> FilterBuList(int columnIndex, string text)
		{
			// Collation is read once for the filtered column, so every comparison in this pass
			// uses that column's ordering rules.
			DatabaseCollationType collation = FormComponentUtil.GetCollationType(this.ListView, columnIndex);
			// Captured by the predicate below, so its value carries over from one candidate to the
			// next instead of restarting at zero for each.
			int targetLength = 0;
			return this.ConditionData.BuList.FindAll(delegate(BEBu target)
			{
				// A PredicateBu that returns false drops the department before any text test; when
				// PredicateBu is null every department reaches the text test.
				if (this.PredicateBu != null && !this.PredicateBu(target))
				{
					return false;
				}
				string text2 = string.Empty;
				// Column 0 tests Code, 1 tests Kana, and any other index falls through to Name.
				if (columnIndex == 0)
				{
					text2 = target.Code;
				}
				else if (columnIndex == 1)
				{
					text2 = target.Kana;
				}
				else
				{
					text2 = target.Name;
				}
				// Partial mode: a match anywhere in the field under the column's collation decides
				// the result.
				if (this.IsContainPartly)
				{
					return StringTool.Contains(text2, text, collation);
				}
				// Prefix mode: on the first candidate targetLength is 0, so it becomes
				// text.Length. Later it is clipped to the field length only when the carried value
				// exceeds the current field; otherwise it is reset to text.Length.
				if (targetLength > text2.Length)
				{
					targetLength = text2.Length;
				}
				else
				{
					targetLength = text.Length;
				}
				// Example: text "12" against Code "1234" gives targetLength 2, slice "12", Compare
				// 0, kept. Against Code "2345" the slice "23" differs, so the row is dropped.
				return text2.Length >= targetLength && StringTool.Compare(text, text2.Substring(0, targetLength), collation) == 0;
			});
		}
		/// <summary>
		/// 部署一覧アイテムの作成
		/// </summary>
		/// <param name="entity">部署一覧エンティティ</param>
		/// <param name="items">リストビューアイテム</param>
		/// <param name="selectAll">項目の初期選択状態</param>
		/// <param name="row">部署インデックス番号</param>
		private void AddItemBu(BEBu entity, ListViewItem[] items, bool selectAll, ref int row)
		{
			// Same layout as the other builders; one row variable must be shared by all calls that
			// fill one array.
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				entity.Code,
				entity.Kana,
				entity.Name
			});
			listViewItem.Tag = entity;
			listViewItem.Selected = selectAll;
			items[row] = listViewItem;
			row++;
		}
		/// <summary>
		/// 部署グループ一覧の表示テキストの取得
		/// </summary>
		/// <param name="columnIndex">列位置</param>
		/// <param name="text">フィルタリング情報</param>
		/// <returns>部署グループ一覧を抽出</returns>
		private List<BEBuGroup> FilterBuGroupList(int columnIndex, string text)
		{
			DatabaseCollationType collation = FormComponentUtil.GetCollationType(this.ListView, columnIndex);
			int targetLength = 0;
			// Same matching as FilterBuList, but no caller predicate applies, so every group
			// reaches the text test.
			return this.ConditionData.BuGroupList.FindAll(delegate(BEBuGroup target)
			{
				string text2 = string.Empty;
				if (columnIndex == 0)
				{
					text2 = target.Code;
				}
				else if (columnIndex == 1)
				{
					text2 = target.Kana;
				}
				else
				{
					text2 = target.Name;
				}
				if (this.IsContainPartly)
				{
					return StringTool.Contains(text2, text, collation);
				}
				if (targetLength > text2.Length)
				{
					targetLength = text2.Length;
				}
				else
				{
					targetLength = text.Length;
				}
				return text2.Length >= targetLength && StringTool.Compare(text, text2.Substring(0, targetLength), collation) == 0;
			});
		}
		/// <summary>
		/// 部署グループ一覧アイテムの作成
		/// </summary>
		/// <param name="entity">部署グループ一覧エンティティ</param>
		/// <param name="items">リストビューアイテム</param>
		/// <param name="selectAll">項目の初期選択状態</param>
		/// <param name="row">部署インデックス番号</param>
		private void AddItemBuGroup(BEBuGroup entity, ListViewItem[] items, bool selectAll, ref int row)
		{
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				entity.Code,
				entity.Kana,
				entity.Name
			});
			listViewItem.Tag = entity;
			listViewItem.Selected = selectAll;
			items[row] = listViewItem;
			row++;
		}
		/// <summary>
		/// 科目一覧の表示テキストの取得
		/// </summary>
		/// <param name="columnIndex">列位置</param>
		/// <param name="text">フィルタリング情報</param>
		/// <returns>科目一覧を抽出</returns>
		private List<BEKmk> FilterKmkList(int columnIndex, string text)
		{
			DatabaseCollationType collation = FormComponentUtil.GetCollationType(this.ListView, columnIndex);
			int targetLength = 0;
			return this.ConditionData.KmkList.FindAll(delegate(BEKmk target)
			{
				// A kmk with UseMode false is never returned, whatever the text.
				if (!target.UseMode)
				{
					return false;
				}
				if (this.PredicateKmk != null && !this.PredicateKmk(target))
				{
					return false;
				}
				// In the two hojo output dialog types, only a kmk with a non-zero HojoCount whose
				// KmkLockType is not AllChoseLock remains. Other dialog types skip this test.
				if ((this.DialogType == OutputSpecifyDialogTypeEnum.HojoOutputSpecify || this.DialogType == OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo) && (target.HojoCount == 0 || target.KmkLockType == MasterLockType.AllChoseLock))
				{
					return false;
				}
				string text2 = string.Empty;
				if (columnIndex == 0)
				{
					text2 = target.Code;
				}
				else if (columnIndex == 1)
				{
					text2 = target.Kana;
				}
				else
				{
					text2 = target.Name;
				}
				if (this.IsContainPartly)
				{
					return StringTool.Contains(text2, text, collation);
				}
				if (targetLength > text2.Length)
				{
					targetLength = text2.Length;
				}
				else
				{
					targetLength = text.Length;
				}
				return text2.Length >= targetLength && StringTool.Compare(text, text2.Substring(0, targetLength), collation) == 0;
			});
		}
		/// <summary>
		/// 科目一覧アイテムの作成
		/// </summary>
		/// <param name="entity">科目一覧エンティティ</param>
		/// <param name="items">リストビューアイテム</param>
		/// <param name="selectAll">項目の初期選択状態</param>
		/// <param name="row">科目インデックス番号</param>
		private void AddItemKmk(BEKmk entity, ListViewItem[] items, bool selectAll, ref int row)
		{
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				entity.Code,
				entity.Kana,
				entity.Name
			});
			listViewItem.Tag = entity;
			listViewItem.Selected = selectAll;
			items[row] = listViewItem;
			row++;
		}
		/// <summary>
		/// IDによる科目の抽出
		/// </summary>
		/// <param name="id">科目ID</param>
		/// <param name="columnIndex">列位置</param>
		/// <param name="text">フィルタリング情報</param>
		/// <param name="collation">照合順序</param>
		/// <param name="targetLength">比較文字数</param>
		/// <param name="filteredItems">抽出した科目一覧</param>
		private void FilterKmkById(int id, int columnIndex, string text, DatabaseCollationType collation, ref int targetLength, List<BEKmk> filteredItems)
		{
			bool result = false;
			BEKmk kmk = null;
			if (this.PredicateKmk != null)
			{
				// Find returns the first match, so with the predicate set, a kmk whose id matches
				// but which the predicate rejects is treated as absent.
				kmk = this.ConditionData.KmkList.Find((BEKmk target) => target.Id == id && this.PredicateKmk(target));
			}
			else
			{
				kmk = this.ConditionData.KmkList.Find((BEKmk target) => target.Id == id);
			}
			// A missing id or a kmk with UseMode false adds nothing and leaves targetLength
			// untouched.
			if (kmk == null || !kmk.UseMode)
			{
				return;
			}
			string text2 = string.Empty;
			if (columnIndex == 0)
			{
				text2 = kmk.Code;
			}
			else if (columnIndex == 1)
			{
				text2 = kmk.Kana;
			}
			else
			{
				text2 = kmk.Name;
			}
			if (this.IsContainPartly)
			{
				result = StringTool.Contains(text2, text, collation);
			}
			else
			{
				// targetLength is passed by ref, so the same carry-over as in the FindAll filters
				// spans all calls that share the caller's variable.
				if (targetLength > text2.Length)
				{
					targetLength = text2.Length;
				}
				else
				{
					targetLength = text.Length;
				}
				// When the field is shorter than targetLength, nothing is added; returning here
				// also keeps Substring within the string.
				if (text2.Length < targetLength)
				{
					return;
				}
				text2 = text2.Substring(0, targetLength);
				result = (StringTool.Compare(text, text2, collation) == 0);
			}
			// Each match is appended, so filteredItems follows the order in which ids are passed
			// in.
			if (result)
			{
				filteredItems.Add(kmk);
			}
		}
		/// <summary>
		/// 科目補助一覧の表示テキストの取得
		/// </summary>
		/// <param name="columnIndex">列位置</param>
		/// <param name="text">フィルタリング情報</param>
		/// <returns>科目補助一覧を抽出</returns>
		private List<BEHojoSimple> FilterKmkHojoList(int columnIndex, string text)
		{
			DatabaseCollationType collation = FormComponentUtil.GetCollationType(this.ListView, columnIndex);
			int targetLength = 0;
			return this.ConditionData.HojoSimpleList.FindAll(delegate(BEHojoSimple target)
			{
				string text2 = string.Empty;
				if (columnIndex == 0)
				{
					text2 = target.Code;
				}
				else if (columnIndex == 1)
				{
					text2 = target.Kana;
				}
				else
				{
					text2 = target.Name;
				}
				if (this.IsContainPartly)
				{
					return StringTool.Contains(text2, text, collation);
				}
				if (targetLength > text2.Length)
				{
					targetLength = text2.Length;
				}
				else
				{
					targetLength = text.Length;
				}
				return text2.Length >= targetLength && StringTool.Compare(text, text2.Substring(0, targetLength), collation) == 0;
			});
		}
		/// <summary>
		/// IDによる科目補助の抽出
		/// </summary>
		/// <param name="id">科目補助ID</param>
		/// <param name="columnIndex">列位置</param>
		/// <param name="text">フィルタリング情報</param>
		/// <param name="collation">照合順序</param>
		/// <param name="targetLength">比較文字数</param>
		/// <param name="filteredItems">抽出した科目補助一覧</param>
		private void FilterHojoSimpleById(int id, int columnIndex, string text, DatabaseCollationType collation, ref int targetLength, List<BEHojoSimple> filteredItems)
		{
			bool result = false;
			// Unlike FilterKmkById, no predicate and no UseMode check apply; only a failed id
			// lookup excludes the entry before the text test.
			BEHojoSimple hojoSimple = this.ConditionData.HojoSimpleList.Find((BEHojoSimple target) => target.Id == id);
			if (hojoSimple == null)
			{
				return;
			}
			string text2 = string.Empty;
			if (columnIndex == 0)
			{
				text2 = hojoSimple.Code;
			}
			else if (columnIndex == 1)
			{
				text2 = hojoSimple.Kana;
			}
			else
			{
				text2 = hojoSimple.Name;
			}
			if (this.IsContainPartly)
			{
				result = StringTool.Contains(text2, text, collation);
			}
			else
			{
				if (targetLength > text2.Length)
				{
					targetLength = text2.Length;
				}
				else
				{
					targetLength = text.Length;
				}
				if (text2.Length < targetLength)
				{
					return;
				}
				text2 = text2.Substring(0, targetLength);
				result = (StringTool.Compare(text, text2, collation) == 0);
			}
			if (result)
			{
				filteredItems.Add(hojoSimple);
			}
		}
		/// <summary>
		/// 科目補助一覧に含まれる科目の絞り込み
		/// </summary>
		/// <param name="filteredItems">科目補助一覧</param>
		/// <returns>科目一覧を抽出</returns>
		private List<BEKmk> CreateKmkListFromHojoList(List<BEHojoSimple> filteredItems)
		{
			// The result keeps KmkList order and holds each kmk at most once, however many
			// filtered hojo rows point to it.
			List<BEKmk> list = this.ConditionData.KmkList.FindAll(delegate(BEKmk kmk)
			{
				if (this.PredicateKmk != null)
				{
					// The predicate depends only on kmk. It decides whether a kmk that already has
					// a matching hojo is kept.
					return filteredItems.Exists((BEHojoSimple target) => target.KmkId == kmk.Id && this.PredicateKmk(kmk));
				}
				return filteredItems.Exists((BEHojoSimple target) => target.KmkId == kmk.Id);
			});
			return list;
		}
		/// <summary>
		/// 科目補助一覧アイテムの作成
		/// </summary>
		/// <param name="entity">科目補助一覧エンティティ</param>
		/// <param name="kmkList">グループ表示する科目一覧</param>
		/// <param name="items">リストビューアイテム</param>
		/// <param name="selectAll">項目の初期選択状態</param>
		/// <param name="row">科目補助インデックス番号</param>
		private void AddItemKmkHojo(BEHojoSimple entity, List<BEKmk> kmkList, ListViewItem[] items, bool selectAll, ref int row)
		{
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				entity.Code,
				entity.Kana,
				entity.Name
			});
			listViewItem.Tag = entity;
			listViewItem.Selected = selectAll;
			items[row] = listViewItem;
			// Grouping relies on ListView.Groups being in the same order as kmkList, because the
			// position found in kmkList is used directly as the group index.
			if (this.IsShowGroup)
			{
				int index = 0;
				if (this.PredicateKmk != null)
				{
					// Example: if entity.KmkId matches kmkList[2], the row joins
					// ListView.Groups[2]. With the predicate set, a kmk the predicate rejects is
					// not found.
					index = kmkList.FindIndex((BEKmk target) => target.Id == entity.KmkId && this.PredicateKmk(target));
				}
				else
				{
					index = kmkList.FindIndex((BEKmk target) => target.Id == entity.KmkId);
				}
				listViewItem.Group = this.ListView.Groups[index];
			}
			row++;
		}
		/// <summary>
		/// IDによる補助の抽出
		/// </summary>
		/// <param name="id">補助ID</param>
		/// <param name="columnIndex">列位置</param>
		/// <param name="text">フィルタリング情報</param>
		/// <param name="collation">照合順序</param>
		/// <param name="targetLength">比較文字数</param>
		/// <param name="filteredItems">抽出した補助一覧</param>
		private void FilterHojoById(int id, int columnIndex, string text, DatabaseCollationType collation, ref int targetLength, List<BEHojo> filteredItems)
		{
			bool result = false;
			// Lookup by id alone, as in FilterHojoSimpleById, but against HojoList instead of
			// HojoSimpleList.
			BEHojo hojo = this.ConditionData.HojoList.Find((BEHojo target) => target.Id == id);
			if (hojo == null)
			{
				return;
			}
			string text2 = string.Empty;
			if (columnIndex == 0)
			{
				text2 = hojo.Code;
			}
			else if (columnIndex == 1)
			{
				text2 = hojo.Kana;
			}
			else
			{
				text2 = hojo.Name;
			}
			if (this.IsContainPartly)
			{
				result = StringTool.Contains(text2, text, collation);
			}
			else
			{
				if (targetLength > text2.Length)
				{
					targetLength = text2.Length;
				}
				else
				{
					targetLength = text.Length;
				}
				if (text2.Length < targetLength)
				{
					return;
				}
				text2 = text2.Substring(0, targetLength);
				result = (StringTool.Compare(text, text2, collation) == 0);
			}
			if (result)
			{
				filteredItems.Add(hojo);
			}
		}
		/// <summary>
		/// 補助一覧に含まれる科目の絞り込み
		/// </summary>
		/// <param name="filteredItems">補助一覧</param>
		/// <returns>科目一覧を抽出</returns>
		private List<BEKmk> CreateKmkListFromHojoList(List<BEHojo> filteredItems)
		{
			// Same derivation as the BEHojoSimple overload; which overload runs depends on the
			// element type of filteredItems.
			List<BEKmk> list = this.ConditionData.KmkList.FindAll(delegate(BEKmk kmk)
			{
				if (this.PredicateKmk != null)
				{
					return filteredItems.Exists((BEHojo target) => target.KmkId == kmk.Id && this.PredicateKmk(kmk));
				}
				return filteredItems.Exists((BEHojo target) => target.KmkId == kmk.Id);
			});
			return list;
		}
		/// <summary>
		/// 補助一覧アイテムの作成
		/// </summary>
		/// <param name="entity">補助一覧エンティティ</param>
		/// <param name="kmkList">グループ表示する科目一覧</param>
		/// <param name="items">リストビューアイテム</param>
		/// <param name="selectAll">項目の初期選択状態</param>
		/// <param name="row">科目補助インデックス番号</param>
		private void AddItemHojo(BEHojo entity, List<BEKmk> kmkList, ListViewItem[] items, bool selectAll, ref int row)
		{
			ListViewItem listViewItem = new ListViewItem(new string[]
			{
				entity.Code,
				entity.Kana,
				entity.Name
			});
			listViewItem.Tag = entity;
			listViewItem.Selected = selectAll;
			items[row] = listViewItem;
			// As in AddItemKmkHojo, positions in kmkList must line up with ListView.Groups for
			// each row to land in its kmk's group.
			if (this.IsShowGroup)
			{
				int index = 0;
				if (this.PredicateKmk != null)
				{
					index = kmkList.FindIndex((BEKmk target) => target.Id == entity.KmkId && this.PredicateKmk(target));
				}
				else
				{
					index = kmkList.FindIndex((BEKmk target) => target.Id == entity.KmkId);
				}
				listViewItem.Group = this.ListView.Groups[index];
			}
			row++;
		}
	}
}
