/*
 * Carries the search conditions for a journal check list. They are copied from a shared report
 * condition, BEAccCondition, and then normalized so that reversed journal-number and amount ranges
 * are swapped into order. IsEachData, IsTotalData, HasRemTable and SpecifiedDrCrKmk are derived
 * from the details flag, the amount target, the debit and credit account ID lists with their
 * aggregation types, the MgrBu condition, and the remark and label settings. ClearMasterId and
 * DisableEachData change the condition in place; because MgrBu and LabelSetting are shared
 * references taken from the source condition, those changes also reach that source object.
 * JournalCheckListMasterId is a separate read-only holder of the IDs for one journal line.
 */
using System;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳チェックリストの条件を表します。
    /// </summary>
    public class BEJournalCheckListCondition : BusinessEntityBase
    {
        /// <summary>
        /// 計上日付 From を返します。
        /// </summary>
        public IntDate CalcDateFrom { get; }

        /// <summary>
        /// 計上日付 To を返します。
        /// </summary>
        public IntDate CalcDateTo { get; }

        /// <summary>
        /// Get-only properties can be assigned only in a constructor; JournalNumFrom and
        /// JournalNumTo have private setters so that AdjastFromTo can swap them.
        /// </summary>
        public JournalClass JournalClassFrom { get; }
        public JournalClass JournalClassTo { get; }
        public IntDate InputDateFrom { get; }
        public IntDate InputDateTo { get; }
        public int JournalNumFrom { get; private set; }
        public int JournalNumTo { get; private set; }
        public ApprovalClass ApprovedRank { get; }
        public ApprovalClass UnapprovedRank { get; }
        public int ApproveUser { get; }
        public int InputUser { get; }
        public string InputModule { get; }
        public InputProgramClass InputProgramClass { get; }
        public bool IsDelLine { get; }
        public bool UsedDetails { get; }
        /// <summary>
        /// The amount filters, sub-account IDs, remark text and label setting stay publicly
        /// settable; values assigned after construction are not re-ordered by AdjastFromTo.
        /// </summary>
        public MoneyCalcType MoneyCalcType { get; set; }
        public MoneyCalcTarget MoneyCalcTarget { get; set; }
        public decimal MoneyFrom { get; set; }
        public decimal MoneyTo { get; set; }
        public MgrBuCondition MgrBu { get; }
        public KmkCalcType KmkCalcType { get; }
        public int DrHojoId { get; set; }
        public int DrShoId { get; set; }
        public int CrHojoId { get; set; }
        public int CrShoId { get; set; }
        public AggregationType DrKmkAggregationType { get; }
        public AggregationType CrKmkAggregationType { get; }
        public string RemString { get; set; }
        public LabelSetting LabelSetting { get; set; }
        public CheckJournalType CheckJournalType { get; }
        public bool BalanceAmountEffective { get; }
        public RangeType BalanceAmountRangeType { get; }
        public decimal BalanceAmountValue { get; }
        public SortOrderTypeFlags SortOrderType { get; }

        /// <summary>
        /// 借方科目IDリストを返します。
        /// </summary>
        public System.Collections.Generic.List<int> DrKmkIdList { get; } = new System.Collections.Generic.List<int>();

        /// <summary>
        /// 貸方科目IDリストを返します。
        /// </summary>
        public System.Collections.Generic.List<int> CrKmkIdList { get; } = new System.Collections.Generic.List<int>();
        

        #region コンストラクタ

        /// <summary>
        /// Leaves every property at its default value, so MgrBu and LabelSetting are null until
        /// set, and only LabelSetting has a setter.
        /// </summary>
        public BEJournalCheckListCondition()
        {
                    
        }

        /// <summary>
        /// 仕訳チェックリストの条件を初期化します。
        /// </summary>
        /// <param name="beAccCondition">帳票共通条件</param>
        public BEJournalCheckListCondition(BEAccCondition beAccCondition)
        {
            // Values are copied field by field; reference members such as MgrBu and LabelSetting
            // are shared with beAccCondition, not duplicated. DrKmkIdList and CrKmkIdList are not
            // filled here and start empty.
            CalcDateFrom = beAccCondition.CalcDateFrom;
            CalcDateTo = beAccCondition.CalcDateTo;
            JournalClassFrom = beAccCondition.JournalClassFrom;
            JournalClassTo = beAccCondition.JournalClassTo;
            InputDateFrom = beAccCondition.InputDateFrom;
            InputDateTo = beAccCondition.InputDateTo;
            JournalNumFrom = beAccCondition.JournalNumFrom;
            JournalNumTo = beAccCondition.JournalNumTo;
            ApprovedRank = beAccCondition.ApprovedRank;
            UnapprovedRank = beAccCondition.UnapprovedRank;
            ApproveUser = beAccCondition.ApproveUser;
            InputUser = beAccCondition.InputUser;
            InputModule = beAccCondition.InputModule;
            InputProgramClass = beAccCondition.InputProgramClass;
            // IsDelLine is read from the nested OtherCondition rather than from beAccCondition
            // itself.
            IsDelLine = beAccCondition.OtherCondition.IsDelLine;
            UsedDetails = beAccCondition.UsedDetails;
            MoneyCalcType = beAccCondition.MoneyCalcType;
            MoneyCalcTarget = beAccCondition.MoneyCalcTarget;
            MoneyFrom = beAccCondition.MoneyFrom;
            MoneyTo = beAccCondition.MoneyTo;
            MgrBu = beAccCondition.MgrBu;
            KmkCalcType = beAccCondition.KmkCalcType;
            // The unsuffixed Hojo, Sho and KmkAggregationType of the source feed the debit side,
            // and the members suffixed 2 feed the credit side.
            DrHojoId = beAccCondition.Hojo;
            DrShoId = beAccCondition.Sho;
            CrHojoId = beAccCondition.Hojo2;
            CrShoId = beAccCondition.Sho2;
            DrKmkAggregationType = beAccCondition.KmkAggregationType;
            CrKmkAggregationType = beAccCondition.Kmk2AggregationType;
            RemString = beAccCondition.RemString1;
            LabelSetting = beAccCondition.LabelSetting;
            CheckJournalType = beAccCondition.CheckJournalType;
            BalanceAmountEffective = beAccCondition.BalanceAmountEffective;
            BalanceAmountRangeType = beAccCondition.BalanceAmountRangeType;
            BalanceAmountValue = beAccCondition.BalanceAmountValue;
            SortOrderType = beAccCondition.SortOrderType;

            // Runs after all copies so it orders the copied values.
            AdjastFromTo();
        }

        private void AdjastFromTo()
        {
            // For example, JournalNumFrom 50 and JournalNumTo 10 become 10 and 50, and equal
            // values are left alone; MoneyFrom and MoneyTo are ordered the same way, each pair
            // independently.
            if (JournalNumFrom > JournalNumTo)
            {
                var _work = JournalNumTo;
                JournalNumTo = JournalNumFrom;
                JournalNumFrom = _work;
            }
            if (MoneyFrom > MoneyTo)
            {
                var _work = MoneyTo;
                MoneyTo = MoneyFrom;
                MoneyFrom = _work;
            }
        }
        #endregion

        public bool IsEachData
        {
            get
            {
                // && binds tighter than ||, so there are three alternatives: a MgrBu with non-zero
                // Id whose type is not MgrGroup; details in use with either an Each amount target
                // or a non-empty account list aggregated as Only; or a remark table. For example,
                // MgrBu Id 3 of type MgrGroup with UsedDetails false gives false, because
                // HasRemTable also requires UsedDetails.
                return MgrBu.Id != 0 && MgrBu.Type != MgrBuConditionType.MgrGroup
                    || UsedDetails && (MoneyCalcTarget == MoneyCalcTarget.Each
                        || ((DrKmkIdList.Any() && DrKmkAggregationType == AggregationType.Only) || (CrKmkIdList.Any() && CrKmkAggregationType == AggregationType.Only)))
                    || HasRemTable;
            }
        }


        /// <summary>
        /// 印刷欄を含むかどうかを返します
        /// </summary>
        public bool HasRemTable
        {
            get
            {
                // Requires UsedDetails; after that, either non-empty remark text or a LabelSetting
                // that is not empty is enough.
                return UsedDetails && (!string.IsNullOrEmpty(RemString) || !LabelSetting.IsEmpty);
            }
        }

        public bool IsTotalData
        {
            get
            {
                // An account list with Only aggregation satisfies both this and IsEachData, so the
                // two flags can be true together.
                return UsedDetails
                    && (MoneyCalcTarget == MoneyCalcTarget.Total
                            || ((DrKmkIdList.Any() && DrKmkAggregationType == AggregationType.Only) ||
                                (CrKmkIdList.Any() && CrKmkAggregationType == AggregationType.Only)));
            }
        }

        /// <summary>
        /// 固有科目だけが指定されているかどうかを返します。
        /// 単集計科目が存在しない場合 False が返ります。
        /// </summary>
        public bool SpecifiedDrCrKmk
        {
            get
            {
                // Needs both lists non-empty, with debit aggregated as Only and credit as Include;
                // any other combination, including the reverse, gives false.
                return DrKmkIdList.Any() && DrKmkAggregationType == AggregationType.Only
                    && (CrKmkIdList.Any() && CrKmkAggregationType == AggregationType.Include);
            }
        }

        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製オブジェクト</returns>
        public new BEJournalCheckListCondition Clone()
        {
            // Casts the result of base.Clone, so the base must produce an instance of this runtime
            // type.
            return (BEJournalCheckListCondition)base.Clone();
        }

        /// <summary>
        /// BEJournalCheckListEntityDataで利用する(コンストラクタ以外のメソッドでの)マスターID排他条件を解除します。
        /// </summary>
        public void ClearMasterId()
        {
            // Writes Id on the MgrBu object shared with the source condition, so that object
            // changes too; the aggregation types are left as they were.
            MgrBu.Id = 0;
            DrKmkIdList.Clear();
            DrHojoId = 0;
            DrShoId = 0;
            CrKmkIdList.Clear();
            CrHojoId = 0;
            CrShoId = 0;
        }

        /// <summary>
        /// “明細を集計する際に印刷する”のチェック付帯要素をクリアし、“入力データを集計する際に印刷する”以外のチェックを無効化(マスター貼り付けなども含めて)します。
        /// </summary>
        public void DisableEachData()
        {
            // Afterwards the MgrBu, account-list and Each-target clauses of IsEachData are false,
            // while HasRemTable still follows LabelSetting.IsEmpty. A Total amount target is kept.
            ClearMasterId();
            RemString = string.Empty;
            LabelSetting.IncludeNoLabel = false;
            LabelSetting.IdList.Clear();
            LabelSetting.Text = string.Empty;

            if (MoneyCalcTarget == MoneyCalcTarget.Each)
                MoneyCalcTarget = MoneyCalcTarget.None;
        }
    }




    /// <summary>
    /// Read-only holder of the IDs for one journal line; every value is fixed by the constructor.
    /// </summary>
    internal class JournalCheckListMasterId
    {
        /// <summary>
        /// 仕訳ID
        /// </summary>
        public int HeaderId { get; }

        /// <summary>
        /// 事業区分ID
        /// </summary>
        public int MgrId { get; }

        /// <summary>
        /// 借貸区分
        /// </summary>
        public DrCrMode DrCrMode { get; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public int KmkId { get; }

        /// <summary>
        /// 補助ID
        /// </summary>
        public int HojoId { get; }

        /// <summary>
        /// 集計用補助ID
        /// </summary>
        public int ShoId { get; }

        /// <summary>
        /// 部門ID
        /// </summary>
        public int BuId { get; }

        /// <summary>
        /// 貸借対照科目かどうか
        /// </summary>
        public bool IsBsKmk { get; }

        public JournalCheckListMasterId(int headerId, int mgrId, DrCrMode drCrMode, int kmkId, int hojoId, int shoId, int buId, bool isBsKmk)
        {
            HeaderId = headerId;
            MgrId = mgrId;
            DrCrMode = drCrMode;
            KmkId = kmkId;
            HojoId = hojoId;
            ShoId = shoId;
            BuId = buId;
            IsBsKmk = isBsKmk;
        }
    }
}
