/*
 * Models one row of a beginning-balance report and fills in the computed rows of a whole report
 * list. Rows are told apart by Type. KmkLine and HojoLine rows hold entered amounts. CalcTotalLine
 * writes the Total, KmkGroupLine, Difference, ShikinTotal and ShikinDifference rows, and only
 * reads a KmkTotal row. MergeLineData is the single place where a detail row is added into an
 * aggregate row and its lock types are carried along. IsReferenceLock decides when an aggregate
 * shows zero instead of a sum. The Join extension attaches BEKmk and BEHojoSimple objects by id;
 * CalcTotalLine reads report.Kmk, so Kmk has to be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework; 

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 期首残情報
    /// </summary>
    [Serializable]
    public class BEBeginningBalanceReport : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IKmkMasterLock, IBuMasterLock, IMgrMasterLock
    {
        /// <summary>マスター名</summary>
        public const string MasterName = "期首残高";

        /// <summary>会計区分ユニークキー</summary>
        [ToStringParameter]
        public int MgrId { get; set; }
        /// <summary>事業ユニークキー</summary>
        [ToStringParameter]
        public int BuId { get; set; }
        /// <summary>行種別列挙体</summary>
        [ToStringParameter]
        public DataType Type { get; set; }
        /// <summary>表示インデント列挙体</summary>
        [ToStringParameter]
        public IndentCount IndentCount { get; set; }
        /// <summary>科目ID</summary>
        [ToStringParameter]
        public int KmkId { get; set; }
        /// <summary>補助ID</summary>
        [ToStringParameter]
        public int HojoId { get; set; }
        /// <summary>行タイトル</summary>
        [ToStringParameter]
        public string ItemName { get; set; }
        /// <summary>貸借区分列挙体</summary>
        [ToStringParameter]
        public DrCrMode DrCrMode { get; set; }
        /// <summary>本計合計の対象となるグループタイプ群</summary>
        [ToStringParameter]
        public List<long> GroupTypeList { get; set; }
        /// <summary>借方金額</summary>
        [ToStringParameter]
        public decimal DrMoney { get; set; }
        /// <summary>貸方金額</summary>
        [ToStringParameter]
        public decimal CrMoney { get; set; }
        /// <summary>科目情報</summary>
        [ToStringParameter]
        public BEKmk Kmk { get; set; }
        /// <summary>補助情報</summary>
        [ToStringParameter]
        public BEHojoSimple Hojo { get; set; }
        /// <summary>補助科目合計金額</summary>
        [ToStringParameter]
        public decimal HojoTotalMoney { get; set; }
        /// <summary>期首残印刷帳票種別</summary>
        [ToStringParameter]
        public NpcPaperType NpcPaperType { get; set; }
        /// <summary>残高を集計の対象とするかどうか</summary>
        [ToStringParameter]
        public bool IsReflectTotal { get; set; }

        /// <summary>
        /// エラーメッセージの内容を返却する
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// Clone and Copy the target class.
        /// コピー先の参照先は同一。
        /// </summary>
        /// <param name="obj">Destination of copy.</param>
        public void CopyTo(BEBeginningBalanceReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// plone Target clone.
        /// コピー先の参照先は同一。
        /// </summary>
        public new BEBeginningBalanceReport Clone()
        {
            return (BEBeginningBalanceReport)base.Clone();
        }

        /// <summary>独自でValidateメソッドで使用する文字列</summary>
        private string m_InvalidMessage = string.Empty;

        #region IMasterEntity メンバ
        /// <summary>
        /// DisplayEntity
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                return MasterName;
            }
        }

        /// <summary>
        /// Validateをおこなう
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Every report row is reported as valid. No field is checked, so m_InvalidMessage
            // stays empty.
            return true;
        }
        #endregion

        /// <summary>会計ロック種別</summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>事業ロック種別</summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>科目ロック種別</summary>
        public MasterLockType KmkLockType { get; set; }

        #region メソッド

        /// <summary>
        /// [経常収支計算] 期首残高予算書で期首残高を計算します
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="type"></param>
        /// <param name="beComp"></param>
        public static void CalcTotalLine(List<BEBeginningBalanceReport> collection, BeginningBalanceType type, BEComp beComp)
        {
            // Only the first Total row found is updated; any later Total rows are left as they
            // are.
            var total = collection.Find(report => report.Type == DataType.Total);

            // The sums are built in this separate row. Its Type is Total, which MergeLineData
            // accepts as a target, and it starts with zero amounts and default lock types.
            var dummyTotal = new BEBeginningBalanceReport { Type = DataType.Total };

            // 合計計算
            collection.ForEach(report =>
                {
                    // 通常行(科目行・補助科目行)以外は、計算に含めない
                    if (report.Type != DataType.KmkLine && report.Type != DataType.HojoLine)
                        return;
                    
                    // 残高を集計の対象となっている科目を合計計算する
                    if (CheckSumKmk(report))
                        dummyTotal.MergeLineData(report);
                });

            // Lock types and amounts are copied, but ItemName is not. Example: two reflected
            // KmkLine rows with Dr 100 and Dr 50 and no locks give the Total Dr 150. If either row
            // carries KmkLockType Reference, the Total becomes 0. Once Reference is set,
            // MergeLineData never replaces it, and it zeroes the amounts on every later merge.
            if (total != null)
            {
                total.KmkLockType = dummyTotal.KmkLockType;
                total.BuLockType = dummyTotal.BuLockType;
                total.DrMoney = dummyTotal.DrMoney;
                total.CrMoney = dummyTotal.CrMoney;
            }
                
            
            // These hold the amounts for the Difference row. In the hojo branch they stay zero
            // when no KmkTotal row exists.
            var difDr = decimal.Zero;
            var difCr = decimal.Zero;

            // 資金の増加、減少
            var drShikinTotal = decimal.Zero;
            var crShikinTotal = decimal.Zero;

            // 前期末支払資金残高
            var drZenkikurikosiTotal = decimal.Zero;
            // These four sums are filled only for BeginningBalanceType.Kmk. For any other type,
            // the ShikinTotal and ShikinDifference rows end up with 0 whether or not they are
            // locked.
            var crZenkikurikosiTotal = decimal.Zero;

            // 科目残表の場合は明細残高の集計合計
            if (type == BeginningBalanceType.Kmk)
            {
                // 主科目グループ行
                collection.ForEach(report =>
                    {
                        // Group rows are recomputed in place. Unlike the Total, both they and the
                        // sums below ignore IsReflectTotal. A KmkLine row must have Kmk set, as
                        // Join does, or report.Kmk throws NullReferenceException.
                        if (report.Type == DataType.KmkGroupLine)
                        {
                            // 主科目グループ残高を集計
                            CalculationKmkGroupLineRow(report, collection);
                        }
                        // 主科目行の場合
                        else if (report.Type == DataType.KmkLine)
                        {
                            #region 資金の増加・減少の残高計算
                            // 資金に属する科目の場合
                            if (report.Kmk.ShikinFundMode == true)
                            {
                                // 借方
                                drShikinTotal += report.DrMoney;
                                // 貸方
                                crShikinTotal += report.CrMoney;
                            }

                            // 前期末支払資金残高に属する場合
                            if (IsZenkikurikoshi(report.Kmk, beComp.ProductType) == true)
                            {
                                // 借方
                                drZenkikurikosiTotal += report.DrMoney;
                                // 貸方
                                crZenkikurikosiTotal += report.CrMoney;
                            }
                            #endregion
                        }
                    });
                // 差引残高
                difDr = (dummyTotal.DrMoney - dummyTotal.CrMoney);
                // Example: a dummyTotal of Dr 1,000 and Cr 600 gives difDr 400 and difCr 0. The
                // whole difference goes on the debit side and can be negative.
                difCr = decimal.Zero;
            }

            // 補助科目残高の場合は科目残高合計
            else
            {
                // For hojo balances, the difference is taken side by side against the first
                // KmkTotal row.
                var kmkTotal = collection.Find(report => report.Type == DataType.KmkTotal);
                if (kmkTotal != null)
                {
                    // 差引残高
                    difDr = (dummyTotal.DrMoney - kmkTotal.DrMoney);
                    // Example: reflected hojo rows of Dr 500 and Cr 200, against a KmkTotal of Dr
                    // 520 and Cr 200, give difDr -20 and difCr 0.
                    difCr = (dummyTotal.CrMoney - kmkTotal.CrMoney);
                }

            }

            // 差引残高に値を設定
            var differenceLine = collection.Find(report => report.Type == DataType.Difference);
            if (differenceLine != null)
            {
                // The lock types are copied from dummyTotal before IsReferenceLock is asked. A
                // reference lock on any reflected detail row therefore zeroes this row too.
                differenceLine.KmkLockType = dummyTotal.KmkLockType;
                differenceLine.BuLockType = dummyTotal.BuLockType;
                if (differenceLine.IsReferenceLock())
                {
                    differenceLine.DrMoney = decimal.Zero;
                    differenceLine.CrMoney = decimal.Zero;
                }
                else
                {
                    differenceLine.DrMoney = difDr;
                    differenceLine.CrMoney = difCr;
                }
            }

            var shikinTotalLine = collection.Find(report => report.Type == DataType.ShikinTotal);
            // 資金の増加・減少（合計計算）
            if (shikinTotalLine != null)
            {
                // Locks are taken from dummyTotal, so this row is zeroed by the same reflected
                // detail rows as the Difference row, even though its own sum ignores
                // IsReflectTotal.
                shikinTotalLine.KmkLockType = dummyTotal.KmkLockType;
                shikinTotalLine.BuLockType = dummyTotal.BuLockType;
                if (shikinTotalLine.IsReferenceLock())
                {
                    shikinTotalLine.DrMoney = decimal.Zero;
                    shikinTotalLine.CrMoney = decimal.Zero;
                }
                else
                {
                    // Example: shikin rows with Dr 300 and Cr 100 put 200 on the debit side and 0
                    // on the credit side.
                    var shikinTotal = drShikinTotal - crShikinTotal;
                    shikinTotalLine.DrMoney = shikinTotal;
                    shikinTotalLine.CrMoney = decimal.Zero;
                }
            }

            var shikinDifferenceLine = collection.Find(report => report.Type == DataType.ShikinDifference);
            // 資金の増加・減少（差引計算）
            if (shikinDifferenceLine != null)
            {
                // The same lock rule applies as for the Difference and ShikinTotal rows.
                shikinDifferenceLine.KmkLockType = dummyTotal.KmkLockType;
                shikinDifferenceLine.BuLockType = dummyTotal.BuLockType;
                if (shikinDifferenceLine.IsReferenceLock())
                {
                    shikinDifferenceLine.DrMoney = decimal.Zero;
                    shikinDifferenceLine.CrMoney = decimal.Zero;
                }
                else
                {
                    // Example: shikin rows of Dr 300 and Cr 100, plus rows where IsZenkikurikoshi
                    // is true with Cr 150 and Dr 0, give tmpTotal 150. The debit is then 300 - 100
                    // - 150 = 50.
                    var tmpTotal = crZenkikurikosiTotal - drZenkikurikosiTotal;
                    var shikinTotal = drShikinTotal - crShikinTotal - tmpTotal;
                    shikinDifferenceLine.DrMoney = shikinTotal;
                    shikinDifferenceLine.CrMoney = decimal.Zero;
                }
            }
        }

        /// <summary>
        /// 主科目グループ行目を計算
        /// </summary>
        /// <param name="report"></param>
        /// <param name="lines"></param>
        private static void CalculationKmkGroupLineRow(BEBeginningBalanceReport report, List<BEBeginningBalanceReport> lines)
        {
            // 合計計算
            report.DrMoney = decimal.Zero;
            // The amounts are reset but the lock types are not, so a lock picked up on an earlier
            // CalcTotalLine run stays on this row.
            report.CrMoney = decimal.Zero;

            // Only KmkLine and KmkGroupLine rows can be children of a group.
            var kmkList = lines.FindAll(target => target.Type == DataType.KmkLine || (target.Type == DataType.KmkGroupLine));

            // 各主科目行に対し
            kmkList.FindAll(target => target.Kmk.KmkGroupId == report.KmkId).ForEach(report2 =>
                {
                    // グループのサブじゃない場合は、そのまま 親(大区分または中区分)の科目グループラインに主科目行上の金額を合算する
                    if (report2.Kmk.KmkGroupLevel == KmkGroupLevel.Level1)
                    {
                        // A Level1 child is merged directly. MergeLineData only adds KmkLine and
                        // HojoLine rows, so a Level1 child that is itself a KmkGroupLine adds
                        // nothing here.
                        report.MergeLineData(report2);
                    }
                    // サブカテゴリの場合、その配下の科目行を自分本体に計上する
                    else
                    {
                        // A child at any other level is treated as a sub-group. The rows whose
                        // KmkGroupId equals the child's KmkId are merged, one level down and no
                        // deeper. Example: group 10 with a non-Level1 sub-group 11 that holds
                        // KmkLine rows of Dr 40 and Dr 60 gets Dr 100.
                        kmkList.FindAll(target => target.Kmk.KmkGroupId == report2.KmkId).ForEach(report3 =>
                            {
                                report.MergeLineData(report3);
                            });
                    }
                });
        }

        /// <summary>
        /// 集計の対象となっている科目を合計計算するかどうか
        /// </summary>
        /// <param name="normalLine"></param>
        /// <returns>集計の対象となっている科目を合計計算する場合：true そうでない場合：false</returns>
        private static bool CheckSumKmk(BEBeginningBalanceReport normalLine)
        {
            // 通常行以外は、計算に含めない
            if (normalLine == null || (normalLine.Type != DataType.KmkLine && normalLine.Type != DataType.HojoLine))
                return false;

            // 残高を集計の対象となっているかどうか
            var result = normalLine.IsReflectTotal;

            // The type test repeats the caller's, so for a detail row the result is just its
            // IsReflectTotal flag. A null row gives false.
            return result;
        }

        /// <summary>
        /// 前期末支払資金残高に属する科目かどうか
        /// </summary>
        /// <param name="beKmk">科目情報</param>
        /// <param name="productType">業務</param>
        /// <returns>前期末支払資金残高に属する場合：true でない場合：false</returns>
        private static bool IsZenkikurikoshi(BEKmk beKmk, NpcProductType productType)
        {
            // False is kept for any product type without a case, so such rows never count toward
            // the zenkikurikoshi sums.
            var result = false;

            switch (productType)
            {
                case NpcProductType.Syafuku23:
                    // Each product type is mapped to one attribute group, which is checked through
                    // BEKmk.IsGroupType.
                    result = beKmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他_前期末支払資金残高);
                    break;

                case NpcProductType.Koeki20:
                    result = beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_その他_前期繰越収支差額);
                    break;

                case NpcProductType.Koeki62:
                    result = beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_収支計算書_収入_前期繰越収支差額);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 対象行が参照ロック上かどうか
        /// </summary>
        /// <returns>参照ロック上の行の場合 true そうでない場合 false</returns>
        internal bool IsReferenceLock()
        {
            // Either lock being Reference is enough. Every other MasterLockType value counts as
            // unlocked here.
            if (KmkLockType == MasterLockType.Reference || BuLockType == MasterLockType.Reference)
                return true;

            return false;
        }

        /// <summary>
        /// 期首残高の行情報をマージする
        /// </summary>
        /// <param name="normalLine">マージする情報</param>
        internal void MergeLineData(BEBeginningBalanceReport normalLine)
        {
            // 集計行以外は、マージしない
            if (Type != DataType.Calculation && Type != DataType.Total && Type != DataType.KmkGroupLine)
                return;

            // 通常行以外は、計算に含めない
            if (normalLine == null || (normalLine.Type != DataType.KmkLine && normalLine.Type != DataType.HojoLine))
                return;

            // 科目ロック 更新時の上書き確認処理
            if (normalLine.KmkLockType != MasterLockType.None && KmkLockType != MasterLockType.Reference)
                this.KmkLockType = normalLine.KmkLockType;

            // 事業ロック 更新時の上書き確認処理
            if (normalLine.BuLockType != MasterLockType.None && BuLockType != MasterLockType.Reference)
                this.BuLockType = normalLine.BuLockType;

            // ロック状態より、参照ロックならば金額はスキップ
            if (IsReferenceLock())
            {
                // Before this point, a detail row's non-None locks overwrite this row's unless
                // this row already has Reference, which makes Reference sticky. Under a reference
                // lock, the title is cleared as well as the amounts, and this happens again on
                // every later merge.
                this.ItemName = string.Empty;
                this.DrMoney = decimal.Zero;
                this.CrMoney = decimal.Zero;
            }
            else
            {
                // Both sides are added as they are. Decimal addition throws OverflowException,
                // rather than wrapping, if a sum goes past decimal's range.
                this.DrMoney = this.DrMoney + normalLine.DrMoney;
                this.CrMoney = this.CrMoney + normalLine.CrMoney;
            }
        }

        #endregion
    }

    /// <summary>
    /// 期首残高帳票情報の拡張メソッド定義。
    /// </summary>
    public static class BEBeginningBalanceReportExtension
    {
        /// <summary>
        /// 科目情報および補助科目情報を期首残高帳票情報に情報紐づけをおこなう。
        /// </summary>
        /// <param name="reports">期首残高リスト情報</param>
        /// <param name="kmkList">科目情報リスト情報</param>
        /// <param name="hojoList">補助科目情報リスト情報</param>
        public static void Join(this List<BEBeginningBalanceReport> reports, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList)
        {
            // ToDictionary throws ArgumentException when two entries share an Id, so each list
            // must have unique ids.
            Dictionary<int, BEKmk> kmk_D = kmkList.ToDictionary(k => k.Id);
            Dictionary<int, BEHojoSimple> hojo_D = hojoList.ToDictionary(k => k.Id);

            BEKmk kmk = null;
            BEHojoSimple hojo = null;

            reports.ForEach(
                row =>
                {
                    // An id with no match gets BEKmk.Empty or BEHojoSimple.Empty instead of null,
                    // so CalcTotalLine can read Kmk without a null check. The kmk and hojo
                    // variables are only out targets and are reused for every row.
                    row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
                    row.Hojo = hojo_D.TryGetValue(row.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                });
        }
    }
}
