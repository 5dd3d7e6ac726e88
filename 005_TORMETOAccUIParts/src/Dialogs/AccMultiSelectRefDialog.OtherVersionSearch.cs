/*
 * Search routines for the dialog's lists. Each routine gets one kind of entity from an accessor
 * and keeps those whose Code, Kana or Name (chosen by columnIndex) matches the typed text. When
 * IsContainPartly is set, the field only has to contain the text; otherwise it must start with it.
 * Matches are written in accessor order into the caller's items array, with the entity in Tag. The
 * Bu and Hojo routines first pick a search flag from World and AuthorityUtilities settings. All
 * routines read the shared IsContainPartly and accessor fields, and several also read kmkCode and
 * EntitySelectedSet. The return value only reports whether the accessor returned any entities.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.UIParts.Dialogs
{
	#region AccMultiSelectRefDialog

	/// <summary>
	/// 会計共通ダイアログのクラスです。
	/// </summary>
	public partial class AccMultiSelectRefDialog : TORMETO.UITools.TormetoDialog
	{
		#region Private Function

		#region Private Functionスレッド

		#region Bu

		/// <summary>
		/// 部門リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchBu(ListViewItem[] items,
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// 検索文字をフラグは OR になっているので、全部を渡すと、全削除とかしてしまう。
		    // その為 かな または 名称で検索するようにする。
		    BuSearchFlag search;

	    	// columnIndex 0 means the Code column and 1 means Kana; any other value falls to Name.
	    	// The same mapping decides which field the filter below reads.
	    	if (columnIndex == 0) {
		        #region 部門
		        // The flag for column 0 follows Authority.BuKensaku only when World.IsBuSiyou() is
		        // true. For example, KensakuFlag.NameKana gives Name | Kana, and any value not
		        // listed gives Code.
		        if (this.World.IsBuSiyou()) {
		            switch (AuthorityUtilities.Authority.BuKensaku) { 
		                case KensakuFlag.Kana:		// 部門カナで検索
		                    search = BuSearchFlag.Kana;
		                    break;
		                case KensakuFlag.Name:		// 部門名で検索
		                    search = BuSearchFlag.Name;
		                    break;
		                case KensakuFlag.NameKana:		// 部門名とカナで検索
		                    search = BuSearchFlag.Name | BuSearchFlag.Kana;
		                    break;
		                default:					// 部門コードで検索
		                    search = BuSearchFlag.Code;
		                    break;
		            }
		        } else {
		            search = BuSearchFlag.Code;
		        }
		        #endregion
	    	} else if (columnIndex == 1) {
		        #region カナ
		        search = BuSearchFlag.Kana;
		        #endregion
	    	} else {
		        #region 名称
		        search = BuSearchFlag.Name;
		        #endregion
	    	}

            // The accessor receives no search text, so text and collation are applied to each
            // department below.
            List<BEBu> buList = this.bu.GetMatchs(null, search, this.IsContainPartly, SortType.OrderSock);
		    // A null or empty list returns false before any slot of items is written.
		    if (buList == null || buList.Count == 0) {
		        return false;
		    }

		    // row is captured by the anonymous delegate, so each match fills the next slot of
		    // items. The array must have room for every matching entity, or the assignment throws
		    // IndexOutOfRangeException.
		    int row = 0;

            buList.ForEach(delegate(BEBu entity) 
            {
                // The field that is tested follows columnIndex, even when the flag above was
                // switched to Kana or Name by the authority setting.
                string target = (columnIndex == 0) ? entity.Code : ((columnIndex == 1) ? entity.Kana : entity.Name);
                // Entities that fail the text test are skipped. For example, with text "12" and
                // IsContainPartly false, code "123" is kept and "312" is dropped; with
                // IsContainPartly true, both are kept.
                if (this.IsContainPartly ? !StringTool.Contains(target, text, collation) : !StringTool.StartsWith(target, text, collation)) {
                    return;
                }
                // Every row lists code, kana and name in that order, whatever column was searched.
                // Tag keeps the entity for later sorting and selection.
                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Kana, entity.Name });
                item.Tag = entity;
                // The row starts selected when EntitySelectedSet.ContainsEntity reports this
                // entity, so an earlier choice survives a new search.
                item.Selected = EntitySelectedSet.ContainsEntity<BEBu>(entity);
                items[row] = item;
                row++;
            });

		    // The method returns true whenever the accessor list was non-empty, even if no entity
		    // passed the filter. Slots after the last written row keep whatever the caller put
		    // there.
		    return true;
		}

		#endregion

	    #region Bu

		/// <summary>
		/// 部門グループリストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchBuGroup(ListViewItem[] items,
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// 検索文字をフラグは OR になっているので、全部を渡すと、全削除とかしてしまう。
		    // その為 かな または 名称で検索するようにする。
		    BuSearchFlag search;

	    	// The flag choice is the same as in SearchBu, including the use of IsBuSiyou and
	    	// Authority.BuKensaku rather than a group-specific setting.
	    	if (columnIndex == 0) {
		        #region 部門
		        if (this.World.IsBuSiyou()) {
		            switch (AuthorityUtilities.Authority.BuKensaku) { 
		                case KensakuFlag.Kana:		// 部門カナで検索
		                    search = BuSearchFlag.Kana;
		                    break;
		                case KensakuFlag.Name:		// 部門名で検索
		                    search = BuSearchFlag.Name;
		                    break;
		                case KensakuFlag.NameKana:		// 部門名とカナで検索
		                    search = BuSearchFlag.Name | BuSearchFlag.Kana;
		                    break;
		                default:					// 部門コードで検索
		                    search = BuSearchFlag.Code;
		                    break;
		            }
		        } else {
		            search = BuSearchFlag.Code;
		        }
		        #endregion
	    	} else if (columnIndex == 1) {
		        #region カナ
		        search = BuSearchFlag.Kana;
		        #endregion
	    	} else {
		        #region 名称
		        search = BuSearchFlag.Name;
		        #endregion
	    	}

            // As with departments, no search text is passed, so text and collation are applied to
            // each group below.
            List<BEBuGroup> buList = this.buGroup.GetMatchs(null, search, this.IsContainPartly, SortType.OrderSock);
		    // A null or empty group list returns false, leaving items unchanged.
		    if (buList == null || buList.Count == 0) {
		        return false;
		    }

		    int row = 0;

            // Filtering and row layout match SearchBu. row is captured, so items needs one slot
            // per matching group.
            buList.ForEach(delegate(BEBuGroup entity) 
            {
                string target = (columnIndex == 0) ? entity.Code : ((columnIndex == 1) ? entity.Kana : entity.Name);
                if (this.IsContainPartly ? !StringTool.Contains(target, text, collation) : !StringTool.StartsWith(target, text, collation)) {
                    return;
                }
                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Kana, entity.Name });
                item.Tag = entity;
                // Groups already held in EntitySelectedSet come back pre-selected.
                item.Selected = EntitySelectedSet.ContainsEntity<BEBuGroup>(entity);
                items[row] = item;
                row++;
            });

		    return true;
		}

		#endregion

	    #region Hojo

		/// <summary>
		/// 補助科目簡易リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchHojoSimple(ListViewItem[] items,
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// 検索文字をフラグは OR になっているので、全部を渡すと、全削除とかしてしまう。
		    // その為 かな または 科目名で検索するようにする。
		    HojoSearchFlag search;

	    	if (columnIndex == 0) {
		        #region 補助科目
		        // IsHojoSiyou is asked per kmkCode, so the same column can search by different
		        // fields for different kmk codes. The choice within that follows
		        // Authority.HojoKensaku.
		        if (this.World.IsHojoSiyou(this.kmkCode)) {
		            switch (AuthorityUtilities.Authority.HojoKensaku) { 
		                case KensakuFlag.Kana:		// 補助科目カナで検索
		                    search = HojoSearchFlag.Kana;
		                    break;
		                case KensakuFlag.Name:		// 補助科目名で検索
		                    search = HojoSearchFlag.Name;
		                    break;
		                case KensakuFlag.NameKana:		// 補助科目名とカナで検索
		                    search = HojoSearchFlag.Name | HojoSearchFlag.Kana;
		                    break;
		                default:					// 補助科目コードで検索
		                    search = HojoSearchFlag.Code;
		                    break;
		            }
		        } else {
		            search = HojoSearchFlag.Code;
		        }
		        #endregion
	    	} else if (columnIndex == 1) {
		        #region カナ
		        search = HojoSearchFlag.Kana;
		        #endregion
	    	} else {
		        #region 名称
		        search = HojoSearchFlag.Name;
		        #endregion
	    	}

            // The accessor gets PredicateHojo and kmkCode along with the flag, so the list is
            // already narrowed to this kmk before the text filter below.
            List<BEHojo> hojoList = 
                this.hojo.GetMatchs(this.PredicateHojo, this.kmkCode, search, this.IsContainPartly, SortType.OrderSock);
		    if (hojoList == null || hojoList.Count == 0) {
		        return false;
		    }

		    // targetLength is the prefix length used in the start-match mode and is unused in
		    // partial mode. For the code column, it is the length of the text after ChgZenHDot
		    // with the code format from getCodePic(0, kmkCode). For the other columns, it is the
		    // plain text length.
		    int targetLength;
		    if (this.IsContainPartly) {
		        targetLength = 0;
		    } else {
				if (columnIndex == 0)
				{
					#region コード
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
		        } else {
		            targetLength = text.Length;
		        }
		    }

		    string target;

			// 未登録のタグ付き情報を削除する。
			TagInfoUtilities.SelectNewTag(
					this.Handle.ToInt32(),
					this.kmkCode,
					hojoList.ConvertAll<EntityBase>(entity => entity));

		    // SelectNewTag above ran once over the whole accessor list, before any filtering,
		    // keyed by this window's handle and kmkCode.
		    int row = 0;
            hojoList.ForEach(delegate(BEHojo entity) 
            {
				// target is declared outside the delegate, so each entity overwrites it before the
				// test.
				if (columnIndex == 0)
				{
		            target = entity.Code;
		        } else if (columnIndex == 1) {
		            target = entity.Kana;
		        } else {
		            target = entity.Name;
		        }

		        // targetLength is captured and can change on each entity. If it exceeds this
		        // field's length it is cut to that length; otherwise it is set back to
		        // text.Length. A field shorter than the result is skipped.
		        if (!this.IsContainPartly) {
		            if (targetLength > target.Length) {
		                targetLength = target.Length;
		            } else {
		                targetLength = text.Length;
		            }

		            if (target.Length < targetLength) {
		                return;
		            }

		            // For example, text "AB" against Name "ABC" gives targetLength 2 and substring
		            // "AB", which compares equal under the collation, so the entity is kept.
		            target = target.Substring(0, targetLength);

		            if (StringTool.Compare(text, target, collation) != 0) {
		                return;
		            }
		        } else {
		            if (!StringTool.Contains(target, text, collation)) {
		                return;
		            }
		        }

		        ListViewItem item = new ListViewItem(
                    new string[] { entity.Code, entity.Kana, entity.Name });
                item.Tag = entity;
                item.Selected = EntitySelectedSet.ContainsEntity<BEHojo>(entity);

                // row is captured, so each kept entity takes the next slot, and items must be
                // large enough for all of them.
                items[row] = item;
                row++;

				//Tag情報を設定
				ListViewItem addedItem = items[row - 1];
				// SetUpTags runs only for entities that passed the filter. It is given the row
				// just stored, whose Tag is the entity, under the same handle and kmkCode used by
				// SelectNewTag.
				TagInfoUtilities.SetUpTags(
					this.Handle.ToInt32(),
					this.kmkCode,
					addedItem.Tag
					);
			});

		    return true;
		}
		/// <summary>
		/// 補助科目詳細リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchHojo(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// 検索文字をフラグは OR になっているので、全部を渡すと、全削除とかしてしまう。
		    // その為 かな または 科目名で検索するようにする。
		    HojoSearchFlag search;

	    	// The flag choice is the same as in SearchHojoSimple: HojoKensaku applies only when
	    	// IsHojoSiyou(kmkCode) is true.
	    	if (columnIndex == 0) {
		        #region 補助科目
		        if (this.World.IsHojoSiyou(this.kmkCode)) {
		            switch (AuthorityUtilities.Authority.HojoKensaku) { 
		                case KensakuFlag.Kana:		// 補助科目カナで検索
		                    search = HojoSearchFlag.Kana;
		                    break;
		                case KensakuFlag.Name:		// 補助科目名で検索
		                    search = HojoSearchFlag.Name;
		                    break;
		                case KensakuFlag.NameKana:		// 補助科目名とカナで検索
		                    search = HojoSearchFlag.Name | HojoSearchFlag.Kana;
		                    break;
		                default:					// 補助科目コードで検索
		                    search = HojoSearchFlag.Code;
		                    break;
		            }
		        } else {
		            search = HojoSearchFlag.Code;
		        }
		        #endregion
	    	} else if (columnIndex == 1) {
		        #region カナ
		        search = HojoSearchFlag.Kana;
		        #endregion
	    	} else {
		        #region 名称
		        search = HojoSearchFlag.Name;
		        #endregion
	    	}

            // The list is narrowed by PredicateHojo and kmkCode in the accessor, as in
            // SearchHojoSimple.
            List<BEHojo> hojoList = 
                this.hojo.GetMatchs(this.PredicateHojo, this.kmkCode, search, this.IsContainPartly, SortType.OrderSock);
		    if (hojoList == null || hojoList.Count == 0) {
		        return false;
		    }

		    int targetLength;
		    if (this.IsContainPartly) {
		        targetLength = 0;
		    } else {
		        if (columnIndex == 0) {
		            #region コード
                    string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
		            targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
		            #endregion
		        } else {
		            targetLength = text.Length;
		        }
		    }

		    string target;

		    // Unlike SearchHojoSimple, this path makes no TagInfoUtilities calls, so rows carry
		    // only the entity in Tag.
		    int row = 0;
            hojoList.ForEach(delegate(BEHojo entity) 
            {
                if (columnIndex == 0) {
		            target = entity.Code;
		        } else if (columnIndex == 1) {
		            target = entity.Kana;
		        } else {
		            target = entity.Name;
		        }

		        // The prefix test uses the same captured targetLength adjustment as
		        // SearchHojoSimple, then compares the cut field with the text under the collation.
		        if (!this.IsContainPartly) {
		            if (targetLength > target.Length) {
		                targetLength = target.Length;
		            } else {
		                targetLength = text.Length;
		            }

		            if (target.Length < targetLength) {
		                return;
		            }

		            target = target.Substring(0, targetLength);

		            if (StringTool.Compare(text, target, collation) != 0) {
		                return;
		            }
		        } else {
		            if (!StringTool.Contains(target, text, collation)) {
		                return;
		            }
		        }

		        ListViewItem item = new ListViewItem(
                    new string[] { entity.Code, entity.Kana, entity.Name});
                item.Tag = entity;
                // Sub accounts already in EntitySelectedSet come back pre-selected.
                item.Selected = EntitySelectedSet.ContainsEntity<BEHojo>(entity);

                items[row] = item;
                row++;
            });

		    return true;
		}

		/// <summary>
		/// 銀行口座リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchBankTransfer(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// The list is every bank transfer summary in the FSKCommon.PaymentReceiptGroupCode
			// group. No text or flag is passed, so all matching happens in the loop below.
			List<BEBankTransfer> bankList = this.Customize.BankTransferInfo.GetSummaryListByKmkGroupCode(FSKCommon.PaymentReceiptGroupCode, SortType.OrderSock);
			if (bankList == null || bankList.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					// The code column still takes its format from kmkCode, even though the rows
					// here are bank transfers.
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			bankList.ForEach(delegate(BEBankTransfer entity) 
			{
				if (columnIndex == 0) {
					// Column 0 tests HojoCode rather than a Code field, and HojoCode is also shown
					// as the first column of each row.
					target = entity.HojoCode;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				// The prefix test uses the same captured targetLength adjustment as the Hojo
				// searches.
				if (!this.IsContainPartly) {
					if (targetLength > target.Length) {
						targetLength = target.Length;
					} else {
						targetLength = text.Length;
					}

					if (target.Length < targetLength) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(text, target, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.HojoCode, entity.Kana, entity.Name});
				item.Tag = entity;
				// Bank transfers already in EntitySelectedSet come back pre-selected.
				item.Selected = EntitySelectedSet.ContainsEntity<BEBankTransfer>(entity);

				items[row] = item;
				row++;
			});

			return true;
		}

		#endregion

	    #region Memo

		/// <summary>
		/// 見積書、請求書のリストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchEstimateMemo(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// The accessor is asked for RemType.Remarks entries with the IsContainPartly mode. No
			// text is passed, so the text test happens per entity below.
			List<BERem> remList = 
				this.rem.GetMatchs(RemType.Remarks, false, this.IsContainPartly, SortType.OrderSock);
			if (remList == null || remList.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					// The code column's prefix length comes from kmkCode's code format, the same
					// as in the Hojo searches.
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			remList.ForEach(delegate(BERem entity) 
			{
				if (columnIndex == 0) {
					target = entity.Code;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				if (!this.IsContainPartly) {
					// Here targetLength never changes between entities. For example, text "10" on
					// the name column gives 2: name "105" is cut to "10" and compared, and name
					// "1" is skipped.
					if (targetLength > target.Length) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(text, target, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.Code, entity.Kana, entity.Name });
				// No Selected value is set, so memo rows always start unselected, whatever
				// EntitySelectedSet holds.
				item.Tag = entity;

				items[row] = item;
				row++;
			});

			return true;
		}

		#endregion

	    #region Auto

		/// <summary>
		/// 自動仕訳のリストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchAuto(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// The list depends on this.DateTime and a true flag. Text matching is done below with
			// the same fixed-length prefix rule as SearchEstimateMemo.
			List<BEAuto> autoList =
				this.AutoJournalAccessor.GetMatchs(this.DateTime, true, this.IsContainPartly, SortType.OrderSock);
			if (autoList == null || autoList.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			autoList.ForEach(delegate(BEAuto entity) 
			{
				if (columnIndex == 0) {
					target = entity.Code;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				if (!this.IsContainPartly) {
					// A field shorter than the prefix length is skipped before Substring, which
					// would otherwise throw ArgumentOutOfRangeException.
					if (targetLength > target.Length) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(text, target, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.Code, entity.Kana, entity.Name });
				// Auto rows are not pre-selected from EntitySelectedSet.
				item.Tag = entity;

				items[row] = item;
				row++;
			});

			return true;
		}

		#endregion

	    #region JournalReserve

		/// <summary>
		/// 振替伝票リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchJournalReserve(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// The list depends on this.DateTime and a true flag, and is filtered below by the
			// fixed-length prefix or by containment.
			List<BEReserve> journalReserveList =
				this.JournalReserveAccessor.GetMatchs(this.DateTime, true, this.IsContainPartly, SortType.OrderSock);
			if (journalReserveList == null || journalReserveList.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			journalReserveList.ForEach(delegate(BEReserve entity) 
			{
				if (columnIndex == 0) {
					target = entity.Code;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				if (!this.IsContainPartly) {
					// Reserves whose field is shorter than the typed prefix are skipped before the
					// cut.
					if (targetLength > target.Length) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(text, target, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.Code, entity.Kana, entity.Name });
				// Reserve rows start unselected; only Tag carries the entity.
				item.Tag = entity;

				items[row] = item;
				row++;
			});

			return true;
		}

		#endregion

	    #region AllocationPattern

		/// <summary>
		/// 配賦パターンリストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchAllocationPattern(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// Only the sort type is passed, so the accessor does no narrowing by mode or text.
			List<BEAllocationPattern> allocationPatternList =
				this.AllocationPatternAccessor.GetMatchs(SortType.OrderSock);
			if (allocationPatternList == null || allocationPatternList.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			allocationPatternList.ForEach(delegate(BEAllocationPattern entity) 
			{
				if (columnIndex == 0) {
					target = entity.Code;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				if (!this.IsContainPartly) {
					// In prefix mode, a field shorter than targetLength is skipped; otherwise its
					// first targetLength characters must compare equal to the text.
					if (targetLength > target.Length) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(text, target, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.Code, entity.Kana, entity.Name });
				// Allocation pattern rows are not pre-selected.
				item.Tag = entity;

				items[row] = item;
				row++;
			});

			return true;
		}

		#endregion

	    #region JournalErrorMessage

		/// <summary>
		/// 仕訳チェック用エラーメッセージリストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchJournalErrorMessage(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// The accessor gets false and the IsContainPartly mode; the text test is applied per
			// entity below.
			List<BEJournalErrorMessage> errorMessageList =
				this.JournalErrorMessageAccessor.GetMatchs(false, this.IsContainPartly, SortType.OrderSock);
			if (errorMessageList == null || errorMessageList.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			errorMessageList.ForEach(delegate(BEJournalErrorMessage entity) 
			{
				if (columnIndex == 0) {
					target = entity.Code;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				if (!this.IsContainPartly) {
					// The prefix length is fixed for the whole loop here, unlike the Hojo and bank
					// searches.
					if (targetLength > target.Length) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(text, target, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.Code, entity.Kana, entity.Name });
				// Error message rows start unselected.
				item.Tag = entity;

				items[row] = item;
				row++;
			});

			return true;
		}

		#endregion

	    #region ForeignCurrency

		/// <summary>
		/// 為替予約レートリストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchForeignCurrency(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// The list depends on ForeignCurrencyType and DateTime. All text matching is done in
			// the loop below.
			List<BEForeignCurrency> list =
				this.ForeignCurrencyAccessor.GetMatchs(this.ForeignCurrencyType, this.DateTime, SortType.OrderSock);
			if (list == null || list.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			list.ForEach(delegate(BEForeignCurrency entity) 
			{
				if (columnIndex == 0) {
					target = entity.Code;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				if (!this.IsContainPartly) {
					// A field shorter than the typed prefix is skipped.
					if (targetLength > target.Length) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(text, target, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.Code, entity.Kana, entity.Name });
				// Foreign currency rows start unselected.
				item.Tag = entity;

				items[row] = item;
				row++;
			});

			return true;
		}

		#endregion

	    #region Cash

		/// <summary>
		/// キャッシュフロー科目リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">Index。</param>
		/// <param name="text">文字。</param>
		private bool SearchCashFlowItem(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// 検索文字をフラグは OR になっているので、全部を渡すと、全削除とかしてしまう。
		    // その為 科目シリアルＩＤか科目名で検索するようにする。
		    HojoSearchFlag search;

	    	// These lists have only two columns, so columnIndex 0 means Code and any other value
	    	// means Name. Authority settings are not consulted.
	    	if (columnIndex == 0) {
		        #region コード
		        search = HojoSearchFlag.Code;
		        #endregion
	    	} else {
		        #region 名称
		        search = HojoSearchFlag.Name;
		        #endregion
	    	}

		    List<BECashFlowItem> list = this.CashFlowItemAccessor
		        .GetMatchs(this.PredicateCashFlowItem, search, this.IsContainPartly, SortType.OrderSock);
		    if (list == null || list.Count == 0) {
		        return false;
		    }

		    // The prefix length here is always text.Length; no code format conversion is applied,
		    // even on the code column.
		    int targetLength;
		    if (this.IsContainPartly) {
		        targetLength = 0;
		    } else {
		        targetLength = text.Length;
		    }

		    string target;

            int row = 0;
            list.ForEach(delegate(BECashFlowItem entity) 
            {
                // PredicateCashFlowItem is checked again on each entity after the accessor call. A
                // null predicate adds no filtering.
                if (this.PredicateCashFlowItem != null && !this.PredicateCashFlowItem(entity)) {
                    return;
                }

                if (columnIndex == 0) {
		            target = entity.Code;
		        } else {
		            target = entity.Name;
		        }

		        if (!this.IsContainPartly) {
		            // A field shorter than the text is skipped, and the rest must start with the
		            // text under the collation.
		            if (targetLength > target.Length) {
		                return;
		            }

		            if (!StringTool.StartsWith(target, text, collation)) {
		                return;
		            }
		        } else {
		            if (!StringTool.Contains(target,text,collation)) {
		                return;
		            }
		        }

		        // Rows have two columns, code and name, so column 1 in these lists is the name
		        // column, not kana.
		        ListViewItem item = new ListViewItem(
                    new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                // Cash flow items already in EntitySelectedSet come back pre-selected.
                item.Selected = EntitySelectedSet.ContainsEntity<BECashFlowItem>(entity);

                items[row] = item;
                row++;
            });

		    return true;
		}

		#endregion

	    #region Financing

		/// <summary>
		/// 財務活動による支出入科目リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">Index。</param>
		/// <param name="text">文字。</param>
		private bool SearchFinancingItem(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// 検索文字をフラグは OR になっているので、全部を渡すと、全削除とかしてしまう。
		    // その為 科目シリアルＩＤか科目名で検索するようにする。
		    HojoSearchFlag search;

	    	// The two-column mapping is the same as in SearchCashFlowItem: 0 is Code and anything
	    	// else is Name.
	    	if (columnIndex == 0) {
		        #region コード
		        search = HojoSearchFlag.Code;
		        #endregion
	    	} else {
		        #region 名称
		        search = HojoSearchFlag.Name;
		        #endregion
	    	}

		    List<BEFinancingItem> list = this.FinancingItemAccessor
		        .GetMatchs(this.PredicateFinancingItem, search, this.IsContainPartly, SortType.OrderSock);
		    if (list == null || list.Count == 0) {
		        return false;
		    }

		    // In prefix mode the length is the raw text length, with no code format step.
		    int targetLength;
		    if (this.IsContainPartly) {
		        targetLength = 0;
		    } else {
		        targetLength = text.Length;
		    }

		    string target;

            int row = 0;
            list.ForEach(delegate(BEFinancingItem entity) 
            {
                // PredicateFinancingItem, when not null, is checked on each entity after the
                // accessor call as well.
                if (this.PredicateFinancingItem != null && !this.PredicateFinancingItem(entity)) {
                    return;
                }

                if (columnIndex == 0) {
		            target = entity.Code;
		        } else {
		            target = entity.Name;
		        }

		        if (!this.IsContainPartly) {
		            if (targetLength > target.Length) {
		                return;
		            }

		            // The field must start with the text under the collation; shorter fields were
		            // already dropped.
		            if (!StringTool.StartsWith(target, text, collation)) {
		                return;
		            }
		        } else {
		            if (!StringTool.Contains(target, text, collation)) {
		                return;
		            }
		        }

		        ListViewItem item = new ListViewItem(
                    new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                // Financing items already in EntitySelectedSet come back pre-selected.
                item.Selected = EntitySelectedSet.ContainsEntity<BEFinancingItem>(entity);

                items[row] = item;
                row++;
            });

		    return true;
		}

		#endregion

		#region Allocation


		/// <summary>
		/// 消費税計算区分リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		private bool SearchAllocationCalculatedItem(ListViewItem[] items, 
				DatabaseCollationType collation, int columnIndex, string text)
		{
			// The list is narrowed by AllocationCalculatedUITerms, not by the typed text or the
			// IsContainPartly mode.
			List<BEAllocationCalculatedItem> list =
				this.AllocationCalculatedItemAccessor.GetMatchs(this.AllocationCalculatedUITerms, SortType.OrderSock);
			if (list == null || list.Count == 0) {
				return false;
			}

			int targetLength;
			if (this.IsContainPartly) {
				targetLength = 0;
			} else {
				if (columnIndex == 0) {
					#region コード
					string codeFormat = CBFormUtilities.getCodePic(0, this.kmkCode);
					targetLength = CBFormUtilities.ChgZenHDot(text, codeFormat).Length;
					#endregion
				} else {
					targetLength = text.Length;
				}
			}

			string target;

			int row = 0;
			list.ForEach(delegate(BEAllocationCalculatedItem entity) 
			{
				if (columnIndex == 0) {
					target = entity.Code;
				} else if (columnIndex == 1) {
					target = entity.Kana;
				} else {
					target = entity.Name;
				}

				if (!this.IsContainPartly) {
					// A field shorter than the prefix length is skipped; the rest is cut to that
					// length and must compare equal to the text.
					if (targetLength > target.Length) {
						return;
					}

					target = target.Substring(0, targetLength);

					if (StringTool.Compare(target, text, collation) != 0) {
						return;
					}
				} else {
					if (!StringTool.Contains(target, text, collation)) {
						return;
					}
				}

				ListViewItem item = new ListViewItem(
					new string[] { entity.Code, entity.Kana, entity.Name });
				// Calculated item rows start unselected.
				item.Tag = entity;

				items[row] = item;
				row++;
			});

			return true;
		}


		/// <summary>
		/// 配賦基準リストを検索します。
		/// 一致した場合は、True を返します。
		/// </summary>
		/// <param name="items">アイテムリスト。</param>
		/// <param name="collation">照合順序。</param>
		/// <param name="columnIndex">カラムIndex。</param>
		/// <param name="text">検索文字。</param>
		/// <returns></returns>
		private bool SearchAllocationBasis(ListViewItem[] items, DatabaseCollationType collation, int columnIndex, string text)
		{
			// Only the sort type is passed, so every allocation basis is tested against the text
			// below.
			List<BEAllocationBasis> list = this.AllocationBasisAccessor.GetMatchs(SortType.OrderSock);
			if ((list == null) || (list.Count == 0))
			{
				return false;
			}

			// The prefix length follows the same rule as the longer methods above. In partial mode
			// it is 0; on the code column it is the ChgZenHDot length with kmkCode's code format;
			// otherwise it is the text length.
			int targetLength = this.IsContainPartly ? 0 : ((columnIndex == 0) ? CBFormUtilities.ChgZenHDot(text, CBFormUtilities.getCodePic(0, this.kmkCode)).Length : text.Length);

			int row = 0;
			list.ForEach(delegate(BEAllocationBasis entity)
			{
				string str;
				if (columnIndex == 0)
				{
					str = entity.Code;
				}
				else if (columnIndex == 1)
				{
					str = entity.Kana;
				}
				else
				{
					str = entity.Name;
				}
				if (!this.IsContainPartly)
				{
					// This uses the fixed-length prefix rule: short fields are skipped and the
					// rest are cut to targetLength before the comparison.
					if (targetLength > str.Length)
					{
						return;
					}
					str = str.Substring(0, targetLength);
					if (StringTool.Compare(str, text, collation) != 0)
					{
						return;
					}
				}
				else
				{
					if (!StringTool.Contains(str, text, collation))
					{
						return;
					}
				}
				// Rows are code, kana and name, and they are not pre-selected.
				ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Kana, entity.Name });
				item.Tag = entity;
				items[row] = item;
				row++;
			});
			return true;
		}
		#endregion
		#endregion

		#endregion
	}
	#endregion
}
