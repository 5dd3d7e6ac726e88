/*
 * Turns layout axes and aggregated balance or budget rows into the printable rows of budget and
 * financial-statement sheets. JoinCalc and AddUpZanCalc attach subject (Kmk) and hojo data to
 * aggregated rows and move child amounts onto their parents. CalcZan and CalcBudget then fill Kmk
 * and Calculation rows through caller-supplied setters. SetKmkLock and SetCalculationLock mark
 * reference locks, and RemoveTrialBalance runs ordered removal passes that depend on those Lock
 * flags. The remaining helpers map output-sheet flags to paper types, number item names, and
 * resolve a row's kmk, hojo or sho. Rows are changed in place; the only static state is read-only
 * code and group-type sets.
 */
namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using TORMETO.BaseFramework;
	using TORMETO.Acc.BusinessEntity.Interfaces;

	/// <summary>
	/// 収支予算書、財務諸表に必要なメソッドを取り扱うツールです。
	/// </summary>
	public static class TrialBalanceTool
	{
		/// <summary>
		/// 収支予算書用の集計軸オプション設定です。
		/// </summary>
		public const AxisOptionFlags TrialBalanceAxisOption = AxisOptionFlags.IgnoreYobihi
			| AxisOptionFlags.IgnoreYobihiFurikae;

		/// <summary>
		/// 収支予算書（科目内訳）用の集計軸オプション設定です。
		/// </summary>
		public const AxisOptionFlags TrialBalanceWithBudgetAxisOption = AxisOptionFlags.TreatYobihiAsKmk
			| AxisOptionFlags.TreatYobihiFurikaeAsKmk;

		/// <summary>
		/// 月次予算集計表用の集計軸オプション設定です。
		/// </summary>
		public static readonly AxisOptionFlags BudgetMonthlyReportAxisOption = AxisOptionFlags.TreatYobihiAsKmk
			| AxisOptionFlags.TreatYobihiFurikaeAsKmk
			| AxisOptionFlags.TreatJobAsKmk;

		/// <summary>
		/// 年次予算集計表・当初予算資金収支計画表用の集計軸オプション設定です。
		/// </summary>
		public const AxisOptionFlags FirstNextBudgetAxisOption = AxisOptionFlags.TreatAsKmk
			| AxisOptionFlags.TreatYobihiAsKmk
			| AxisOptionFlags.IgnoreYobihiFurikae
			| AxisOptionFlags.TreatJobAsKmk;

		/// <summary>
		/// 補正予算資金収支計画表用の集計軸オプション設定です。
		/// </summary>
		public const AxisOptionFlags RevisionDivertBudgetAxisOption = AxisOptionFlags.TreatAsKmk
			| AxisOptionFlags.TreatYobihiAsKmk
			| AxisOptionFlags.TreatYobihiFurikaeAsKmk
			| AxisOptionFlags.TreatJobAsKmk;

		/// <summary>
		/// 財務諸表用の集計軸オプション設定です。
		/// </summary>
		public const AxisOptionFlags FinancialStatementsAxisOption = AxisOptionFlags.None;

		/// <summary>
		/// 経理素分析表用の集計軸オプション設定です。
		/// </summary>
		public const AxisOptionFlags AnalysisSheetAxisOption = AxisOptionFlags.IgnoreYobihiFurikae;

		/// <summary>
		/// 親集計行の判定に使用する最上位の集計科目コードです。
		/// </summary>
		internal static readonly HashSet<string> TopCalculationItemCode = new HashSet<string>() { "T101", "T105", "T201" };

		/// <summary>
		/// 集計値情報リストに科目・補助情報を設定し、科目補助設定されていない行を除いたものを返します。
		/// </summary>
		/// <typeparam name="T">試算表の行情報が実装しているインタフェースの型</typeparam>
		/// <param name="calcEnumerable">集計値情報リスト</param>
		/// <param name="kmkEnumerable">科目情報リスト</param>
		/// <param name="hojoEnumerable">(部門・補助・諸口・枝番区分を含む)補助情報リスト</param>
		/// <returns>設定後集計値情報リスト</returns>
		internal static List<T> JoinCalc<T>(IEnumerable<T> calcEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<BEHojoSimple> hojoEnumerable) where T : BECalcBase
		{
			// The loop below reads Kmk and HojoSimple from the same enumerated rows, so the join
			// has to run before it. The input sequence is enumerated twice, once by the join and
			// once by the loop.
			BECalcBase.Join(calcEnumerable, kmkEnumerable, hojoEnumerable);

			var joinedCalcList = new List<T>();
			foreach (T calc in calcEnumerable) {
				// A row with a real hojo (non-null and Id not 0) takes its debit/credit mode from
				// the hojo. Otherwise it takes it from the subject. A row with neither is left out
				// of the result. For example, a row whose hojo has Id 5 and DrCrMode Cr keeps Cr
				// even when its subject is Dr.
				if (calc.HojoSimple != null && calc.HojoSimple.Id != 0) {
					calc.DrCrMode = calc.HojoSimple.DrCrMode;
					joinedCalcList.Add(calc);
				}
				else if (calc.Kmk != null && calc.Kmk.Id != 0) {
					calc.DrCrMode = calc.Kmk.DrCrMode;
					joinedCalcList.Add(calc);
				}
			}
			return joinedCalcList;
		}

		/// <summary>
		/// 集計値情報リストから科目のディクショナリを生成します。
		/// </summary>
		/// <typeparam name="T">試算表の行情報が実装しているインタフェースの型</typeparam>
		/// <param name="calcEnumerable">試算表の集計値情報リスト</param>
		/// <returns>科目のディクショナリ</returns>
		internal static Dictionary<int, T> CreateKmkCalcDictionary<T>(IEnumerable<T> calcEnumerable) where T : BECalcBase
		{
			// Only rows that stand for a plain subject are indexed here: no hojo, a real KmkId,
			// and a subject that is not a group. Dictionary.Add throws if two such rows share a
			// KmkId.
			var kmkDictionary = new Dictionary<int, T>();
			foreach (T calc in calcEnumerable) {
				// 補助がないもの
				if (calc.HojoId == 0
					&& calc.KmkId != 0
					&& calc.Kmk != null
					&& calc.Kmk.KmkGroupLevel == KmkGroupLevel.None) {
					kmkDictionary.Add(calc.KmkId, calc);
				}
			}
			return kmkDictionary;
		}

		/// <summary>
		/// 科目・補助のディクショナリと補助のディクショナリから新しい集計値情報を生成します。
		/// </summary>
		/// <typeparam name="T">試算表の行情報が実装しているインタフェースの型</typeparam>
		/// <typeparam name="U">補助情報の型</typeparam>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ID</param>
		/// <param name="kmkDictionary">科目のディクショナリ</param>
		/// <param name="hojoDictionary">補助のディクショナリ</param>
		/// <returns>新しい集計値情報</returns>
		private static T CreateCalc<T, U>(int kmkId, int hojoId, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, U> hojoDictionary) where T : BECalcBase, new() where U : BEHojoSimple
		{
			// A zero id or an id missing from its dictionary leaves kmk or hojo null. The new row
			// then gets BEKmk.Empty or BEHojoSimple.Empty instead, so callers never see a null
			// reference on it.
			BEKmk kmk = null;

			// 科目
			if (kmkId != 0) {
				kmkDictionary.TryGetValue(kmkId, out kmk);
			}

			// 補助
			U hojo = default(U);
			if (hojoId != 0) {
				hojoDictionary.TryGetValue(hojoId, out hojo);
			}

			// 所属補助区分ID
			int shoId = 0;
			// Branch-number (Sho) hojos are stored under their Cyu parent. For example, a Sho hojo
			// with Id 42 and CyuId 7 yields HojoId 7 and ShoId 42. This matches the (KmkId, ShoId
			// or HojoId) keys used by the dictionaries in AddUpZanCalc.
			if (hojo != null && hojo.HojoType == HojoType.Sho) {
				// 枝番だった場合は、実際の補助IDは整理区分になる
				hojoId = hojo.CyuId;
				shoId = hojo.Id;
			}

			// The debit/credit mode is chosen after the Empty fallbacks are applied. It is taken
			// only from a hojo or subject that was actually found, so a row with neither keeps the
			// default DrCrMode of T.
			var calc = new T() {
				KmkId = kmkId,
				HojoId = hojoId,
				ShoId = shoId,
				Kmk = kmk ?? BEKmk.Empty,
				HojoSimple = hojo ?? BEHojoSimple.Empty,
			};
			// 補助があればそれを元に貸借区分を設定する
			// なければ科目を元に設定する
			if (hojo != null) {
				calc.DrCrMode = hojo.DrCrMode;
			}
			else if (kmk != null) {
				calc.DrCrMode = kmk.DrCrMode;
			}
			return calc;
		}

		/// <summary>
		/// 科目補助リストから科目・補助のペアを返します。
		/// </summary>
		/// <typeparam name="T">補助区分情報の型</typeparam>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ID</param>
		/// <param name="kmkDictionary">科目ディクショナリ</param>
		/// <param name="hojoDictionary">補助ディクショナリ</param>
		/// <returns>リスト</returns>
		private static List<PTuple<int, int>> GetParentKmkHojoIdList<T>(int kmkId, int hojoId, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, T> hojoDictionary) where T : BEHojoSimple
		{
			// Builds the chain of ancestors as (kmk, hojo) pairs, nearest parent first, by
			// recursing from each parent. For example, Sho 42 (kmk 10, CyuId 7) yields (10,7). Cyu
			// 7 is not a Sho, so it yields (10,0). If kmk 10 has KmkGroupId 3, that yields (3,0).
			// Kmk 3 has group id 0, so the chain stops with [(10,7),(10,0),(3,0)].
			PTuple<int, int> parentKmkHojoIdPair = null;
			if (hojoId != 0) {
				// 補助を含み、親から先に返すため
				// まずひとつ上にあたる科目補助を返す
				T hojo;
				// An id not found in the hojo dictionary ends the chain at this point. Ancestors
				// found earlier in the recursion are still returned.
				if (!hojoDictionary.TryGetValue(hojoId, out hojo)) {
					// 補助がなかったらなにも返さない
					return new List<PTuple<int, int>>();
				}

				if (hojo.HojoType == HojoType.Sho) {
					// 枝番の場合は整理
					parentKmkHojoIdPair = PTuple.Create(hojo.KmkId, hojo.CyuId);
				}
				else {
					// 枝番以外の補助の場合はひとつ上は科目
					parentKmkHojoIdPair = PTuple.Create(hojo.KmkId, 0);
				}
			}
			else {
				// 補助がない場合は科目
				BEKmk kmk;
				// 科目がない場合、もしくは親科目のIDがない場合はなにも返さない
				if (!kmkDictionary.TryGetValue(kmkId, out kmk)
					|| kmk.KmkGroupId == 0) {
					// A subject missing from the dictionary, or one with KmkGroupId 0, is a
					// top-level subject. It has no further parent, so the recursion ends here.
					return new List<PTuple<int, int>>();
				}
				// A plain subject's parent is its group subject with no hojo. The group is then
				// looked up in kmkDictionary on the next recursion.
				parentKmkHojoIdPair = PTuple.Create(kmk.KmkGroupId, 0);
			}

			// ここにはこない
			if (parentKmkHojoIdPair == (PTuple<int, int>)null) {
				return new List<PTuple<int, int>>();
			}

			// ひとつ上を起点にして、さらにひとつ上の科目補助ペアをえる
			var list = new List<PTuple<int, int>>() { parentKmkHojoIdPair };
			// Each step prepends one parent and appends the rest of the chain from that parent.
			// The list therefore runs from the nearest ancestor outward.
			list.AddRange(GetParentKmkHojoIdList(parentKmkHojoIdPair.Item1, parentKmkHojoIdPair.Item2, kmkDictionary, hojoDictionary));
			return list;
		}

		/// <summary>
		/// 残高情報リストに親科目の値を加算したものを返します。
		/// </summary>
		/// <typeparam name="T">補助区分情報のインターフェースの型</typeparam>
		/// <param name="zanCalcEnumerable">集計情報</param>
		/// <param name="axisEnumerable">集計軸情報</param>
		/// <param name="kmkEnumerable">科目情報</param>
		/// <param name="hojoEnumerable">(部門・補助・諸口・枝番区分を含む)補助情報リスト</param>
		/// <returns>加算後集計情報</returns>
		internal static List<BEZanCalc> AddUpZanCalc<T>(IEnumerable<BEZanCalc> zanCalcEnumerable, IEnumerable<BETrialBalanceAxis> axisEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<T> hojoEnumerable) where T : BEHojoSimple
		{
			// 科目補助をキーにした残高計算辞書
			var zanCalcDictionary = zanCalcEnumerable.ToDictionary(zanCalc =>
				PTuple.Create(zanCalc.KmkId, (zanCalc.ShoId == 0) ? zanCalc.HojoId : zanCalc.ShoId));

			// 科目IDをキーにした科目辞書
			var kmkDictionary = kmkEnumerable.ToDictionary(kmk => kmk.Id);

			// 補助IDをキーにした補助辞書
			var hojoDictionary = hojoEnumerable.ToDictionary(hojo => hojo.Id);

			// 科目補助をキーにして子要素も加算する集計軸がある残高計算の情報
			var targetKmkHojoIdDictionary = new Dictionary<PTuple<int, int>, HashSet<PTuple<int, int>>>();
			// Only Kmk axes marked to total their child items are used. Axes sharing the same
			// (kmk, hojo-or-sho) key are reduced to the first one, so the same child is not
			// registered twice for that target.
			foreach (BETrialBalanceAxis axis in axisEnumerable
				.Where(axis => axis.DisplayItemType == DisplayItemType.Kmk && axis.CalcWay == CalcWay.WithChildKmk)
				.GroupBy(axis => PTuple.Create(axis.KmkId, (axis.ShoId == 0) ? axis.HojoId : axis.ShoId))
				.Select(axisGroup => axisGroup.First())) {
				// 科目補助をキーにして子要素も加算する集計軸がある残高計算の情報
				HashSet<PTuple<int, int>> targetKmkHojoIdHashSet;

				// 展開する要素は中身が科目補助ペアになる
				axis.ChildItemList.ForEach(new Action<BEChildItem>(childItem => {
					// 科目補助IDのペア
					PTuple<int, int> kmkHojoIdPair;
					// BEChildItemがBEKmkだと補助がNullになる
					if (childItem.ChildHojo != null) {
						// A child that is a hojo is keyed by its own kmk and hojo id. A plain
						// subject child has no hojo, so it is keyed with hojo id 0.
						kmkHojoIdPair = PTuple.Create(childItem.ChildHojo.KmkId, childItem.ChildHojo.Id);
					}
					else {
						// The shared targetKmkHojoIdHashSet variable is reassigned for each child
						// by the lookup below. The set therefore always belongs to the current
						// child's key.
						kmkHojoIdPair = PTuple.Create(childItem.ChildKmk.Id, 0);
					}

					// 辞書からだして、なければ辞書に追加してから使う
					if (!targetKmkHojoIdDictionary.TryGetValue(kmkHojoIdPair, out targetKmkHojoIdHashSet)) {
						targetKmkHojoIdHashSet = new HashSet<PTuple<int, int>>();
						targetKmkHojoIdDictionary.Add(kmkHojoIdPair, targetKmkHojoIdHashSet);
					}

					// The axis row itself is always a target. For a group-subject line, the
					// child's OrgTargetKmkId with hojo 0 is added as a second target, so that
					// subject shows the value too.
					targetKmkHojoIdHashSet.Add(PTuple.Create(axis.KmkId, (axis.ShoId == 0) ? axis.HojoId : axis.ShoId));
					if (axis.KmkDataType == DataType.KmkGroupLine) {
						// グループ科目の場合は親だけではなく科目も値を反映する
						targetKmkHojoIdHashSet.Add(PTuple.Create(childItem.OrgTargetKmkId, 0));
					}
				}));
			}

			// 集計している子を持つ科目補助と反映先になっているのをペアにして計算
			foreach (KeyValuePair<PTuple<int, int>, HashSet<PTuple<int, int>>> kmkHojoIdPairAndTargetKmkHojoIdHashSetPair in targetKmkHojoIdDictionary) {
				// 子の科目補助
				PTuple<int, int> orgKmkHojoIdPair = kmkHojoIdPairAndTargetKmkHojoIdHashSetPair.Key;
				// 値を反映する科目補助の辞書
				HashSet<PTuple<int, int>> targetKmkHojoIdHashSet = kmkHojoIdPairAndTargetKmkHojoIdHashSetPair.Value;

				// Children with no balance row contribute nothing and are skipped. Their targets
				// are not created either.
				BEZanCalc orgZanCalc;
				// 値を持たない場合は値無しなので何もする必要がない
				if (zanCalcDictionary.TryGetValue(orgKmkHojoIdPair, out orgZanCalc)) {
					// 親も集計の対象にするので親の科目補助を引っ張ってきて、集計する
					// ひとつ上も科目をもとにしてさらに親を辿る
					foreach (PTuple<int, int> kmkHojoIdPair in GetParentKmkHojoIdList(orgKmkHojoIdPair.Item1, orgKmkHojoIdPair.Item2, kmkDictionary, hojoDictionary)) {
						// ひとつ上
						BEZanCalc targetZanCalc;
						// ない場合は作る
						if (!zanCalcDictionary.TryGetValue(kmkHojoIdPair, out targetZanCalc)) {
							// ひとつずつ作成されるので正しい情報を設定できる
							targetZanCalc = CreateCalc<BEZanCalc, T>(kmkHojoIdPair.Item1, kmkHojoIdPair.Item2, kmkDictionary, hojoDictionary);
							// A missing ancestor is created from master data and added under its
							// key. A later child with the same ancestor then finds it and
							// accumulates into the same object.
							zanCalcDictionary.Add(kmkHojoIdPair, targetZanCalc);
						}
						// ひとつ上に集計
						AddUpZanCalcCore(orgZanCalc, targetZanCalc, false);
					}

					// 集計軸で指定した科目補助も集計先に足し算する
					foreach (PTuple<int, int> targetKmkHojoIdPair in targetKmkHojoIdHashSet) {
						// 作成したまたは作成済みの科目補助IDのペアから残高計算を出す
						BEZanCalc targetZanCalc;
						// ない場合は作る
						if (!zanCalcDictionary.TryGetValue(targetKmkHojoIdPair, out targetZanCalc)) {
							// ひとつずつ作成されるので正しい情報を設定できる
							targetZanCalc = CreateCalc<BEZanCalc, T>(targetKmkHojoIdPair.Item1, targetKmkHojoIdPair.Item2, kmkDictionary, hojoDictionary);
							// For example, a child (10,5) with DrMoney 100 takes 100 off the Dr of
							// (10,0) and (3,0) in the loop above. It then adds 100 to each axis
							// target here. Targets that are also ancestors therefore end up with a
							// net change of 0.
							zanCalcDictionary.Add(targetKmkHojoIdPair, targetZanCalc);
						}
						// ひとつ上に集計
						AddUpZanCalcCore(orgZanCalc, targetZanCalc, true);
					}

					// 集計済みの親科目補助がある残高情報は削除
					zanCalcDictionary.Remove(orgKmkHojoIdPair);
				}
			}

			// The result is every remaining balance. That is the original rows minus the consumed
			// child rows, plus any parent or target rows created on the way. Dictionary order is
			// not guaranteed to match the input order.
			return new List<BEZanCalc>(zanCalcDictionary.Values);
		}

		/// <summary>
		/// 残高情報を加算または減算して集計します。
		/// </summary>
		/// <param name="source">集計に使用する残高情報</param>
		/// <param name="destination">集計する残高情報</param>
		/// <param name="plusMoney">加算するかどうか</param>
		private static void AddUpZanCalcCore(BEZanCalc source, BEZanCalc destination, bool plusMoney)
		{
			// Dr and Cr move in the requested direction. The carried-over balance (ZenZan) also
			// depends on whether the two rows share a debit/credit side. For example, adding a Dr
			// source with ZenZan 50 to a Cr destination adds the Dr and Cr amounts but subtracts
			// 50 from ZenZan. Subtracting from such a destination adds the 50 instead.
			if (plusMoney) {
				destination.DrMoney += source.DrMoney;
				destination.CrMoney += source.CrMoney;
			}
			else {
				destination.DrMoney -= source.DrMoney;
				destination.CrMoney -= source.CrMoney;
			}

			// 集計元と集計する情報の貸借区分が同じだったら
			if ((plusMoney == true && source.DrCrMode == destination.DrCrMode)
				|| (plusMoney == false && source.DrCrMode != destination.DrCrMode)) {
				// 前期繰越を加算
				destination.ZenZanMoney += source.ZenZanMoney;
			}
			else {
				// 違う場合は減算
				destination.ZenZanMoney -= source.ZenZanMoney;
			}
		}

		/// <summary>
		/// 集計値情報に残高を設定する処理を行います。
		/// 科目が設定されていない行は無視されます。
		/// </summary>
		/// <typeparam name="T">残高を設定する集計値情報の型</typeparam>
		/// <param name="trialBalanceEnumerable">集計する試算表の情報</param>
		/// <param name="zanCalcEnumerable">前期繰越、借方残、貸方残額をセットした残高計算情報のリスト</param>
		/// <param name="axisEnumerable">集計軸情報のリスト</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <param name="setZan">残高を設定するデリゲート</param>
		internal static void CalcZan<T>(IEnumerable<T> trialBalanceEnumerable,
			IEnumerable<BEZanCalc> zanCalcEnumerable,
			IEnumerable<BETrialBalanceAxis> axisEnumerable,
			NpcProductType productType,
			Action<T, ZanMoneyInfo> setZan) where T : BETrialBalanceBase
		{
			// Without a setter there is nowhere to put results, so nothing is computed.
			if (setZan == null) {
				return;
			}

			// Rows are split by display type. A lookup returns an empty sequence for a type with
			// no rows, so either loop below may simply not run.
			var trialBalanceLookup = trialBalanceEnumerable.ToLookup(target => target.DisplayItemType);

			// ToDictionary throws if two balance rows share a key. For a branch-number row the key
			// uses ShoId, which is the same id CreateTrialBalanceBaseList stores in a row's
			// HojoId.
			var zanCalcDictionary = zanCalcEnumerable.ToDictionary(target => PTuple.Create(target.KmkId, (target.ShoId == 0) ? target.HojoId : target.ShoId));

			// 科目データを集計
			foreach (T kmkTrial in trialBalanceLookup[DisplayItemType.Kmk]) {
				BEZanCalc beZanCalc;
				// A subject row without a matching balance row is left untouched by the setter, so
				// its amounts stay as they were.
				if (zanCalcDictionary.TryGetValue(PTuple.Create(kmkTrial.KmkId, kmkTrial.HojoId), out beZanCalc)) {
					CalcKmkZan(kmkTrial, beZanCalc, productType, setZan);
				}
			}

			// Only balances of plain subjects (no hojo, no sho, not a group) feed Calculation
			// rows, so hojo detail is not counted twice. The Where is deferred and is re-run for
			// each Calculation row.
			var kmkZanCalcEnumerable = zanCalcEnumerable.Where(target => target.KmkId != 0
				&& target.HojoId == 0
				&& target.ShoId == 0
				&& target.Kmk.KmkGroupLevel == KmkGroupLevel.None);
			// 集計データを集計
			foreach (T calcTrial in trialBalanceLookup[DisplayItemType.Calculation]) {
				// Each Calculation row finds its own axis by LayoutId and totals over the whole
				// subject list.
				CalcCalculationZan(calcTrial, kmkZanCalcEnumerable, axisEnumerable, setZan);
			}
		}

		/// <summary>
		/// 科目の集計値情報に残高を設定します。
		/// </summary>
		/// <typeparam name="T">残高を設定する集計値情報の型</typeparam>
		/// <param name="trialBalance">集計する集計値情報</param>
		/// <param name="beZanCalc">残高計算情報</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <param name="setZan">残高を設定するデリゲート</param>
		private static void CalcKmkZan<T>(T trialBalance, BEZanCalc beZanCalc, NpcProductType productType, Action<T, ZanMoneyInfo> setZan) where T : BETrialBalanceBase
		{
			// A null row or a non-subject row is ignored, so the method can be given any row type.
			if (trialBalance == null || trialBalance.DisplayItemType != DisplayItemType.Kmk) {
				return;
			}

			// 前期繰越に掛ける係数
			int moneyPlusSign = 1;
			// 集計された資産がプラス表示になるかの判定
			bool calcTypeIsPlusShisan;
			// マイナス表示の科目はマイナスの数値を格納されるのでマイナス表示計算のための係数
			// 残高計算表の値はマイナス表示科目もDB上に貸借の値として格納されるので計算しなおさなければならない
			if (IsBSShisan(beZanCalc.Kmk, productType)) {
				// 資産は貸方マイナス表示
				if (beZanCalc.DrCrMode == DrCrMode.Cr) {
					// The stored ZenZan of a credit-side asset account is flipped so that it is
					// shown as a negative asset.
					moneyPlusSign *= -1;
				}
				// A positive asset balance is computed as ZenZan + (Dr − Cr).
				calcTypeIsPlusShisan = true;
			}
			else if (IsBSFusaiOrJunShisan(beZanCalc.Kmk, productType)
				|| IsCrKmk(beZanCalc.Kmk, productType)) {
				// 負債、純資産、強制貸方マイナス科目は借方マイナス表示
				if (beZanCalc.DrCrMode == DrCrMode.Dr) {
					moneyPlusSign *= -1;
				}
				// A positive liability, net-asset or forced-credit balance is computed as ZenZan −
				// (Dr − Cr).
				calcTypeIsPlusShisan = false;
			}
			else {
				// プラス表示科目
				calcTypeIsPlusShisan = beZanCalc.DrCrMode == DrCrMode.Dr;
			}

			// 科目計算結果を係数と集計方向をもとに残高計算
			decimal plusMoneyZenZan = beZanCalc.ZenZanMoney * moneyPlusSign;
			// Debit and credit amounts are passed through without any sign change. Only ZenZan and
			// the derived Zan take the sign and direction.
			decimal plusMoneyDrMoney = beZanCalc.DrMoney;
			decimal plusMoneyCrMoney = beZanCalc.CrMoney;
			// For example, an asset account in Cr mode with ZenZan 1000, Dr 300 and Cr 100 gets
			// sign −1, so ZenZan becomes −1000. Zan is then −1000 + (300 − 100) = −800.
			decimal plusMoneyZan = (calcTypeIsPlusShisan) ?
				plusMoneyZenZan + (plusMoneyDrMoney - plusMoneyCrMoney) :
				plusMoneyZenZan - (plusMoneyDrMoney - plusMoneyCrMoney);

			// The setter decides which fields of the row receive these values. This method never
			// writes to the row directly.
			setZan(trialBalance, new ZanMoneyInfo() {
				ZenZan = plusMoneyZenZan,
				DrMoney = plusMoneyDrMoney,
				CrMoney = plusMoneyCrMoney,
				Zan = plusMoneyZan,
			});
		}


		/// <summary>
		/// 集計の集計値情報に残高を設定します。
		/// </summary>
		/// <typeparam name="T">残高を設定する集計値情報の型</typeparam>
		/// <param name="trialBalance">集計する集計値情報</param>
		/// <param name="kmkZanCalcEnumerable">前期繰越、借方残、貸方残額をセットした科目の残高計算情報のリスト</param>
		/// <param name="axiseEnumerable">集計軸情報のリスト</param>
		/// <param name="setZan">残高を設定するデリゲート</param>
		internal static void CalcCalculationZan<T>(T trialBalance, IEnumerable<BEZanCalc> kmkZanCalcEnumerable,
			IEnumerable<BETrialBalanceAxis> axiseEnumerable,
			Action<T, ZanMoneyInfo> setZan) where T : BETrialBalanceBase
		{
			// Only Calculation rows are handled, so a wrong row type returns without calling the
			// setter.
			if (trialBalance == null || trialBalance.DisplayItemType != DisplayItemType.Calculation) {
				return;
			}

			// 集計軸情報取得
			BETrialBalanceAxis axis = axiseEnumerable.FirstOrDefault(target => target.LayoutId == trialBalance.LayoutId);
			// A Calculation row without an axis for its LayoutId is left as is. The setter is not
			// called for it.
			if (axis == null) {
				return;
			}

			// These totals start at 0. If no subject matches the axis, the setter still receives
			// all zeros, including a Zan of 0.
			decimal totalZenZan = 0;
			decimal totalDrMoney = 0;
			decimal totalCrMoney = 0;

			// 集計対象科目の残高情報を取得
			foreach (BEZanCalc zanCalc in kmkZanCalcEnumerable) {
				// 集計している科目区分グループかどうか
				List<BECalculationItem> calcList = axis.CalculationItemList.FindAll(item => {
					// A calculation item with a non-zero link number matches on that number alone.
					// Otherwise it matches any subject belonging to one of its group types.
					if (item.KmkAttributeLinkNumber != 0) {
						return item.KmkAttributeLinkNumber == zanCalc.Kmk.KmkAttributeLinkNumber;
					}
					else {
						// IsGroupType decides membership. One subject can match several items, and
						// each matched item adds its own contribution.
						return item.GroupTypeList.Exists(groupType => zanCalc.Kmk.IsGroupType(groupType));
					}
				});

				// A subject that matches no item of this axis adds nothing and cannot lock the
				// row.
				if (calcList.Count < 1) {
					// 該当科目でない場合は、何もしない
					continue;
				}

				// 科目の属性に対応した加算するか減算するかの設定行を取得
				calcList.ForEach(calculationItem => {
					// 前期繰越額
					decimal plusMoneyZenZan = (calculationItem.IsPlusValue) ?
						zanCalc.ZenZanMoney :
						zanCalc.ZenZanMoney * decimal.MinusOne;
					// 集計区分と科目行が設定されている該当科目の貸借が異なる場合は、前期繰越額×-1する
					if (axis.DrCrMode != zanCalc.DrCrMode) {
						// The ZenZan sign depends both on the item's plus/minus setting and on the
						// side of the balance. For example, with IsPlusValue false, ZenZan 500, an
						// axis in Dr mode and a balance in Cr mode, the amount becomes −500 and
						// then +500.
						plusMoneyZenZan *= decimal.MinusOne;
					}

					// 借方がプラス
					decimal plusMoneyDrMoney = (calculationItem.IsPlusValue) ?
						zanCalc.DrMoney :
						zanCalc.DrMoney * decimal.MinusOne;
					// 貸方がプラス
					decimal plusMoneyCrMoney = (calculationItem.IsPlusValue) ?
						zanCalc.CrMoney :
						zanCalc.CrMoney * decimal.MinusOne;

					// 金額の純額をだす場合は貸借差額を計算
					if (calculationItem.CalculationItemMoneyMode) {
						// With net-amount mode on, the item's own DrCrMode decides which side
						// keeps the difference. None leaves both sides unchanged.
						switch (calculationItem.DrCrMode) {
							case DrCrMode.None:
								break;

							// For example, Dr 300 and Cr 100 become Dr 200 and Cr 0.
							case DrCrMode.Dr:
								// 借方の場合は 借方 - 貸方 で貸方は0にする
								plusMoneyDrMoney -= plusMoneyCrMoney;
								plusMoneyCrMoney = 0;
								break;

							// For example, Dr 300 and Cr 100 become Dr 0 and Cr −200.
							case DrCrMode.Cr:
								// 貸方の場合は 貸方 - 借方 で借方は0にする
								plusMoneyCrMoney -= plusMoneyDrMoney;
								plusMoneyDrMoney = 0;
								break;

							default:
								// Any mode other than None, Dr or Cr stops the whole calculation
								// with an exception.
								throw new TormetoException("集計対象に想定していない貸借区分が設定されています。");
						}
					}

					// Contributions from every matched item and every subject are summed before
					// Zan is derived once at the end.
					totalZenZan += plusMoneyZenZan;
					totalDrMoney += plusMoneyDrMoney;
					totalCrMoney += plusMoneyCrMoney;
				});

				// A single reference-locked subject that takes part in the total locks the row.
				// The flag is only ever set to true here, never cleared.
				if (zanCalc.Kmk.KmkLockType == MasterLockType.Reference) {
					trialBalance.Lock = true;
				}
			}

			// For example, with an axis in Dr mode, ZenZan 1000, Dr 200 and Cr 50 give Zan 1150.
			// The same totals with an axis in Cr mode give 850.
			decimal plusMoneyZan = (axis.DrCrMode == DrCrMode.Dr) ?
				totalZenZan + totalDrMoney - totalCrMoney :
				totalZenZan - totalDrMoney + totalCrMoney;

			setZan(trialBalance, new ZanMoneyInfo() {
				ZenZan = totalZenZan,
				DrMoney = totalDrMoney,
				CrMoney = totalCrMoney,
				Zan = plusMoneyZan,
			});
		}

		/// <summary>
		/// 集計値情報に予算額を設定する処理を行います。
		/// </summary>
		/// <typeparam name="T">予算額を設定する集計値情報の型</typeparam>
		/// <param name="trialBalanceEnumerable">集計する試算表の情報</param>
		/// <param name="budgetCalcEnumerable">予算額をセットした残高計算情報のリスト</param>
		/// <param name="axisEnumerable">集計軸情報のリスト</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <param name="useZenZan">前期繰越の有無</param>
		/// <param name="setBudget">予算額を設定するデリゲート</param>
		/// <exception cref="TormetoException">予算集計区分が設定外の場合にスローされます。</exception>
		internal static void CalcBudget<T>(IEnumerable<T> trialBalanceEnumerable,
			IEnumerable<BEBudgetCalc> budgetCalcEnumerable,
			IEnumerable<BETrialBalanceAxis> axisEnumerable,
			NpcProductType productType,
			bool useZenZan,
			Action<T, BudgetMoneyInfo> setBudget) where T : BETrialBalanceBase
		{
			// With no setter there is nowhere to put results, so nothing is computed.
			if (setBudget == null) {
				return;
			}

			// The budget side uses a lookup instead of a dictionary. One (kmk, hojo-or-sho) key
			// can carry several rows, one for each budget type, so repeated keys do not throw.
			var trialBalanceLookup = trialBalanceEnumerable.ToLookup(target => target.DisplayItemType);
			var budgetCalcLookup = budgetCalcEnumerable.ToLookup(target
				=> PTuple.Create(target.KmkId, (target.ShoId == 0) ? target.HojoId : target.ShoId));

			// 科目データを集計
			foreach (T kmkTrial in trialBalanceLookup[DisplayItemType.Kmk]) {
				var kmkHojoIdPair = PTuple.Create(kmkTrial.KmkId, kmkTrial.HojoId);
				// A subject row with no budget rows is skipped, so the setter is not called for
				// it.
				if (budgetCalcLookup.Contains(kmkHojoIdPair)) {
					CalcKmkBudget(kmkTrial, budgetCalcLookup[kmkHojoIdPair], productType, useZenZan, setBudget);
				}
			}

			// As with balances, only plain-subject budget rows feed Calculation rows. The filter
			// is deferred and re-run for each Calculation row.
			var kmkBudgetCalcEnumerable = budgetCalcEnumerable.Where(target => target.KmkId != 0
				&& target.HojoId == 0
				&& target.ShoId == 0
				&& target.Kmk.KmkGroupLevel == KmkGroupLevel.None);
			// 集計データを集計
			foreach (T calcTrial in trialBalanceLookup[DisplayItemType.Calculation]) {
				// The budget value for each Calculation row is worked out on its own from its
				// axis.
				CalcCalculationBudget(calcTrial, kmkBudgetCalcEnumerable, axisEnumerable, useZenZan, setBudget);
			}
		}

		/// <summary>
		/// 科目の集計値情報に予算額を設定します。
		/// </summary>
		/// <typeparam name="T">予算額を設定する集計値情報の型</typeparam>
		/// <param name="trialBalance">集計する集計値情報</param>
		/// <param name="budgetCalcEnumerable">予算額をセットした残高計算情報のリスト</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <param name="useZenZan">前期繰越の有無</param>
		/// <param name="setBudget">予算額を設定するデリゲート</param>
		/// <exception cref="TormetoException">予算集計区分が設定外の場合にスローされます。</exception>
		internal static void CalcKmkBudget<T>(T trialBalance, IEnumerable<BEBudgetCalc> budgetCalcEnumerable, NpcProductType productType, bool useZenZan, Action<T, BudgetMoneyInfo> setBudget) where T : BETrialBalanceBase
		{
			// Rows of any other display type are ignored. This lets the method be called with a
			// mixed list.
			if (trialBalance == null || trialBalance.DisplayItemType != DisplayItemType.Kmk) {
				return;
			}
			// An empty group has no first row to read the subject and side from, so nothing is
			// set.
			if (!budgetCalcEnumerable.Any()) {
				return;
			}

			// The sign is worked out once from the first row's subject and side. Every row under
			// the same key is assumed to share them.
			BEBudgetCalc firstBudgetCalc = budgetCalcEnumerable.First();

			// マイナス表示計算のための係数
			int moneySign = 1;
			// マイナス表示の科目はマイナスの数値が格納されるので
			// マイナス表示計算のための係数を設定
			if (IsBSShisan(firstBudgetCalc.Kmk, productType)) {
				// 資産は貸方マイナス表示
				if (firstBudgetCalc.DrCrMode == DrCrMode.Cr) {
					// For example, an asset budget in Cr mode gets sign −1, so a stored 200 is
					// shown as −200.
					moneySign *= -1;
				}
			}
			// 負債、純資産、強制貸方マイナス科目は借方マイナス表示
			else if (IsBSFusaiOrJunShisan(firstBudgetCalc.Kmk, productType) || IsCrKmk(firstBudgetCalc.Kmk, productType)) {
				if (firstBudgetCalc.DrCrMode == DrCrMode.Dr) {
					moneySign *= -1;
				}
			}

			// 前期繰越の考慮
			ILookup<NpcBudgetType, decimal> moneyLookup;
			// With useZenZan on, each row contributes Money + ZenZanMoney. For example, Money 200,
			// ZenZan 50 and sign −1 give −250.
			if (useZenZan) {
				// 前期繰越分を含める
				moneyLookup = budgetCalcEnumerable.ToLookup(beBudgetCalc => beBudgetCalc.BudgetType,
					beBudgetCalc => (beBudgetCalc.Money + beBudgetCalc.ZenZanMoney) * moneySign);
			}
			else {
				// 前期繰越分は含めない
				moneyLookup = budgetCalcEnumerable.ToLookup(
					beBudgetCalc => beBudgetCalc.BudgetType,
					beBudgetCalc => beBudgetCalc.Money * moneySign);
			}

			// Sum over a budget type with no rows is 0, so a subject without revision or divert
			// rows shows 0 for those columns.
			setBudget(trialBalance, new BudgetMoneyInfo() {
				Budget = moneyLookup[NpcBudgetType.First].Sum(),
				Revision = moneyLookup[NpcBudgetType.Revision].Sum(),
				Divert = moneyLookup[NpcBudgetType.Divert].Sum(),
			});
		}

		/// <summary>
		/// 集計の集計値情報に予算額を設定します。
		/// </summary>
		/// <typeparam name="T">予算額を設定する集計値情報の型</typeparam>
		/// <param name="trialBalance">集計する集計値情報</param>
		/// <param name="kmkBudgetCalcEnumerable">予算額をセットした科目の残高計算情報のリスト</param>
		/// <param name="axisEnumerable">集計軸情報のリスト</param>
		/// <param name="useZenZan">前期繰越の有無</param>
		/// <param name="setBudget">予算額を設定するデリゲート</param>
		/// <exception cref="TormetoException">予算集計区分が設定外の場合にスローされます。</exception>
		private static void CalcCalculationBudget<T>(T trialBalance, IEnumerable<BEBudgetCalc> kmkBudgetCalcEnumerable,
			IEnumerable<BETrialBalanceAxis> axisEnumerable,
			bool useZenZan,
			Action<T, BudgetMoneyInfo> setBudget) where T : BETrialBalanceBase
		{
			// 科目ごとに集計する
			var kmkBudgetCalcGroupEnumerable = kmkBudgetCalcEnumerable.GroupBy(
					kmkBudget => kmkBudget.Kmk != null ? kmkBudget.Kmk : BEKmk.Empty);

			// A Calculation row without an axis for its LayoutId is left untouched.
			BETrialBalanceAxis axis = axisEnumerable.FirstOrDefault(target => target.LayoutId == trialBalance.LayoutId);
			if (axis == null) {
				return;
			}

			decimal budget = 0;
			decimal revision = 0;
			decimal divert = 0;
			// One of two accumulator lambdas is chosen here, so the useZenZan check is made once
			// and not for every row. Both lambdas write into the three captured totals.
			System.Action<BEBudgetCalc, int> calcMoney;
			if (useZenZan) {
				calcMoney = (budgetCalc, moneySign) => {
					switch (budgetCalc.BudgetType) {
						case NpcBudgetType.First:
							budget += (budgetCalc.Money + budgetCalc.ZenZanMoney) * moneySign;
							break;
						case NpcBudgetType.Revision:
							revision += (budgetCalc.Money + budgetCalc.ZenZanMoney) * moneySign;
							break;
						case NpcBudgetType.Divert:
							divert += (budgetCalc.Money + budgetCalc.ZenZanMoney) * moneySign;
							break;
						default:
							// A budget type other than First, Revision or Divert ends the whole
							// calculation with an exception.
							throw new TormetoException("想定していない予算集計区分が設定されています。");
					}
				};
			}
			else {
				calcMoney = (budgetCalc, moneySign) => {
					switch (budgetCalc.BudgetType) {
						case NpcBudgetType.First:
							budget += budgetCalc.Money * moneySign;
							break;
						case NpcBudgetType.Revision:
							revision += budgetCalc.Money * moneySign;
							break;
						case NpcBudgetType.Divert:
							divert += budgetCalc.Money * moneySign;
							break;
						default:
							throw new TormetoException("想定していない予算集計区分が設定されています。");
					}
				};
			}

			// Grouping is by the subject object. Rows without a subject fall into a single
			// BEKmk.Empty group, and that group only contributes if an item matches it.
			foreach (var budgetCalcGroup in kmkBudgetCalcGroupEnumerable) {
				// 科目を取得
				BEKmk kmk = budgetCalcGroup.Key;

				// 集計している科目区分グループかどうか
				List<BECalculationItem> calcList = axis.CalculationItemList.FindAll(item => {
					if (item.KmkAttributeLinkNumber != 0) {
						return item.KmkAttributeLinkNumber == kmk.KmkAttributeLinkNumber;
					}
					else {
						return item.GroupTypeList.Exists(groupType => kmk.IsGroupType(groupType));
					}
				});
				if (calcList.Count < 1) {
					// 該当科目でない場合は、何もしない
					continue;
				}

				// 科目の属性に対応した加算するか減算するかの設定行を取得
				calcList.ForEach(calculationItem => {
					// 集計のプラスマイナスは
					// 集計方向と科目貸借の係数 * 準備段階のプラス科目の金額を加算するかどうか
					int moneySign = 1;

					// 集計区分と科目行が設定されている該当科目の貸借が異なる場合は、加算額×-1する
					if (axis.DrCrMode != kmk.DrCrMode) {
						// The sign combines two flips. For example, an axis in Dr mode, a subject
						// in Cr mode and a minus item give −1 × −1 = +1, so Money 100 adds 100.
						moneySign *= -1;
					}

					// マイナス区分だったら
					if (!calculationItem.IsPlusValue) {
						// 係数×-1
						moneySign *= -1;
					}

					// Every budget row of the subject is added once for each matching item. A
					// subject that matches two items therefore counts twice.
					foreach (var kmkBudget in budgetCalcGroup) {
						// 区分に応じて値を設定する
						calcMoney(kmkBudget, moneySign);
					}


				});

				// Only subjects that matched an item of the axis can lock the row. The flag is
				// only ever set to true.
				if (kmk.KmkLockType == MasterLockType.Reference) {
					trialBalance.Lock = true;
				}
			}

			// The setter is called even when nothing matched, and then all three amounts are 0.
			setBudget(trialBalance, new BudgetMoneyInfo() {
				Budget = budget,
				Revision = revision,
				Divert = divert,
			});
		}

		/// <summary>
		/// 科目の集計値情報に参照ロックを設定します。
		/// </summary>
		/// <param name="trialBalanceEnumerable">集計値情報</param>
		/// <param name="kmkEnumerable">科目情報</param>
		internal static void SetKmkLock<T>(IEnumerable<T> trialBalanceEnumerable,
			IEnumerable<BEKmk> kmkEnumerable) where T : BETrialBalanceBase
		{
			// Only the ids of reference-locked subjects are collected, so checking a row costs a
			// single hash lookup.
			var kmkIdHashSet = new HashSet<int>();
			foreach (BEKmk kmk in kmkEnumerable) {
				if (kmk.KmkLockType == MasterLockType.Reference) {
					kmkIdHashSet.Add(kmk.Id);
				}
			}

			foreach (T trialBalance in trialBalanceEnumerable) {
				// A row that is already locked is skipped. A lock set earlier, for instance from
				// the axis, therefore is never cleared here.
				if (trialBalance.DisplayItemType == DisplayItemType.Kmk && !trialBalance.Lock) {
					trialBalance.Lock = kmkIdHashSet.Contains(trialBalance.KmkId);
				}
			}
		}

		/// <summary>
		/// 集計の集計値情報に参照ロックを設定します。
		/// </summary>
		/// <param name="trialBalanceEnumerable">集計値情報</param>
		/// <param name="axisEnumerable">集計軸情報</param>
		/// <param name="kmkEnumerable">科目情報</param>
		/// <param name="is0Yen">0円の行も表示するかどうか</param>
		internal static void SetCalculationLock<T>(IEnumerable<T> trialBalanceEnumerable,
			IEnumerable<BETrialBalanceAxis> axisEnumerable,
			IEnumerable<BEKmk> kmkEnumerable,
			bool is0Yen) where T : BETrialBalanceBase
		{
			// 参照ロックが設定されている科目
			var lockedKmk = new HashSet<BEKmk>();

			// When zero-yen rows are shown, every locked master subject counts. Otherwise only
			// locked subjects that appear on a subject row count, so a hidden subject does not
			// lock a total.
			if (is0Yen) {
				// 0円状態であれば科目情報から参照ロックされている科目を取得する
				foreach (BEKmk kmk in kmkEnumerable) {
					if (kmk.KmkLockType == MasterLockType.Reference) {
						lockedKmk.Add(kmk);
					}
				}
			}
			else {
				// 0円状態でなかったら集計値情報から参照ロックされている科目を取得する
				foreach (T trialBalance in trialBalanceEnumerable) {
					// 科目行のみで参照ロックが設定されていたら対象
					if (trialBalance.DisplayItemType == DisplayItemType.Kmk
						&& trialBalance.Kmk != null
						&& trialBalance.Kmk.KmkLockType == MasterLockType.Reference) {
						// Rows whose Kmk is null are skipped by the check above, so lockedKmk
						// never holds null.
						lockedKmk.Add(trialBalance.Kmk);
					}
				}
			}

			var calculationAxis = axisEnumerable
				.Where(axis => axis.DisplayItemType == DisplayItemType.Calculation);
			// ToDictionary throws if two Calculation axes share a LayoutId.
			var axisDictionary = calculationAxis.ToDictionary(axis => axis.LayoutId);

			foreach (T trialBalance in trialBalanceEnumerable) {
				// 集計が既にロックされている場合は設定しない
				if (trialBalance.DisplayItemType == DisplayItemType.Calculation && !trialBalance.Lock) {
					BETrialBalanceAxis axis;
					// A Calculation row with no matching axis keeps its current Lock value.
					if (!axisDictionary.TryGetValue(trialBalance.LayoutId, out axis)) {
						continue;
					}
					// ロックされた科目を含んでいる集計があれば、参照ロックを設定する
					trialBalance.Lock = axis.CalculationItemList.Any(item => {
						// This uses the same matching rule as CalcCalculationZan: the link number
						// when it is non-zero, otherwise the group types. That way the lock
						// follows the same subjects that feed the total.
						if (item.KmkAttributeLinkNumber != 0) {
							return lockedKmk.Any(kmk => {
								return kmk.KmkAttributeLinkNumber == item.KmkAttributeLinkNumber;
							});
						}
						else {
							// Any locked subject in any of the item's group types is enough to
							// lock the row.
							return item.GroupTypeList.Any(groupType => {
								return lockedKmk.Any(kmk => kmk.IsGroupType(groupType));
							});
						}
					});
				}
			}
		}

		/// <summary>
		/// 指定された集計値情報から出力不要なもの削除し削除後の出力対象集計値情報リストを返します。
		/// </summary>
		/// <typeparam name="T">試算表の行の型</typeparam>
		/// <param name="trialBalanceEnumerable">集計値情報</param>
		/// <param name="axisEnumerable">集計軸情報</param>
		/// <param name="is0Yen">0円の行も表示するかどうか</param>
		/// <param name="removeShushiSagaku">当期収支差額の集計行を削除判定の対象にするかどうか</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <returns>削除後の出力対象集計値情報リスト</returns>
		internal static List<T> RemoveTrialBalance<T>(IEnumerable<T> trialBalanceEnumerable,
			IEnumerable<BETrialBalanceAxis> axisEnumerable,
			bool is0Yen,
			bool removeShushiSagaku,
			NpcProductType productType) where T : BETrialBalanceBase, new()
		{
			// The input is copied, so the caller's sequence is not changed. Every pass below then
			// edits this copy in order.
			var trialBalanceList = new List<T>(trialBalanceEnumerable);

			// 集計値情報からそれぞれ出力対象外となる行を削除する
			// 科目行の科目
			RemoveKmk(trialBalanceList, is0Yen, productType);
			// 集計行
			RemoveCalculation(trialBalanceList, axisEnumerable, is0Yen, removeShushiSagaku, productType);
			// 見出し行
			RemoveHeadLine(trialBalanceList, trialBalanceEnumerable.ToList());
			// 二重線行
			RemoveDoubleLine(trialBalanceList);
			// 空白
			RemoveSpace(trialBalanceList);
			// 先頭の改ページと空白後の改ページに挟まれた線
			RemoveTopLine(trialBalanceList);

			// The order of the passes matters. Subjects go first, because Syafuku23 parent totals
			// and heading anchors look at the subject rows that remain. Heading removal can leave
			// lines next to each other, and the double-line, space and top-line passes then clean
			// these up.
			return trialBalanceList;
		}

		/// <summary>
		/// 科目行が削除するかどうかを判定して、リストに格納されていた場合は削除する
		/// </summary>
		/// <param name="trialBalanceList">集計値情報</param>
		/// <param name="is0Yen">0円の行も表示するかどうか</param>
		/// <param name="productType">印刷する製品の種別</param>
		private static void RemoveKmk<T>(List<T> trialBalanceList, bool is0Yen, NpcProductType productType) where T : BETrialBalanceBase
		{
			// 科目行を科目データ種別ごとに分類
			var lookup = trialBalanceList.FindAll(trialBalance => trialBalance.DisplayItemType == DisplayItemType.Kmk)
				.ToLookup(trialBalance => trialBalance.KmkDataType);

			// 削除対象をストックしておくハッシュセット
			var removeHashSet = new HashSet<T>();

			// When zero-yen rows are hidden, rows are judged bottom up. Sho, then Cyu, then hojo,
			// then subject, then group level 2, then level 1. A parent survives if it has a value
			// or if any child survived.
			if (is0Yen == false) {
				// 枝番が残っている整理区分の補助ID
				var cyuIdHashSet = new HashSet<int>();

				// 枝番要素の削除対象判定
				foreach (T axis in lookup[DataType.ShoLine]) {
					// A surviving branch number records its Cyu id. That keeps its Cyu line even
					// when the Cyu line's own amount is zero.
					if (axis.Lock == false && axis.Is0Yen == false) {
						cyuIdHashSet.Add(axis.Hojo.CyuId);
					}
					else {
						// ロックされていたり、0円だったりしたら削除対象
						removeHashSet.Add(axis);
					}
				}

				// 配下の行が残っている科目ID
				var kmkIdHashSet = new HashSet<int>();

				// 整理区分要素での削除対象判定
				foreach (T axis in lookup[DataType.CyuLine]) {
					// A locked Cyu line is always removed, even when it has a value or surviving
					// branch numbers.
					if (!axis.Lock) {
						// 0円でないか、枝番にひとつでも残ったら整理区分は削除対象外
						if (axis.Is0Yen == false || cyuIdHashSet.Contains(axis.HojoId)) {
							kmkIdHashSet.Add(axis.KmkId);
							continue;
						}
					}
					// ロックが付いているor0円の場合
					removeHashSet.Add(axis);
				}

				// 科目補助要素での削除対象判定
				foreach (T axis in lookup[DataType.HojoLine]) {
					// A surviving hojo line records its subject id. That keeps the subject line
					// even when the subject's own amount is zero.
					if (axis.Lock == false && axis.Is0Yen == false) {
						kmkIdHashSet.Add(axis.KmkId);
					}
					else {
						removeHashSet.Add(axis);
					}
				}

				// 科目要素での削除対象判定
				// 整理区分・科目補助に残っているもの・0円ではない科目は残り
				var kmkGroupIdHashSet = new HashSet<int>();
				// Koeki62 adds one more way for a subject line to stay: a subject in one of the
				// forced-display group types in CompulsionGroupTypeList.
				if (productType == NpcProductType.Koeki62) {
					// 強制的に表示する科目も残す
					foreach (T kmk in lookup[DataType.KmkLine]) {
						// A subject line stays if it has a suffix, a RomanNumeral4 prefix, a
						// value, or a surviving child. When it stays, its group id is recorded so
						// that its group line stays too.
						if (!string.IsNullOrEmpty(kmk.ItemNameSuffix)
							|| kmk.ItemNamePrefixType == LayoutItemNamePrefixType.RomanNumeral4
							|| kmk.Is0Yen == false
							|| kmkIdHashSet.Contains(kmk.KmkId)
							|| CompulsionGroupTypeList.Any(groupType => kmk.Kmk.IsGroupType(groupType))) {
							kmkGroupIdHashSet.Add(kmk.Kmk.KmkGroupId);
						}
						else {
							removeHashSet.Add(kmk);
						}
					}
				}
				else {
					// This is the same rule as above, without the forced-display group types.
					foreach (T kmk in lookup[DataType.KmkLine]) {
						if (!string.IsNullOrEmpty(kmk.ItemNameSuffix)
							|| kmk.ItemNamePrefixType == LayoutItemNamePrefixType.RomanNumeral4
							|| kmkIdHashSet.Contains(kmk.KmkId)
							|| kmk.Is0Yen == false) {
							kmkGroupIdHashSet.Add(kmk.Kmk.KmkGroupId);
						}
						else {
							removeHashSet.Add(kmk);
						}
					}
				}

				// 科目グループ要素での削除対象判定
				// 配下の科目がひとつでも残ったら、または0円でなければ科目グループは削除対象外
				var lookupKmkGroup = lookup[DataType.KmkGroupLine].ToLookup(axis => axis.Kmk.KmkGroupLevel);

				// 科目グループレベル２を科目グループレベル１より先に実行
				foreach (T axis in lookupKmkGroup[KmkGroupLevel.Level2]) {
					// Level 2 groups are judged first. A surviving level 2 group adds its own
					// parent group id, so the level 1 check below can see it.
					if (kmkGroupIdHashSet.Contains(axis.KmkId) || axis.Is0Yen == false) {
						kmkGroupIdHashSet.Add(axis.Kmk.KmkGroupId);
					}
					else {
						removeHashSet.Add(axis);
					}
				}
				foreach (T axis in lookupKmkGroup[KmkGroupLevel.Level1]) {
					// Level 1 groups are removed only when they are zero and none of their
					// subjects or level 2 groups survived. Surviving level 1 groups record
					// nothing, because they have no parent line.
					if (!kmkGroupIdHashSet.Contains(axis.KmkId) && axis.Is0Yen == true) {
						removeHashSet.Add(axis);
					}
				}
			}
			else {
				// 枝番要素でロックが付いていたら削除対象
				foreach (T axis in lookup[DataType.ShoLine]) {
					// When zero-yen rows are shown, only locked hojo-level lines are dropped.
					// Subject and group lines stay whatever their lock or amount.
					if (axis.Lock == true) {
						removeHashSet.Add(axis);
					}
				}

				// 整理区分要素でロックが付いていたら削除対象
				foreach (T axis in lookup[DataType.CyuLine]) {
					if (axis.Lock == true) {
						removeHashSet.Add(axis);
					}
				}

				// 科目補助要素でロックが付いていたら削除対象
				foreach (T axis in lookup[DataType.HojoLine]) {
					if (axis.Lock == true) {
						removeHashSet.Add(axis);
					}
				}
			}

			// Removal is done in one pass at the end, so none of the loops above sees the list
			// change under it.
			trialBalanceList.RemoveAll((trialBalance) => removeHashSet.Contains(trialBalance));
		}

		/// <summary>
		/// 表示条件に合わない集計行を削除します。
		/// </summary>
		/// <param name="trialBalanceList">集計値情報</param>
		/// <param name="axises">集計軸情報</param>
		/// <param name="is0Yen">0円の行も表示するかどうか</param>
		/// <param name="removeShushiSagaku">当期収支差額の集計行を削除判定の対象にするかどうか</param>
		/// <param name="productType">印刷する製品の種別</param>
		private static void RemoveCalculation<T>(List<T> trialBalanceList, IEnumerable<BETrialBalanceAxis> axises, bool is0Yen, bool removeShushiSagaku, NpcProductType productType) where T : BETrialBalanceBase, new()
		{
			// Only Calculation axes are indexed. ToDictionary throws if two of them share a
			// LayoutId.
			var axisDictionary = axises
				.Where(axis => axis.DisplayItemType == DisplayItemType.Calculation)
				.ToDictionary(axis => axis.LayoutId);

			// 集計値情報に表示された科目はLookupしていたほうが良い
			ILookup<NpcPaperType, BEKmk> kmkLookup = null;
			// The lookup of displayed subjects is only built for Koeki20, because only the
			// Compulsion case reads it. That case returns early for other products.
			if (productType == NpcProductType.Koeki20) {
				// Only subject and group-subject lines that survived RemoveKmk are grouped by
				// paper type. A Compulsion total can then check whether its tax subject is still
				// shown.
				kmkLookup = trialBalanceList.FindAll(trialBalance => trialBalance.DisplayItemType == DisplayItemType.Kmk && trialBalance.Kmk != null && (trialBalance.KmkDataType == DataType.KmkLine || trialBalance.KmkDataType == DataType.KmkGroupLine)).ToLookup(target => target.PaperType, target => target.Kmk);
			}

			// Syafukuでのみ実行する
			var parentCalculationHashSet = new HashSet<T>();
			// For Syafuku23, totals under the top codes in TopCalculationItemCode are protected
			// while they still have a visible child. This works because subject rows have already
			// been pruned.
			if (productType == NpcProductType.Syafuku23) {
				// 親を持つ集計情報を取得できるマネージャを生成する
				var interTrialBalanceManeger = new ParentCalculationManagerTrialBalance<T>(axisDictionary, is0Yen);

				// 親集計取得マネージャを初期化
				interTrialBalanceManeger.InitializeCalculationItemList(trialBalanceList);

				// 残す親集計行を格納する
				parentCalculationHashSet = new HashSet<T>(interTrialBalanceManeger.GetParentCalculationList());
			}

			// The predicate returns true for rows to delete. Any row that is not a Calculation row
			// is kept.
			trialBalanceList.RemoveAll(trialBalance => {
				if (trialBalance.DisplayItemType != DisplayItemType.Calculation) {
					return false;
				}
				// A protected parent total is kept even when its own output rule would remove it.
				if (parentCalculationHashSet.Contains(trialBalance)) {
					// 親集計行なら削除しない
					return false;
				}

				// 集計軸取得
				BETrialBalanceAxis axis;
				// Without an axis there is no output rule to apply, so the row stays.
				if (!axisDictionary.TryGetValue(trialBalance.LayoutId, out axis)) {
					// 集計軸が見つからない場合は削除しない
					return false;
				}

				// Nvs
				if (trialBalance.PaperType == NpcPaperType.NVS
					&& removeShushiSagaku == false
					&& (trialBalance.ItemCode == "T500" || trialBalance.ItemCode == "T504")) {
					// 当期収支差額の集計行は削除判定を行わない
					return false;
				}

				// 集計区分
				switch (axis.CalculationOutputType) {
					// A Plus total is removed when IsPlusCalculation is false for the axis's
					// debit/credit side.
					case CalculationOutputType.Plus:
						// プラス表示でなければ
						return (trialBalance.IsPlusCalculation(axis.DrCrMode)) ? false : true;

					// A Minus total is removed when IsPlusCalculation is true, which is the
					// opposite of the Plus rule.
					case CalculationOutputType.Minus:
						// マイナス表示ならば
						return (trialBalance.IsPlusCalculation(axis.DrCrMode)) ? true : false;

					// This is the only place where a zero-yen Calculation row is dropped. Plus and
					// Minus totals are kept or dropped by sign alone.
					case CalculationOutputType.None:
						// 無表示行で0円の時は削除する。0円集計行の表示の可否はここで切り替えている
						return (is0Yen == false && trialBalance.Is0Yen == true) ? true : false;

					// Forced totals are kept for every product except Koeki20.
					case CalculationOutputType.Compulsion:
						// 強制表示で、法人税等の科目が表示されない場合の集計行は削除する
						if (productType != NpcProductType.Koeki20) {
							return false;
						}
						// On NV only the T108 total depends on its subjects, and on IE only T202.
						// Every other forced total is kept.
						switch (trialBalance.PaperType) {
							case NpcPaperType.NV:
								// T108 matches the ItemCodeDefine.Koeki20 constant 税引前一般正味財産増減額.
								if (trialBalance.ItemCode != "T108") {
									return false;
								}
								// The T108 total is removed when no remaining NV subject is in the
								// tax or tax-effect group type.
								return !kmkLookup[NpcPaperType.NV].Any(kmk => kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等)
								|| kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額));

							case NpcPaperType.IE:
								// T202 matches the ItemCodeDefine.Koeki20 constant 小計.
								if (trialBalance.ItemCode != "T202") {
									return false;
								}
								// The T202 total is removed when no remaining IE subject is in the
								// Koeki20 income-statement tax group type.
								return kmkLookup != null && !kmkLookup[NpcPaperType.IE].Any(kmk => kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_法人税等));
							default:
								return false;
						}
					default:
						return false;
				}
			});
		}

		/// <summary>
		/// 見出し行に紐づく科目補助が無い科目補助、グループ科目または集計がなければ、見出し行として削除する
		/// </summary>
		/// <param name="trialBalanceList">集計値情報</param>
		/// <param name="originalTrialBalanceList">紐付き確認用の集計値情報</param>
		private static void RemoveHeadLine<T>(List<T> trialBalanceList, List<T> originalTrialBalanceList) where T : BETrialBalanceBase
		{
			// 削除前の状態で判定するためにコピー
			var trialBalanceListTemp = new List<T>(trialBalanceList);

			// Headings are judged against a copy taken before this pass. Removing one heading
			// therefore does not change the outcome for another heading.
			trialBalanceList.RemoveAll(trialBalance => {
				if (trialBalance.DisplayItemType != DisplayItemType.HeadLine) {
					return false;
				}

				// 削除できない見出し行は残す
				if (trialBalance.Deletable == false) {
					// Headings marked not deletable are always kept.
					return false;
				}

				// 見出し行に紐づき先が設定されていない場合は削除する
				if (trialBalance.InsertPositionKmkId == 0 && trialBalance.InsertPositionHojoId == 0) {
					// A heading with no anchor subject or hojo has nothing to stay for, so it is
					// removed.
					return true;
				}

				// 紐づき先が残っていれば削除しない
				if (trialBalanceListTemp.Find(target => IsInsertPositionAxis(target, trialBalance.LayoutId, trialBalance.InsertPositionKmkId, trialBalance.InsertPositionHojoId)) != null) {
					// If the anchor row is still present after the earlier passes, the heading
					// stays.
					return false;
				}

				// A heading anchored to a subject whose row is gone is removed without looking
				// further.
				if (trialBalance.InsertPositionKmkId != 0) {
					// 紐づき先が科目の場合は削除
					return true;
				}

				// 紐づき先をオリジナルから検索する
				var targetIndex = originalTrialBalanceList.FindIndex(target => IsInsertPositionAxis(target, trialBalance.LayoutId, trialBalance.InsertPositionKmkId, trialBalance.InsertPositionHojoId));
				// もし見つからない場合は削除する
				if (targetIndex < 0) {
					// For a hojo anchor, the original list is searched so that the anchor can be
					// located even though its row was removed.
					return true;
				}

				// The anchor's position in the original list is the starting point for the forward
				// scan below.
				T insertPositionTrialBalance = originalTrialBalanceList[targetIndex];
				// 紐づき先が科目補助系列でなければ削除する
				if (insertPositionTrialBalance.KmkDataType != DataType.HojoLine
					&& insertPositionTrialBalance.KmkDataType != DataType.CyuLine
					&& insertPositionTrialBalance.KmkDataType != DataType.ShoLine) {
					// Only an anchor of the hojo, Cyu or Sho kind can pass the heading on to the
					// rows after it. Any other anchor removes the heading.
					return true;
				}

				// 紐づき先の次の行から、残っている行を順に見て判定する
				for (var index = targetIndex + 1; index < originalTrialBalanceList.Count; ) {
					// The scan walks the original list from the row after the anchor. It looks for
					// the first row that is still present.
					T nextTrialBalance = originalTrialBalanceList[index];
					// 削除済みの行は飛ばす
					if (!trialBalanceListTemp.Any(target => target == nextTrialBalance)) {
						index++;
						continue;
					}

					// レイアウトが違えば削除する
					if (nextTrialBalance.LayoutId != insertPositionTrialBalance.LayoutId) {
						// Reaching a different layout means the anchor's block ended with no
						// surviving sibling, so the heading goes.
						return true;
					}
					// インデントが浅くなれば削除する
					if (IndentTool.Compare(nextTrialBalance.Indent, insertPositionTrialBalance.Indent) < 0) {
						// A shallower indent means the anchor's block has ended.
						return true;
					}

					// The first surviving row in the block decides the outcome. Only a hojo, Cyu
					// or Sho subject row keeps the heading.
					switch (nextTrialBalance.DisplayItemType) {
						case DisplayItemType.Kmk:
							// 科目補助系列の行が残っていれば削除しない
							return (nextTrialBalance.KmkDataType == DataType.HojoLine
								|| nextTrialBalance.KmkDataType == DataType.CyuLine
								|| nextTrialBalance.KmkDataType == DataType.ShoLine) ? false : true;

						case DisplayItemType.HeadLine:
							// 削除できない見出し行があれば削除する
							if (nextTrialBalance.Deletable == false) {
								// A heading that cannot be deleted starts a new section, so the
								// current heading is removed.
								return true;
							}
							// 入れ子になった見出し行はスルー
							else {
								// A nested heading that can be deleted is stepped over and the
								// scan continues.
								index++;
								continue;
							}

						default:
							return true;
					}
				}
				// 最後まで見つからなければ削除する
				return true;
			});
		}

		/// <summary>
		/// 見出し行の削除判定に使用し、見出し行の紐づき先かどうかを返す
		/// </summary>
		/// <param name="axis">集計値情報</param>
		/// <param name="layoutId">指定レイアウトID</param>
		/// <param name="insertPositionKmkId">指定科目ID</param>
		/// <param name="insertPositionHojoId">指定補助ID</param>
		/// <returns>紐づき先かどうか</returns>
		private static bool IsInsertPositionAxis<T>(T axis, int layoutId, int insertPositionKmkId, int insertPositionHojoId) where T : BETrialBalanceBase
		{
			// Only subject rows in the same layout can be anchors.
			if (axis.DisplayItemType != DisplayItemType.Kmk || axis.LayoutId != layoutId) {
				return false;
			}

			// 科目補助系列を下記部分で判定
			if (insertPositionHojoId != 0) {
				// A non-zero hojo id takes priority, and only HojoId is compared. The subject id
				// is not checked in that case.
				return axis.HojoId == insertPositionHojoId;
			}

			// 科目系列を下記部分で判定
			if (insertPositionKmkId != 0) {
				// For a subject anchor, only the plain subject row (HojoId 0) matches, not its
				// hojo rows.
				return axis.KmkId == insertPositionKmkId && axis.HojoId == 0;
			}
			// Both ids zero never matches. RemoveHeadLine deals with that case before it calls
			// this method.
			return false;
		}

		/// <summary>
		/// 二重線行で隣り合って表示される二重線を削除する
		/// </summary>
		/// <param name="trialBalanceList">集計値情報</param>
		private static void RemoveDoubleLine<T>(List<T> trialBalanceList) where T : BETrialBalanceBase
		{
			// index counts the predicate calls. index − 1 is therefore the position, in the list
			// as passed, of the element just before the one being tested.
			int index = 0;
			trialBalanceList.RemoveAll(target => {
				// The first element has no predecessor, so it is always kept.
				if (index == 0) {
					index++;
					return false;
				}
				if (target.DisplayItemType != DisplayItemType.Line1
					&& target.DisplayItemType != DisplayItemType.Line2) {
					index++;
					return false;
				}
				// A Line1 or Line2 row is removed when the row before it is also Line1 or Line2.
				// Only the first of a run of lines stays.
				var previousTarget = trialBalanceList[index - 1];
				if (previousTarget.DisplayItemType != DisplayItemType.Line1
					&& previousTarget.DisplayItemType != DisplayItemType.Line2) {
					index++;
					return false;
				}
				index++;
				// index moves forward on every path, so it stays in step with the element being
				// tested.
				return true;
			});
		}

		/// <summary>
		/// 空白行で空白後に改ページされる空白を削除する
		/// </summary>
		/// <param name="trialBalanceList">集計値情報</param>
		private static void RemoveSpace<T>(List<T> trialBalanceList) where T : BETrialBalanceBase
		{
			// Spaces are collected first and removed afterwards, so the loop's indexes stay valid.
			var removeHashSet = new HashSet<T>();
			// Starting at 1 gives each PageFeed a predecessor. A Space directly before a page
			// break is dropped, and a Space anywhere else stays.
			for (int index = 1; index < trialBalanceList.Count; index++) {
				if (trialBalanceList[index].DisplayItemType == DisplayItemType.PageFeed) {
					var previousTarget = trialBalanceList[index - 1];
					if (previousTarget.DisplayItemType == DisplayItemType.Space) {
						removeHashSet.Add(previousTarget);
					}
				}
			}

			trialBalanceList.RemoveAll((target) => removeHashSet.Contains(target));
		}

		/// <summary>
		/// 先頭または改ページ直後に出力される線を削除する
		/// </summary>
		/// <param name="trialBalanceList">(出力対象の)集計値情報</param>
		private static void RemoveTopLine<T>(List<T> trialBalanceList) where T : BETrialBalanceBase
		{

			// Matching rows are collected and removed in one pass after the scan.
			var removeHashSet = new HashSet<T>();
			// 未入力状態を表す判定値
			T previousTrialBalance = default(T);
			// previousTrialBalance starts as null. That makes the first row count as a page start,
			// like any row right after a PageFeed.
			trialBalanceList.ForEach(trialBalance => {
				// 先頭または改ページ直後でなければ対象外
				if (previousTrialBalance != null && previousTrialBalance.DisplayItemType != DisplayItemType.PageFeed) {
					previousTrialBalance = trialBalance;
					return;
				}

				// ずっと格納する
				previousTrialBalance = trialBalance;
				// 線以外はスルー
				if (trialBalance.DisplayItemType != DisplayItemType.Line1) {
					return;
				}
				// A Line1 at the top or right after a page break is dropped. A Line2 in that
				// position is kept.
				removeHashSet.Add(trialBalance);

			});

			trialBalanceList.RemoveAll((target) => removeHashSet.Contains(target));
		}

		/// <summary>
		/// 当期収支差額の集計の向きに応じて、集計行の値を次の順番の集計行から移し替える
		/// </summary>
		/// <param name="trialBalanceEnumerable">集計値情報</param>
		/// <param name="axisEnumerable">集計軸情報</param>
		/// <returns>移し替え後の集計値情報</returns>
		internal static List<T> SwitchCalculationTarget<T>(IEnumerable<T> trialBalanceEnumerable, IEnumerable<BETrialBalanceAxis> axisEnumerable) where T : BETrialBalanceBase
		{
			// The input is copied. When any of the early returns below is taken, the copy comes
			// back unchanged.
			var trialBalanceList = new List<T>(trialBalanceEnumerable);

			// The switch applies only when NVS rows are present.
			if (!trialBalanceList.Exists(target => target.PaperType == NpcPaperType.NVS)) {
				return trialBalanceList;
			}

			// The T500 total is preferred and T504 is the fallback. These match the Koeki62
			// increase-section and decrease-section constants.
			var baseCalculation = trialBalanceList.Find(target => target.DisplayItemType == DisplayItemType.Calculation && target.ItemCode == "T500");
			if (baseCalculation == null) {
				baseCalculation = trialBalanceList.Find(target => target.DisplayItemType == DisplayItemType.Calculation && target.ItemCode == "T504");
				if (baseCalculation == null) {
					return trialBalanceList;
				}
			}

			// Without an axis for the base total its direction cannot be known, so nothing is
			// moved.
			BETrialBalanceAxis baseAxis = axisEnumerable.FirstOrDefault(target => target.LayoutId == baseCalculation.LayoutId);
			if (baseAxis == null) {
				return trialBalanceList;
			}

			// nvsの最初のインデックス
			int firstCalcIndex = trialBalanceList.FindIndex(target => target.PaperType == NpcPaperType.NVS);
			// nvsの最後のインデックス
			int endIndex = trialBalanceList.FindLastIndex(target => target.PaperType == NpcPaperType.NVS);

			// 移し替える範囲
			int targetIndex;
			int moveTargetIndex;

			// 集計の向きに応じて移し替える範囲を切り替える
			if (!baseCalculation.IsPlusCalculation(baseAxis.DrCrMode)) {
				// When the base total is not a plus calculation, the range runs from the first NVS
				// row to the 【減少の部】 heading.
				targetIndex = trialBalanceList.FindIndex(target => target.PaperType == NpcPaperType.NVS);
				moveTargetIndex = trialBalanceList.FindIndex(target => target.PaperType == NpcPaperType.NVS && target.ItemName == "【減少の部】");
			}
			else {
				// When the base total is a plus calculation, the range runs from the 【減少の部】
				// heading to the last NVS row.
				targetIndex = trialBalanceList.FindIndex(target => target.PaperType == NpcPaperType.NVS && target.ItemName == "【減少の部】");
				moveTargetIndex = trialBalanceList.FindLastIndex(target => target.PaperType == NpcPaperType.NVS);
			}

			var removeList = new HashSet<T>();
			// nvsのインデックスで回りながら、集計の値を移し替える
			for (var index = firstCalcIndex; index <= endIndex; index++) {
				T targetTrialBalance = trialBalanceList[index];
				// Only Calculation rows inside the NVS span are paired with a successor. The
				// successor is searched across the whole list.
				if (targetTrialBalance.DisplayItemType == DisplayItemType.Calculation) {
					// 次の順番の同じコードの集計
					T nextTarget = trialBalanceList.Find(target => target.DisplayItemType == DisplayItemType.Calculation
					&& target.OrderNumber == targetTrialBalance.OrderNumber + 1
					&& target.ItemCode == targetTrialBalance.ItemCode
					);
					// The successor is the Calculation row with the same ItemCode and an
					// OrderNumber one higher. For example, order 12 takes its values from order
					// 13.
					if (nextTarget != null) {
						// Only rows inside the chosen range take the successor's category, lock
						// and amounts. Rows outside keep their own values.
						if (index >= targetIndex && index <= moveTargetIndex) {
							targetTrialBalance.GroupCategory = nextTarget.GroupCategory;
							targetTrialBalance.Lock = nextTarget.Lock;
							targetTrialBalance.TransferMoney(nextTarget);
						}
						// The successor is removed whether or not its values were taken. Each pair
						// therefore prints as a single row.
						removeList.Add(nextTarget);
					}
				}
			}
			// 次の順番の集計は削除する
			trialBalanceList.RemoveAll(target => removeList.Contains(target));


			return trialBalanceList;
		}

		#region インターフェース実装クラス生成
		/// <summary>
		/// 集計軸 => TrialBalanceBase集計値情報に詰め替える
		/// </summary>
		/// <typeparam name="T">TrialBalanceBaseを継承している集計値情報の型</typeparam>
		/// <param name="axisEnumerable">集計軸情報のリスト</param>
		/// <param name="setIndividualItem">詰め替える型によって異なる設定を反映するデリゲート</param>
		/// <returns>基本情報を含んだ集計値情報のリスト</returns>
		internal static List<T> CreateTrialBalanceBaseList<T>(IEnumerable<BETrialBalanceAxis> axisEnumerable, Action<T> setIndividualItem) where T : BETrialBalanceBase, new()
		{
			// One row is built for each axis, in axis order. The result therefore follows the
			// layout order that the removal passes depend on.
			var trialBalanceList = new List<T>();

			foreach (BETrialBalanceAxis axis in axisEnumerable) {
				// HojoId holds ShoId when there is one. This keeps row keys in step with the (kmk,
				// sho-or-hojo) keys of the balance and budget lookups.
				var result = new T() {
					LayoutId = axis.LayoutId,
					DisplayItemType = axis.DisplayItemType,
					Indent = axis.Indent,
					ItemCode = axis.ItemCode,
					ItemName = axis.ItemName,
					ItemNamePrefixType = axis.ItemNamePrefixType,
					ItemNameSuffix = axis.ItemNameSuffix,
					Lock = axis.Lock,
					KmkDataType = axis.KmkDataType,
					GroupType = axis.GroupType,
					GroupCategory = axis.GroupCategory,
					MoneyColumnBracket = axis.MoneyColumnBracket,
					KmkId = axis.KmkId,
					HojoId = (axis.ShoId == 0) ? axis.HojoId : axis.ShoId,
					IsMismatchKmk = axis.IsMismatchKmk,
					PaperType = axis.NpcPaperType,
					InsertPositionKmkId = axis.InsertPositionKmkId,
					InsertPositionHojoId = axis.InsertPositionHojoId,
					OrderNumber = axis.OrderNumber,
					Deletable = axis.Deletable,
				};

				// The type-specific setter runs after the shared fields are set, so it can read
				// them or override them.
				if (setIndividualItem != null) {
					setIndividualItem(result);
				}
				trialBalanceList.Add(result);
			}
			return trialBalanceList;
		}

		/// <summary>
		/// 出力対象帳票ごとに仕分けた集計値情報リストの辞書を生成します。
		/// </summary>
		/// <typeparam name="T">集計値情報の型</typeparam>
		/// <param name="sheetTypeFlags">出力する帳票種別</param>
		/// <param name="trialBalanceEnumerable">仕分けの対象になる集計値情報リスト</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <returns>出力対象帳票種別ごとに仕分けた集計値情報リストの辞書</returns>
		internal static Dictionary<NpcPaperType, List<T>> CreateTrialBalanceDictionary<T>(OutputSheetTypeFlags sheetTypeFlags, IEnumerable<T> trialBalanceEnumerable, NpcProductType productType) where T : BETrialBalanceBase
		{
			// The chosen paper types define the dictionary keys, and rows for any other paper type
			// are dropped.
			var paperTypeList = GetPaperTypeList(sheetTypeFlags, productType);
			// A paper type with no rows still gets an entry, holding an empty list.
			var trialBalanceLookup = trialBalanceEnumerable.ToLookup(trialBalance => trialBalance.PaperType);

			// 出力対象でかつ集計値情報リスト
			return paperTypeList.ToDictionary(paperType => paperType, paperType => trialBalanceLookup[paperType].ToList());
		}
		#endregion

		#region 基本情報を取得
		/// <summary>
		/// 帳票出力情報が例外をスローせずに作成できるかどうかを検証します。
		/// </summary>
		/// <param name="sheetTypeFlags">印刷する帳票種別</param>
		/// <returns>例外をスローせずに作成できたかどうか</returns>
		public static bool ValidateOutputSheetTypeFlags(OutputSheetTypeFlags sheetTypeFlags)
		{
			// Returns false only for TormetoBEException raised by the flag check.
			try {
				// The validator reports problems by throwing TormetoBEException, and that is
				// turned into false. Other exceptions are not caught.
				AccEntityValidator.CheckFlags(sheetTypeFlags, true, typeof(OutputSheetTypeFlags), string.Empty, sheetTypeFlags);
			}
			catch (TormetoBEException) {
				// 検証で問題がなければ例外がスローされない
				return false;
			}

			// Any other exception from the check passes through to the caller.
			return true;
		}

		/// <summary>
		/// 法人情報、試算表管理会計条件情報から印刷するペーパータイプのコレクションを返します。
		/// </summary>
		/// <param name="comp">法人情報(このメソッドでは、製品種別と、部門の管理モードのみ使用されます)</param>
		/// <param name="mgrBuEnumerable">試算表管理会計条件情報リスト</param>
		/// <param name="forceContainBS">貸借対照表を強制的に印刷ペーパーリストに含めるかどうか</param>
		/// <returns>印刷するペーパータイプのコレクション</returns>
		public static List<NpcPaperType> GetPaperTypeList(BEComp comp, IEnumerable<MgrBuCondition> mgrBuEnumerable, bool forceContainBS)
		{
			// Each product has its own fixed set of statements. BS is added only under the
			// condition checked below.
			OutputSheetTypeFlags sheetFlags = OutputSheetTypeFlags.None;

			switch (comp.ProductType) {
				case NpcProductType.Koeki20:
					sheetFlags = OutputSheetTypeFlags.NV | OutputSheetTypeFlags.IE;
					break;

				case NpcProductType.Koeki62:
					sheetFlags = OutputSheetTypeFlags.IE | OutputSheetTypeFlags.NVS | OutputSheetTypeFlags.NVF;
					break;

				case NpcProductType.Syafuku23:
					sheetFlags = OutputSheetTypeFlags.PL | OutputSheetTypeFlags.CR | OutputSheetTypeFlags.SG | OutputSheetTypeFlags.VB | OutputSheetTypeFlags.FIE;
					break;

				// An unsupported product stops here, before any paper type is built.
				default:
					throw new TormetoException("想定していない製品種別が設定されています。");
			}

			// 強制指定か、貸借対照表を出力できる条件であれば貸借対照表を含める
			if (forceContainBS || IsOutputBS(comp.BuManageMode, mgrBuEnumerable)) {
				// forceContainBS adds BS even when IsOutputBS would leave it out.
				sheetFlags = sheetFlags | OutputSheetTypeFlags.BS;
			}

			// The flags are turned into paper types through the private overload, which fixes the
			// order.
			return GetPaperTypeList(sheetFlags, comp.ProductType);
		}

		/// <summary>
		/// 帳票出力情報ビットフラグから印刷するペーパータイプのコレクションを返します。
		/// </summary>
		/// <param name="sheetTypeFlags">帳票出力情報ビットフラグ</param>
		/// <param name="productType">印刷する製品種別</param>
		/// <returns>印刷するペーパータイプのコレクション</returns>
		private static List<NpcPaperType> GetPaperTypeList(OutputSheetTypeFlags sheetTypeFlags, NpcProductType productType)
		{
			// BS is always first when it is included. Product-specific types follow in a fixed
			// order.
			var paperTypeList = new List<NpcPaperType>();

			// Each flag is tested on its own, so any combination of flags maps to the matching
			// types.
			if ((sheetTypeFlags & OutputSheetTypeFlags.BS) == OutputSheetTypeFlags.BS) {
				paperTypeList.Add(NpcPaperType.BS);
			}

			// Flags that do not belong to the product are ignored. For example, PL has no effect
			// for Koeki20.
			switch (productType) {
				case NpcProductType.Koeki20:
					if ((sheetTypeFlags & OutputSheetTypeFlags.NV) == OutputSheetTypeFlags.NV) {
						paperTypeList.Add(NpcPaperType.NV);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.IE) == OutputSheetTypeFlags.IE) {
						paperTypeList.Add(NpcPaperType.IE);
					}
					
					return paperTypeList;

				case NpcProductType.Koeki62:
					if ((sheetTypeFlags & OutputSheetTypeFlags.IE) == OutputSheetTypeFlags.IE) {
						paperTypeList.Add(NpcPaperType.IE);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.NVS) == OutputSheetTypeFlags.NVS) {
						paperTypeList.Add(NpcPaperType.NVS);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.NVF) == OutputSheetTypeFlags.NVF) {
						paperTypeList.Add(NpcPaperType.NVF);
					}
					
					return paperTypeList;

				case NpcProductType.Syafuku23:
					if ((sheetTypeFlags & OutputSheetTypeFlags.PL) == OutputSheetTypeFlags.PL) {
						paperTypeList.Add(NpcPaperType.PL);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.CR) == OutputSheetTypeFlags.CR) {
						paperTypeList.Add(NpcPaperType.CR);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.SG) == OutputSheetTypeFlags.SG) {
						paperTypeList.Add(NpcPaperType.SG);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.VB) == OutputSheetTypeFlags.VB) {
						paperTypeList.Add(NpcPaperType.VB);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.FIE) == OutputSheetTypeFlags.FIE) {
						paperTypeList.Add(NpcPaperType.FIE);
					}
					
					return paperTypeList;

				// An unsupported product throws here too.
				default:
					throw new TormetoException();
			}
		}

		/// <summary>
		/// 帳票出力情報ビットフラグ、法人情報から集計するペーパータイプのコレクションを返します。
		/// </summary>
		/// <param name="sheetTypeFlags">帳票出力情報ビットフラグ</param>
		/// <param name="comp">法人情報(このメソッドでは製品種別と部門の管理モードのみ使用されています)</param>
		/// <param name="mgrBuEnumerable">試算表管理会計条件情報のビュー</param>
		/// <returns>印刷する情報のコレクション</returns>
		public static List<NpcPaperType> GetCalcPaperTypeList(OutputSheetTypeFlags sheetTypeFlags, BEComp comp, IEnumerable<MgrBuCondition> mgrBuEnumerable)
		{
			// Unlike the other overload, BS needs both the BS flag and IsOutputBS, and there is no
			// way to force it.
			var paperTypeList = new List<NpcPaperType>();

			// The check is on the flag and the permission together. A requested BS can still be
			// left out when a department filter is in place.
			if ((sheetTypeFlags & OutputSheetTypeFlags.BS) == OutputSheetTypeFlags.BS
				&& IsOutputBS(comp.BuManageMode, mgrBuEnumerable)) {
				paperTypeList.Add(NpcPaperType.BS);
			}

			switch (comp.ProductType) {
				case NpcProductType.Koeki20:
					if ((sheetTypeFlags & OutputSheetTypeFlags.NV) == OutputSheetTypeFlags.NV) {
						paperTypeList.Add(NpcPaperType.NV);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.IE) == OutputSheetTypeFlags.IE) {
						paperTypeList.Add(NpcPaperType.IE);
					}
					
					return paperTypeList;

				case NpcProductType.Koeki62:
					if ((sheetTypeFlags & OutputSheetTypeFlags.IE) == OutputSheetTypeFlags.IE) {
						paperTypeList.Add(NpcPaperType.IE);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.NVS) == OutputSheetTypeFlags.NVS) {
						paperTypeList.Add(NpcPaperType.NVS);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.NVF) == OutputSheetTypeFlags.NVF) {
						paperTypeList.Add(NpcPaperType.NVF);
					}
					
					return paperTypeList;

				case NpcProductType.Syafuku23:
					if ((sheetTypeFlags & OutputSheetTypeFlags.PL) == OutputSheetTypeFlags.PL) {
						paperTypeList.Add(NpcPaperType.PL);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.CR) == OutputSheetTypeFlags.CR) {
						paperTypeList.Add(NpcPaperType.CR);
					}
					if ((sheetTypeFlags & OutputSheetTypeFlags.SG) == OutputSheetTypeFlags.SG) {
						paperTypeList.Add(NpcPaperType.SG);
					}

					if ((sheetTypeFlags & OutputSheetTypeFlags.VB) == OutputSheetTypeFlags.VB) {
						paperTypeList.Add(NpcPaperType.VB);
					}

					if ((sheetTypeFlags & OutputSheetTypeFlags.FIE) == OutputSheetTypeFlags.FIE) {
						paperTypeList.Add(NpcPaperType.FIE);
					}
					return paperTypeList;

				default:
					throw new TormetoException();
			}
		}

		/// <summary>
		/// 貸借対照表を出力するかどうかを返します。
		/// </summary>
		/// <param name="buManageMode">部門管理モード</param>
		/// <param name="mgrBuEnumerable">試算表管理会計条件情報リスト</param>
		/// <returns>貸借対照表を出力するかどうか</returns>
		public static bool IsOutputBS(BuManageMode buManageMode, IEnumerable<MgrBuCondition> mgrBuEnumerable)
		{
			// Only the PLKmk department mode limits BS. In that mode BS is printed only when no
			// condition with a non-zero Id is of type Bu, BuGroup or MgrGroup. An empty condition
			// list allows it.
			if (buManageMode != BuManageMode.PLKmk) {
				return true;
			}

			// 部門・部門グループ・管理グループの絞込み条件がなければ出力する
			return mgrBuEnumerable.All(mgrBu => mgrBu.Id == 0 ? true :
					mgrBu.Type != MgrBuConditionType.MgrGroup
					&& mgrBu.Type != MgrBuConditionType.Bu
					&& mgrBu.Type != MgrBuConditionType.BuGroup);
		}

		/// <summary>
		/// ペーパータイプのコレクションから帳票出力情報ビットフラグを返します。
		/// </summary>
		/// <param name="paperTypeCollection">ペーパータイプのコレクション</param>
		/// <returns>帳票出力情報ビットフラグ</returns>
		public static OutputSheetTypeFlags ToOutputSheetType(IEnumerable<NpcPaperType> paperTypeCollection)
		{
			// This builds the flags back up from paper types. Repeated entries do no harm, because
			// OR is idempotent.
			OutputSheetTypeFlags sheetTypeFlags = OutputSheetTypeFlags.None;

			foreach (NpcPaperType paperType in paperTypeCollection) {
				switch (paperType) {
					case NpcPaperType.BS:
						sheetTypeFlags |= OutputSheetTypeFlags.BS;
						break;

					case NpcPaperType.CR:
						sheetTypeFlags |= OutputSheetTypeFlags.CR;
						break;

					case NpcPaperType.FIE:
						sheetTypeFlags |= OutputSheetTypeFlags.FIE;
						break;

					case NpcPaperType.IE:
						sheetTypeFlags |= OutputSheetTypeFlags.IE;
						break;

					case NpcPaperType.NV:
						sheetTypeFlags |= OutputSheetTypeFlags.NV;
						break;

					case NpcPaperType.NVF:
						sheetTypeFlags |= OutputSheetTypeFlags.NVF;
						break;

					case NpcPaperType.NVS:
						sheetTypeFlags |= OutputSheetTypeFlags.NVS;
						break;

					case NpcPaperType.PL:
						sheetTypeFlags |= OutputSheetTypeFlags.PL;
						break;

					case NpcPaperType.SG:
						sheetTypeFlags |= OutputSheetTypeFlags.SG;
						break;

					case NpcPaperType.VB:
						sheetTypeFlags |= OutputSheetTypeFlags.VB;
						break;

					// Paper types that have no flag are skipped and raise no error.
					default:
						break;
				}
			}

			return sheetTypeFlags;
		}
		#endregion

		#region 集計値情報の書式整形出力
		/// <summary>
		/// 項目名に接頭語を詰める処理を行います。
		/// </summary>
		/// <param name="trialBalanceList">集計値情報コレクション</param>
		/// <param name="isKmkNo">科目番号を表示するかどうか</param>
		internal static void SetPrefix<T>(IEnumerable<T> trialBalanceList, bool isKmkNo) where T : IItemNamePrefix
		{
			// Only the first row with a RomanNumeral4 prefix gets the "Ⅳ  " prefix.
			T trialBalanceIV = trialBalanceList.FirstOrDefault(trialBalance => trialBalance.ItemNamePrefixType == LayoutItemNamePrefixType.RomanNumeral4);
			if (trialBalanceIV != null) {
				trialBalanceIV.ItemNamePrefix = "Ⅳ  ";
			}

			// Numbering applies only when subject numbers are requested. The roman prefix above is
			// set either way.
			if (!isKmkNo) {
				return;
			}

			// レイアウトIDごとの要素コレクション
			var layoutIdGroup = trialBalanceList.GroupBy(axis => axis.LayoutId);

			// orderNumber is shared across layout groups. Numbering therefore carries on from one
			// layout to the next until a reset.
			int orderNumber = 1;
			foreach (var axisGroup in layoutIdGroup) {
				// 番号を接頭語にする要素
				var axisHasPrefix = axisGroup.Where(axis => axis.ItemNamePrefixType == LayoutItemNamePrefixType.Number);
				// A layout with no numbered rows can reset the counter. It does so when it holds a
				// heading or Calculation row at indent 0, so the next numbered layout starts again
				// at 1.
				if (!axisHasPrefix.Any()) {
					// 見出し行または集計行でIndentが0の場合は番号をリセットする
					if (axisGroup.Any(trialBalance => trialBalance.Indent == 0 && (trialBalance.DisplayItemType == DisplayItemType.HeadLine || trialBalance.DisplayItemType == DisplayItemType.Calculation))) {
						orderNumber = 1;
					}
					continue;
				}

				// もっともインデント量が小さいものに番号を振る
				var targetIndent = IndentTool.ConvertIndentCount(axisHasPrefix.Min(trialBalance => IndentTool.ConvertIndentCount(trialBalance.Indent)));

				// In each layout only the rows at the smallest indent are numbered, and deeper
				// numbered rows have their prefix cleared. The minimum is converted back through
				// IndentTool, so it can be compared with Indent directly.
				foreach (T axis in axisHasPrefix) {
					if (axis.ItemNamePrefixType != LayoutItemNamePrefixType.Number || axis.Indent != targetIndent) {
						// 初期化
						axis.ItemNamePrefix = string.Empty;
						continue;
					}

					// For example, the third numbered row gets StringTool.ToZenkakuKana("3")
					// followed by "．". Row 10 onward keeps its plain digits, as in "10．".
					const string NUMBER_FORMAT = "{0}．";
					// 一桁の時は全角
					var number = (orderNumber < 10) ? StringTool.ToZenkakuKana(orderNumber.ToString()) : orderNumber.ToString();
					axis.ItemNamePrefix = string.Format(NUMBER_FORMAT, number);
					// The counter moves on only for rows that were actually numbered.
					orderNumber++;
				}
			}
		}
		#endregion

		#region 行に応じた情報取得
		/// <summary>
		/// 行に応じた科目情報を取得して返します。
		/// </summary>
		/// <param name="row">試算表実施結果の行</param>
		/// <param name="kmkDictionary">科目情報辞書</param>
		/// <returns>科目情報</returns>
		public static BEKmk GetKmk(ITrialBalanceResultRow row, Dictionary<int, BEKmk> kmkDictionary)
		{
			// Only subject rows have a subject. Any other row returns null.
			if (row.DisplayItemType != DisplayItemType.Kmk) {
				return null;
			}

			BEKmk kmk;
			// An unknown KmkId leaves kmk null, so the method returns null instead of throwing.
			kmkDictionary.TryGetValue(row.KmkId, out kmk);
			return kmk;
		}

		/// <summary>
		/// 行に応じた科目補助情報を取得して返します。
		/// </summary>
		/// <typeparam name="T">科目補助情報の型</typeparam>
		/// <param name="row">試算表実施結果の行</param>
		/// <param name="hojoDictionary">(部門・補助・諸口・枝番区分を含む)科目補助情報辞書</param>
		/// <returns>科目補助情報</returns>
		public static T GetHojo<T>(ITrialBalanceResultRow row, Dictionary<int, T> hojoDictionary) where T : BEHojoSimple
		{
			// Rows that are not subject rows have no hojo and return null.
			if (row.DisplayItemType != DisplayItemType.Kmk) {
				return null;
			}

			T hojo;
			// A row whose HojoId is 0 or not in the dictionary returns null.
			if (!hojoDictionary.TryGetValue(row.HojoId, out hojo)) {
				return null;
			}

			// Hojo and Cyu entries are returned as they are, and a Sho entry is replaced by its
			// Cyu parent. For example, a row holding Sho 42 with CyuId 7 returns entry 7.
			switch (hojo.HojoType) {
				// 補助を返す
				case HojoType.Hojo:
				case HojoType.Cyu:
					return hojo;

				// 整理を返す
				case HojoType.Sho:
					T cyu;
					// If the Cyu parent is missing, the method returns null and does not throw.
					hojoDictionary.TryGetValue(hojo.CyuId, out cyu);
					return cyu;
			}
			// 返せなかった場合は値の設定がおかしい

			throw new TormetoException("想定していない補助区分が設定されています。");
		}

		/// <summary>
		/// 行に応じた枝番情報を取得して返します。
		/// </summary>
		/// <typeparam name="T">科目補助情報の型</typeparam>
		/// <param name="row">試算表実施結果の行</param>
		/// <param name="hojoDictionary">(部門・補助・諸口・枝番区分を含む)科目補助情報辞書</param>
		/// <returns>枝番情報</returns>
		public static T GetSho<T>(ITrialBalanceResultRow row, Dictionary<int, T> hojoDictionary) where T : BEHojoSimple
		{
			// Unlike GetHojo, this does not check the display type. Any row whose HojoId names a
			// Sho entry returns it.
			T hojo;
			if (!hojoDictionary.TryGetValue(row.HojoId, out hojo)) {
				return null;
			}

			// Only a Sho entry is returned. Hojo and Cyu give null, and any other type throws.
			switch (hojo.HojoType) {
				// 枝番を返す
				case HojoType.Sho:
					return hojo;

				// 補助のときは関係なし
				case HojoType.Hojo:
				case HojoType.Cyu:
					return null;
			}
			// 返せなかった場合は値の設定がおかしい

			throw new TormetoException("想定していない補助区分が設定されています。");
		}
		#endregion

		#region 管理会計分析内容情報
		/// <summary>
		/// 管理会計内容分析情報から管理会計IDと管理会計の種別を返します。
		/// </summary>
		/// <param name="entry">管理会計内容分析情報</param>
		/// <returns>管理会計IDと管理会計の種別</returns>
		public static PTuple<int, MgrBuConditionType> GetIdAndType(BEAnalysisPatternEntry entry)
		{
			// The ids are checked in a fixed order: department, department group, manager, manager
			// group, upper manager, upper manager group. The first non-zero id wins, and the upper
			// ids map to the Mgr and MgrGroup types.
			if (entry.BuId != 0) {
				return PTuple.Create(entry.BuId, MgrBuConditionType.Bu);
			}
			if (entry.BuGroupId != 0) {
				return PTuple.Create(entry.BuGroupId, MgrBuConditionType.BuGroup);
			}
			if (entry.MgrId != 0) {
				return PTuple.Create(entry.MgrId, MgrBuConditionType.Mgr);
			}
			if (entry.MgrGroupId != 0) {
				return PTuple.Create(entry.MgrGroupId, MgrBuConditionType.MgrGroup);
			}
			if (entry.UpperMgrId != 0) {
				return PTuple.Create(entry.UpperMgrId, MgrBuConditionType.Mgr);
			}
			if (entry.UpperMgrGroupId != 0) {
				return PTuple.Create(entry.UpperMgrGroupId, MgrBuConditionType.MgrGroup);
			}
			// IDが設定されていない
			throw new TormetoException("内訳パターン内容にマスターのIDが設定されていません。");
		}
		#endregion

		#region アクセシビリティ
		/// <summary>
		/// 貸借対照表で資産と判定するかどうか
		/// </summary>
		/// <param name="kmk">科目情報</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <returns>資産かどうか</returns>
		internal static bool IsBSShisan(BEKmk kmk, NpcProductType productType)
		{
			// Asset membership is read from the product's own balance-sheet asset group type.
			switch (productType) {
				case NpcProductType.Koeki20:
					// 公益法人会計基準
					return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産);

				case NpcProductType.Koeki62:
					// 公益法人会計基準(新基準)
					return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産);

				case NpcProductType.Syafuku23:
					// 社会福祉法人会計基準
					return kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産);
				default:
					// An unknown product throws TormetoArgumentException here, but
					// TormetoException in IsBSFusaiOrJunShisan.
					throw new TormetoArgumentException("想定していな製品種別が指定されました。");
			}
		}

		/// <summary>
		/// 貸借対照表で負債または純資産と判定するかどうか
		/// </summary>
		/// <param name="kmk">科目情報</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <returns>負債または純資産かどうか</returns>
		internal static bool IsBSFusaiOrJunShisan(BEKmk kmk, NpcProductType productType)
		{
			// For Syafuku23 both the liability and the net-asset groups count. The Koeki products
			// check only their liability group.
			switch (productType) {
				case NpcProductType.Koeki20:
					// 公益法人会計基準
					return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_負債);

				case NpcProductType.Koeki62:
					// 公益法人会計基準(新基準)
					return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_負債);

				case NpcProductType.Syafuku23:
					// 社会福祉法人会計基準
					return kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債) || kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産);
				default:
					throw new TormetoException("想定していない製品種別が指定されました。");
			}
		}

		/// <summary>
		/// 強制貸方マイナス科目を判定する
		/// </summary>
		/// <param name="kmk">科目情報</param>
		/// <param name="productType">印刷する製品の種別</param>
		/// <returns>強制貸方マイナス科目かどうか</returns>
		internal static bool IsCrKmk(BEKmk kmk, NpcProductType productType)
		{
			// Only Koeki20 has forced-credit subjects. Every other product returns false.
			if (productType != NpcProductType.Koeki20) {
				return false;
			}

			// 公益法人会計基準
			// 科目属性リンク番号で直接判断
			const long NPCCKMGroupSpecificKmkGroupTypeGeneration1 = 267500;
			const long NPCCKMIIEBalanceNoMarkFromProvisionalPlus = 673500;
			// The two constants are compared with the subject's link number directly. Group types
			// are not consulted.
			return kmk.KmkAttributeLinkNumber == NPCCKMGroupSpecificKmkGroupTypeGeneration1
				|| kmk.KmkAttributeLinkNumber == NPCCKMIIEBalanceNoMarkFromProvisionalPlus;
		}

		/// <summary>
		/// 強制表示される種別リスト
		/// </summary>
		private static readonly ReadOnlyCollection<NpcKmkAttributeGroupType> CompulsionGroupTypeList
			= new List<NpcKmkAttributeGroupType>() {
				NpcKmkAttributeGroupType.Koeki62_収支計算書_収入_前期繰越収支差額,
				NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_その他_前期繰越正味財産額,
			}.AsReadOnly();
		#endregion

		#region 集計値情報の親子関係に応じた情報取得
		/// <summary>
		/// 集計値情報の親にあたる集計値情報のリストを返します。
		/// </summary>
		/// <typeparam name="T">集計値情報の型</typeparam>
		/// <param name="beCalc">集計値情報</param>
		/// <param name="beCalcList">集計値情報リスト</param>
		/// <param name="beKmkList">科目情報リスト</param>
		/// <returns>親の集計値情報リスト</returns>
		private static List<T> GetParentCalcList<T>(T beCalc, IEnumerable<T> beCalcList, IEnumerable<BEKmk> beKmkList)
			where T : BECalcBase
		{
			// Parent rows are collected nearest first: the subject row of a hojo, then the Cyu row
			// of a Sho, then the group row, then the group's own parent group.
			var parentCalcList = new List<T>();

			// 補助がある親
			if (beCalc.HojoSimple != null && beCalc.HojoSimple.Id != 0) {
				// The subject's row is the one with that KmkId, no hojo and no sho.
				T parentCalc = beCalcList.FirstOrDefault(
					zanCalc => zanCalc.KmkId == beCalc.HojoSimple.KmkId
					&& zanCalc.HojoId == 0
					&& zanCalc.ShoId == 0);
				if (parentCalc != null) {
					// 科目補助行の親にある科目行
					parentCalcList.Add(parentCalc);
				}

				// For a branch number, the parent Cyu row is the one keyed by the Sho's CyuId with
				// ShoId 0.
				if (beCalc.HojoSimple.HojoType == HojoType.Sho) {
					// 枝番の場合は整理区分の行も親になる
					parentCalc = beCalcList.FirstOrDefault(
							zanCalc => zanCalc.KmkId == beCalc.HojoSimple.KmkId
							&& zanCalc.HojoId == beCalc.HojoSimple.CyuId
							&& zanCalc.ShoId == 0);
					if (parentCalc != null) {
						// 枝番行の親にある整理行
						parentCalcList.Add(parentCalc);
					}
				}
			}

			// 科目グループがある親
			if (beCalc.Kmk != null && beCalc.Kmk.KmkGroupId != 0) {
				// The group subject is looked up in the subject list, because the group id alone
				// cannot show the group's level.
				BEKmk parentKmkGroup = beKmkList.FirstOrDefault(beKmk => beKmk.Id == beCalc.Kmk.KmkGroupId);
				// If the group subject is missing, the method returns early. Hojo-level parents
				// found above are still returned.
				if (parentKmkGroup == null) {
					// 親科目が見つからなかったらリストをそのままかえす
					return parentCalcList;
				}

				// 科目の親にある科目グループ行
				T parentCalc = beCalcList.FirstOrDefault(
					zanCalc => zanCalc.KmkId == parentKmkGroup.Id
					&& zanCalc.HojoId == 0
					&& zanCalc.ShoId == 0);
				if (parentCalc != null) {
					parentCalcList.Add(parentCalc);
				}
				// Only a level 2 group has a parent group. A level 1 group ends the chain.
				if (parentKmkGroup.KmkGroupLevel == KmkGroupLevel.Level2) {
					// 科目グループ行の親にある科目グループ行
					parentCalc = beCalcList.FirstOrDefault(
						zanCalc => zanCalc.KmkId == parentKmkGroup.KmkGroupId
						&& zanCalc.HojoId == 0
						&& zanCalc.ShoId == 0);
					if (parentCalc != null) {
						parentCalcList.Add(parentCalc);
					}
				}
			}

			return parentCalcList;
		}
		#endregion

		#region 親を持つ集計情報を取得できるマネージャ
		/// <summary>
		/// 親集計を取得できるマネージャ
		/// </summary>
		/// <typeparam name="T">集計値情報の型</typeparam>
		private class ParentCalculationManagerTrialBalance<T> where T : BETrialBalanceBase
		{
			/// <summary>
			/// 0円の行も表示するかどうか
			/// </summary>
			readonly bool m_Is0Yen;

			/// <summary>
			/// レイアウトIDをキーにした集計軸
			/// </summary>
			readonly Dictionary<int, BETrialBalanceAxis> m_CalculationAxisDictionary;

			/// <summary>
			/// ツリーアイテムリスト
			/// </summary>
			readonly List<TreeItem> m_TreeItemList = new List<TreeItem>();

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="calculationAxisDictionary">レイアウトID → 集計軸</param>
			/// <param name="is0Yen">0円の行も表示するかどうか</param>
			public ParentCalculationManagerTrialBalance(Dictionary<int, BETrialBalanceAxis> calculationAxisDictionary, bool is0Yen)
			{
				// The axis dictionary passed in is kept as it is, not copied. Later changes to it
				// affect IsRemoveCalculation.
				m_Is0Yen = is0Yen;
				m_CalculationAxisDictionary = calculationAxisDictionary;
			}

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="trialBalanceEnumerable">集計値情報コレクション</param>
			public void InitializeCalculationItemList(IEnumerable<T> trialBalanceEnumerable)
			{
				// The tree list is cleared first, so calling the method again rebuilds the tree.
				m_TreeItemList.Clear();

				var trialBalanceList = new List<T>(trialBalanceEnumerable);
				// The outer loop stops one row before the end. A top total in the very last row
				// would have no rows under it anyway.
				var length = trialBalanceList.Count() - 1;
				for (var i = 0; i < length; i++) {
					var currentCalcTrial = trialBalanceList[i];

					// 集計行かつコードで判定
					if (currentCalcTrial.DisplayItemType == DisplayItemType.Calculation
						&& TopCalculationItemCode.Contains(currentCalcTrial.ItemCode)) {
						// 親行から配下の行まで見る
						for (int j = i; j < trialBalanceList.Count; j++) {
							var nextCalcTrial = trialBalanceList[j];
							// Every row under a top total gets its own tree item, including the
							// top total itself (j == i). The block ends at the first row whose
							// indent is not deeper.
							if (j != i && IndentTool.Compare(nextCalcTrial.Indent, currentCalcTrial.Indent) <= 0) {
								// 配下の行がなくなった場合、処理をやめる
								break;
							}

							// ツリーアイテムを作成
							var treeItem = new TreeItem(nextCalcTrial);
							// Tree items are created for every row in the block, including subject
							// and heading rows. GetParentCalculationList skips those that are not
							// Calculation rows.
							m_TreeItemList.Add(treeItem);

							// さらに下を見ていく
							for (int k = j + 1; k < trialBalanceList.Count; k++) {
								var recordEnumerator = trialBalanceList[k];
								// 配下の行がなくなった場合、処理をやめる
								if (IndentTool.Compare(recordEnumerator.Indent, nextCalcTrial.Indent) <= 0) {
									// A row's children are the later rows indented deeper than it,
									// up to the first row that is not deeper.
									break;
								}

								// 対象は集計か科目
								if (recordEnumerator.DisplayItemType == DisplayItemType.Calculation
									|| recordEnumerator.DisplayItemType == DisplayItemType.Kmk) {
									// Only Calculation and subject rows count as children.
									// Headings and lines do not keep a parent alive.
									treeItem.ChildTrialBalanceList.Add(recordEnumerator);
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// 親集計行取得
			/// </summary>
			/// <returns>親集計行</returns>
			public List<T> GetParentCalculationList()
			{
				// Rows are returned in the order their tree items were built. A row can appear
				// more than once when it lies under two top totals.
				var parentCalculationList = new List<T>();

				m_TreeItemList.ForEach(treeItem => {
					// Only Calculation rows can be protected parents.
					if (treeItem.TrialBalance.DisplayItemType != DisplayItemType.Calculation) {
						return;
					}

					// 子がなければ親集計行ではない
					if (treeItem.ChildTrialBalanceList.Count == 0) {
						return;
					}

					// A parent is kept when any child is a subject row, since subjects have
					// already been pruned, or a Calculation row that IsRemoveCalculation would not
					// remove.
					if (!treeItem.ChildTrialBalanceList.Any(child =>
						(child.DisplayItemType == DisplayItemType.Calculation) ? !IsRemoveCalculation(child) : true)) {
						return;
					}

					parentCalculationList.Add(treeItem.TrialBalance);
				});

				return parentCalculationList;
			}

			/// <summary>
			/// 削除する集計行かを判定する
			/// </summary>
			/// <param name="trialBalance">集計値情報</param>
			/// <returns>削除するか</returns>
			private bool IsRemoveCalculation(T trialBalance)
			{
				// Non-Calculation rows are never judged here.
				if (trialBalance.DisplayItemType != DisplayItemType.Calculation) {
					return false;
				}

				// 集計軸取得
				BETrialBalanceAxis axis;
				// This mirrors the Plus, Minus and None rules of RemoveCalculation. The Compulsion
				// and NVS exceptions are not applied, so a Compulsion child counts as kept.
				if (!m_CalculationAxisDictionary.TryGetValue(trialBalance.LayoutId, out axis)) {
					// 集計軸が見つからない場合は削除しない
					return false;
				}

				// 集計区分
				switch (axis.CalculationOutputType) {
					case CalculationOutputType.Plus:
						// プラス表示でなければ
						return (trialBalance.IsPlusCalculation(axis.DrCrMode)) ? false : true;

					case CalculationOutputType.Minus:
						// マイナス表示ならば
						return (trialBalance.IsPlusCalculation(axis.DrCrMode)) ? true : false;

					case CalculationOutputType.None:
						// 無表示行で0円の時は削除する。0円集計行の表示の可否はここで切り替えている
						return (m_Is0Yen == false && trialBalance.Is0Yen == true) ? true : false;

					// Output types not listed above are treated as kept.
					default:
						return false;
				}
			}

			/// <summary>
			/// 集計情報と子要素を持つ集計情報ツリーアイテム
			/// </summary>
			private class TreeItem
			{
				/// <summary>
				/// 集計情報
				/// </summary>
				readonly T m_TrialBalance;

				/// <summary>
				/// 集計情報子要素
				/// </summary>
				public List<T> ChildTrialBalanceList { get; } = new List<T>();

				/// <summary>
				/// コンストラクタ
				/// </summary>
				/// <param name="trialBalance">集計情報</param>
				public TreeItem(T trialBalance)
				{
					// The row is stored read-only, while the child list stays open so that
					// InitializeCalculationItemList can fill it.
					m_TrialBalance = trialBalance;
				}

				/// <summary>
				/// 集計情報プロパティ
				/// </summary>
				public T TrialBalance
				{
					get {
						return m_TrialBalance;
					}
				}
			}
		}
		#endregion

		#region 集計科目コード定義
		/// <summary>
		/// 試算表の事業分類別科目の集計科目コードの定義を行います。
		/// </summary>
		public static class ItemCodeDefine
		{
			/// <summary>
			/// 集計科目コード(公益20)
			/// </summary>
			public static class Koeki20
			{
				/// <summary>
				/// 【貸借対照表】 現金預金合計欄
				/// </summary>
				public const string 現金預金合計 = "T000";

				/// <summary>
				/// 【貸借対照表】 流動資産合計欄
				/// </summary>
				public const string 流動資産合計 = "T001";

				/// <summary>
				/// 【貸借対照表】 基本財産合計欄
				/// </summary>
				public const string 基本財産合計 = "T002";

				/// <summary>
				/// 【貸借対照表】 特定資産合計欄
				/// </summary>
				public const string 特定資産合計 = "T003";

				/// <summary>
				/// 【貸借対照表】 その他固定資産合計欄
				/// </summary>
				public const string その他固定資産合計 = "T004";

				/// <summary>
				/// 【貸借対照表】 固定資産合計欄
				/// </summary>
				public const string 固定資産合計 = "T005";

				/// <summary>
				/// 【貸借対照表】 資産合計欄
				/// </summary>
				public const string 資産合計 = "T006";

				/// <summary>
				/// 【貸借対照表】 流動負債合計欄
				/// </summary>
				public const string 流動負債合計 = "T007";

				/// <summary>
				/// 【貸借対照表】 固定負債合計欄
				/// </summary>
				public const string 固定負債合計 = "T008";

				/// <summary>
				/// 【貸借対照表】 負債合計欄
				/// </summary>
				public const string 負債合計 = "T009";

				/// <summary>
				/// 【貸借対照表】 基金欄
				/// </summary>
				public const string 基金 = "T010";

				/// <summary>
				/// 【貸借対照表】 指定正味財産合計欄
				/// </summary>
				public const string 指定正味財産合計 = "T011";

				/// <summary>
				/// 【貸借対照表】 一般正味財産欄
				/// </summary>
				public const string 一般正味財産 = "T012";

				/// <summary>
				/// 【貸借対照表】 代替基金欄
				/// </summary>
				public const string 代替基金 = "T013";

				/// <summary>
				/// 【貸借対照表】 その他一般正味財産欄
				/// </summary>
				public const string その他一般正味財産 = "T014";

				/// <summary>
				/// 【貸借対照表】 一般正味財産合計欄
				/// </summary>
				public const string 一般正味財産合計 = "T015";

				/// <summary>
				/// 【貸借対照表】 正味財産合計欄
				/// </summary>
				public const string 正味財産合計 = "T016";

				/// <summary>
				/// 【貸借対照表】 負債及び正味財産合計欄
				/// </summary>
				public const string 負債及び正味財産合計 = "T017";

				/// <summary>
				/// 【正味財産増減計算書】 税引前一般正味財産増減額
				/// </summary>
				public const string 税引前一般正味財産増減額 = "T108";

				/// <summary>
				/// 【正味財産増減計算書】 当期一般正味財産増減額欄
				/// </summary>
				public const string 当期一般正味財産増減額 = "T109";

				/// <summary>
				/// 【正味財産増減計算書】 一般正味財産期首残高欄
				/// </summary>
				public const string 一般正味財産期首残高 = "T110";

				/// <summary>
				/// 【正味財産増減計算書】 一般正味財産期首残高調整額
				/// </summary>
				public const string 一般正味財産期首残高調整額 = "T111";

				/// <summary>
				/// 【正味財産増減計算書】 一般正味財産期末残高欄
				/// </summary>
				public const string 一般正味財産期末残高 = "T112";

				/// <summary>
				/// 【正味財産増減計算書】 当期指定正味財産増減額欄
				/// </summary>
				public const string 当期指定正味財産増減額 = "T113";

				/// <summary>
				/// 【正味財産増減計算書】 指定正味財産期首残高欄
				/// </summary>
				public const string 指定正味財産期首残高 = "T114";

				/// <summary>
				/// 【正味財産増減計算書】 指定正味財産期末残高欄
				/// </summary>
				public const string 指定正味財産期末残高 = "T115";

				/// <summary>
				/// 【正味財産増減計算書】 当期基金増減額欄
				/// </summary>
				public const string 当期基金増減額 = "T116";

				/// <summary>
				/// 【正味財産増減計算書】 基金期首残高欄
				/// </summary>
				public const string 基金期首残高 = "T117";

				/// <summary>
				/// 【正味財産増減計算書】 基金期末残高欄
				/// </summary>
				public const string 基金期末残高 = "T118";

				/// <summary>
				/// 【正味財産増減計算書】 正味財産期末残高欄
				/// </summary>
				public const string 正味財産期末残高 = "T119";

				/// <summary>
				/// 【収支計算書】 事業活動収入計欄
				/// </summary>
				public const string 事業活動収入計 = "T200";

				/// <summary>
				/// 【収支計算書】 事業活動支出計欄
				/// </summary>
				public const string 事業活動支出計 = "T201";

				/// <summary>
				/// 【収支計算書】 小計欄
				/// </summary>
				public const string 小計 = "T202";

				/// <summary>
				/// 【収支計算書】 投資活動収入計欄
				/// </summary>
				public const string 投資活動収入計 = "T204";

				/// <summary>
				/// 【収支計算書】 投資活動支出計欄
				/// </summary>
				public const string 投資活動支出計 = "T205";

				/// <summary>
				/// 【収支計算書】 財務活動収入計欄
				/// </summary>
				public const string 財務活動収入計 = "T207";

				/// <summary>
				/// 【収支計算書】 財務活動支出計欄
				/// </summary>
				public const string 財務活動支出計 = "T208";

				/// <summary>
				/// 【収支計算書】 予備費欄
				/// </summary>
				public const string 予備費 = "T210";

				/// <summary>
				/// 【収支計算書】 予備費からの振替欄
				/// </summary>
				public const string 予備費からの振替 = "T211";

				/// <summary>
				/// 【収支計算書】 前期繰越収支差額欄
				/// </summary>
				public const string 前期繰越収支差額 = "T213";

				/// <summary>
				/// 【収支計算書】 次期繰越収支差額欄
				/// </summary>
				public const string 次期繰越収支差額 = "T214";
			}

			/// <summary>
			/// 集計科目コード(公益62)
			/// </summary>
			public static class Koeki62
			{
				/// <summary>
				/// 【貸借対照表】 現金預金合計欄
				/// </summary>
				public const string 現金預金合計 = "T300";

				/// <summary>
				/// 【貸借対照表】 流動資産合計欄
				/// </summary>
				public const string 流動資産合計 = "T301";

				/// <summary>
				/// 【貸借対照表】 基本財産合計欄
				/// </summary>
				public const string 基本財産合計 = "T302";

				/// <summary>
				/// 【貸借対照表】 その他固定資産合計欄
				/// </summary>
				public const string その他固定資産合計 = "T303";

				/// <summary>
				/// 【貸借対照表】 固定資産合計欄
				/// </summary>
				public const string 固定資産合計 = "T304";

				/// <summary>
				/// 【貸借対照表】 資産合計欄
				/// </summary>
				public const string 資産合計 = "T305";

				/// <summary>
				/// 【貸借対照表】 流動負債合計欄
				/// </summary>
				public const string 流動負債合計 = "T306";

				/// <summary>
				/// 【貸借対照表】 固定負債合計欄
				/// </summary>
				public const string 固定負債合計 = "T307";

				/// <summary>
				/// 【貸借対照表】 負債合計欄
				/// </summary>
				public const string 負債合計 = "T308";

				/// <summary>
				/// 【貸借対照表】 正味財産欄
				/// </summary>
				public const string 正味財産 = "T309";

				/// <summary>
				/// 【貸借対照表】 負債及び正味財産合計欄
				/// </summary>
				public const string 負債及び正味財産合計 = "T310";

				/// <summary>
				/// 【収支計算書】 当期収入合計欄
				/// </summary>
				public const string 当期収入合計 = "T400";

				/// <summary>
				/// 【収支計算書】 前期繰越収支差額欄
				/// </summary>
				public const string 前期繰越収支差額 = "T401";

				/// <summary>
				/// 【収支計算書】 予備費欄
				/// </summary>
				public const string 予備費 = "T403";

				/// <summary>
				/// 【収支計算書】 予備費からの振替欄
				/// </summary>
				public const string 予備費からの振替 = "T404";

				/// <summary>
				/// 【収支計算書】 当期支出合計欄
				/// </summary>
				public const string 当期支出合計 = "T405";

				/// <summary>
				/// 【収支計算書】 当期収支差額欄
				/// </summary>
				public const string 当期収支差額 = "T406";

				/// <summary>
				/// 【収支計算書】 次期繰越収支差額欄
				/// </summary>
				public const string 次期繰越収支差額 = "T407";

				/// <summary>
				/// 【正味財産ストック式】 当期収支差額(増加の部)合計欄
				/// </summary>
				public const string 当期収支差額_増加の部_ストック式 = "T500";

				/// <summary>
				/// 【正味財産ストック式】 資産増加額計
				/// </summary>
				public const string 資産増加額計 = "T501";

				/// <summary>
				/// 【正味財産ストック式】 負債減少額計欄
				/// </summary>
				public const string 負債減少額計 = "T502";

				/// <summary>
				/// 【正味財産ストック式】 増加額合計欄
				/// </summary>
				public const string 増加額合計 = "T503";

				/// <summary>
				/// 【正味財産ストック式】 当期収支差額(減少の部)合計欄
				/// </summary>
				public const string 当期収支差額_減少の部_ストック式 = "T504";

				/// <summary>
				/// 【正味財産ストック式】 資産減少額計欄
				/// </summary>
				public const string 資産減少額計 = "T505";

				/// <summary>
				/// 【正味財産ストック式】 負債増加額計
				/// </summary>
				public const string 負債増加額計 = "T506";

				/// <summary>
				/// 【正味財産ストック式】 減少額合計欄
				/// </summary>
				public const string 減少額合計 = "T507";

				/// <summary>
				/// 【正味財産ストック式】 前期繰越正味財産額
				/// </summary>
				public const string 前期繰越正味財産額_ストック式 = "T510";

				/// <summary>
				/// 【正味財産ストック式】 期末正味財産合計額
				/// </summary>
				public const string 期末正味財産合計額_ストック式 = "T511";

				/// <summary>
				/// 【正味財産フロー式】 増加の部合計
				/// </summary>
				public const string 合計_増加原因の部 = "T600";

				/// <summary>
				/// 【正味財産フロー式】 減少の部合計
				/// </summary>
				public const string 合計_減少原因の部 = "T601";

				/// <summary>
				/// 【正味財産フロー式】 前期繰越正味財産額の合計欄
				/// </summary>
				public const string 前期繰越正味財産額_フロー式 = "T604";

				/// <summary>
				/// 【正味財産フロー式】 期末正味財産合計額
				/// </summary>
				public const string 期末正味財産合計額_フロー式 = "T605";
			}

			/// <summary>
			/// 集計科目コード(社福23)
			/// </summary>
			public static class Syafuku
			{
				/// <summary>
				/// 【貸借対照表】 現金預金合計欄
				/// </summary>
				public const string 現金預金合計 = "T000";

				/// <summary>
				/// 【貸借対照表】 流動資産合計欄
				/// </summary>
				public const string 流動資産合計 = "T001";

				/// <summary>
				/// 【貸借対照表】 基本財産合計欄
				/// </summary>
				public const string 基本財産合計 = "T002";

				/// <summary>
				/// 【貸借対照表】 その他固定資産合計欄
				/// </summary>
				public const string その他固定資産合計 = "T003";

				/// <summary>
				/// 【貸借対照表】 固定資産合計欄
				/// </summary>
				public const string 固定資産合計 = "T004";

				/// <summary>
				/// 【貸借対照表】 資産の部合計欄
				/// </summary>
				public const string 資産の部合計 = "T005";

				/// <summary>
				/// 【貸借対照表】 流動負債合計欄
				/// </summary>
				public const string 流動負債合計 = "T006";

				/// <summary>
				/// 【貸借対照表】 固定負債合計欄
				/// </summary>
				public const string 固定負債合計 = "T007";

				/// <summary>
				/// 【貸借対照表】 負債の部合計欄
				/// </summary>
				public const string 負債の部合計 = "T008";

				/// <summary>
				/// 【貸借対照表】 次期繰越活動増減差額
				/// </summary>
				public const string 次期繰越活動増減差額_貸借対照表 = "T014";

				/// <summary>
				/// 【貸借対照表】 純資産の部合計欄
				/// </summary>
				public const string 純資産の部合計 = "T016";

				/// <summary>
				/// 【貸借対照表】 負債及び純資産の部合計
				/// </summary>
				public const string 負債及び純資産の部合計 = "T017";

				/// <summary>
				/// 【事業活動計算書】 サービス活動収益計
				/// </summary>
				public const string サービス活動収益計 = "T100";

				/// <summary>
				/// 【事業活動計算書】 就労支援事業費用
				/// </summary>
				public const string 就労支援事業費用 = "T101";

				/// <summary>
				/// 【事業活動計算書】 就労支援事業販売原価
				/// </summary>
				public const string 就労支援事業販売原価 = "T102";

				/// <summary>
				/// 【事業活動計算書】 授産事業費用
				/// </summary>
				public const string 授産事業費用 = "T105";

				/// <summary>
				/// 【事業活動計算書】 サービス活動費用計
				/// </summary>
				public const string サービス活動費用計 = "T107";

				/// <summary>
				/// 【事業活動計算書】 サービス活動外収益計
				/// </summary>
				public const string サービス活動外収益計 = "T109";

				/// <summary>
				/// 【事業活動計算書】 サービス活動外費用計
				/// </summary>
				public const string サービス活動外費用計 = "T110";

				/// <summary>
				/// 【事業活動計算書】 特別収益計
				/// </summary>
				public const string 特別収益計 = "T113";

				/// <summary>
				/// 【事業活動計算書】 特別費用計
				/// </summary>
				public const string 特別費用計 = "T114";

				/// <summary>
				/// 【事業活動計算書】 前期繰越活動増減差額
				/// </summary>
				public const string 前期繰越活動増減差額 = "T118";

				/// <summary>
				/// 【事業活動計算書】 次期繰越活動増減差額
				/// </summary>
				public const string 次期繰越活動増減差額_事業活動計算書 = "T120";

				/// <summary>
				/// 【資金収支計算書】事業活動収入計
				/// </summary>
				public const string 事業活動収入計 = "T200";

				/// <summary>
				/// 【資金収支計算書】就労支援事業支出
				/// </summary>
				public const string 就労支援事業支出 = "T201";

				/// <summary>
				/// 【資金収支計算書】就労支援事業販売原価支出
				/// </summary>
				public const string 就労支援事業販売原価支出 = "T202";

				/// <summary>
				/// 【資金収支計算書】就労支援事業製造原価支出
				/// </summary>
				public const string 就労支援事業製造原価支出 = "T203";

				/// <summary>
				/// 【資金収支計算書】就労支援事業販管費支出
				/// </summary>
				public const string 就労支援事業販管費支出 = "T204";

				/// <summary>
				/// 【資金収支計算書】事業活動支出計
				/// </summary>
				public const string 事業活動支出計 = "T205";

				/// <summary>
				/// 【資金収支計算書】施設整備等収入計
				/// </summary>
				public const string 施設整備等収入計 = "T207";

				/// <summary>
				/// 【資金収支計算書】施設整備等支出計
				/// </summary>
				public const string 施設整備等支出計 = "T208";

				/// <summary>
				/// 【資金収支計算書】その他の活動収入計
				/// </summary>
				public const string その他の活動収入計 = "T210";

				/// <summary>
				/// 【資金収支計算書】その他の活動支出計
				/// </summary>
				public const string その他の活動支出計 = "T211";

				/// <summary>
				/// 【資金収支計算書】予備費
				/// </summary>
				public const string 予備費 = "T213";

				/// <summary>
				///【資金収支計算書】 予備費からの振替
				/// </summary>
				public const string 予備費からの振替 = "T214";

				/// <summary>
				/// 【資金収支計算書】前期末支払資金残高
				/// </summary>
				public const string 前期末支払資金残高 = "T216";

				/// <summary>
				/// 【資金収支計算書】当期末支払資金残高
				/// </summary>
				public const string 当期末支払資金残高 = "T217";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 当期材料費
				/// </summary>
				public const string 当期材料費 = "T301";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 当期労務費
				/// </summary>
				public const string 当期労務費 = "T302";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 当期外注加工費
				/// </summary>
				public const string 当期外注加工費 = "T305";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 当期経費
				/// </summary>
				public const string 当期経費 = "T306";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 材料費計
				/// </summary>
				public const string 材料費計 = "T500";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 労務費計
				/// </summary>
				public const string 労務費計 = "T501";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 外注加工費計
				/// </summary>
				public const string 外注加工費計 = "T503";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 経費計
				/// </summary>
				public const string 経費計 = "T504";

				/// <summary>
				/// 【就労支援事業製造原価明細書】 棚卸資産増減額
				/// </summary>
				public const string 棚卸資産増減額 = "T505";
			}
		}
		#endregion
	}
}
