/*
 * Holds the editing state for one allocation source and its destinations while the user switches
 * between using an allocation basis and entering destinations by hand. Three SourceInfomation
 * copies (Original, UseAllocationBasis and NotUseAllocationBasis) sit in a dictionary keyed by
 * SourceType, and m_SelectedSourceType picks the one that SelectedSource and validation work on.
 * Destinations come in two parallel sets: UpdateDestinationsCore rebuilds one from a
 * BEAllocationBasis, and the other is loaded from the source's destination list and then edited
 * row by row. Each set splits rows with no Kmk, kept in a dictionary keyed by MgrId and BuId, from
 * Kmk rows, kept in an ordered list. UseAllocationBasis decides which set the Selected* members
 * expose, and CommitSelectedInfo first switches to the Original copy and then writes the manual
 * rows into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 配賦情報クラスです。
    /// </summary>
    public class AllocationInfomation : BusinessEntityBase
    {
        /// <summary>
        /// 選択中<see cref="SourceInfomation"/>を取得します。
        /// </summary>
        public SourceInfomation SelectedSourceInfomation
        {
            get
            {
                // Looks up m_SelectedSourceType; TryGetValue leaves info null when that type has
                // no entry, as after the parameterless constructor, which never fills
                // m_SourceInfomationDict.
                SourceInfomation info;
                m_SourceInfomationDict.TryGetValue(m_SelectedSourceType, out info);
                return info;
            }
        }

        /// <summary>
        /// Maps each SourceType to one of the three SourceInfomation fields below; the constructor
        /// fills it and UpdateSourceInfomationDict refills it, and the selected source is found
        /// through it rather than through the fields.
        /// </summary>
        private Dictionary<SourceType, SourceInfomation> m_SourceInfomationDict = new Dictionary<SourceType, SourceInfomation>();

        /// <summary>
        /// Built from the constructor's source argument without Clone, unlike the other two copies;
        /// SwitchSelectedSource(true) copies the selected copy into it and OriginalSource exposes
        /// it.
        /// </summary>
        private readonly SourceInfomation m_SourceInfomationForOriginal; //編集中のデータの退避領域

        /// <summary>
        /// Backing value for UseAllocationBasis; it starts false, so the constructor's final
        /// assignment runs SwitchSelectedSource only when true is requested.
        /// </summary>
        private bool m_UseAllocationBasis;

        /// <summary>
        /// Names the current dictionary entry: one of the two working copies while editing,
        /// Original after a settle.
        /// </summary>
        private SourceType m_SelectedSourceType;
        /// <summary>
        /// Working copy for allocation-basis mode; UpdateSourceCore writes the basis settings and
        /// base IDs into it, and its Kmk, Hojo and Sho fill generated Kmk rows when no base Kmk is
        /// given.
        /// </summary>
        private SourceInfomation m_SourceInfomationForUseAllocationBasis;
        /// <summary>
        /// Bu rows of the allocation-basis set (entries with KmkId 0), keyed by MgrId and BuId;
        /// every UpdateDestinationsCore call replaces it with a new dictionary.
        /// </summary>
        private Dictionary<MgrBuUniqueKey, DestinationInfomation> m_AllocationBasisEntryBuDict;
        /// <summary>
        /// Kmk rows of the allocation-basis set, generated per Bu row by one of the two
        /// UpdateDestinationsPrior* methods.
        /// </summary>
        private List<DestinationInfomation> m_AllocationBasisEntryKmkList;
        /// <summary>
        /// Working copy for manual mode; its AllocationDestinationList seeds the manual destination
        /// set in the constructor.
        /// </summary>
        private SourceInfomation m_SourceInfomationForNotUseAllocationBasis;
        /// <summary>
        /// Bu row that goes with the row being edited; it may be an entry of a Bu dictionary or a
        /// new object not stored yet, and RemoveRowEntity and a successful CommitInputedDestination
        /// set it to null.
        /// </summary>
        private DestinationInfomation m_SelectedDestinationInfoBu;
        /// <summary>
        /// Manual Bu rows keyed by MgrId and BuId; the row-editing methods add and remove entries
        /// here directly, whatever the mode.
        /// </summary>
        private Dictionary<MgrBuUniqueKey, DestinationInfomation> m_DestinationInfoBuDict;
        /// <summary>
        /// Manual Kmk rows in grid order; the row indices passed to SetInputingDestination and
        /// RemoveRowEntity index into this list.
        /// </summary>
        private List<DestinationInfomation> m_DestinationInfoKmkList;

        private BEAllocationSource SourceForUseAllocationBasis
        {
            // Reads the field directly, so the result does not depend on m_SourceInfomationDict or
            // on the selected type.
            get { return m_SourceInfomationForUseAllocationBasis.AllocationSource; }
        }

        private BEAllocationSource SourceForNotUseAllocationBasis
        {
            get { return m_SourceInfomationForNotUseAllocationBasis.AllocationSource; }
        }

        private BEAllocationSource SelectedSource
        {
            // The null-conditional access yields null when no SourceInfomation is registered for
            // the selected type.
            get { return this.SelectedSourceInfomation?.AllocationSource; }
        }

        /// <summary>
        /// 入力中の明細ステータスを取得します。
        /// </summary>
        // NOTE: エンティティではなく、コントロール値（x_TotalRatio）を直接使用していたロジックをエンティティに移行したため、
        // 入力中の行ステータスをエンティティクラスで保持する必要性が生じました。
        public BEAllocationDestination InputingDestination { get; private set; }

        /// <summary>
        /// 配賦先（部門）ディクショナリを取得します。
        /// </summary>
        /// <remarks>
        /// 配賦先（取引先全科目/全補助科目）はディクショナリを配賦先（部門全科目/全補助科目）に使用しているため、
        /// 取引先部門＋科目/補助科目のキーは管理しません。
        ///
        /// 詳細は課題134の詳細にある方針説明を参照してください。
        ///</remarks>
        public Dictionary<MgrBuUniqueKey, DestinationInfomation> SelectedDestinationInfoBuDict
        {
            get
            {
                // In allocation-basis mode the rows generated from the basis are returned,
                // otherwise the manual rows; the live dictionary is returned, so changes made
                // through it reach this instance.
                if (this.UseAllocationBasis)
                {
                    return m_AllocationBasisEntryBuDict;
                }

                return m_DestinationInfoBuDict;
            }
        }

        /// <summary>
        /// 配賦先（科目）リストを取得します。
        /// </summary>
        // NOTE: m_DestinationInfoListの値をキャッシュしても良いですが、キャッシュした値は更新イベントが発生しないため、
        // フォームデザイナからバインドができないくなります。
        // そのため、m_DestinationInfoListの値をその都度返すコードにしています。
        public List<DestinationInfomation> SelectedDestinationInfoKmkList
        {
            get
            {
                // Returns the live list, so Sort and edits made through this property change the
                // stored rows of the current mode.
                if (this.UseAllocationBasis)
                {
                    return m_AllocationBasisEntryKmkList;
                }

                return m_DestinationInfoKmkList;
            }
        }

        /// <summary>
        /// 配賦先（部門）の履歴件数を取得します。
        /// </summary>
        // MEMO: 画面固有のロジックだが画面フォルダのヘルパクラスに実装しない理由
        // 戻り値がDestinationInfoだけど取得元がm_DestinationInfoBuDictとそれ以外という規則に従ってうまくとれないのでこのクラスに定義しました。
        public int DestinationBuCount
        {
            get
            {
                if (this.UseAllocationBasis)
                {
                    // A dictionary that was never built counts as zero rows instead of throwing.
                    return m_AllocationBasisEntryBuDict == null ? 0 : m_AllocationBasisEntryBuDict.Values.Count;
                }

                return m_DestinationInfoBuDict == null ? 0 : m_DestinationInfoBuDict.Values.Count;
            }
        }

        /// <summary>
        /// 配賦先（科目）の履歴件数を取得します。
        /// </summary>
        public int DestinationKmkCount
        {
            get
            {
                if (this.UseAllocationBasis)
                {
                    // A null list gives 0, the same rule as DestinationBuCount.
                    return m_AllocationBasisEntryKmkList == null ? 0 : m_AllocationBasisEntryKmkList.Count;
                }

                return m_DestinationInfoKmkList == null ? 0 : m_DestinationInfoKmkList.Count;
            }
        }

        /// <summary>
        /// 配賦基準を使用するかどうかを取得または設定します。
        /// </summary>
        public bool UseAllocationBasis
        {
            get
            {
                return m_UseAllocationBasis;
            }
            set
            {
                // Assigning the current value returns early, so SwitchSelectedSource runs only on
                // a real change.
                if (m_UseAllocationBasis == value)
                {
                    return;
                }

                m_UseAllocationBasis = value;
                // Moves to the working copy for the new mode and carries MgrId, BuId and Summary
                // over from the copy that was selected before.
                SwitchSelectedSource(false);
            }
        }

        /// <summary>
        /// 編集中のデータを取得します。
        /// </summary>
        public BEAllocationSource OriginalSource
        {
            // Exposes the Original copy's entity, which holds the settled values after
            // CommitSelectedInfo.
            get { return m_SourceInfomationForOriginal.AllocationSource; }
        }

        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public AllocationInfomation()
        { }

        /// <summary>
        /// 引数を指定して、<see cref="AllocationInfomation"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">配賦元エンティティ</param>
        /// <param name="allocationBasis">配賦基準エンティティ</param>
        /// <param name="useAllocationBasis">配賦基準を使用するかどうか</param>
        /// <param name="priorKmk">優先科目</param>
        public AllocationInfomation(BEAllocationSource source, BEAllocationBasis allocationBasis, bool useAllocationBasis, PriorKmk priorKmk) :
            this(source, allocationBasis, useAllocationBasis, priorKmk, false)
        { }

        /// <summary>
        /// 引数を指定して、<see cref="AllocationInfomation"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">配賦元エンティティ</param>
        /// <param name="allocationBasis">配賦基準エンティティ</param>
        /// <param name="useAllocationBasis">配賦基準を使用するかどうか</param>
        /// <param name="priorKmk">優先科目</param>
        /// <param name="isLaunchedByClient">クライアントから起動されたかどうか</param>
        public AllocationInfomation(
            BEAllocationSource source,
            BEAllocationBasis allocationBasis,
            bool useAllocationBasis,
            PriorKmk priorKmk,
            bool isLaunchedByClient)
        {
            // 編集中のデータの初期化
            m_SourceInfomationForOriginal = new SourceInfomation(source, SourceType.Original);

            // Partial copy that carries only the Kmk, Hojo and Sho IDs and the tax class; it seeds
            // the working copy that does not match the requested mode, while the matching copy
            // gets a full Clone of source.
            var noUseAllocationBasisClone = new BEAllocationSource
            {
                KmkId = source.KmkId,
                HojoId = source.HojoId,
                ShoId = source.ShoId,
                TaxClassId = source.TaxClassId
            };

            // Example: with useAllocationBasis true the basis copy is a full clone and the manual
            // copy starts with only the four IDs; with false the roles are swapped.
            if (useAllocationBasis)
            {
                m_SourceInfomationForUseAllocationBasis = new SourceInfomation(source.Clone(), SourceType.UseAllocationBasis);
                m_SourceInfomationForNotUseAllocationBasis = new SourceInfomation(noUseAllocationBasisClone, SourceType.NotUseAllocationBasis);
                m_SelectedSourceType = SourceType.UseAllocationBasis;
            }
            else
            {
                m_SourceInfomationForUseAllocationBasis = new SourceInfomation(noUseAllocationBasisClone, SourceType.UseAllocationBasis);
                m_SourceInfomationForNotUseAllocationBasis = new SourceInfomation(source.Clone(), SourceType.NotUseAllocationBasis);
                m_SelectedSourceType = SourceType.NotUseAllocationBasis;
            }

            // Cleared before the Adds because Dictionary.Add throws on a duplicate key;
            // UpdateSourceInfomationDict repeats these same steps.
            m_SourceInfomationDict.Clear();
            m_SourceInfomationDict.Add(SourceType.Original, m_SourceInfomationForOriginal);
            m_SourceInfomationDict.Add(SourceType.UseAllocationBasis, m_SourceInfomationForUseAllocationBasis);
            m_SourceInfomationDict.Add(SourceType.NotUseAllocationBasis, m_SourceInfomationForNotUseAllocationBasis);

            // 配賦先情報の初期化
            UpdateDestinationsCore(allocationBasis, this.SourceForUseAllocationBasis.AllocationBasis, this.SourceForUseAllocationBasis.BaseKmkId, this.SourceForUseAllocationBasis.BaseHojoId, this.SourceForUseAllocationBasis.BaseShoId, priorKmk);
            // The allocation-basis set has just been built from the basis copy's own
            // AllocationBasis and base IDs; the manual set now comes from the manual copy's
            // destination list. When launched by the client every element must be a
            // BEAllocationDestinationByLaunched, since Cast throws InvalidCastException on any
            // other element once it is enumerated, and rows are then split by IsBu instead of by
            // KmkId.
            if (isLaunchedByClient)
            {
                this.InitializeDestinationsByLaunched(this.SourceForNotUseAllocationBasis.AllocationDestinationList.Cast<BEAllocationDestinationByLaunched>());
            }
            else
            {
                this.InitializeDestinations(this.SourceForNotUseAllocationBasis.AllocationDestinationList);
            }
            // m_UseAllocationBasis is still false here, so the setter switches only for true;
            // m_SelectedSourceType already names the basis copy then, so the switch copies that
            // copy's MgrId, BuId and Summary onto itself.
            this.UseAllocationBasis = useAllocationBasis;

            // Starts with an empty entity, so members that read InputingDestination find an object
            // before any row is selected.
            this.InputingDestination = new BEAllocationDestination();
        }

        /// <summary>
        /// 指定した部門の配賦割合を返します。
        /// </summary>
        public decimal GetRatioBu(int mgrId, int buId)
        {
            // Looks only in the Bu dictionary of the current mode, not at the row being edited.
            BEAllocationDestination sameDestination = this.GetSameDestinationBu(mgrId, buId);
            if (sameDestination == null)
            {
                // A pair with no Bu row counts as a 0 ratio rather than an error.
                return decimal.Zero;
            }

            return sameDestination.Ratio;
        }

        /// <summary>
        /// 部門の配賦割合の合計を返します。
        /// </summary>
        /// <returns>部門の配賦割合の合計値</returns>
        public decimal GetTotalRaitoBu()
        {
            // Sums the ratios of all Bu rows in the current mode, then adds the Bu row being
            // edited only when no row is stored under its key. Example: stored rows at 30 and 20
            // plus a new edited row at 50 give 100; if the edited row is the stored row at 30, the
            // total stays 50, so it is not counted twice.
            decimal totalRatioBu = this.SelectedDestinationInfoBuDict.Values.Sum(destinationInfoBu => destinationInfoBu.AllocationDestination.Ratio);

            if (m_SelectedDestinationInfoBu != null)
            {
                BEAllocationDestination inputDestinationInfoBu = m_SelectedDestinationInfoBu.AllocationDestination;
                // The lookup uses the edited row's current MgrId and BuId, so the edited row is
                // treated as stored whenever its key exists, even when the stored entry is a
                // different object.
                if (m_SelectedDestinationInfoBu.AllocationDestination != null &&
                    this.GetSameDestinationBu(inputDestinationInfoBu.MgrId, inputDestinationInfoBu.BuId) == null)
                {
                    totalRatioBu += inputDestinationInfoBu.Ratio;
                }
            }

            return totalRatioBu;
        }

        /// <summary>
        /// 小科目の配賦割合の合計を返します。
        /// </summary>
        /// <returns>小科目の配賦割合の合計値</returns>
        public decimal GetTotalRatioKmk()
        {
            // Sums the ratios of the current mode's Kmk rows only; unlike GetTotalRaitoBu, it adds
            // nothing for an edited row.
            return this.SelectedDestinationInfoKmkList.Sum(destinationInfoKmk => destinationInfoKmk.AllocationDestination.Ratio);
        }

        /// <summary>
        /// 指定した取引先＋部門と同じデータのリストのインデックスを返します。
        /// </summary>
        /// <param name="mgrId">取引先ID</param>
        /// <param name="buId">部門ID</param>
        /// <returns><see cref="DestinationInfomation"/>のインデックスリスト</returns>
        public List<int> GetSameMgrBuDestinationKmkIndexList(int mgrId, int buId)
        {
            var indexList = new List<int>();

            // Returns an empty list, not null, when there are no Kmk rows.
            if (this.SelectedDestinationInfoKmkList == null || this.SelectedDestinationInfoKmkList.Count == 0)
            {
                return indexList;
            }

            int index = 0;

            // index counts every row, matching or not, so each value added is a position in
            // SelectedDestinationInfoKmkList. Example: rows keyed (1,2), (1,3), (1,2) give [0, 2]
            // for mgrId 1 and buId 2.
            this.SelectedDestinationInfoKmkList.ForEach(destination =>
            {
                if (destination.AllocationDestination.MgrId == mgrId && destination.AllocationDestination.BuId == buId)
                {
                    indexList.Add(index);
                }
                index++;
            });

            return indexList;
        }

        /// <summary>
        /// 配賦先リストを取引先 (コード、ID)、部門 (コード、ID)、科目 (コード、ID) の昇順でソートします。
        /// </summary>
        /// <param name="masters">取引先、部門、科目の親クラスエンティティ</param>
        /// <param name="collation">文字列の照合順序を表すクラス<see cref="DatabaseCollationType"/></param>
        public void SortAllocationDestinationList(Masters masters, DatabaseCollationType collation)
        {
            // Sorts the current mode's Kmk list in place by master code at five levels (Mgr, Bu,
            // Kmk, Hojo, then Sho), each compared with StringTool.Compare under the given
            // collation; a lower level is compared only when all codes above it are equal.
            // List.Sort is not stable, so rows equal at every level may change places.
            this.SelectedDestinationInfoKmkList.Sort((x, y) =>
            {
                int compareResult = 0; // 比較結果
                BEAllocationDestination xDest = x.AllocationDestination;
                BEAllocationDestination yDest = y.AllocationDestination;

                // 取引先コード
                BEMgr xMgr = ((JournalMasters)masters).GetMgr(xDest.MgrId, true);
                // masters must be a JournalMasters or the cast throws InvalidCastException;
                // CompareBu repeats the same cast.
                BEMgr yMgr = ((JournalMasters)masters).GetMgr(yDest.MgrId, true);
                // When neither row's Mgr is found, the rows count as equal and the lower levels
                // are not compared at all.
                if (xMgr == null && yMgr == null)
                {
                    return 0;
                }

                if (xMgr == null || yMgr == null)
                {
                    // A row whose master is missing sorts before a row whose master exists;
                    // CompareBu, CompareKmk, CompareHojo and CompareSho follow the same rule.
                    return xMgr == null ? -1 : 1;
                }

                compareResult = StringTool.Compare(xMgr.Code, yMgr.Code, collation);
                if (compareResult == 0)
                {
                    // 部門
                    compareResult = this.CompareBu(masters, collation, xDest, yDest);
                }

                return compareResult;
            });
        }

        /// <summary>
        /// 部門を比較する
        /// </summary>
        /// <param name="masters">取引先、部門、科目の親クラスエンティティ</param>
        /// <param name="collation">文字列の照合順序を表すクラス<see cref="DatabaseCollationType"/></param>
        /// <param name="x">対象の配賦先1</param>
        /// <param name="y">対象の配賦先2</param>
        /// <returns>比較結果</returns>
        private int CompareBu(Masters masters, DatabaseCollationType collation, BEAllocationDestination x, BEAllocationDestination y)
        {
            int compareResult = 0;

            // 部門コード
            BEBu xBu = ((JournalMasters)masters).GetBu(x.BuId, true);
            BEBu yBu = ((JournalMasters)masters).GetBu(y.BuId, true);

            // Same null handling as for Mgr: both missing ends the comparison with 0, and one
            // missing sorts first.
            if (xBu == null && yBu == null)
            {
                return 0;
            }

            if (xBu == null || yBu == null)
            {
                return xBu == null ? -1 : 1;
            }

            // Bu codes decide the order; only equal codes fall through to the Kmk level.
            compareResult = StringTool.Compare(xBu.Code, yBu.Code, collation);
            if (compareResult == 0)
            {
                // 科目
                compareResult = this.CompareKmk(masters, collation, x, y);
            }

            return compareResult;
        }

        /// <summary>
        /// 科目を比較する
        /// </summary>
        /// <param name="masters">取引先、部門、科目の親クラスエンティティ</param>
        /// <param name="collation">文字列の照合順序を表すクラス<see cref="DatabaseCollationType"/></param>
        /// <param name="x">対象の配賦先1</param>
        /// <param name="y">対象の配賦先2</param>
        /// <returns>比較結果</returns>
        private int CompareKmk(Masters masters, DatabaseCollationType collation, BEAllocationDestination x, BEAllocationDestination y)
        {
            int compareResult = 0;

            // 科目コード
            BEKmk xKmk = masters.GetKmk(x.KmkId, true);
            // Kmk lookup goes through the base Masters type, so no cast is needed at this level.
            BEKmk yKmk = masters.GetKmk(y.KmkId, true);

            if (xKmk == null && yKmk == null)
            {
                return 0;
            }

            if (xKmk == null || yKmk == null)
            {
                return xKmk == null ? -1 : 1;
            }

            compareResult = StringTool.Compare(xKmk.Code, yKmk.Code, collation);
            if (compareResult == 0)
            {
                // 補助科目
                compareResult = this.CompareHojo(masters, collation, x, y);
            }

            return compareResult;
        }

        /// <summary>
        /// 補助科目を比較する
        /// </summary>
        /// <param name="masters">取引先、部門、科目の親クラスエンティティ</param>
        /// <param name="collation">文字列の照合順序を表すクラス<see cref="DatabaseCollationType"/></param>
        /// <param name="x">対象の配賦先1</param>
        /// <param name="y">対象の配賦先2</param>
        /// <returns>比較結果</returns>
        private int CompareHojo(Masters masters, DatabaseCollationType collation, BEAllocationDestination x, BEAllocationDestination y)
        {
            int compareResult = 0;

            // 補助科目コード
            BEHojoSimple xHojou = masters.GetHojo(x.HojoId);
            // Hojo entries are looked up by HojoId with GetHojo, the same call that CompareSho
            // uses for ShoId.
            BEHojoSimple yHojou = masters.GetHojo(y.HojoId);

            if (xHojou == null && yHojou == null)
            {
                return 0;
            }

            if (xHojou == null || yHojou == null)
            {
                return xHojou == null ? -1 : 1;
            }

            compareResult = StringTool.Compare(xHojou.Code, yHojou.Code, collation);
            if (compareResult == 0)
            {
                // 相手補助科目
                compareResult = this.CompareSho(masters, collation, x, y);
            }

            return compareResult;
        }

        /// <summary>
        /// 相手補助科目を比較する
        /// </summary>
        /// <param name="masters">取引先、部門、科目の親クラスエンティティ</param>
        /// <param name="collation">文字列の照合順序を表すクラス<see cref="DatabaseCollationType"/></param>
        /// <param name="x">対象の配賦先1</param>
        /// <param name="y">対象の配賦先2</param>
        /// <returns>比較結果</returns>
        private int CompareSho(Masters masters, DatabaseCollationType collation, BEAllocationDestination x, BEAllocationDestination y)
        {
            // 相手補助科目コード
            BEHojoSimple xSho = masters.GetHojo(x.ShoId);
            BEHojoSimple ySho = masters.GetHojo(y.ShoId);

            if (xSho == null && ySho == null)
            {
                return 0;
            }

            if (xSho == null || ySho == null)
            {
                return xSho == null ? -1 : 1;
            }

            // Last level: equal Sho codes return 0 and leave the rows tied.
            return StringTool.Compare(xSho.Code, ySho.Code, collation);
        }

        /// <summary>
        /// 配賦情報の正当性を判定します。
        /// </summary>
        /// <param name="masters">科目、補助科目を検索する親クラスエンティティ</param>
        /// <returns>true: 正当でない、 false: 正当</returns>
        /// <remarks>
        /// 配賦元の科目、補助科目、相手補助科目がマスタに存在しない場合はtrueを返します。
        /// 取引先、部門および配賦先がマスタに存在しない場合は配賦情報の内容を修正し、falseを返します。
        /// </remarks>
        public bool ValidateAllocationInformation(Masters masters)
        {
            //
            // マスタデータの存在確認を行ってマスタデータがなかったらデータをNULLにします。
            //

            // 配賦元科目情報

            // 取引先
            if (SelectedSource.MgrId != 0 && ((JournalMasters)masters).GetMgr(SelectedSource.MgrId, false) == null)
            {
                // A Mgr or Bu missing from the masters is not an error: the ID on the selected
                // source is reset to 0 and checking goes on.
                SelectedSource.MgrId = 0;
            }

            // 部門
            if (SelectedSource.BuId != 0 && ((JournalMasters)masters).GetBu(SelectedSource.BuId, false) == null)
            {
                SelectedSource.BuId = 0;
            }

            // 科目
            if (SelectedSource.KmkId != 0 && masters.GetKmk(SelectedSource.KmkId, false) == null)
            {
                // A missing Kmk, Hojo or Sho on the selected source makes the data invalid; the
                // method returns true at once, so the destinations are not refreshed, while any
                // Mgr or Bu reset done above stays in place.
                return true;
            }

            // 補助科目
            if (SelectedSource.HojoId != 0 && masters.GetHojo(SelectedSource.HojoId) == null)
            {
                return true;
            }

            // 相手補助科目
            if (SelectedSource.ShoId != 0 && masters.GetHojo(SelectedSource.ShoId) == null)
            {
                return true;
            }

            // 配賦先
            this.ReflectRefreshToDestination(masters, m_DestinationInfoBuDict, m_DestinationInfoKmkList);
            this.ReflectRefreshToDestination(masters, m_AllocationBasisEntryBuDict, m_AllocationBasisEntryKmkList);

            // false means valid; rows may still have been changed, merged or dropped by the
            // refresh.
            return false;
        }

        /// <summary>
        /// 配賦先情報を確定します。
        /// </summary>
        public void CommitSelectedInfo()
        {
            // Order matters: the switch makes Original the selected type and copies the working
            // copy into it, so CommitDestinationList, which writes through SelectedSource, then
            // fills the Original copy's destination list.
            this.SwitchSelectedSource(true);
            this.CommitDestinationList();
        }

        /// <summary>
        /// 配賦元情報とコントロールでの入力途中のデータを切り替えます。
        /// </summary>
        public void SwitchSelectedSource(bool isSettle)
        {
            // Captured before the type changes, so it holds the copy being left.
            var original = this.SelectedSource;

            if (isSettle)
            {
                // After a settle SelectedSource is the Original copy, so a later
                // UseAllocationBasis change carries the header fields over from it.
                m_SelectedSourceType = SourceType.Original;
                // If the selected type already was Original, this copies the entity onto itself.
                original.CopyTo(m_SourceInfomationForOriginal.AllocationSource);
                return;
            }

            // Goes back to the working copy for the current mode, which need not be the copy
            // captured in original.
            m_SelectedSourceType = this.UseAllocationBasis ? SourceType.UseAllocationBasis : SourceType.NotUseAllocationBasis;

            var selected = this.SelectedSource;
            // Only MgrId, BuId and Summary carry over; every other field keeps the value of the
            // newly selected copy, including its destinations and allocation-basis settings.
            selected.MgrId = original.MgrId;
            selected.BuId = original.BuId;
            selected.Summary = original.Summary;
        }

        /// <summary>
        /// 指定した部門と同じ内容の配賦先情報を取得します。
        /// </summary>
        /// <param name="key">取引先と部門から生成したキー</param>
        /// <returns>同じ内容の配賦先情報</returns>
        public DestinationInfomation GetSameDestinationInfoBu(MgrBuUniqueKey key)
        {
            // Searches the current mode's Bu dictionary only and ignores the row being edited.
            return this.GetSameDestinationInfoBu(key, false);
        }

        /// <summary>
        /// 指定した部門と同じ内容の配賦先情報を取得します。
        /// </summary>
        /// <param name="key">取引先と部門から生成したキー</param>
        /// <param name="isFindFromInputingData">入力中データから探す場合true</param>
        /// <returns>同じ内容の配賦先情報、存在しない場合null</returns>
        public DestinationInfomation GetSameDestinationInfoBu(MgrBuUniqueKey key, bool isFindFromInputingData)
        {
            DestinationInfomation destinationInfo = null;

            // A stored row takes precedence over the row being edited.
            if (this.SelectedDestinationInfoBuDict.TryGetValue(key, out destinationInfo))
            {
                return destinationInfo;
            }

            // The edited Bu row is returned only when asked for and only when its current MgrId
            // and BuId equal the key.
            if (isFindFromInputingData && m_SelectedDestinationInfoBu != null)
            {
                var inputDestination = m_SelectedDestinationInfoBu.AllocationDestination;
                if (inputDestination.MgrId == key.MgrId && inputDestination.BuId == key.BuId)
                {
                    return m_SelectedDestinationInfoBu;
                }
            }

            // destinationInfo is still null here because TryGetValue failed.
            return destinationInfo;
        }

        /// <summary>
        /// 指定した部門と同じ内容の配賦先情報を取得します。
        /// </summary>
        /// <param name="mgrId">取引先ID</param>
        /// <param name="buId">部門ID</param>
        /// <param name="isFindFromInputingData">入力中データから探す場合true</param>
        /// <returns>同じ内容の配賦先情報、存在しない場合null</returns>
        private BEAllocationDestination GetSameDestinationBu(int mgrId, int buId, bool isFindFromInputingData = false)
        {
            // Wraps the pair as a key and unwraps the entity; returns null when nothing matches.
            MgrBuUniqueKey key = new MgrBuUniqueKey(mgrId, buId);

            DestinationInfomation destinationInfo = this.GetSameDestinationInfoBu(key, isFindFromInputingData);
            if (destinationInfo != null)
            {
                return destinationInfo.AllocationDestination;
            }

            return null;
        }

        /// <summary>
        /// 指定されたエンティティに、作成済みの配賦情報を反映させます。
        /// </summary>
        /// <param name="masters">参照するマスター情報クラス</param>
        /// <param name="destinationBuDict">反映させる配賦情報（部門データ分）</param>
        /// <param name="destinationKmkList">反映させる配賦情報（科目データ分）</param>
        private void ReflectRefreshToDestination(Masters masters,
            Dictionary<MgrBuUniqueKey, DestinationInfomation> destinationBuDict,
            List<DestinationInfomation> destinationKmkList)
        {
            //
            // 部門のチェック、配賦先ディクショナリのキーの更新処理
            //
            foreach (var destinationInfoBuKey in destinationBuDict.Keys.ToArray())
            {
                // Keys are copied with ToArray first because the loop removes and adds entries,
                // and changing a Dictionary while enumerating it throws InvalidOperationException.
                var destinationInfoBu = destinationBuDict[destinationInfoBuKey].AllocationDestination;
                // 取引先
                if (destinationInfoBu.MgrId != 0 && ((JournalMasters)masters).GetMgr(destinationInfoBu.MgrId, false) == null)
                {
                    // The ID is reset on the stored entity itself, so the entity no longer matches
                    // its key until the key is rebuilt below.
                    destinationInfoBu.MgrId = 0;
                }

                // 部門
                if (destinationInfoBu.BuId != 0 && ((JournalMasters)masters).GetBu(destinationInfoBu.BuId, false) == null)
                {
                    destinationInfoBu.BuId = 0;
                }

                // Rebuilt from the possibly reset IDs; it differs from the old key only when a
                // reset happened.
                var updateKey = new MgrBuUniqueKey(destinationInfoBu.MgrId, destinationInfoBu.BuId);

                // キーが異なっている場合、ディクショナリを更新
                if (destinationInfoBuKey != updateKey)
                {
                    // Example: entries (5,7) at 30 and (0,7) at 20 with Mgr 5 gone: the first
                    // entry becomes (0,7), finds the existing key, adds 30 to make 50 and is
                    // dropped, leaving one entry.
                    var data = destinationBuDict[destinationInfoBuKey];

                    destinationBuDict.Remove(destinationInfoBuKey);
                    DestinationInfomation sameKeyData;
                    if (destinationBuDict.TryGetValue(updateKey, out sameKeyData))
                    {
                        // 同じキーになった部門は配賦比率を合算して1件にまとめる
                        sameKeyData.AllocationDestination.Ratio += data.AllocationDestination.Ratio;
                    }
                    else
                    {
                        // With no clash, the same object moves to its new key.
                        destinationBuDict.Add(updateKey, data);
                    }
                }
            }

            //
            // 科目のチェックを行い、マスタが見つからない場合はMgrId、BuId、KmkIdを0にして削除対象とする。
            //
            destinationKmkList.RemoveAll(destinationEx =>
            {
                // Kmk rows are fixed in place, and a row is removed only when all five of its IDs
                // end up 0.
                var destination = destinationEx.AllocationDestination;
                // 取引先
                if (destination.MgrId != 0 && ((JournalMasters)masters).GetMgr(destination.MgrId, false) == null)
                {
                    destination.MgrId = 0;
                }

                // 部門
                if (destination.BuId != 0 && ((JournalMasters)masters).GetBu(destination.BuId, false) == null)
                {
                    destination.BuId = 0;
                }

                // 科目
                if (destination.KmkId != 0 && masters.GetKmk(destination.KmkId, false) == null)
                {
                    // A missing Kmk also clears Hojo and Sho, and a missing Hojo clears Sho below,
                    // so the later checks skip IDs that are already 0.
                    destination.KmkId = 0;
                    destination.HojoId = 0;
                    destination.ShoId = 0;
                }

                // 補助科目
                if (destination.HojoId != 0 && masters.GetHojo(destination.HojoId) == null)
                {
                    destination.HojoId = 0;
                    destination.ShoId = 0;
                }

                // 相手補助科目
                if (destination.ShoId != 0 && masters.GetHojo(destination.ShoId) == null)
                {
                    destination.ShoId = 0;
                }

                // Example: a row whose Mgr, Bu and Kmk masters are all gone loses every ID and is
                // removed, while a row that keeps only its BuId stays with the other IDs at 0. Bu
                // rows in the dictionary leave it only by being merged.
                return destination.MgrId == 0 && destination.BuId == 0 &&
                        destination.KmkId == 0 && destination.HojoId == 0 && destination.ShoId == 0;
            });
        }

        /// <summary>
        /// 配賦先リストを確定したデータに更新します。
        /// </summary>
        private void CommitDestinationList()
        {
            if (this.UseAllocationBasis)
            {
                // In allocation-basis mode the list is emptied and the rows generated from the
                // basis are not written into it.
                this.SelectedSource.AllocationDestinationList.Clear();
            }
            else
            {
                //Setterは存在するが、コントロールバインド対応のためBEクラスに対して直接代入し、更新するように変更
                this.SelectedSource.AllocationDestinationList.Clear();
                // Bu rows come first, in the dictionary's enumeration order, followed by the Kmk
                // rows in list order; the row entities themselves are added, not clones.
                this.SelectedSource.AllocationDestinationList.AddRange(this.m_DestinationInfoBuDict.Values.Select(destinationInfo => destinationInfo.AllocationDestination));
                this.SelectedSource.AllocationDestinationList.AddRange(this.m_DestinationInfoKmkList.Select(destinationInfo => destinationInfo.AllocationDestination));
            }
        }

        /// <summary>
        /// <see cref="SourceInfomation"/>へ科目/補助科目を設定します。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="shoId">相手補助科目ID</param>
        /// <param name="taxClassId">課税区分ID</param>
        /// <remarks>
        /// この処理は、マスタの再読み込み後にすべきでなく、
        /// 配賦基準が選択された直後かマスタの再読み込み前に行うべきです。
        /// </remarks>
        public void SetKmkHojoTaxClassIdToSourceInfomation(int kmkId, int hojoId, int shoId, int taxClassId)
        {
            // このメソッドでは、クライアントから編集を行うことが出来ない箇所を更新するためのものです。
            //
            // 一時退避データのみの更新を行っています。
            // このメソッドに到達した際は既に配賦元情報の切り替えが実行済みであるためです。

            m_SourceInfomationForOriginal.AllocationSource.KmkId = kmkId;
            m_SourceInfomationForOriginal.AllocationSource.HojoId = hojoId;
            m_SourceInfomationForOriginal.AllocationSource.ShoId = shoId;
            m_SourceInfomationForOriginal.AllocationSource.TaxClassId = taxClassId;

            // All three copies receive the same four IDs, so whichever copy is selected later
            // agrees with the others on them.
            m_SourceInfomationForUseAllocationBasis.AllocationSource.KmkId = kmkId;
            m_SourceInfomationForUseAllocationBasis.AllocationSource.HojoId = hojoId;
            m_SourceInfomationForUseAllocationBasis.AllocationSource.ShoId = shoId;
            m_SourceInfomationForUseAllocationBasis.AllocationSource.TaxClassId = taxClassId;

            m_SourceInfomationForNotUseAllocationBasis.AllocationSource.KmkId = kmkId;
            m_SourceInfomationForNotUseAllocationBasis.AllocationSource.HojoId = hojoId;
            m_SourceInfomationForNotUseAllocationBasis.AllocationSource.ShoId = shoId;
            m_SourceInfomationForNotUseAllocationBasis.AllocationSource.TaxClassId = taxClassId;
        }

        /// <summary>
        /// <see cref="SourceInfomation"/>を更新します。
        /// </summary>
        public void UpdateSourceInfomationDict()
        {
            // Cleared first so the Adds cannot collide with existing keys; afterwards each
            // SourceType maps to the object its field holds now.
            m_SourceInfomationDict.Clear();
            m_SourceInfomationDict.Add(SourceType.Original, m_SourceInfomationForOriginal);
            m_SourceInfomationDict.Add(SourceType.UseAllocationBasis, m_SourceInfomationForUseAllocationBasis);
            m_SourceInfomationDict.Add(SourceType.NotUseAllocationBasis, m_SourceInfomationForNotUseAllocationBasis);
        }

        /// <summary>
        /// 配賦基準に基づいて<see cref="DestinationInfomation"/>内容を入れ替えます。
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準エンティティ</param>
        /// <param name="priorKmk">優先科目</param>
        public void UpdateSource(BEAllocationBasis beAllocationBasis, PriorKmk priorKmk)
        {
            // A null basis is treated as Manual; the base IDs are passed as 0, so generated Kmk
            // rows take the basis copy's own Kmk, Hojo and Sho.
            var allocationBasis = beAllocationBasis != null ? beAllocationBasis.AllocationBasis : AllocationBasis.Manual;
            this.UpdateSourceCore(beAllocationBasis, allocationBasis, 0, 0, 0, priorKmk);
        }

        /// <summary>
        /// 配賦基準に基づいて<see cref="DestinationInfomation"/>内容を入れ替えます。
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準エンティティ</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        /// <param name="priorKmk">優先科目（配賦先科目）</param>
        public void UpdateSource(BEAllocationBasis beAllocationBasis,
            int baseKmkId,
            int baseHojoId,
            int baseShoId,
            PriorKmk priorKmk)
        {
            var allocationBasis = beAllocationBasis != null ? beAllocationBasis.AllocationBasis : AllocationBasis.Manual;
            // Same as the two-argument overload, but with explicit base IDs.
            this.UpdateSourceCore(beAllocationBasis, allocationBasis, baseKmkId, baseHojoId, baseShoId, priorKmk);
        }

        /// <summary>
        /// 配賦基準に基づいて<see cref="DestinationInfomation"/>内容を入れ替えます。
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準エンティティ</param>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        /// <param name="priorKmk">優先科目（配賦先科目）</param>
        public void UpdateSource(
            BEAllocationBasis beAllocationBasis,
            AllocationBasis allocationBasis,
            int baseKmkId,
            int baseHojoId,
            int baseShoId,
            PriorKmk priorKmk)
        {
            // allocationBasis is taken as given here, so it may differ from
            // beAllocationBasis.AllocationBasis; destination ratios are then picked by this
            // argument.
            this.UpdateSourceCore(beAllocationBasis, allocationBasis, baseKmkId, baseHojoId, baseShoId, priorKmk);
        }

        /// <summary>
        /// 配賦先情報を更新する。
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準情報エンティティ</param>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        /// <param name="priorKmk">優先科目（配賦先科目）</param>
        private void UpdateSourceCore(
            BEAllocationBasis beAllocationBasis,
            AllocationBasis allocationBasis,
            int baseKmkId,
            int baseHojoId,
            int baseShoId,
            PriorKmk priorKmk)
        {
            // The basis copy's settings are replaced only when a basis with a different Id
            // arrives; passing the same basis again keeps the stored values and goes straight on
            // to the base IDs and the destinations.
            if (beAllocationBasis != null && this.SourceForUseAllocationBasis.AllocationBasisId != beAllocationBasis.Id)
            {
                this.SourceForUseAllocationBasis.AllocationBasisId = beAllocationBasis.Id;
                // AllocationBasis stores the argument, while the result value below is decided by
                // the entity's own AllocationBasis.
                this.SourceForUseAllocationBasis.AllocationBasis = allocationBasis;
                this.SourceForUseAllocationBasis.CalcKmkId = beAllocationBasis.CalcKmkId;
                this.SourceForUseAllocationBasis.CalcHojoId = beAllocationBasis.CalcHojoId;
                this.SourceForUseAllocationBasis.CalcShoId = beAllocationBasis.CalcShoId;
                this.SourceForUseAllocationBasis.CalculationCode = beAllocationBasis.CalculationCode;

                // For a non-Manual basis the result equals the entity's AllocationBasis; for
                // Manual it comes from ClTool.GetInitialAllocationBasisForResult with the basis's
                // CalcKmkId and CalculationCode.
                if (beAllocationBasis.AllocationBasis != AllocationBasis.Manual)
                {
                    m_SourceInfomationForUseAllocationBasis.AllocationBasisResultKmk = beAllocationBasis.AllocationBasis;
                }
                else
                {
                    // 配賦基準値による取得
                    m_SourceInfomationForUseAllocationBasis.AllocationBasisResultKmk = ClTool.GetInitialAllocationBasisForResult(
                        beAllocationBasis.CalcKmkId, beAllocationBasis.CalculationCode);
                }
            }
            else if (this.SourceForUseAllocationBasis.AllocationBasisId != 0 && beAllocationBasis == null)
            {
                // A null basis clears a stored one (Id 0, Manual, calc IDs 0, empty code); nothing
                // changes when no basis was stored.
                this.SourceForUseAllocationBasis.AllocationBasisId = 0;
                this.SourceForUseAllocationBasis.AllocationBasis = AllocationBasis.Manual;
                this.SourceForUseAllocationBasis.CalcKmkId = 0;
                this.SourceForUseAllocationBasis.CalcHojoId = 0;
                this.SourceForUseAllocationBasis.CalcShoId = 0;
                this.SourceForUseAllocationBasis.CalculationCode = string.Empty;
                m_SourceInfomationForUseAllocationBasis.AllocationBasisResultKmk = ClTool.GetInitialAllocationBasisForResult(0, string.Empty);
            }


            // The base IDs are written on every call, even when the basis settings were kept.
            this.SourceForUseAllocationBasis.BaseKmkId = baseKmkId;
            this.SourceForUseAllocationBasis.BaseHojoId = baseHojoId;
            this.SourceForUseAllocationBasis.BaseShoId = baseShoId;

            // The allocation-basis destination set is rebuilt on every call, so earlier rows of
            // that set are replaced.
            this.UpdateDestinationsCore(beAllocationBasis, allocationBasis, baseKmkId, baseHojoId, baseShoId, priorKmk);
        }

        /// <summary>
        /// 配賦基準に基づいて<see cref="DestinationInfomation"/>内容を入れ替えます。
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準エンティティ</param>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="priorKmk">優先科目</param>
        public void UpdateDestinations(BEAllocationBasis beAllocationBasis, AllocationBasis allocationBasis, PriorKmk priorKmk)
        {
            // Passes 0 for the base IDs, so generated Kmk rows take the basis copy's Kmk, Hojo and
            // Sho.
            this.UpdateDestinationsCore(beAllocationBasis, allocationBasis, 0, 0, 0, priorKmk);
        }

        /// <summary>
        /// 配賦基準に基づいて<see cref="DestinationInfomation"/>内容を入れ替えます。
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準エンティティ</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        /// <param name="priorKmk">優先科目（配賦先科目）</param>
        public void UpdateDestinations(
            BEAllocationBasis beAllocationBasis,
            int baseKmkId,
            int baseHojoId,
            int baseShoId,
            PriorKmk priorKmk)
        {
            // A null basis maps to Manual; UpdateDestinationsCore then stops early and leaves both
            // collections empty.
            var allocationBasis = beAllocationBasis != null ? beAllocationBasis.AllocationBasis : AllocationBasis.Manual;
            this.UpdateDestinationsCore(beAllocationBasis, allocationBasis, baseKmkId, baseHojoId, baseShoId, priorKmk);
        }

        /// <summary>
        /// 配賦基準に基づいて<see cref="DestinationInfomation"/>内容を入れ替えます。
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準エンティティ</param>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        /// <param name="priorKmk">優先科目（配賦先科目）</param>
        public void UpdateDestinations(
            BEAllocationBasis beAllocationBasis,
            AllocationBasis allocationBasis,
            int baseKmkId,
            int baseHojoId,
            int baseShoId,
            PriorKmk priorKmk)
        {
            // Unlike UpdateSource, this leaves the basis copy's settings and base IDs untouched.
            this.UpdateDestinationsCore(beAllocationBasis, allocationBasis, baseKmkId, baseHojoId, baseShoId, priorKmk);
        }

        /// <summary>
        /// 配賦先情報を更新する
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準情報エンティティ</param>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        /// <param name="priorKmk">優先科目（配賦先科目）</param>
        private void UpdateDestinationsCore(
            BEAllocationBasis beAllocationBasis,
            AllocationBasis allocationBasis,
            int baseKmkId,
            int baseHojoId,
            int baseShoId,
            PriorKmk priorKmk)
        {
            //
            // 配賦基準を使用して入力された配賦先情報を整理する。
            //
            m_AllocationBasisEntryBuDict = new Dictionary<MgrBuUniqueKey, DestinationInfomation>();
            // The new collections replace the old ones before the null checks, so a null basis or
            // a null entry list leaves an empty allocation-basis set instead of the previous rows.
            m_AllocationBasisEntryKmkList = new List<DestinationInfomation>();
            if (beAllocationBasis == null ||
                (beAllocationBasis != null && beAllocationBasis.AllocationBasisEntryList == null))
            {
                return;
            }

            //
            // 配賦計算時の小科目配賦先情報を登録する
            //

            // キー：配賦先取引先、配賦先部門、小科目配賦先のリスト
            var destinationInfoKmksDict =
                new Dictionary<MgrBuUniqueKey, List<DestinationInfomation>>();
            // Each entry becomes a destination whose ratio is chosen by allocationBasis. Entries
            // with KmkId 0 become Bu rows, and a second such entry with the same MgrId and BuId
            // makes Dictionary.Add throw ArgumentException; other entries are grouped by key in
            // their original order.
            beAllocationBasis.AllocationBasisEntryList.ForEach(entry =>
            {
                var destinationInfo = this.ConvertToAllocationDestinationInfo(allocationBasis, entry);
                var key = new MgrBuUniqueKey(destinationInfo.AllocationDestination.MgrId, destinationInfo.AllocationDestination.BuId);
                if (entry.KmkId == 0)
                {
                    // 配賦計算時の科目IDが0の場合は登録対象
                    m_AllocationBasisEntryBuDict.Add(key, destinationInfo);
                }
                else
                {
                    List<DestinationInfomation> destinationInfos;
                    if (destinationInfoKmksDict.TryGetValue(key, out destinationInfos))
                    {
                        destinationInfos.Add(destinationInfo);
                    }
                    else
                    {
                        destinationInfoKmksDict.Add(
                            key, new List<DestinationInfomation>() { destinationInfo });
                    }
                }
            });

            // PriorKmk.AllocationBasis prefers the basis's own Kmk entries; any other value
            // prefers the base Kmk when one is given.
            if (priorKmk == PriorKmk.AllocationBasis)
            {
                this.UpdateDestinationsPriorAllocationBasis(destinationInfoKmksDict, baseKmkId, baseHojoId, baseShoId);
            }
            else
            {
                this.UpdateDestinationsPriorBaseKmk(destinationInfoKmksDict, baseKmkId, baseHojoId, baseShoId);
            }
        }

        /// <summary>
        /// 配賦先データを科目、補助科目を配賦基準で登録されているものから取得し登録する。
        /// </summary>
        /// <param name="destinationInfoKmksDict">配賦先データコレクション</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        private void UpdateDestinationsPriorAllocationBasis(
            Dictionary<MgrBuUniqueKey, List<DestinationInfomation>> destinationInfoKmksDict,
            int baseKmkId,
            int baseHojoId,
            int baseShoId)
        {
            //
            // 配賦計算時の小科目配賦先情報を登録する
            //
            // 小科目部門データ
            foreach (var entryBu in m_AllocationBasisEntryBuDict.Values)
            {
                // 小科目配賦先情報に取引先、部門が一致した場合はその値を取得する
                var key = new MgrBuUniqueKey(entryBu.AllocationDestination.MgrId, entryBu.AllocationDestination.BuId);
                List<DestinationInfomation> destinationInfoKmks;
                // Kmk entries are used only under a matching Bu row, so groups whose key has no Bu
                // row are dropped; the output follows the Bu dictionary's enumeration order.
                if (destinationInfoKmksDict.TryGetValue(key, out destinationInfoKmks))
                {
                    // Every Kmk entry for the key is copied with its own ratio.
                    m_AllocationBasisEntryKmkList.AddRange(
                        destinationInfoKmks.Select(
                            destinationInfoKmk => new DestinationInfomation(destinationInfoKmk.AllocationDestination.Clone())));
                }
                else
                {
                    // 相手科目の金額は0を配賦計算確定時（更新処理）に数字を入れる。
                    var newDestinationInfoKmks = entryBu.AllocationDestination.Clone();
                    // With no Kmk entries for the pair, one Kmk row is cloned from the Bu row,
                    // using the base IDs when baseKmkId is non-zero and otherwise the basis copy's
                    // Kmk, Hojo and Sho. Example: a Bu row for Mgr 1 and Bu 2 with baseKmkId 10
                    // yields a Kmk row for Mgr 1, Bu 2 and Kmk 10.
                    if (baseKmkId != 0)
                    {
                        newDestinationInfoKmks.KmkId = baseKmkId;
                        newDestinationInfoKmks.HojoId = baseHojoId;
                        newDestinationInfoKmks.ShoId = baseShoId;
                    }
                    else
                    {
                        newDestinationInfoKmks.KmkId = SourceForUseAllocationBasis.KmkId;
                        newDestinationInfoKmks.HojoId = SourceForUseAllocationBasis.HojoId;
                        newDestinationInfoKmks.ShoId = SourceForUseAllocationBasis.ShoId;
                    }
                    // The ratio is 0 whatever the Bu row's ratio is.
                    newDestinationInfoKmks.Ratio = 0;
                    m_AllocationBasisEntryKmkList.Add(new DestinationInfomation(newDestinationInfoKmks));
                }
            }
        }

        /// <summary>
        /// 配賦先データを配賦先として入力されているもの取得し登録する。
        /// </summary>
        /// <param name="destinationInfoKmksDict">配賦先データコレクション</param>
        /// <param name="baseKmkId">配賦先科目ID</param>
        /// <param name="baseHojoId">配賦先補助科目ID</param>
        /// <param name="baseShoId">配賦先相手補助科目ID</param>
        private void UpdateDestinationsPriorBaseKmk(
            Dictionary<MgrBuUniqueKey, List<DestinationInfomation>> destinationInfoKmksDict,
            int baseKmkId,
            int baseHojoId,
            int baseShoId)
        {
            //
            // 配賦計算時の小科目配賦先情報を登録する
            //
            // 小科目部門データ
            foreach (var entryBu in m_AllocationBasisEntryBuDict.Values)
            {
                // With a non-zero baseKmkId, every Bu row gets exactly one Kmk row with the base
                // IDs and ratio 0, and the basis's Kmk entries are ignored.
                if (baseKmkId != 0)
                {
                    // 配賦先の科目データがある場合、配賦先として指定されたデータを設定する。
                    var newDestinationInfoKmks = entryBu.AllocationDestination.Clone();
                    newDestinationInfoKmks.KmkId = baseKmkId;
                    newDestinationInfoKmks.HojoId = baseHojoId;
                    newDestinationInfoKmks.ShoId = baseShoId;
                    newDestinationInfoKmks.Ratio = 0;
                    m_AllocationBasisEntryKmkList.Add(new DestinationInfomation(newDestinationInfoKmks));
                }
                else
                {
                    // 小科目配賦先情報に取引先、部門が一致した場合はその値を取得する
                    var key = new MgrBuUniqueKey(entryBu.AllocationDestination.MgrId, entryBu.AllocationDestination.BuId);
                    List<DestinationInfomation> destinationInfoKmks;
                    // baseKmkId is 0 here, so this branch matches
                    // UpdateDestinationsPriorAllocationBasis, including the fallback to the basis
                    // copy's IDs.
                    if (destinationInfoKmksDict.TryGetValue(key, out destinationInfoKmks))
                    {
                        m_AllocationBasisEntryKmkList.AddRange(
                            destinationInfoKmks.Select(
                                destinationInfoKmk => new DestinationInfomation(destinationInfoKmk.AllocationDestination.Clone())));
                    }
                    else
                    {
                        // 相手科目の金額は0を配賦計算確定時（更新処理）に数字を入れる。
                        var newDestinationInfoKmks = entryBu.AllocationDestination.Clone();
                        newDestinationInfoKmks.KmkId = SourceForUseAllocationBasis.KmkId;
                        newDestinationInfoKmks.HojoId = SourceForUseAllocationBasis.HojoId;
                        newDestinationInfoKmks.ShoId = SourceForUseAllocationBasis.ShoId;
                        newDestinationInfoKmks.Ratio = 0;
                        m_AllocationBasisEntryKmkList.Add(new DestinationInfomation(newDestinationInfoKmks));
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="BEAllocationBasisEntry"/>を<see cref="DestinationInfomation"/>に変換します。
        /// </summary>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="entry">配賦基準情報データ</param>
        /// <returns>変換後の配賦先情報</returns>
        private DestinationInfomation ConvertToAllocationDestinationInfo(
            AllocationBasis allocationBasis, BEAllocationBasisEntry entry)
        {
            // Only IDs and the ratio are set; the ratio depends on the allocationBasis argument,
            // not on any field of entry.
            var destination = new BEAllocationDestination();

            destination.MgrId = entry.MgrId;
            destination.BuId = entry.BuId;
            destination.KmkId = entry.KmkId;
            destination.HojoId = entry.HojoId;
            destination.ShoId = entry.ShoId;

            // Example: an entry with ManualRatio 40 and CalculationRatio 35 gives 40 for Manual
            // and 35 for any other basis.
            if (allocationBasis == AllocationBasis.Manual)
            {
                // 配賦基準区分が「なし」の場合、手動配賦比率を使用
                destination.Ratio = entry.ManualRatio;
            }
            else
            {
                // 配賦基準区分が「なし」以外の場合、配賦計算結果を使用
                destination.Ratio = entry.CalculationRatio;
            }

            return new DestinationInfomation(destination);
        }

        /// <summary>
        /// <see cref="DestinationInfomation"/>を初期化する。
        /// </summary>
        /// <param name="destinations">各エントリー</param>
        public void InitializeDestinations(IEnumerable<BEAllocationDestination> destinations)
        {
            // Both manual collections are replaced first, so null input leaves them empty instead
            // of keeping old rows.
            this.m_DestinationInfoBuDict = new Dictionary<MgrBuUniqueKey, DestinationInfomation>();
            this.m_DestinationInfoKmkList = new List<DestinationInfomation>();

            if (destinations == null)
            {
                return;
            }

            foreach (var entry in destinations)
            {
                var destinationInfomation = new DestinationInfomation(entry);

                // KmkId 0 marks a Bu row; two Bu rows with the same MgrId and BuId make Add throw
                // ArgumentException. Kmk rows keep their input order.
                if (entry.KmkId == 0)
                {
                    this.m_DestinationInfoBuDict.Add(new MgrBuUniqueKey(entry.MgrId, entry.BuId), destinationInfomation);
                }
                else
                {
                    this.m_DestinationInfoKmkList.Add(destinationInfomation);
                }
            }
        }


        /// <summary>
        /// <see cref="DestinationInfomation"/>を初期化する。
        /// </summary>
        /// <param name="destinations">各エントリー</param>
        private void InitializeDestinationsByLaunched(IEnumerable<BEAllocationDestinationByLaunched> destinations)
        {
            this.m_DestinationInfoBuDict = new Dictionary<MgrBuUniqueKey, DestinationInfomation>();
            this.m_DestinationInfoKmkList = new List<DestinationInfomation>();

            if (destinations == null)
            {
                return;
            }

            foreach (var entry in destinations)
            {
                var destinationInfomation = new DestinationInfomation(entry);

                // Here the IsBu flag decides the split instead of KmkId, so a row goes to the Bu
                // dictionary whatever its KmkId is.
                if (entry.IsBu)
                {
                    this.m_DestinationInfoBuDict.Add(new MgrBuUniqueKey(entry.MgrId, entry.BuId), destinationInfomation);
                }
                else
                {
                    this.m_DestinationInfoKmkList.Add(destinationInfomation);
                }
            }
        }

        /// <summary>
        /// 配賦先コントロールでの入力中のデータを設定します。
        /// </summary>
        /// <param name="rowIndex">入力中の行</param>
        /// <param name="rowState">行の状態</param>
        public void SetInputingDestination(int rowIndex, TableRowState rowState)
        {
            // rowIndex indexes m_DestinationInfoKmkList, the manual list, in both branches; it
            // must name an existing row for a non-empty state and be at most Count for an empty
            // row, or the list throws ArgumentOutOfRangeException.
            if (rowState != TableRowState.Empty)
            {
                InputingDestination = this.m_DestinationInfoKmkList[rowIndex].AllocationDestination;
                // The matching Bu row is looked up in the current mode's dictionary; the result is
                // null when the pair has no Bu row yet.
                this.m_SelectedDestinationInfoBu = this.GetSameDestinationInfoBu(new MgrBuUniqueKey(this.InputingDestination.MgrId, this.InputingDestination.BuId));
            }
            else
            {
                // NOTE: 内容は空欄にした場合は、入力中配賦先情報はnewしてからのindexで参照する
                InputingDestination = new BEAllocationDestination();
                var dest = new DestinationInfomation(InputingDestination);
                // A blank row is inserted at rowIndex, so list positions keep matching the grid
                // rows; m_SelectedDestinationInfoBu is left as it was.
                this.m_DestinationInfoKmkList.Insert(rowIndex, dest);
            }
        }

        /// <summary>
        /// 配賦比率計律エラー等により正しく入力しなおすための配賦先コントロールでの入力中のデータを設定します。
        /// </summary>
        /// <param name="rowIndex">入力中の行</param>
        public void SetErrorInputingDestination(int rowIndex)
        {
            // Unlike SetInputingDestination, this reads the current mode's list and then moves the
            // edited Bu row to the row's pair through AdjustDestinationBu.
            this.InputingDestination = this.SelectedDestinationInfoKmkList[rowIndex].AllocationDestination;
            this.AdjustDestinationBu(this.InputingDestination.MgrId, this.InputingDestination.BuId);
        }

        /// <summary>
        /// 係合比率の値をセットします
        /// </summary>
        /// <param name="value">入力中配賦先の部門の配賦比率</param>
        public void SetRatioBu(decimal value)
        {
            if (m_SelectedDestinationInfoBu == null)
            {
                // Without an edited Bu row there is nothing to set.
                return;
            }

            // If the edited Bu row is a stored dictionary entry, the stored ratio changes at once;
            // a new row keeps the value until CommitInputedDestination stores a clone of it.
            this.m_SelectedDestinationInfoBu.AllocationDestination.Ratio = value;
        }

        /// <summary>
        /// 指定した部門の配賦比率をセットします。
        /// </summary>
        /// <param name="mgrId">取引先ID</param>
        /// <param name="buId">部門ID</param>
        /// <param name="value">入力中配賦先の部門の配賦比率</param>
        public void SetRatioBu(int mgrId, int buId, decimal value)
        {
            if (this.SelectedDestinationInfoBuDict == null)
            {
                return;
            }

            // Only stored Bu rows of the current mode are updated; an unknown pair is ignored, and
            // the row being edited is not searched.
            BEAllocationDestination destinationInfoBu = this.GetSameDestinationBu(mgrId, buId);

            if (destinationInfoBu != null)
            {
                destinationInfoBu.Ratio = value;
            }
        }

        /// <summary>
        /// 指定した取引先＋部門に入力中配賦先情報を調整します。
        /// </summary>
        /// <param name="mgrId">取引先ID</param>
        /// <param name="buId">部門ID</param>
        public void AdjustDestinationBu(int mgrId, int buId)
        {
            // A clone of the previous edited Bu row keeps its MgrId and BuId for the cleanup at
            // the end.
            BEAllocationDestination beforeEditDestinationBuClone = null;
            if (this.m_SelectedDestinationInfoBu != null)
            {
                beforeEditDestinationBuClone = this.m_SelectedDestinationInfoBu.AllocationDestination.Clone();
                this.m_SelectedDestinationInfoBu = null;
            }

            var sameDestinationInfoBu = this.GetSameDestinationInfoBu(new MgrBuUniqueKey(mgrId, buId));
            if (sameDestinationInfoBu == null)
            {
                // With no stored Bu row for the pair, a new entity holding only the two IDs
                // becomes the edited row; CommitInputedDestination is what stores it.
                var newDestination = new BEAllocationDestination()
                {
                    MgrId = mgrId,
                    BuId = buId
                };
                this.m_SelectedDestinationInfoBu = new DestinationInfomation(newDestination);
            }
            else
            {
                this.m_SelectedDestinationInfoBu = sameDestinationInfoBu;
            }

            // 編集中の部門を判別するインスタンス
            if (beforeEditDestinationBuClone == null)
            {
                // With no previous Bu row there is nothing to clean up.
                return;
            }

            //変更前部門を使用している配賦先科目が存在しない場合は辞書から削除する
            if (this.m_DestinationInfoKmkList.Find(destinationInfoKmk =>
            {
                var info = destinationInfoKmk.AllocationDestination;
                if (info.MgrId == beforeEditDestinationBuClone.MgrId && info.BuId == beforeEditDestinationBuClone.BuId)
                {
                    return true;
                }
                return false;
            }) == null)
            {
                // The previous pair leaves the manual Bu dictionary only when no manual Kmk row
                // still uses it. Example: if the last row using (1,2) now holds (1,3), the (1,2)
                // entry is removed; if another row still holds (1,2), the entry stays. Remove does
                // nothing when the key is absent.
                this.m_DestinationInfoBuDict.Remove(new MgrBuUniqueKey(beforeEditDestinationBuClone.MgrId, beforeEditDestinationBuClone.BuId));
            }
        }

        /// <summary>
        /// （科目が未使用の）配賦先行情報をリストから削除します。
        /// </summary>
        /// <param name="rowIndex">削除する行</param>
        public void RemoveRowEntity(int rowIndex)
        {
            // rowIndex must be a valid index of the manual Kmk list.
            var destinationInfoKmk = this.m_DestinationInfoKmkList[rowIndex];

            BEAllocationDestination deleteDestinationKmk = destinationInfoKmk.AllocationDestination;

            this.m_DestinationInfoKmkList.Remove(destinationInfoKmk);

            // 削除した行によって、同じ取引先＋部門がなくなった場合は配賦先部門のリストも削除する
            if (!this.m_DestinationInfoKmkList.Exists(
                destinationInfo =>
                {
                    var info = destinationInfo.AllocationDestination;
                    if (info.MgrId == deleteDestinationKmk.MgrId && info.BuId == deleteDestinationKmk.BuId)
                    {
                        return true;
                    }
                    return false;
                }))
            {
                // Example: with rows (1,2), (1,2) and (1,3), deleting one (1,2) row keeps that Bu
                // entry, while deleting the (1,3) row removes the (1,3) entry.
                this.m_DestinationInfoBuDict.Remove(new MgrBuUniqueKey(deleteDestinationKmk.MgrId, deleteDestinationKmk.BuId));
            }

            // The edited Bu row is cleared in every case, even when it belonged to another pair.
            this.m_SelectedDestinationInfoBu = null;
        }

        /// <summary>
        /// 配賦先の部門の入力内容を配賦先情報へ確定します。
        /// </summary>
        /// <param name="isCheckRequiredItem">必須チェックを行うかどうか</param>
        public void CommitInputedDestination(bool isCheckRequiredItem)
        {
            if (this.m_SelectedDestinationInfoBu == null)
            {
                // Nothing is being edited, so nothing is committed.
                return;
            }

            if (isCheckRequiredItem)
            {
                // With the check on, a row that lacks MgrId, BuId or KmkId is left uncommitted,
                // and m_SelectedDestinationInfoBu stays set.
                if (this.InputingDestination.MgrId == 0 ||
                    this.InputingDestination.BuId == 0 ||
                    this.InputingDestination.KmkId == 0)
                {
                    return;
                }
            }

            BEAllocationDestination destinationInfoBu = this.m_SelectedDestinationInfoBu.AllocationDestination;

            // 同じ取引先＋部門がない場合、新たに部門情報を登録する
            if (this.GetSameDestinationBu(destinationInfoBu.MgrId, destinationInfoBu.BuId) == null)
            {
                // The existence check reads the current mode's dictionary, while the insert goes
                // to m_DestinationInfoBuDict; the two are the same dictionary only when
                // UseAllocationBasis is false. A clone is stored, so later changes to the edited
                // object do not reach the stored row.
                var destinationInfoBuKey = new MgrBuUniqueKey(destinationInfoBu.MgrId, destinationInfoBu.BuId);
                var destinationInfoBuCopy = new DestinationInfomation(destinationInfoBu.Clone());
                this.m_DestinationInfoBuDict.Add(destinationInfoBuKey, destinationInfoBuCopy);
            }

            // Cleared on success, so the next row starts without an edited Bu row.
            this.m_SelectedDestinationInfoBu = null;
        }

        /// <summary>
        /// 指定した科目・補助科目が重複するかどうかを判定します。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="shoId">相手補助科目ID</param>
        /// <returns>重複する場合true</returns>
        public bool ExistsSameDestinationKmk(int kmkId, int hojoId, int shoId)
        {
            if (this.InputingDestination == null)
            {
                // With no edited row, nothing counts as a duplicate.
                return false;
            }

            // The key combines the edited row's MgrId and BuId with the given Kmk, Hojo and Sho,
            // so the same Kmk under another pair is not a duplicate.
            PTuple<int, int, int, int, int> key = PTuple.Create<int, int, int, int, int>(
                this.InputingDestination.MgrId,
                this.InputingDestination.BuId,
                kmkId,
                hojoId,
                shoId);

            // The set is rebuilt from every manual Kmk row on each call, and whether a row matches
            // depends on PTuple's equality.
            var destinationKeys =
                new HashSet<PTuple<int, int, int, int, int>>(
                    this.m_DestinationInfoKmkList.Select(destinationEx =>
                    {
                        var destination = destinationEx.AllocationDestination;
                        return PTuple.Create<int, int, int, int, int>(
                            destination.MgrId,
                            destination.BuId,
                            destination.KmkId,
                            destination.HojoId,
                            destination.ShoId);
                    }));

            return destinationKeys.Contains(key);
        }

        /// <summary>
        /// オブジェクトのコピーを作成します。
        /// </summary>
        /// <param name="obj">ターゲット</param>
        public void CopyTo(AllocationInfomation obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public new AllocationInfomation Clone()
        {
            // Hides the base Clone with a typed result; the cast throws InvalidCastException if
            // the base returns another type.
            return (AllocationInfomation)base.Clone();
        }
    }
}
