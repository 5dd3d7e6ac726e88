/*
 * Prepares financial statement and analysis sheet rows for printing, with behaviour that depends
 * on the product type. It drops the current-period difference rows, numbers items within each
 * layout, merges account rows, moves each row's Money1 amount into the Money2 or Money3 column or
 * onto another row, sets which money columns a row splits across, and inserts separator rows. The
 * Koeki62 branch of the list SetLineFlags reads the HasMoney flags that MoveMoneyKoeki62 sets, so
 * the analysis sheet overload moves money first and then copies the resulting flags back by
 * LayoutId. The nested manager builds trees under top calculation rows, and
 * InitializeCalculationItemList must run before its two query methods, because they read the tree
 * list that it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 決算書のツールです。
	/// </summary>
	public static partial class FinancialStatementsTool
	{
		#region フィールド

		/// <summary>
		/// 否認金額が入る科目コードの一覧です。
		/// </summary>
		internal static readonly HashSet<string> TopCalculationItemCode =
			new HashSet<string>() { "F0101", "F0105", "F0201", "F0701", "F0802" };
		/// <summary>
		/// 子として扱わない計算の科目コードの一覧です。
		/// </summary>
		internal static readonly HashSet<string> NotChildCalculationItemCode =
			new HashSet<string>() { "F0804", "F0805" };
		/// <summary>
		/// 必ず取得しなければならない科目属性グループの一覧です。
		/// </summary>
		private static readonly System.Collections.ObjectModel.ReadOnlyCollection<NpcKmkAttributeGroupType> CompulsionGroupTypeList =
			new List<NpcKmkAttributeGroupType>() { NpcKmkAttributeGroupType.Koeki62_収支計算書_収入_前期繰越収支差額, NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_その他_前期繰越正味財産額 }.AsReadOnly();

		/// <summary>
		/// 資金および本部助成金の科目属性の一覧です。
		/// </summary>
		private static readonly System.Collections.ObjectModel.ReadOnlyCollection<int> FundsAndNationalSubsidiesKmkAttributeList =
			new List<int>() { 141100, 143100 }.AsReadOnly();

		#endregion // フィールド

		#region 内部メソッド

		/// <summary>
		/// 『当期収支差額』を行を削除します。
		/// </summary>
		/// <param name="analysisSheetEnumerable">分析シートを取得するIEnumerableです。</param>
		/// <param name="productType">製品種別です。</param>
		/// <returns>『当期収支差額』を行を削除した分析シートのリストです。</returns>
		internal static List<BEAnalysisSheet> Remove当期収支差額(IEnumerable<BEAnalysisSheet> analysisSheetEnumerable, NpcProductType productType)
		{
			// Only Koeki62 has rows to drop. Every other product type gets an unchanged copy.
			if (productType != NpcProductType.Koeki62)
			{
				// A new list is returned on both paths, so callers can add or remove items without
				// touching the source sequence.
				return new List<BEAnalysisSheet>(analysisSheetEnumerable);
			}

			List<BEAnalysisSheet> analysisSheetList = new List<BEAnalysisSheet>(analysisSheetEnumerable);
			// A row is dropped when IsTokiShushiSagaku matches its display item type and item code
			// under Koeki62 rules. Every matching row is removed, not just the first.
			analysisSheetList.RemoveAll(analysisSheet => IsTokiShushiSagaku(analysisSheet.DisplayItemType, analysisSheet.ItemCode, NpcProductType.Koeki62));

			return analysisSheetList;
		}

		/// <summary>
		/// 同一勘定科目内の項目にプレフィックスを設定します。
		/// </summary>
		/// <typeparam name="T">財務諸表の基底クラスです。</typeparam>
		/// <param name="financialStatementsList">財務諸表です。</param>
		/// <param name="isKmkNo">勘定科目コードを印刷するのであればtrue、印刷しないならばfalseを指定してください。</param>
		internal static void SetPrefix<T>(IEnumerable<T> financialStatementsList, bool isKmkNo) where T : BEFinancialStatementsBase
		{
			// When account codes are not printed, existing prefixes are left as they are rather
			// than cleared.
			if (!isKmkNo)
			{
				return;
			}

			// The counter j is declared outside the group loop, so numbering continues from one
			// LayoutId group into the next unless a group resets it.
			var gr = financialStatementsList.GroupBy(axis => axis.LayoutId);
			// 同一勘定科目ごとに行を取得しプレフィックスを設定する
			int j = 1;	// 勘定科目に設定されたレイアウトが存在する場合、1から始まる。存在しない場合は一連の順序で番号をつける。
			foreach (var y in gr)
			{
				// Only rows whose prefix type is Number can take part in numbering within this
				// group.
				List<T> axisList = y.Where(axis => axis.ItemNamePrefixType == LayoutItemNamePrefixType.Number).ToList();
				// A group without numbered rows gets no prefixes. If it has a top-level (indent 0)
				// headline or calculation row, the counter restarts at 1 for the next numbered
				// group. Otherwise the count carries on.
				if (!axisList.Any())
				{
					// pca会計で帳票を作成して汎用にインポートしたデータで、合計や計算であれば番号を設定する
					// そうでなければ現時点では何もしない。
					if (y.Any(trialBalance => trialBalance.Indent == 0 && (IsHeadLineItem(trialBalance.DisplayItemType) || IsCalculationItem(trialBalance.DisplayItemType))))
					{
						j = 1;
					}
					continue;
				}

				// The shallowest indent among the numbered rows is found by comparing converted
				// values. The result is passed through ConvertIndentCount once more so it can be
				// compared directly with each row's Indent below.
				var depth = IndentTool.ConvertIndentCount(axisList.Min(trialBalance => IndentTool.ConvertIndentCount(trialBalance.Indent)));
				foreach (T z in axisList)
				{
					// プレフィックスの設定条件：設定が数字 かつ インデントが項目の最低のインデントである（インデントなしが存在しなければ、下位のインデントを対象とする）
					// 上記以外はプレフィックスを設定しない
					if (z.ItemNamePrefixType != LayoutItemNamePrefixType.Number || z.Indent != depth)
					{
						// Numbered rows deeper than the shallowest level have their prefix
						// cleared, so a value from an earlier run does not remain.
						z.ItemNamePrefix = string.Empty;
						continue;
					}
					// Numbers below 10 go through StringTool.ToZenkakuKana and larger ones keep
					// plain digits. Both are followed by a full-width period: j=3 becomes the
					// converted "3" plus "．", and j=12 gives "12．".
					z.ItemNamePrefix = string.Format("{0}．", j < 10 ? StringTool.ToZenkakuKana(j.ToString()) : j.ToString());
					j++;
				}
			}
		}

		/// <summary>
		/// 勘定科目を品目まとめます。
		/// </summary>
		/// <param name="financialStatementsEnumerable">勘定科目の収支内訳書を取得するIEnumerableです。</param>
		/// <param name="kmkEnumerable">勘定科目を取得するIEnumerableです。</param>
		/// <param name="productType">製品種別です。</param>
		/// <returns>勘定科目を品目まとめた収支内訳書のリストです。</returns>
		internal static List<BEFinancialStatements> MergeKmkItem(IEnumerable<BEFinancialStatements> financialStatementsEnumerable, IEnumerable<BEKmk> kmkEnumerable, NpcProductType productType)
		{
			// Koeki62 rows are returned as a copy without merging. Koeki20 and Syafuku23 each hand
			// off to their own helper class.
			switch (productType)
			{
				case NpcProductType.Koeki20:
					return FinancialStatementsToolKoeki20.MergeDepositTopKmk(financialStatementsEnumerable);
				case NpcProductType.Koeki62:
					return new List<BEFinancialStatements>(financialStatementsEnumerable);
				case NpcProductType.Syafuku23:
					List<BEFinancialStatements> financialStatementsList = new List<BEFinancialStatements>(financialStatementsEnumerable);
					// ToDictionary throws if two accounts share an Id, so kmkEnumerable must have
					// unique Ids.
					Dictionary<int, BEKmk> kmkDictionary = kmkEnumerable.ToDictionary(kmk => kmk.Id);
					// The return value of AddSubTotal is not used, so whatever it does reaches
					// MergeTopKmk only through the list it is given.
					FinancialStatementsToolSyafuku.AddSubTotal(financialStatementsList, kmkDictionary);
					return FinancialStatementsToolSyafuku.MergeTopKmk(financialStatementsList);
				default:
					// Any product type other than the three handled ones is rejected here.
					throw new TORMETO.BaseFramework.TormetoArgumentException("想定していない製品種別が設定されています。");
			}
		}

		/// <summary>
		/// 金額移動を行います。
		/// </summary>
		/// <param name="financialStatementsEnumerable">勘定科目の収支内訳書を取得するIEnumerableです。</param>
		/// <param name="kmkExpandCondition">勘定科目を補助科目に展開する条件です。</param>
		/// <param name="productType">製品種別です。</param>
		internal static void MoveMoney(IEnumerable<BEFinancialStatements> financialStatementsEnumerable, KmkExpandCondition kmkExpandCondition, NpcProductType productType)
		{
			// Unlike MergeKmkItem, an unhandled product type does nothing here instead of
			// throwing.
			switch (productType)
			{
				case NpcProductType.Koeki20:
					MoveMoneyKoeki20(financialStatementsEnumerable);
					break;
				case NpcProductType.Koeki62:
					MoveMoneyKoeki62(financialStatementsEnumerable, kmkExpandCondition);
					break;
				case NpcProductType.Syafuku23:
					MoveMoneySyafuku(financialStatementsEnumerable);
					break;
			}
		}

		/// <summary>
		/// 金額移動を行います。（学校用）
		/// </summary>
		/// <param name="financialStatementsEnumerable">勘定科目の収支内訳書を取得するIEnumerableです。</param>
		private static void MoveMoneyKoeki20(IEnumerable<BEFinancialStatements> financialStatementsEnumerable)
		{
			// Only the first reserve row and the first reserve transfer row are used. Each hides
			// its Money2 column even when the other is missing.
			BEFinancialStatements yobihi = financialStatementsEnumerable.FirstOrDefault(target => IsYobihi(target.DisplayItemType, target.ItemCode, NpcProductType.Koeki20));
			if (yobihi != null)
			{
				yobihi.HasMoney2 = false;
			}
			BEFinancialStatements yobihiFurikae = financialStatementsEnumerable.FirstOrDefault(target => IsYobihiFurikae(target.DisplayItemType, target.ItemCode, NpcProductType.Koeki20));
			if (yobihiFurikae != null)
			{
				yobihiFurikae.HasMoney2 = false;
			}
			// Only when both rows exist: the transfer row hides Money3, and the reserve row's
			// Money3 shows the sum of both Money1 values. For example, 1000 and -400 give 600.
			if (yobihi != null && yobihiFurikae != null)
			{
				yobihiFurikae.HasMoney3 = false;
				yobihi.Money3 = yobihi.Money1 + yobihiFurikae.Money1;
			}
		}

		/// <summary>
		/// 金額移動を行います。（公益法人用）
		/// </summary>
		/// <param name="financialStatementsEnumerable">勘定科目の収支内訳書を取得するIEnumerableです。</param>
		/// <param name="kmkExpandCondition">勘定科目を補助科目に展開する条件です。</param>
		private static void MoveMoneyKoeki62(IEnumerable<BEFinancialStatements> financialStatementsEnumerable, KmkExpandCondition kmkExpandCondition)
		{
			// These hold the last reserve and reserve transfer rows met in the second pass. A
			// later match replaces an earlier one.
			BEFinancialStatements yobihi = null;
			BEFinancialStatements yobihiFurikae = null;
			// 科目行の金額の移動先（帳票区分と科目ＩＤをキーにした最後の補助科目線または明細科目線）
			Dictionary<PTuple<NpcPaperType, int>, BEFinancialStatements> kmkMoveTargetDictionary = new Dictionary<PTuple<NpcPaperType, int>, BEFinancialStatements>();
			// 補助科目線の金額の移動先（帳票区分と補助科目ＩＤをキーにした最後の明細科目線）
			Dictionary<PTuple<NpcPaperType, int>, BEFinancialStatements> cyuMoveTargetDictionary = new Dictionary<PTuple<NpcPaperType, int>, BEFinancialStatements>();

			// 正味財産増減計算書で補助科目に展開されている勘定科目
			HashSet<int> expandedKmkIdHashSetNVF = null;
			// The set stays null when no expand pattern is in use. That null changes how
			// KmkGroupLine rows are handled on the NVF paper further down.
			if (kmkExpandCondition != null && kmkExpandCondition.IsPattern && kmkExpandCondition.beKmkExpandPattern != null)
			{
				expandedKmkIdHashSetNVF = new HashSet<int>();
				kmkExpandCondition.beKmkExpandPattern.KmkExpandPatternEntryList.ForEach(entry =>
				{
					// Only account-level entries (CyuId of 0 with a non-zero KmkId) for the NVF
					// paper mark an account as expanded.
					if (entry.CyuId != 0 || entry.KmkId == 0 || entry.PaperType != NpcPaperType.NVF)
					{
						return;
					}
					expandedKmkIdHashSetNVF.Add(entry.KmkId);
				});
			}

			// The first pass only records targets for amounts to move to. Because each key is
			// removed and then added again, after the loop every key maps to the last matching row
			// in enumeration order.
			foreach (var m in financialStatementsEnumerable)
			{
				if (!IsKmkItem(m.DisplayItemType))
				{
					continue;
				}
				if (m.KmkDataType == DataType.CyuLine)
				{
					// A sub-account line is filed under its parent account (Hojo.KmkId). This lets
					// an account row's amount move down to it.
					PTuple<NpcPaperType, int> kmkKey = PTuple.Create<NpcPaperType, int>(m.PaperType, m.Hojo.KmkId);
					kmkMoveTargetDictionary.Remove(kmkKey);
					kmkMoveTargetDictionary.Add(kmkKey, m);
				}
				else if (m.KmkDataType == DataType.ShoLine)
				{
					PTuple<NpcPaperType, int> kmkKey = PTuple.Create<NpcPaperType, int>(m.PaperType, m.KmkId);
					kmkMoveTargetDictionary.Remove(kmkKey);
					kmkMoveTargetDictionary.Add(kmkKey, m);
					// A detail line is also filed under its sub-account, so a sub-account row's
					// amount can move onto the last detail beneath it.
					PTuple<NpcPaperType, int> cyuKey = PTuple.Create<NpcPaperType, int>(m.PaperType, m.Hojo.CyuId);
					cyuMoveTargetDictionary.Remove(cyuKey);
					cyuMoveTargetDictionary.Add(cyuKey, m);
				}
			}

			// The sequence is enumerated several times in this method, so it must yield the same
			// rows in the same order each time. ToLookup keeps source order within each paper
			// type, which the index ranges below depend on.
			ILookup<NpcPaperType, BEFinancialStatements> paperTypeLookup = financialStatementsEnumerable.ToLookup(target => target.PaperType);

			foreach (var m in financialStatementsEnumerable)
			{
				// Reserve rows skip the money move entirely, so their Money1 keeps its original
				// value for the total at the end.
				if (IsYobihi(m.DisplayItemType, m.ItemCode, NpcProductType.Koeki62))
				{
					yobihi = m;
					yobihi.HasMoney2 = false;
					continue;
				}
				if (IsYobihiFurikae(m.DisplayItemType, m.ItemCode, NpcProductType.Koeki62))
				{
					yobihiFurikae = m;
					yobihiFurikae.HasMoney2 = false;
					continue;
				}

				// On each paper, Money1 is cleared first. The amount then lands in exactly one
				// place: back in Money1, in Money2 or Money3, or on another row. Example: a BS
				// calculation of 5000 that has a Layer2 value but no Layer3 value ends with Money1
				// at 0, HasMoney1 false, and Money2 at 5000.
				decimal money;
				switch (m.PaperType)
				{
					case NpcPaperType.BS:
					case NpcPaperType.INV:
						// On BS and INV, only calculation rows are moved. Other rows keep their
						// Money1.
						if (!IsCalculationItem(m.DisplayItemType))
						{
							break;
						}
						money = m.Money1;
						m.Money1 = decimal.Zero;
						m.HasMoney1 = false;
						if (LayerTool.HasValue(LayerType.Layer3, m))
						{
							m.Money1 = money;
							m.HasMoney1 = true;
						}
						else if (LayerTool.HasValue(LayerType.Layer2, m))
						{
							m.Money2 = money;
							m.HasMoney2 = true;
						}
						else
						{
							m.Money3 = money;
							m.HasMoney3 = true;
						}
						break;
					case NpcPaperType.NVS:
						if (!IsCalculationItem(m.DisplayItemType))
						{
							break;
						}
						money = m.Money1;
						m.Money1 = decimal.Zero;
						m.HasMoney1 = false;
						// The current-period difference row keeps its amount in Money1. It is the
						// fallback target for Layer3 calculations.
						if (IsTokiShushiSagaku(m.DisplayItemType, m.ItemCode, NpcProductType.Koeki62))
						{
							m.Money1 = money;
							m.HasMoney1 = true;
						}
						else if (LayerTool.HasValue(LayerType.Layer3, m))
						{
							// 同じ階層の範囲内にある最後の科目、なければ当期収支差額へ金額を移動する
							List<BEFinancialStatements> paperTypeList = paperTypeLookup[m.PaperType].ToList();
							int startIndex;
							int endIndex;
							// GetRange gives the inclusive index span of this row's Layer3 group
							// within the same paper. A negative bound leaves the row with Money1
							// cleared and no column set.
							LayerTool.GetRange(LayerType.Layer3, m.Layer, paperTypeList, out startIndex, out endIndex);
							if (startIndex < 0 || endIndex < 0)
							{
								break;
							}
							// Starting at endIndex and searching backward over endIndex -
							// startIndex + 1 rows covers exactly the span. With start 4 and end 9,
							// the search checks indexes 9 down to 4 for the last account row.
							int targetIndex = paperTypeList.FindLastIndex(endIndex, endIndex - startIndex + 1, target => target.DisplayItemType == FsDisplayItemType.Kmk);
							if (targetIndex < 0)
							{
								// Without an account row in the span, the search runs forward over
								// the same rows for the first current-period difference row.
								targetIndex = paperTypeList.FindIndex(startIndex, endIndex - startIndex + 1, target => IsTokiShushiSagaku(target.DisplayItemType, target.ItemCode, NpcProductType.Koeki62));
							}
							if (targetIndex < 0)
							{
								break;
							}
							// The amount goes into the target's Money2, not into this calculation
							// row. If the target already had a Money2 from another calculation,
							// that value is overwritten.
							BEFinancialStatements moveTarget = paperTypeList[targetIndex];
							moveTarget.Money2 = money;
							moveTarget.HasMoney2 = true;
						}
						else
						{
							m.Money3 = money;
							m.HasMoney3 = true;
						}
						break;
					case NpcPaperType.NVF:
						// On NVF, every row other than the reserve rows has Money1 cleared,
						// including rows that are neither calculations nor accounts. Those rows
						// end up with no amount column set.
						money = m.Money1;
						m.Money1 = decimal.Zero;
						m.HasMoney1 = false;
						if (IsCalculationItem(m.DisplayItemType))
						{
							m.Money3 = money;
							m.HasMoney3 = true;
						}
						else if (IsKmkItem(m.DisplayItemType))
						{
							BEFinancialStatements moveTarget;
							switch (m.KmkDataType)
							{
								case DataType.KmkGroupLine:
									// A group row's amount reaches Money3 only when a pattern set
									// exists and its account is not expanded. Otherwise it is left
									// cleared.
									if (expandedKmkIdHashSetNVF != null && !expandedKmkIdHashSetNVF.Contains(m.KmkId))
									{
										m.Money3 = money;
										m.HasMoney3 = true;
									}
									break;
								case DataType.KmkLine:
									// An account line's amount moves to the Money3 of the last
									// sub-account or detail line recorded for it. If there is
									// none, it stays on the account line in Money3.
									if (kmkMoveTargetDictionary.TryGetValue(PTuple.Create<NpcPaperType, int>(m.PaperType, m.KmkId), out moveTarget))
									{
										moveTarget.Money3 = money;
										moveTarget.HasMoney3 = true;
									}
									else
									{
										m.Money3 = money;
										m.HasMoney3 = true;
									}
									break;
								case DataType.CyuLine:
									// A sub-account line's amount moves to the Money2 of the last
									// detail line filed under its HojoId, or stays on the line in
									// Money2.
									if (cyuMoveTargetDictionary.TryGetValue(PTuple.Create<NpcPaperType, int>(m.PaperType, m.HojoId), out moveTarget))
									{
										moveTarget.Money2 = money;
										moveTarget.HasMoney2 = true;
									}
									else
									{
										m.Money2 = money;
										m.HasMoney2 = true;
									}
									break;
								default:
									// Other data types get their amount back in Money1 unchanged.
									m.Money1 = money;
									m.HasMoney1 = true;
									break;
							}
						}
						break;
				}
			}

			// Reserve rows never enter the switch, so both Money1 values here are the originals.
			// Money1 values of 800 and 200 put 1000 in the transfer row's Money3.
			if (yobihi != null && yobihiFurikae != null)
			{
				// 予備費、予備費振替が存在するならば、予備費振替の合計に予備費との合算額を入れる。
				yobihi.HasMoney3 = false;
				yobihiFurikae.Money3 = yobihi.Money1 + yobihiFurikae.Money1;
			}
		}

		/// <summary>
		/// 金額移動を行います。（社会福祉法人用）
		/// </summary>
		/// <param name="financialStatementsEnumerable">勘定科目の収支内訳書を取得するIEnumerableです。</param>
		private static void MoveMoneySyafuku(IEnumerable<BEFinancialStatements> financialStatementsEnumerable)
		{
			// Unlike Koeki62, the first reserve and reserve transfer rows are used. The loop stops
			// as soon as both have been seen.
			BEFinancialStatements reserveReversal = null;
			BEFinancialStatements reserveExpense = null;
			foreach (var m in financialStatementsEnumerable)
			{
				// 表示項目種別によっては金額を移動させない
				if (IsYobihi(m.DisplayItemType, m.ItemCode, NpcProductType.Syafuku23))
				{
					reserveExpense = m;
					reserveExpense.HasMoney2 = false;
					if (reserveReversal != null)
					{
						// Breaking here is safe because nothing else in this loop needs to run
						// once both rows are known.
						break;
					}
					continue;
				}
				if (IsYobihiFurikae(m.DisplayItemType, m.ItemCode, NpcProductType.Syafuku23))
				{
					reserveReversal = m;
					reserveReversal.HasMoney2 = false;
					if (reserveExpense != null)
					{
						break;
					}
				}
			}
			if (reserveExpense != null && reserveReversal != null)
			{
				// 予備費、予備費振替が存在するならば、表示金額を予備費は予備費に、予備費振替は合計に入れて、行単位で制御させる。
				reserveExpense.HasMoney3 = false;
				// Example: reserve Money1 300 and transfer Money1 -300 give a transfer Money3 of
				// 0.
				reserveReversal.Money3 = reserveExpense.Money1 + reserveReversal.Money1;
			}
		}

		/// <summary>
		/// 行を分割するかしないか設定を行います。
		/// </summary>
		/// <param name="financialStatementsList">収支内訳書及び貸借対照表等の項目を保持したリストです。</param>
		/// <param name="productType">製品種別です。</param>
		public static void SetLineFlags(List<BEFinancialStatements> financialStatementsList, NpcProductType productType)
		{
			switch (productType)
			{
				case NpcProductType.Koeki20:
					// Line items on every paper except INV split across all three money columns
					// and the remark. INV line items do not split.
					foreach (var m in financialStatementsList)
					{
						if (!IsLineItem(m.DisplayItemType))
						{
							continue;
						}
						if (m.PaperType != NpcPaperType.INV)
						{
							m.LineFlags = FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2 | FinancialStatementsLineFlags.Money3 | FinancialStatementsLineFlags.Remark;
						}
						else
						{
							m.LineFlags = FinancialStatementsLineFlags.None;
						}
					}
					break;
				case NpcProductType.Koeki62:
					// The loop starts at index 1 because the BS and INV case reads the previous
					// row. The row at index 0 never has its flags set in this branch or in the
					// Syafuku23 branch.
					for (int i = 1; i < financialStatementsList.Count; i++)
					{
						BEFinancialStatements m;
						if (!IsLineItem((m = financialStatementsList[i]).DisplayItemType))
						{
							continue;
						}
						// 移動金額ではない場合
						if (GetMoneyColumnType(m.PaperType, productType, false) != FinancialStatementsMoneyColumnType.MoveMoney)
						{
							m.LineFlags = FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2 | FinancialStatementsLineFlags.Money3 | FinancialStatementsLineFlags.Remark;
						}
						else
						{
							switch (m.PaperType)
							{
								case NpcPaperType.BS:
								case NpcPaperType.INV:
									BEFinancialStatements previousFinancialStatements = financialStatementsList[i - 1];
									// The separator follows the column where MoveMoneyKoeki62
									// placed the previous row's amount, checking Money3, then
									// Money2, then Money1. So MoveMoney must run before this.
									if (previousFinancialStatements.HasMoney3)
									{
										m.LineFlags = FinancialStatementsLineFlags.Money3;
									}
									else if (previousFinancialStatements.HasMoney2)
									{
										m.LineFlags = FinancialStatementsLineFlags.Money2;
									}
									else if (previousFinancialStatements.HasMoney1)
									{
										m.LineFlags = FinancialStatementsLineFlags.Money1;
									}
									else
									{
										m.LineFlags = FinancialStatementsLineFlags.None;
									}
									break;
								case NpcPaperType.NVS:
									// This mirrors the layer test used when moving money on the
									// NVS paper: Layer3 maps to Money1, Layer2 to Money2, and
									// anything else to Money3.
									if (LayerTool.HasValue(LayerType.Layer3, m))
									{
										m.LineFlags = FinancialStatementsLineFlags.Money1;
									}
									else if (LayerTool.HasValue(LayerType.Layer2, m))
									{
										m.LineFlags = FinancialStatementsLineFlags.Money2;
									}
									else
									{
										m.LineFlags = FinancialStatementsLineFlags.Money3;
									}
									break;
								case NpcPaperType.NVF:
									m.LineFlags = FinancialStatementsLineFlags.Money3;
									break;
								default:
									// Only BS, INV, NVS and NVF are expected for Koeki62
									// moved-money rows.
									throw new TORMETO.BaseFramework.TormetoException("決算書に想定しない帳票区分が設定されています。");
							}
						}
					}
					break;
				case NpcProductType.Syafuku23:
					for (int i = 1; i < financialStatementsList.Count; i++)
					{
						BEFinancialStatements m;
						if (!IsLineItem((m = financialStatementsList[i]).DisplayItemType))
						{
							continue;
						}
						if (m.PaperType != NpcPaperType.INV)
						{
							m.LineFlags = FinancialStatementsLineFlags.All;
						}
						else
						{
							m.LineFlags = FinancialStatementsLineFlags.None;
						}
					}
					break;

				default:
					throw new TormetoException("想定していない製品種別が設定されています。");

			}
		}

		/// <summary>
		/// 分析シートリストの行を分割するかしないか設定を行います。
		/// </summary>
		/// <param name="analysisSheetList">振替対象リストです。</param>
		/// <param name="productType">製品種別です。</param>
		public static void SetLineFlags(List<BEAnalysisSheet> analysisSheetList, NpcProductType productType)
		{
			switch (productType)
			{
				case NpcProductType.Koeki20:
					foreach (BEAnalysisSheet m in analysisSheetList)
					{
						if (!IsLineItem(m.DisplayItemType))
						{
							continue;
						}
						m.LineFlags = FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2 | FinancialStatementsLineFlags.Money3 | FinancialStatementsLineFlags.Remark;
					}
					break;
				case NpcProductType.Syafuku23:
					foreach (var m in analysisSheetList)
					{
						if (!IsLineItem(m.DisplayItemType))
						{
							continue;
						}
						m.LineFlags = FinancialStatementsLineFlags.All;
					}
					break;
				default:
					// 金額移動を行う
					List<BEFinancialStatements> financialStatementsList = analysisSheetList.FindAll(analysisSheet => analysisSheet.PaperType == 0 || analysisSheet.PaperType == NpcPaperType.NVS)
						.ConvertAll(analysisSheet => new BEFinancialStatements
						{
							LayoutId = analysisSheet.LayoutId,
							DisplayItemType = analysisSheet.DisplayItemType,
							Layer = analysisSheet.Layer,
							ItemCode = analysisSheet.ItemCode,
							PaperType = analysisSheet.PaperType,
							KmkId = analysisSheet.KmkId,
							HojoId = analysisSheet.HojoId
						});
					// A null condition leaves the NVF expand set null. That does not matter here
					// because no NVF rows are copied.
					MoveMoneyKoeki62(financialStatementsList, null);
					// 行を分割するかのフラグの設定を行う
					SetLineFlags(financialStatementsList, productType);
					// 帳票区分が０又はＮＶＳの場合は財務諸表で設定された行を分割するかのフラグを設定する
					Dictionary<int, FinancialStatementsLineFlags> layoutDictionary = new Dictionary<int, FinancialStatementsLineFlags>();
					foreach (var m in financialStatementsList)
					{
						if (!IsLineItem(m.DisplayItemType) || m.LayoutId == 0)
						{
							continue;
						}
						// Add throws if two line items share a LayoutId, so each layout must have
						// at most one line item among the copied rows.
						layoutDictionary.Add(m.LayoutId, m.LineFlags);
					}

					for (int i = 0; i < analysisSheetList.Count; i++)
					{
						BEAnalysisSheet m;
						if (!IsLineItem((m = analysisSheetList[i]).DisplayItemType))
						{
							continue;
						}
						// Rows outside paper type 0 and NVS were never copied, so they split
						// across all columns.
						if (m.PaperType != 0 && m.PaperType != NpcPaperType.NVS)
						{
							m.LineFlags = FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2 | FinancialStatementsLineFlags.Money3 | FinancialStatementsLineFlags.Remark;
							continue;
						}
						// レイアウトｉｄがなければ、分割を行う
						if (m.LayoutId == 0)
						{
							m.LineFlags = FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2 | FinancialStatementsLineFlags.Money3 | FinancialStatementsLineFlags.Remark;
							continue;
						}

						FinancialStatementsLineFlags lf;
						// A row with a LayoutId that has no matching line item among the copies
						// does not split.
						if (!layoutDictionary.TryGetValue(m.LayoutId, out lf))
						{
							// 帳票区分で絞っているので、ここに来ることは、０又はＮＶＳでレイアウトｉｄがあっても、資金、振替区分増減額合計行がある項目
							m.LineFlags = FinancialStatementsLineFlags.None;
							continue;
						}
						// 勘定科目が設定されていて(複数行設定されていないと New FinancialStatementsLineFlags.None になる)
						// 前年度決算額、予算額が設定されていれば、すべてのフラグを設定する
						if (lf.HasFlag(FinancialStatementsLineFlags.Money2) || lf.HasFlag(FinancialStatementsLineFlags.Money3))
						{
							m.LineFlags = FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2 | FinancialStatementsLineFlags.Money3 | FinancialStatementsLineFlags.Remark;
							continue;
						}
						// 設定がなければ、分割を行わない
						m.LineFlags = FinancialStatementsLineFlags.None;
					}
					break;
			}
		}

		/// <summary>
		/// 区分線を追加します。
		/// </summary>
		/// <param name="financialStatementsEnumerable">収支内訳書及び貸借対照表などの項目を取得するIEnumerableです。</param>
		/// <param name="productType">製品種別です。</param>
		/// <returns>収支内訳書及び貸借対照表などの項目を格納したList</returns>
		public static List<BEFinancialStatements> InsertLine(IEnumerable<BEFinancialStatements> financialStatementsEnumerable, NpcProductType productType)
		{
			// Separators are only added for Koeki62. Other product types get a plain copy.
			if (productType != NpcProductType.Koeki62)
			{
				return new List<BEFinancialStatements>(financialStatementsEnumerable);
			}
			List<BEFinancialStatements> financialStatementsList = new List<BEFinancialStatements>();
			BEFinancialStatements previousFinancialStatements = null;
			foreach (var m in financialStatementsEnumerable)
			{
				// Rows outside NVF are copied as they are. The previous row is reset, so a
				// separator can only appear between two consecutive NVF rows.
				if (m.PaperType != NpcPaperType.NVF)
				{
					financialStatementsList.Add(m);
					previousFinancialStatements = null;
					continue;
				}

				// 区分線以外の前の行から区分線の次の行が決算額の場合
				if (previousFinancialStatements != null && previousFinancialStatements.DisplayItemType == 0)
				{
					switch (previousFinancialStatements.KmkDataType)
					{
						case DataType.CyuLine:
							// 行属性が科目線の場合
							switch (m.DisplayItemType)
							{
								case 0:
									// 科目明細、補助科目明細の場合
									if (m.KmkDataType == DataType.CyuLine || m.KmkDataType == DataType.ShoLine)
									{
										break;
									}
									else
									{
										financialStatementsList.Add(CreateSingleLine(FinancialStatementsLineFlags.Money2, m.PaperType, productType));
									}
									break;
								default:
									// 科目明細、補助科目明細以外の場合（科目、補助科目行）
									financialStatementsList.Add(CreateSingleLine(FinancialStatementsLineFlags.Money2, m.PaperType, productType));
									break;
							}
							break;
						case DataType.ShoLine:
							switch (m.DisplayItemType)
							{
								case 0:
									switch (m.KmkDataType)
									{
										case DataType.ShoLine:
											// 区分線を追加しない
											break;
										// After a detail line, a following sub-account line gets a
										// separator on Money1 only. Any other non-detail row gets
										// one on both Money1 and Money2.
										case DataType.CyuLine:
											financialStatementsList.Add(CreateSingleLine(FinancialStatementsLineFlags.Money1, m.PaperType, productType));
											break;
										default:
											financialStatementsList.Add(CreateSingleLine(FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2, m.PaperType, productType));
											break;
									}
									break;
								default:
									financialStatementsList.Add(CreateSingleLine(FinancialStatementsLineFlags.Money1 | FinancialStatementsLineFlags.Money2, m.PaperType, productType));
									break;
							}
							break;
					}
				}
				financialStatementsList.Add(m);	// ここで、ＨＰ公表が独自様式する場合に、行属性が科目線と補助科目線と明細になる。どれも科目コードがあるため振替対象にできないため、区分線を入れる対象とする。
				previousFinancialStatements = m;
			}
			return financialStatementsList;
		}

		/// <summary>
		/// 区分線を作成します。
		/// </summary>
		/// <param name="lineFlag">勘定科目の金額項目順を取得します。</param>
		/// <param name="paperType">帳票区分です。</param>
		/// <param name="productType">製品種別です。</param>
		/// <returns>区分線のBEFinancialStatementsです。</returns>
		private static BEFinancialStatements CreateSingleLine(FinancialStatementsLineFlags lineFlag, NpcPaperType paperType, NpcProductType productType)
		{
			// The separator has no money, layout or codes. Its only content is the dashed name,
			// stored under the item name type that GetItemNameType gives a single line on this
			// paper.
			FinancialStatementsItemNameType itemNameType = GetItemNameType(FsDisplayItemType.SingleLine, DataType.Normal, paperType, productType);
			BEFinancialStatements lineBe = new BEFinancialStatements();
			lineBe.ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>();
			lineBe.DisplayItemType = FsDisplayItemType.SingleLine;
			lineBe.LineFlags = lineFlag;
			lineBe.PaperType = paperType;
			lineBe.ItemNameDictionary.Add(itemNameType, "------------------------");
			return lineBe;
		}


		#endregion // 内部メソッド

		/// <summary>
		/// 親子関係にある計算に対して、計算内訳を管理します。
		/// </summary>
		/// <typeparam name="T">財務諸表の基底クラスです。</typeparam>
		private partial class ParentCalculationManagerFinancialStatements<T> where T : BEFinancialStatementsBase
		{
			#region フィールド

			/// <summary>
			/// ゼロ仕訳を含んだ計算内訳表示を行うかのフラグです。
			/// </summary>
			private readonly bool m_Is0Yen;

			/// <summary>
			/// レイアウトＩＤをキーに計算内訳設定を格納したDictionaryです。
			/// </summary>
			private readonly Dictionary<int, BEFinancialStatementsAxis> m_CalculationAxisDictionary;

			/// <summary>
			/// 計算金額を決定する計算タブの一覧です。
			/// </summary>
			private readonly List<TreeItem> m_TreeItemList = new List<TreeItem>();

			#endregion // フィールド

			#region コンストラクタ

			/// <summary>
			/// 親子関係にある計算の内訳を管理するインスタンスを初期化します。
			/// </summary>
			/// <param name="calculationAxisDictionary">レイアウトＩＤをキーに計算内訳設定を格納したDictionaryです。</param>
			/// <param name="is0Yen">ゼロ仕訳を含んだ計算の場合であれば、ゼロ仕訳を含んだ計算内訳表示を行うフラグです。</param>
			public ParentCalculationManagerFinancialStatements(Dictionary<int, BEFinancialStatementsAxis> calculationAxisDictionary, bool is0Yen)
			{
				// The dictionary is stored by reference, and IsRemoveCalculation looks up output
				// settings in it.
				this.m_Is0Yen = is0Yen;
				this.m_CalculationAxisDictionary = calculationAxisDictionary;
			}

			#endregion // コンストラクタ

			#region 公開メソッド

			/// <summary>
			/// 計算がもつ子要素のうち最も近いインデントを取得します。
			/// </summary>
			/// <param name="financialStatementsEnumerable">財務諸表を取得するIEnumerableです。</param>
			public void InitializeCalculationItemList(IEnumerable<T> financialStatementsEnumerable)
			{
				// Clearing first means a repeated call rebuilds the tree list instead of adding to
				// it.
				m_TreeItemList.Clear();

				List<T> financialStatementsAxisList = new List<T>(financialStatementsEnumerable);
				// The last row is skipped as a top calculation because nothing can follow it to be
				// its child.
				for (int i = 0; i < financialStatementsAxisList.Count - 1; i++)
				{
					T financialStatementsAxis = financialStatementsAxisList[i];
					if (financialStatementsAxis.DisplayItemType != FsDisplayItemType.Calculation)
					{
						continue;
					}
					if (!TopCalculationItemCode.Contains(financialStatementsAxis.ItemCode))
					{
						continue;
					}
					// j starts at i, so the top calculation itself becomes the first tree item.
					// Every row in its indented block follows it.
					for (int j = i; j < financialStatementsAxisList.Count; j++)
					{
						T c = financialStatementsAxisList[j];
						// The block ends at the first later row that is not deeper than the top
						// calculation. Here "deeper" means IndentTool.Compare is positive.
						if (i != j && IndentTool.Compare(c.Indent, financialStatementsAxis.Indent) <= 0)
						{
							break;
						}
						var treeItem = new TreeItem(c);
						m_TreeItemList.Add(treeItem);
						// Each block row collects every deeper row after it as a child, until
						// indentation returns to its own level. A deep row therefore appears as a
						// child of each ancestor. For example, with top(0), A(1), B(1), C(2), the
						// top gets A, B and C, B gets C, and A gets nothing.
						for (int k = j + 1; k < financialStatementsAxisList.Count; k++)
						{
							T target = financialStatementsAxisList[k];
							if (IndentTool.Compare(target.Indent, c.Indent) <= 0)
							{
								break;
							}
							if (!IsCalculationItem(target.DisplayItemType) && !IsKmkItem(target.DisplayItemType))
							{
								continue;
							}

							// Calculations with codes in NotChildCalculationItemCode are never
							// counted as children. Under an F0802 calculation they are kept
							// separately for the zero-yen check.
							if (target.DisplayItemType == FsDisplayItemType.Calculation
								&& NotChildCalculationItemCode.Contains(target.ItemCode))
							{
								if (c.DisplayItemType == FsDisplayItemType.Calculation
									&& c.ItemCode == "F0802")
								{
									// ゼロ仕訳をもつ算入計算ならば
									treeItem.Is0YenCalculationList.Add(target);
								}
								continue;
							}
							// 計算内訳に含める
							treeItem.ChildFinancialStatementsList.Add(target);
						}
					}
				}
			}

			/// <summary>
			/// 金額を決定する親項目の計算リストを作成します。
			/// </summary>
			/// <returns>計算金額を決定する親の計算一覧です。</returns>
			public List<T> GetParentCalculationList()
			{
				List<T> parentCalculationList = new List<T>();
				// A calculation becomes a parent when it has children and at least one of them
				// still shows, meaning it is not a calculation that IsRemoveCalculation hides.
				m_TreeItemList.ForEach((treeItem) =>
				{
					if (treeItem.FinancialStatements.DisplayItemType != FsDisplayItemType.Calculation)
					{
						return;
					}
					if (treeItem.ChildFinancialStatementsList.Count == 0)
					{
						return;
					}
					if (!treeItem.ChildFinancialStatementsList.Any(child => (child.DisplayItemType != FsDisplayItemType.Calculation || !IsRemoveCalculation(child))))
					{
						// 子項目の計算は表示対象でない計算は除外する
						return;
					}
					parentCalculationList.Add(treeItem.FinancialStatements);
				});
				return parentCalculationList;
			}

			/// <summary>
			/// 金額を決定する親項目の計算に対して、設けるゼロ仕訳のリストを作成します。
			/// </summary>
			/// <param name="parentCalculationHashSet">親計算として取得された要素のHashSetです。</param>
			/// <returns>子項目のゼロ仕訳計算によって金額を決める親項目のゼロ仕訳計算のリストです。</returns>
			public List<T> GetRemoveCalculationList(HashSet<T> parentCalculationHashSet)
			{
				if (m_Is0Yen)
				{
					// ゼロ仕訳を含んだ計算が有効である場合は、計算がもつゼロ仕訳を含んだ計算の表示制御を行わない
					return new List<T>();
				}

				// Only the first F0802 calculation in the tree list is examined.
				var treeItem = m_TreeItemList.Find(target => target.FinancialStatements.DisplayItemType == FsDisplayItemType.Calculation && target.FinancialStatements.ItemCode == "F0802");
				if (treeItem == null)
				{
					// ゼロ仕訳をもつ算入計算がなければそのまま
					return new List<T>();
				}
				// ゼロ仕訳をもつ算入計算が親の計算ならば、非表示設定を行わない
				if (parentCalculationHashSet.Contains(treeItem.FinancialStatements))
				{
					return new List<T>();
				}
				// 計算内訳に0金額でない科目が存在した場合は、非表示設定を行わない
				if (treeItem.Is0YenCalculationList.Any(target => !target.Is0Yen))
				{
					return new List<T>();
				}

				// The F0802 calculation is returned together with every calculation collected for
				// the zero-yen check, and all of them are treated as zero.
				List<T> removeCalculationList = new List<T>() { treeItem.FinancialStatements };
				removeCalculationList.AddRange(treeItem.Is0YenCalculationList);
				return removeCalculationList;
			}

			#endregion // 公開メソッド

			#region 非公開メソッド

			/// <summary>
			/// 計算の金額を決める親項目であるか判定を取得します。
			/// </summary>
			/// <param name="trialBalance">計算の金額を決める親項目であるか判定する科目です。</param>
			/// <returns>true：計算の金額を決める親項目である場合、false：計算の金額を決める親項目でない場合</returns>
			private bool IsRemoveCalculation(T trialBalance)
			{
				// A true result means the calculation's output setting hides it.
				// GetParentCalculationList uses this to decide whether a child still counts as
				// shown.
				if (trialBalance.DisplayItemType != FsDisplayItemType.Calculation)
				{
					return false;
				}
				BEFinancialStatementsAxis financialStatementsAxis;
				// Calculations whose layout has no entry in the dictionary are never hidden by
				// this check.
				if (!m_CalculationAxisDictionary.TryGetValue(trialBalance.LayoutId, out financialStatementsAxis))
				{
					// ビューの計算は下記の条件を満たさない
					return false;
				}
				switch (financialStatementsAxis.CalculationOutputType)
				{
					case CalculationOutputType.Plus:
						// 正数以外は、出力しない
						return !trialBalance.IsPlusCalculation;
					case CalculationOutputType.Minus:
						// 正数である場合は、出力しない
						return trialBalance.IsPlusCalculation;
					case CalculationOutputType.None:
						// ゼロ円である場合は、出力しない
						return !m_Is0Yen && trialBalance.Is0Yen;
					default:
						return false;
				}
			}

			#endregion // 非公開メソッド


			#region メンバクラス

			/// <summary>
			/// 計算に使用される明細だけを残して、頂点の計算から明細までの列挙のノードだけを対象にした木構造になります。
			/// </summary>
			private partial class TreeItem
			{
				/// <summary>
				/// ツリーの各頂点で持つ財務諸表です。
				/// </summary>
				private readonly T m_FinancialStatements;

				/// <summary>
				/// ツリーの各頂点で持つ財務諸表を取得します。
				/// </summary>
				public T FinancialStatements
				{
					// The field is readonly, so the row a tree item holds is fixed once it is
					// constructed.
					get { return this.m_FinancialStatements; }
				}
			}

			#endregion // メンバクラス
		}
	}
}
