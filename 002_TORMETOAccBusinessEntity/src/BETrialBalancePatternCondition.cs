/*
 * Builds the filter and sort condition for reading 合計残高試算表 headers (patterns) by ID, product type,
 * layout pattern, data pattern and version, and checks it before use. Each filter has a single
 * value, a list and a WhereQueryOperator. Setting the value or the list picks Equal or In only
 * while the operator is still None, so the first setter called wins. Validate runs six checks in a
 * fixed order. Each check skips a single value that is still at its "unset" default (0, Unclear or
 * None), stops at the first list element that BETrialBalanceHeader rejects, and turns a
 * TormetoBEException into message text. Validate joins these texts and keeps the result for
 * GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region タイムテーブル「合計残高試算表ヘッダ」の抽出条件を定義しているクラスです。
    /// <summary>
    /// タイムテーブル「合計残高試算表ヘッダ」の抽出条件を定義しているクラスです。
    /// </summary>
    [Serializable]
    public class BETrialBalancePatternCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 列挙型の定義
        /// <summary>
        /// 並び替え順を表す列挙型です。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// なし
            /// </summary>
            None,

            /// <summary>
            /// ID
            /// </summary>
            Id,

            /// <summary>
            /// 合計残高試算表名称
            /// </summary>
            Name
        };
        #endregion

        #region プロパティの定義
        /// <summary>
        /// ID既存値の抽出条件を取得／設定します。
        /// </summary>
        public int Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                // Sets Equal only while the operator is None. If IdCollection was assigned first,
                // the operator stays In and this single ID is stored without being selected.
                m_Id = value;
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ID複数リストの抽出条件を取得／設定します。
        /// </summary>
        public List<int> IdCollection
        {
            get
            {
                return m_IdCollection;
            }

            set
            {
                // The caller's list is stored by reference, so changes made to it later also
                // change this filter. A null list is accepted here.
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// ID既存値の抽出条件を取得／設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get
            {
                return m_IdOperator;
            }

            set
            {
                // An explicit assignment overrides whatever a value or list setter chose.
                // Assigning None lets the next setter choose again.
                m_IdOperator = value;
            }
        }

        /// <summary>
        /// 商品区分既存値の抽出条件を取得／設定します。
        /// </summary>
        public NpcProductType ProductType
        {
            get
            {
                return m_ProductType;
            }

            set
            {
                // Assigning Unclear still switches the operator to Equal, even though
                // ValidateProductType treats Unclear as "not given" and skips it.
                m_ProductType = value;
                if (m_ProductTypeOperator == WhereQueryOperator.None)
                {
                    m_ProductTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 商品区分複数リストの抽出条件を取得／設定します。
        /// </summary>
        public List<NpcProductType> ProductTypeCollection
        {
            get
            {
                return m_ProductTypeCollection;
            }

            set
            {
                // Chooses In only if neither this setter nor ProductType has run before and no
                // operator was set explicitly.
                m_ProductTypeCollection = value;
                if (m_ProductTypeOperator == WhereQueryOperator.None)
                {
                    m_ProductTypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 商品区分の抽出条件を取得／設定します。
        /// </summary>
        public WhereQueryOperator ProductTypeOperator
        {
            get
            {
                return m_ProductTypeOperator;
            }

            set
            {
                m_ProductTypeOperator = value;
            }
        }

        /// <summary>
        /// レイアウトパターン既存値の抽出条件を取得／設定します。
        /// </summary>
        public AccLayoutPatternType LayoutPattern
        {
            get
            {
                return m_LayoutPattern;
            }

            set
            {
                // Same first-setter-wins rule. A single value of AccLayoutPatternType.None is not
                // checked in ValidateLayoutPattern.
                m_LayoutPattern = value;
                if (m_LayoutPatternOperator == WhereQueryOperator.None)
                {
                    m_LayoutPatternOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// レイアウトパターン複数リストの抽出条件を取得／設定します。
        /// </summary>
        public List<AccLayoutPatternType> LayoutPatternCollection
        {
            get
            {
                return m_LayoutPatternCollection;
            }

            set
            {
                // Chooses In only while the layout operator is still None.
                m_LayoutPatternCollection = value;
                if (m_LayoutPatternOperator == WhereQueryOperator.None)
                {
                    m_LayoutPatternOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// レイアウトパターンの抽出条件を取得／設定します。
        /// </summary>
        public WhereQueryOperator LayoutPatternOperator
        {
            get
            {
                return m_LayoutPatternOperator;
            }

            set
            {
                m_LayoutPatternOperator = value;
            }
        }

        /// <summary>
        /// データパターン既存値の抽出条件を取得／設定します。
        /// </summary>
        public int DataPattern
        {
            get
            {
                return m_DataPattern;
            }

            set
            {
                // A value of 0 selects Equal but is skipped by ValidateDataPattern, which treats 0
                // as "not given".
                m_DataPattern = value;
                if (m_DataPatternOperator == WhereQueryOperator.None)
                {
                    m_DataPatternOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// データパターン複数リストの抽出条件を取得／設定します。
        /// </summary>
        public List<int> DataPatternCollection
        {
            get
            {
                return m_DataPatternCollection;
            }

            set
            {
                // Chooses In only while the data-pattern operator is still None. The list
                // reference is kept as passed.
                m_DataPatternCollection = value;
                if (m_DataPatternOperator == WhereQueryOperator.None)
                {
                    m_DataPatternOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// データパターンの抽出条件を取得／設定します。
        /// </summary>
        public WhereQueryOperator DataPatternOperator
        {
            get
            {
                return m_DataPatternOperator;
            }

            set
            {
                m_DataPatternOperator = value;
            }
        }

        /// <summary>
        /// バージョン既存値の抽出条件を取得／設定します。
        /// </summary>
        public int Version
        {
            get
            {
                return m_Version;
            }

            set
            {
                // Same rule as DataPattern: 0 selects Equal but is not validated.
                m_Version = value;
                if (m_VersionOperator == WhereQueryOperator.None)
                {
                    m_VersionOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// バージョン複数リストの抽出条件を取得／設定します。
        /// </summary>
        public List<int> VersionCollection
        {
            get
            {
                return m_VersionCollection;
            }

            set
            {
                // Chooses In only while the version operator is still None.
                m_VersionCollection = value;
                if (m_VersionOperator == WhereQueryOperator.None)
                {
                    m_VersionOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// バージョンの抽出条件を取得／設定します。
        /// </summary>
        public WhereQueryOperator VersionOperator
        {
            get
            {
                return m_VersionOperator;
            }

            set
            {
                m_VersionOperator = value;
            }
        }

        /// <summary>
        /// 並び替え順の抽出条件を取得／設定します。
        /// </summary>
        public OrderByType OrderBy
        {
            get
            {
                return m_OrderBy;
            }

            set
            {
                // Stored without checking. A cast value outside OrderByType is caught only by
                // ValidateOrderByType during Validate.
                m_OrderBy = value;
            }
        }

        /// <summary>
        /// 並び替えの向きの抽出条件を取得／設定します。
        /// </summary>
        public bool OrderByDirection
        {
            get
            {
                return m_OrderByDirection;
            }

            set
            {
                // Stored without interpretation. Its default is true, as set in the field
                // initialiser below.
                m_OrderByDirection = value;
            }
        }

        /// <summary>
        /// ID既存値
        /// </summary>
        private int m_Id = 0;

        /// <summary>
        /// ID複数リスト
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// ID既存値の抽出条件
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;

        /// <summary>
        /// 商品区分既存値
        /// </summary>
        private NpcProductType m_ProductType = NpcProductType.Unclear;

        /// <summary>
        /// 商品区分複数リスト
        /// </summary>
        private List<NpcProductType> m_ProductTypeCollection = new List<NpcProductType>();

        /// <summary>
        /// 商品区分の抽出条件
        /// </summary>
        private WhereQueryOperator m_ProductTypeOperator = WhereQueryOperator.None;

        /// <summary>
        /// レイアウトパターン既存値
        /// </summary>
        private AccLayoutPatternType m_LayoutPattern = AccLayoutPatternType.None;

        /// <summary>
        /// レイアウトパターン複数リスト
        /// </summary>
        private List<AccLayoutPatternType> m_LayoutPatternCollection = new List<AccLayoutPatternType>();

        /// <summary>
        /// レイアウトパターンの抽出条件
        /// </summary>
        private WhereQueryOperator m_LayoutPatternOperator = WhereQueryOperator.None;

        /// <summary>
        /// データパターン既存値
        /// </summary>
        private int m_DataPattern;

        /// <summary>
        /// データパターン複数リスト
        /// </summary>
        private List<int> m_DataPatternCollection = new List<int>();

        /// <summary>
        /// データパターンの抽出条件
        /// </summary>
        private WhereQueryOperator m_DataPatternOperator = WhereQueryOperator.None;

        /// <summary>
        /// バージョン既存値
        /// </summary>
        private int m_Version;

        /// <summary>
        /// バージョン複数リスト
        /// </summary>
        private List<int> m_VersionCollection = new List<int>();

        /// <summary>
        /// バージョンの抽出条件
        /// </summary>
        private WhereQueryOperator m_VersionOperator = WhereQueryOperator.None;

        /// <summary>
        /// 並び替え順
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Name;

        /// <summary>
        /// 並び替えの向き
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// 不正な値を含む入力値の説明
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion

        #region メソッドの定義
        /// <summary>
        /// 不正な値を含む入力値の説明を取得します。
        /// </summary>
        /// <returns>説明</returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the last Validate run. It stays empty until a run fails.
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの全プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        public bool Validate()
        {
            // The message is reset before the checks so that an earlier failure does not survive a
            // passing run.
            var sb = new StringBuilder();

            m_InvalidMessage = string.Empty;

            // This order (ID, product type, layout pattern, data pattern, version, sort order) is
            // the order in which the error texts appear in the combined message.
            sb.Append(ValidateId());
            sb.Append(ValidateProductType());
            sb.Append(ValidateLayoutPattern());
            sb.Append(ValidateDataPattern());
            sb.Append(ValidateVersion());
            sb.Append(ValidateOrderByType());

            // Any non-empty part fails the whole condition. All parts are kept, so a message can
            // describe several fields at once.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// エンティティの値を、指定された一致条件と並び替え条件に置き換えます。
        /// </summary>
        /// <param name="entityValue">エンティティの値</param>
        public BETrialBalancePatternCondition(BETrialBalanceHeader entityValue)
        {
            // Uses the header's Id as this condition's own Id, through the setter, so IdOperator
            // becomes Equal. A null argument throws NullReferenceException.
            Id = entityValue.Id;
        }
        #endregion

        #region 本クラスで使用するメソッド
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BETrialBalancePatternCondition()
        {
        }
         /// <summary>
        /// プロパティ値をコピーします。
        /// </summary>
        public void CopyTo(BETrialBalancePatternCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        public new BETrialBalancePatternCondition Clone()
        {
            return (BETrialBalancePatternCondition)base.Clone();
        }
        /// <summary>
        /// IDプロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateId()
        {
            string message = string.Empty;
            // 0 means "no single ID given". A non-zero ID that fails returns at once, and
            // IdCollection is then not examined.
            if (0 != Id)
            {
                try
                {
                    BETrialBalanceHeader.ValidateId(Id);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return message;
                }
            }

            // An empty list ends the check with an empty message. A null list would throw at
            // .Count.
            if (0 == IdCollection.Count)
            {
                return message;
            }

            // FindIndex serves only to stop at the first ID that throws, and its result is
            // discarded. With three IDs where the first throws, only that ID's error is reported.
            IdCollection.FindIndex(
                id =>
                {
                    try
                    {
                        BETrialBalanceHeader.ValidateId(id);
                        return false;
                    }
                    catch (TormetoBEException ex)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                });

            return message;
        }

        /// <summary>
        /// 商品区分プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateProductType()
        {
            // Unclear is the default and means "not given", so it is never passed to
            // ValidateProductType. Any other value that throws returns at once and skips the list.
            if (NpcProductType.Unclear != ProductType)
            {
                try
                {
                    BETrialBalanceHeader.ValidateProductType(ProductType);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            string message = string.Empty;
            // Exists stops at the first element that throws, like FindIndex in the ID check. An
            // empty list returns false straight away and leaves the message empty, so no separate
            // count test is needed here. A null list would throw.
            ProductTypeCollection.Exists(
                productType =>
                {
                    try
                    {
                        BETrialBalanceHeader.ValidateProductType(productType);
                        return false;
                    }
                    catch (TormetoBEException ex)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                });
            return message;
        }

        /// <summary>
        /// レイアウトパターンプロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateLayoutPattern()
        {
            string message = string.Empty;
            // AccLayoutPatternType.None is the default and is not validated as a single value. A
            // failing non-None value returns without checking the list.
            if (AccLayoutPatternType.None != LayoutPattern)
            {
                try
                {
                    BETrialBalanceHeader.ValidateLayoutPattern(LayoutPattern);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // An empty layout list ends the check with the message still empty.
            if (0 == LayoutPatternCollection.Count)
            {
                return message;
            }

            // Stops at the first layout pattern that throws, and only that element's error is
            // reported. The lambda parameter is named dataPattern, but it holds
            // AccLayoutPatternType values.
            LayoutPatternCollection.FindIndex(
                dataPattern =>
                {
                    try
                    {
                        BETrialBalanceHeader.ValidateLayoutPattern(dataPattern);
                        return false;
                    }
                    catch (TormetoBEException ex)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                });

            return message;
        }

        /// <summary>
        /// データパターンプロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateDataPattern()
        {
            // 0 is the default and is skipped. Any other value goes to
            // BETrialBalanceHeader.ValidatePattern, and on failure the list is not examined.
            if (0 != DataPattern)
            {
                try
                {
                    BETrialBalanceHeader.ValidatePattern(DataPattern);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            string message = string.Empty;
            // Exists stops at the first failing pattern. An empty list leaves the message empty.
            DataPatternCollection.Exists(
                pattern =>
                {
                    try
                    {
                        BETrialBalanceHeader.ValidatePattern(pattern);
                        return false;
                    }
                    catch (TormetoBEException ex)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                });
            return message;
        }

        /// <summary>
        /// バージョンプロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateVersion()
        {
            // 0 is the default and is skipped. A failing non-zero version returns before the list
            // is checked.
            if (0 != Version)
            {
                try
                {
                    BETrialBalanceHeader.ValidateVersion(Version);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            string message = string.Empty;
            // Same early-stop scan as the other list checks. Only the first rejected version's
            // text is kept.
            VersionCollection.Exists(
                version =>
                {
                    try
                    {
                        BETrialBalanceHeader.ValidateVersion(version);
                        return false;
                    }
                    catch (TormetoBEException ex)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                });

            return message;
        }

        /// <summary>
        /// 並び順プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateOrderByType()
        {
            string errorMessage = string.Empty;

            try
            {
                // The default Name is a declared member of this class's OrderByType, so a fresh
                // condition passes this step. The exception text gets two trailing line breaks,
                // which separate it from the parts that follow.
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順");
            }
            catch (TormetoBEException er)
            {
                return er.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }
        #endregion
    }
    #endregion
}
