/*
 * Holds one budget data record: the main, middle and small account IDs, the distribution and
 * debit/credit modes, monthly and itemized item lists, and footnotes. The setters only store
 * values. Each static ValidateXxx wraps one check in ValidateItemHelper, and Validate runs all of
 * them with throwOnError true, collecting every failure as one line of text. Nested items are
 * checked by calling each item's own Validate and wrapping its message in a TormetoBEException
 * under this record's label. The class also carries the account master lock mode and a fixed
 * display name for error messages.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算データ情報を表現するEntityです。
    /// </summary>
    [Serializable()]
    public partial class BEBudgetData : BusinessEntityBase, IKmkMasterLock, ICloneable, IBusinessEntityBase, IMasterEntity
    {
        #region 文字定義
        /// <summary>
        /// 「主科目ID」のラベルです
        /// </summary>
        public const string KmkIdCaption = "主科目ID";

        /// <summary>
        /// 「中科目ID」のラベルです
        /// </summary>
        public const string CyuIdCaption = "中科目ID";

        /// <summary>
        /// 「小科目ID」のラベルです
        /// </summary>
        public const string ShoIdCaption = "小科目ID";

        /// <summary>
        /// 「配分区分」のラベルです
        /// </summary>
        public const string DistributionModeCaption = "配分区分";

        /// <summary>
        /// 「貸借区分」のラベルです
        /// </summary>
        public const string DrCrModeCaption = "貸借区分";
        
        /// <summary>
        /// 「月次項目」のラベルです
        /// </summary>
        public const string BudgetMonthlyItemListCaption = "月次項目";
        
        /// <summary>
        /// 「内訳項目」のラベルです
        /// </summary>
        public const string BudgetItemizeItemListCaption = "内訳項目";

        /// <summary>
        /// 「脚注・備考」のラベルです。
        /// </summary>
        public const string FootNotesCaption = "脚注・備考";


        /// <summary>
        /// 「予算データ」テーブルの物理テーブル名です。
        /// </summary>
        /// <remarks>
        /// IMasterEntityインターフェース実装
        /// </remarks>
        public const string PhysicalTableName = "BudgetData";

        /// <summary>
        /// 「予算データ」のマスター名称です。
        /// </summary>
        /// <remarks>
        /// IMasterEntityインターフェース実装
        /// </remarks>
        public const string MasterName = "予算データ";
        #endregion

        #region フィールド
        /// <summary>
        /// 主科目IDのフィールドです。
        /// </summary>
        private int m_KmkId;

        /// <summary>
        /// 中科目IDのフィールドです。
        /// </summary>
        private int m_CyuId;

        /// <summary>
        /// 小科目IDのフィールドです。
        /// </summary>
        private int m_ShoId;

        /// <summary>
        /// 配分区分のフィールドです。
        /// </summary>
        private DistributionMode m_DistributionMode;

        /// <summary>
        /// 貸借区分のフィールドです。
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;

        /// <summary>
        /// 月次項目リストのフィールドです。
        /// </summary>
        private List<BEBudgetMonthlyItem> m_BudgetMonthlyItemList;

        /// <summary>
        /// 内訳項目のフィールドです。
        /// </summary>
        private List<BEBudgetItemizeItem> m_BudgetItemizeItemList;

        /// <summary>
        /// 脚注・備考のフィールドです。
        /// </summary>
        private BEFootNotes m_FootNotes;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// <see cref="BEBudgetData"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BEBudgetData()
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 主科目IDを取得または設定します。
        /// <para>"主科目ID"の検証を行います。</para>
        /// </summary>
        /// <seealso cref="ValidateKmkId"/>
        [ToStringParameterAttribute()]
        public int KmkId
        {
            set
            {
                // Stored without checking. ValidateKmkId runs only when Validate or the static
                // method is called.
                this.m_KmkId = value;
            }
            get
            {
                return this.m_KmkId;
            }
        }

        /// <summary>
        /// 中科目IDを取得または設定します。
        /// <para>"中科目ID"の検証を行います。</para>
        /// </summary>
        /// <seealso cref="ValidateCyuId"/>
        [ToStringParameterAttribute()]
        public int CyuId
        {
            set
            {
                this.m_CyuId = value;
            }
            get
            {
                return this.m_CyuId;
            }
        }

        /// <summary>
        /// 小科目IDを取得または設定します。
        /// <para>"小科目ID"の検証を行います。</para>
        /// </summary>
        /// <seealso cref="ValidateShoId"/>
        [ToStringParameterAttribute()]
        public int ShoId
        {
            set
            {
                this.m_ShoId = value;
            }
            get
            {
                return this.m_ShoId;
            }
        }

        /// <summary>
        /// 配分区分を取得または設定します。
        /// <para>"配分区分"の検証を行います。</para>
        /// </summary>
        /// <seealso cref="ValidateDistributionMode"/>
        public DistributionMode DistributionMode
        {
            get
            {
                return this.m_DistributionMode;
            }
            set
            {
                this.m_DistributionMode = value;
            }
        }

        /// <summary>
        /// 貸借区分を取得または設定します。
        /// <para>
        /// "貸借区分"の検証を行います。
        /// </para>
        /// </summary>
        /// <seealso cref="ValidateDrCrMode"/>
        [ToStringParameterAttribute()]
        public DrCrMode DrCrMode
        {
            get
            {
                return this.m_DrCrMode;
            }
            set
            {
                // The field defaults to DrCrMode.Dr, so a new instance passes ValidateDrCrMode's
                // explicit None check.
                this.m_DrCrMode = value;
            }
        }
        /// <summary>
        /// 月次項目リストを取得または設定します。
        /// <para>"前年同月実績"、"当初予算"、"変更予算"、"見込額"の検証を行います。</para>
        /// </summary>
        /// <seealso cref="ValidateBudgetMonthlyItemList"/>
        [ToStringParameterAttribute()]
        public List<BEBudgetMonthlyItem> BudgetMonthlyItemList
        {
            set
            {
                // Assigning null is allowed here. Validate later passes that null to
                // ValidateBudgetMonthlyItemList.
                this.m_BudgetMonthlyItemList = value;
            }
            get
            {
                return this.m_BudgetMonthlyItemList;
            }
        }

        /// <summary>
        /// 内訳項目リストを取得または設定します。
        /// <para>"項番"、"法人ID"の検証を行います。</para>
        /// <para>"登録ID"、"更新ID"、"配分基準値"、"きっかけID"は検証しません。</para>
        /// </summary>
        /// <seealso cref="ValidateBudgetItemizeItemList"/>
        [ToStringParameterAttribute()]
        public List<BEBudgetItemizeItem> BudgetItemizeItemList
        {
            set
            {
                // Null is allowed and is skipped by ValidateBudgetItemizeItemList.
                this.m_BudgetItemizeItemList = value;
            }
            get
            {
                return this.m_BudgetItemizeItemList;
            }
        }

        /// <summary>
        /// 脚注・備考を取得または設定します。
        /// <para>"脚注・備考データ"の検証を行います。</para>
        /// </summary>
        /// <seealso cref="ValidateFootNotes"/>
        [ToStringParameterAttribute()]
        public BEFootNotes FootNotes
        {
            get
            {
                return this.m_FootNotes;
            }
            set
            {
                // Null is allowed and is skipped by ValidateFootNotes.
                this.m_FootNotes = value;
            }
        }
        #endregion

        #region バリデータメソッド

        #region 主科目IDのバリデータメソッド
        /// <summary>
        /// 主科目IDの検証をします。
        /// <para>
        /// 検証内容：1度しか登録されていない科目の場合（１が渡された場合）には、科目IDは１で固定される
        /// </para>
        /// </summary>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, Object tag)
        {
            // With throwOnError true, a failure inside the delegate reaches Validate's catch as a
            // TormetoBEException.
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Uses 1 as the bound, while CyuId and ShoId use 0. The summary links the value 1
                // to an account that is registered only once.
                EntityValidator.CheckGreater(kmkId, 1, KmkIdCaption, tag);
            }
              );
        }
        #endregion

        #region 中科目IDのバリデータメソッド
        /// <summary>
        /// 中科目IDの検証をします。
        /// </summary>
        /// <param name="cyuId">中科目ID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateCyuId(int cyuId, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Uses a bound of 0, so the default 0 is handled differently from KmkId's bound of
                // 1.
                EntityValidator.CheckGreater(cyuId, 0, CyuIdCaption, tag);
            }
              );
        }
        #endregion

        #region 小科目IDのバリデータメソッド
        /// <summary>
        /// 小科目IDの検証をします。
        /// </summary>
        /// <param name="shoId">小科目ID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Uses the same bound of 0 as CyuId.
                EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
            }
              );

        }
        #endregion

        #region 配分区分のバリデータメソッド
        /// <summary>
        /// 配分区分の検証をします。
        /// </summary>
        /// <param name="distributionMode">配分区分</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateDistributionMode(DistributionMode distributionMode, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The only check is membership in DistributionMode. No member is excluded here,
                // unlike the None exclusion for DrCrMode.
                EntityValidator.CheckEnum(distributionMode, typeof(DistributionMode), DistributionModeCaption, tag);
            }
                );
        }
        #endregion

        #region 貸借区分のバリデータメソッド
        /// <summary>
        /// 「貸借区分」の値をバリデートします。
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // CheckEnum only tests enum membership, so None is rejected separately below.
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                // Setting DrCrMode to None explicitly makes validation fail, even if None passes
                // CheckEnum.
                if (drCrMode == DrCrMode.None)
                {
                    throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
                }
            });
        }
        #endregion

        #region 月次項目リストのバリデータメソッド
        /// <summary>
        /// 月次項目リスト（DD取得数）の検証をします。
        /// </summary>
        /// <param name="budgetMonthlyItemList">月次項目リスト</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateBudgetMonthlyItemList(List<BEBudgetMonthlyItem> budgetMonthlyItemList, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Unlike the itemize list and footnotes, this list has no null guard: CheckNull
                // runs first, and the ForEach below reads the list directly.
                TORMETO.BaseFramework.EntityValidator.CheckNull(budgetMonthlyItemList, BudgetMonthlyItemListCaption, tag);

                #region リストで登録されたら個別項目を加えてバリデートします。
                // An empty list passes. The first item that fails throws, which ends the loop, so
                // only that item's message is reported.
                budgetMonthlyItemList.ForEach(delegate(BEBudgetMonthlyItem budgetMonthlyItem)
                {
                    // Each item's own Validate fills its message, which becomes this exception's
                    // text.
                    if ( ! budgetMonthlyItem.Validate())
                    {
                        throw new TormetoBEException(BudgetMonthlyItemListCaption, budgetMonthlyItem.GetInvalidMessage(), tag);
                    }
                }
                );
                #endregion
            });
        }
        #endregion

        #region 内訳項目リストのバリデータメソッド
        /// <summary>
        /// 内訳項目リストの検証をします。
        /// </summary>
        /// <param name="budgetItemizeItemList">内訳項目リスト</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateBudgetItemizeItemList(List<BEBudgetItemizeItem> budgetItemizeItemList, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // 内訳項目は省略可能

                if (budgetItemizeItemList != null)
                {
                    // 内訳項目が登録されている場合
                    #region リストで登録されたら個別項目を加えてバリデートします。
                    budgetItemizeItemList.ForEach(delegate(BEBudgetItemizeItem budgetItemizeItem)
                    {
                        // Same pattern as the monthly list: the first failing item stops the loop.
                        // A null list skips this block entirely.
                        if ( ! budgetItemizeItem.Validate())
                        {
                            throw new TormetoBEException(BudgetItemizeItemListCaption, budgetItemizeItem.GetInvalidMessage(), tag);
                        }
                    }
                    );
                    #endregion
                }
            });
        }
        #endregion

        #region 脚注・備考のバリデータメソッド
        /// <summary>
        /// 脚注・備考の検証をします。
        /// </summary>
        /// <param name="footNotes">脚注・備考</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateFootNotes(BEFootNotes footNotes, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // FootNoteは省略可能
                if (footNotes != null && ! footNotes.Validate())
                {
                    // The message comes from the footnotes' own Validate, wrapped under the
                    // FootNotes label.
                    throw new TormetoBEException(FootNotesCaption, footNotes.GetInvalidMessage(), tag);
                }
            }
                );
        }
        #endregion

        #endregion

        #region Interface IBusinessEntityBaseのメンバ
        /// <summary>
        /// すべてのプロパティが正しいかチェックし、不正があったらfalseを返す。
        /// </summary>
        /// <returns>
        /// true : バリデート成功。
        /// false : バリデート失敗。
        /// </returns>
        public bool Validate()
        {
            // Collects one line per failing field, using AppendLine, in the order of the try
            // blocks below.
            StringBuilder stb = new StringBuilder();

            // Clears the result of any earlier call, so a corrected record no longer reports old
            // errors.
            this.m_InvalidMessage = string.Empty;

            // Each check has its own try block, so a bad KmkId does not stop the later checks. The
            // field's own value is passed as the tag.
            try { ValidateKmkId(this.KmkId, true, this.KmkId); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateCyuId(this.CyuId, true, this.CyuId); }
            catch(TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateShoId(this.ShoId, true, this.ShoId); }
            catch(TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try
            {
                // The DrCrMode check runs before DistributionMode. The catch names BaseFramework
                // explicitly, but it is the same TormetoBEException type as the others.
                ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
            }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateDistributionMode(this.DistributionMode, true, this.DistributionMode); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            // The list itself is passed as the tag. Its nested item messages arrive already
            // wrapped by ValidateBudgetMonthlyItemList.
            try { ValidateBudgetMonthlyItemList(this.BudgetMonthlyItemList, true, this.BudgetMonthlyItemList); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            // A null itemize list passes this step without adding a line.
            try { ValidateBudgetItemizeItemList(this.BudgetItemizeItemList, true, this.BudgetItemizeItemList); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateFootNotes(this.FootNotes, true, this.FootNotes); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            // Any line from any check means failure, and all the lines are kept together as the
            // message.
            if (0 < stb.Length)
            {
                this.m_InvalidMessage = stb.ToString();
                return false;
            }

            return true;
        }
        #endregion


        #region IKmkMasterLock メンバ

        /// <summary>
        /// Not initialised here, so it holds default(MasterLockType) until KmkLockType is set.
        /// </summary>
        MasterLockType _lockType;

        /// <summary>
        /// <para>科目マスターの取得モードを取得または設定します。</para>
        /// <para>デフォルトは<c>MasterLockType.ReadOnly</c>です。</para>
        /// <para>通常、ここは<c>MasterLockType.ReadOnly</c>で使用します。</para>
        /// <para>科目マスターのデータをLockしたい時（参照情報を設定するとき）は、<c>MasterLockType.ReadLock</c>を使います。</para>
        /// <para>科目マスターの参照データは<c>REAccount</c>クラスで取得します。</para>
        /// </summary>
        /// <seealso cref="REAccount.Load(BEAccount)"/>
        [ToStringParameterAttribute()]
        public MasterLockType KmkLockType
        {
            get { return this._lockType; }
            set { this._lockType = value; }
        }
        #endregion

        #region Interface IBusinessEntityBaseメソッド
        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call that failed, or empty.
            return this.m_InvalidMessage;
        }
        #endregion

        #region フィールド
        /// <summary>
        /// Declared after the methods that use it. It is per instance and starts empty.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion

        #region BusinessEntityBase型のメソッド
        /// <summary>
        /// BEBudgetDataをコピーします。
        /// </summary>
        /// <param name="obj">BEBudgetData形</param>
        public void CopyTo(BEBudgetData obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo. This overload only fixes the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// BEBudgetDataのクローンを返します。
        /// </summary>
        /// <returns>BEBudgetDataのクローン</returns>
        public new BEBudgetData Clone()
        {
            // Hides the base Clone and casts its result to BEBudgetData.
            return (BEBudgetData)base.Clone();
        }
        #endregion

        #region 物理テーブル／マスター名

        /// <summary>
        /// エラーメッセージ用の名称を取得します。
        /// </summary>
        /// <seealso cref="IErrorMessageEntity"/>
        /// <seealso cref="TormetoBEException"/>
        public string DisplayEntity
        {
            get
            {
                // Only MasterName is appended, so this property always returns that constant.
                StringBuilder wkSb = new StringBuilder();
                wkSb.Append(MasterName);

                return wkSb.ToString();
            }
        }
        #endregion

    }
}
