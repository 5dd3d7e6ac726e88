/*
 * Turns a BEInputRequest (a header plus a list of rows) into slip data objects and derives
 * budget-check candidate accounts from the same rows. CreateSlipDataList copies each row's debit
 * and credit fields and joins selected header fields onto the summary as BEUkagaiSetting directs.
 * It then trims the summary with BEJournalTool.AdjustRemTextLength and lets a caller hook adjust
 * each slip. GetBudgetCandidateKmkList walks the rows in balanced groups, collecting NV candidates
 * from budget-enabled accounts and IE candidates from related Shikin accounts. It returns them
 * with NV first, duplicates removed through the nested comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 雑書仕訳入力機能で使用する BusinessEntity クラスのヘルパー メソッドを提供します。
	/// </summary>
	public static class BEUkagaiTool
	{
		/// <summary>
		/// 雑書データを伝票データに落とし込む
		/// </summary>
		/// <param name="beInputRequest">雑書伝票情報</param>
		/// <param name="beUkagaiSetting">雑書設定情報</param>
		/// <returns>仕訳票情報</returns>
		public static List<T> CreateSlipDataList<T>(BEInputRequest beInputRequest, BEUkagaiSetting beUkagaiSetting) where T : IInputSlipData, new()
		{
			return CreateSlipDataList<T>(beInputRequest, beUkagaiSetting, (t, beInputRequestData) => { });
		}

		/// <summary>
		/// 雑書データを伝票データに落とし込む
		/// </summary>
		/// <param name="beInputRequest">雑書伝票情報</param>
		/// <param name="beUkagaiSetting">雑書設定情報</param>
		/// <param name="adjustAction">伝票情報の追加処理</param>
		/// <returns>仕訳票情報</returns>
		public static List<T> CreateSlipDataList<T>(BEInputRequest beInputRequest, BEUkagaiSetting beUkagaiSetting, Action<T, BEInputRequestData> adjustAction)
			where T : IInputSlipData, new()
		{
			List<T> slipDataList = new List<T>();
			int index = 0;
			string addSummaryText = string.Empty;
			if (beUkagaiSetting.TransHead != UkagaisyoTransHedderMode.None)
			{
				// The suffix is built only when TransHead is not None. Each enabled, non-empty
				// header field is appended in a fixed order (UkagaiNumber, RemString,
				// MatchString1, MatchString2), with single spaces between them.
				StringBuilder builder = new StringBuilder();
				if (beUkagaiSetting.TransUkNumber)
				{
					if (builder.Length != 0 && beInputRequest.Header.UkagaiNumber.Length != 0)
					{
						builder.Append(" ");
					}
					builder.Append(beInputRequest.Header.UkagaiNumber); ;
				}
				if (beUkagaiSetting.TransRemString && beInputRequest.Header.RemString.Length != 0)
				{
					if (builder.Length != 0)
					{
						builder.Append(" ");
					}
					builder.Append(beInputRequest.Header.RemString);
				}
				if (beUkagaiSetting.TransMatchString1 && beInputRequest.Header.MatchString1.Length != 0)
				{
					if (builder.Length != 0)
					{
						builder.Append(" ");
					}
					builder.Append(beInputRequest.Header.MatchString1);
				}
				if (beUkagaiSetting.TransMatchString2 && beInputRequest.Header.MatchString2.Length != 0)
				{
					if (builder.Length != 0)
					{
						builder.Append(" ");
					}
					builder.Append(beInputRequest.Header.MatchString2);
				}
				addSummaryText = builder.ToString();
			}

			beInputRequest.DataList.ForEach(requestData =>
			{
				// 伝票情報更新
				T slipData = InstanceFactory<T>.Create();
				slipData.DrTaxCalcMode = requestData.DrTaxCalcMode;
				// The department Id is kept only when an account is set: debit account 0 gives
				// debit department 0. The credit side below follows the same rule.
				slipData.DrBuId = requestData.DrKmkId == 0 ? 0 : requestData.DrBuId;
				slipData.DrKmkId = requestData.DrKmkId;
				slipData.DrHojoId = requestData.DrHojoId;
				slipData.DrShoId = requestData.DrShoId;
				slipData.DrTaxClassId = requestData.DrTaxClassId;
				slipData.DrMoney = requestData.DrMoney;
				slipData.CrTaxCalcMode = requestData.CrTaxCalcMode;
				slipData.CrBuId = requestData.CrKmkId == 0 ? 0 : requestData.CrBuId;
				slipData.CrKmkId = requestData.CrKmkId;
				slipData.CrHojoId = requestData.CrHojoId;
				slipData.CrShoId = requestData.CrShoId;
				slipData.CrTaxClassId = requestData.CrTaxClassId;
				slipData.CrMoney = requestData.CrMoney;
				slipData.Number1 = requestData.Number1;
				slipData.Number2 = requestData.Number2;
				slipData.LabelId = requestData.LabelId;
				slipData.LabelString = requestData.LabelString;
				// The suffix goes on every row when TransHead is All, and only on the row at index
				// 0 when it is First. Example: First with three rows puts the suffix on the first
				// row only. An empty suffix leaves every summary unchanged.
				if (addSummaryText.Length != 0 && (beUkagaiSetting.TransHead == UkagaisyoTransHedderMode.All || (beUkagaiSetting.TransHead == UkagaisyoTransHedderMode.First && index == 0)))
				{
					if (requestData.Summary.Length != 0)
					{
						// The row's own summary stays in front, then one space, then the suffix.
						// An empty row summary takes the suffix alone, with no leading space.
						slipData.Summary = requestData.Summary + " " + addSummaryText;
					}
					else
					{
						slipData.Summary = addSummaryText;
					}
				}
				else
				{
					slipData.Summary = requestData.Summary;
				}
				// Trimming runs after the suffix is joined, so the combined text is held to the
				// default limit.
				slipData.Summary = BEJournalTool.AdjustRemTextLength(slipData.Summary);
				// The hook runs last, after trimming, so it sees every copied field and may
				// override any of them. Whatever it writes to Summary is not trimmed again.
				adjustAction(slipData, requestData);
				slipDataList.Add(slipData);
				index++;
			});

			return slipDataList;
		}

		/// <summary>
		/// 雑書情報から予算チェック候補科目情報をリストを作成する
		/// </summary>
		/// <param name="beInputRequest">雑書データ</param>
		/// <param name="beKmkList">科目リスト</param>
		/// <param name="beHojoList">補助リスト</param>
		/// <returns>予算チェック候補科目情報リスト</returns>
		/// <remarks>必要な情報…借方合計、貸方合計</remarks>
		public static List<BEBudgetCandidateKmk> GetBudgetCandidateKmkList(BEInputRequest beInputRequest, List<BEKmk> beKmkList, List<BEHojo> beHojoList)
		{
			// ToDictionary throws when two entries share an Id, so both lists must hold unique
			// Ids.
			var kmkDict = beKmkList.ToDictionary(beKmk => beKmk.Id);
			var hojoDict = beHojoList.ToDictionary(beHojo => beHojo.Id);

			decimal drMoney = default(decimal);
			decimal crMoney = default(decimal);

			bool isShikinFund = false; // 資金残高科目が存在しているか。

			bool isShikinReplace = false; // 資金残高科目の振替が発生しているか

			var nvKmkList = new List<BEBudgetCandidateKmk>();
			var ieKmkList = new List<BEBudgetCandidateKmk>();
			var tempIeList = new List<BEBudgetCandidateKmk>();

			beInputRequest.DataList.ForEach(data =>
			{
				// Totals cover only the current group of rows. With TaxFromTax the side's tax is
				// added as well, so a row of 1000 with tax 100 counts as 1100.
				drMoney += data.DrMoney;
				if (data.DrTaxCalcMode == TaxCalcMode.TaxFromTax) { drMoney += data.DrTaxMoney; }

				crMoney += data.CrMoney;
				if (data.CrTaxCalcMode == TaxCalcMode.TaxFromTax) { crMoney += data.CrTaxMoney; }

				BEKmk drKmk, crKmk;
				// An account missing from the list adds no candidates, though its money still
				// counts toward the totals.
				if (kmkDict.TryGetValue(data.DrKmkId, out drKmk))
				{
					if (!drKmk.ShikinFundMode)
					{
						// 借方の科目から予算確保可能なIE科目を取得し候補に表示するリストに追加
						IRelationalKmkId drCandidateKmk = GetRelationalKmkId(data.DrKmkId, data.DrHojoId, data.DrShoId, kmkDict, hojoDict);
						// The related record (sho, then hojo, then account) supplies a DrShikin
						// account. A non-zero one becomes a pending IE candidate, held in
						// tempIeList until the group balances.
						if (drCandidateKmk.DrShikinKmkId != 0)
						{
							tempIeList.Add(new BEBudgetCandidateKmk
							{
								PriorityBudgetType = PriorityBudget.IE,
								KmkId = drCandidateKmk.DrShikinKmkId,
								HojoId = drCandidateKmk.DrShikinCyuId,
								ShoId = drCandidateKmk.DrShikinShoId,
								BuId = data.DrBuId,
								MgrId = beInputRequest.Header.MgrId,
							});
							// 振替フラグが立っていない場合フラグを立てる
							if (!isShikinReplace) { isShikinReplace = true; }
						}

						// 借方の科目が予算設定が可能であれば、予算チェックを行う候補の科目リストに追加
						if (drKmk.IsExpansionType(KmkExpansionFlags.当初予算使用可) || drKmk.IsExpansionType(KmkExpansionFlags.補正予算使用可))
						{
							nvKmkList.Add(new BEBudgetCandidateKmk
							{
								PriorityBudgetType = PriorityBudget.NV,
								KmkId = data.DrKmkId,
								HojoId = data.DrHojoId,
								ShoId = data.DrShoId,
								BuId = data.DrBuId,
								MgrId = beInputRequest.Header.MgrId,
							});
						}
					}
					else
					{
						// 資金残高科目存在フラグに TRUE を設定
						if (!isShikinFund) { isShikinFund = true; }
					}
				}

				if (kmkDict.TryGetValue(data.CrKmkId, out crKmk))
				{
					if (!crKmk.ShikinFundMode)
					{
						// 貸方の科目から予算確保可能なIE科目を取得し候補に表示するリストに追加
						IRelationalKmkId crCandidateKmk = GetRelationalKmkId(data.CrKmkId, data.CrHojoId, data.CrShoId, kmkDict, hojoDict);
						if (crCandidateKmk.CrShikinKmkId != 0)
						{
							tempIeList.Add(new BEBudgetCandidateKmk
							{
								PriorityBudgetType = PriorityBudget.IE,
								KmkId = crCandidateKmk.CrShikinKmkId,
								HojoId = crCandidateKmk.CrShikinCyuId,
								ShoId = crCandidateKmk.CrShikinShoId,
								BuId = data.CrBuId,
								MgrId = beInputRequest.Header.MgrId,
							});
							// 振替フラグが立っていない場合フラグを立てる
							if (!isShikinReplace) { isShikinReplace = true; }
						}

						// 貸方の科目が予算設定が可能であれば、予算チェックを行う候補の科目リストに追加
						if (crKmk.IsExpansionType(KmkExpansionFlags.当初予算使用可) || crKmk.IsExpansionType(KmkExpansionFlags.補正予算使用可))
						{
							nvKmkList.Add(new BEBudgetCandidateKmk
							{
								PriorityBudgetType = PriorityBudget.NV,
								KmkId = data.CrKmkId,
								HojoId = data.CrHojoId,
								ShoId = data.CrShoId,
								BuId = data.CrBuId,
								MgrId = beInputRequest.Header.MgrId,
							});
						}
					}
					else
					{
						// 資金残高科目存在フラグに TRUE を設定
						if (!isShikinFund) { isShikinFund = true; }
					}
				}

				// A group closes whenever the running debit and credit totals are equal. Example:
				// row 1 debit 1000 and row 2 credit 1000 close after row 2. Pending IE candidates
				// survive only if the group had both a ShikinFundMode account and a Shikin
				// transfer, and a group still unbalanced at the end keeps none.
				if (drMoney == crMoney)
				{
					// 資金残高科目あるかつ、振替があれば 決算書集計変更対象科目予算（IE）を追加
					if (isShikinFund && isShikinReplace)
					{
						ieKmkList.AddRange(tempIeList);
					}

					// Totals, flags and pending candidates are reset so the next group starts from
					// zero.
					drMoney = default(decimal);
					crMoney = default(decimal);

					isShikinFund = false;
					isShikinReplace = false;
					tempIeList.Clear();
				}
			});

			// 当初・補正予算を優先にするため、予算チェック候補科目リストの末尾に結合しておく
			nvKmkList.AddRange(ieKmkList);

			// Distinct keeps the first of each duplicate, so an NV entry wins over an IE entry
			// with the same account, hojo, sho and department. PriorityBudgetType and MgrId play
			// no part in the match.
			return nvKmkList.Distinct(new BudgetCandidateKmkEqualityComparer()).ToList();
		}

		/// <summary>
		/// <see cref="BEBudgetCandidateKmk">予算チェック候補科目</see>の Equals を定義する EqualityComparer クラス
		/// </summary>
		/// <remarks>科目情報（科目ID、補助ID、内訳ID、部門ID）を比較し、一致していれば 等しいと判断する。</remarks>
		class BudgetCandidateKmkEqualityComparer : IEqualityComparer<BEBudgetCandidateKmk>
		{
			public bool Equals(BEBudgetCandidateKmk x, BEBudgetCandidateKmk y)
			{
				return x.KmkId == y.KmkId
					&& x.HojoId == y.HojoId
					&& x.ShoId == y.ShoId
					&& x.BuId == y.BuId;
			}

			public int GetHashCode(BEBudgetCandidateKmk obj)
			{
				// XOR of the four hashes makes equal candidates hash equally. Unequal ones may
				// share a hash, and Distinct separates them through Equals.
				return obj.KmkId.GetHashCode()
					^ obj.HojoId.GetHashCode()
					^ obj.ShoId.GetHashCode()
					^ obj.BuId.GetHashCode();
			}
		}

		/// <summary>
		/// 関連科目ID情報を取得する
		/// </summary>
		/// <remarks>
		/// 内訳、補助、科目の順に辞書から検索し、最初に見つかったものを返す。
		/// いずれも見つからない場合は空の科目を返す。
		///</remarks>
		private static IRelationalKmkId GetRelationalKmkId(int kmkId, int hojoId, int shoId,
			Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojo> hojoDict)
		{
			BEHojo bySho;
			// The sho Id is looked up in the hojo dictionary, like the hojo Id, so the most
			// specific level found wins.
			if (hojoDict.TryGetValue(shoId, out bySho)) { return bySho; }

			BEHojo byHojo;
			if (hojoDict.TryGetValue(hojoId, out byHojo)) { return byHojo; }

			BEKmk byKmk;
			if (kmkDict.TryGetValue(kmkId, out byKmk)) { return byKmk; }

			return BEKmk.Empty;
		}
	}
}
