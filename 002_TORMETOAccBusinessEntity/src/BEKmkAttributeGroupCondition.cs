/*
 * Holds the search conditions for attribute group records: each filtered field carries a single
 * value, a list of values and a WhereQueryOperator, plus a cache flag and sort settings. Setting a
 * value or a list fills in that field's operator only while it is still None, so the first of the
 * two setters to run picks Equal or In. Validate runs a private check per field and one for the
 * sort kind, joins the messages they return and keeps them for GetInvalidMessage. The field checks
 * call the static validators of BEKmkAttributeGroup with throwOnError true and turn the exceptions
 * they throw into message text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 勘定科目属性グループ管理情報の検索条件を定義したエンティティです。
    /// </summary>
    [Serializable]
    public class BEKmkAttributeGroupCondition : BusinessEntityBase
    {

        #region OrderByType

        /// <summary>
        /// 並び順を指定する列挙
        /// </summary>
        public enum OrderByType : int
        {
            /// <summary>並び順指定なし</summary>
            None,
            /// <summary>並び替え順</summary>
            OutputOrder,
        }

        #endregion

        #region Members

        #region ProductType

        /// <summary>
        /// 製品種別演算子
        /// </summary>
        private WhereQueryOperator m_ProductTypeOperator = WhereQueryOperator.None;

        /// <summary>
        /// 製品種別
        /// </summary>
        private NpcProductType m_ProductType = default(NpcProductType);
        
        /// <summary>
        /// 製品種別
        /// </summary>
        public NpcProductType ProductType
        {
            get { return m_ProductType; }
            set 
            {
                // The operator only changes while it is still None, so a value set afterwards
                // never replaces an operator the caller has chosen or a setter has already filled
                // in.
                m_ProductType = value;
                
                if (m_ProductTypeOperator == WhereQueryOperator.None)
                {
                    m_ProductTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 製品種別の複数条件
        /// </summary>
        private List<NpcProductType> m_ProductTypeCollection = new List<NpcProductType>();

        /// <summary>
        /// 製品種別の複数条件
        /// </summary>
        public List<NpcProductType> ProductTypeCollection
        {
            get { return m_ProductTypeCollection; }
            // Only assigning a new list sets the operator to In; adding items through the getter
            // leaves the operator as it is, which can still be None.
            set 
            {
                m_ProductTypeCollection = value;
                
                if (m_ProductTypeOperator == WhereQueryOperator.None)
                {
                    m_ProductTypeOperator = WhereQueryOperator.In;
                }
            }            
        }

        /// <summary>
        /// 製品種別の演算子。
        /// </summary>
        public WhereQueryOperator ProductTypeOperator
        {
            get { return m_ProductTypeOperator; }
            // An explicit operator wins over the defaults the setters fill in. For example,
            // setting ProductType and then ProductTypeCollection leaves the operator at Equal,
            // because the first setter already moved it off None.
            set { m_ProductTypeOperator = value; }
        }
        #endregion

        #region Rank

        /// <summary>
        /// 階層演算子
        /// </summary>
        private WhereQueryOperator m_RankOperator;

        /// <summary>
        /// 階層
        /// </summary>
        private short m_Rank = default(short);
        
        /// <summary>
        /// 階層
        /// </summary>
        public short Rank
        {
            get { return m_Rank; }
            // Same rule as ProductType: Rank = 2 on a fresh condition sets RankOperator to Equal,
            // and a later RankCollection assignment keeps Equal.
            set 
            {
                m_Rank = value;
                
                if (m_RankOperator == WhereQueryOperator.None)
                {
                    m_RankOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 階層の複数条件
        /// </summary>
        private List<short> m_RankCollection = new List<short>();

        /// <summary>
        /// 階層の複数条件
        /// </summary>
        public List<short> RankCollection
        {
            get { return m_RankCollection; }
            // Sets In only while RankOperator is still None; assigning RankCollection first and
            // then Rank leaves In in place.
            set 
            {
                m_RankCollection = value;
                
                if (m_RankOperator == WhereQueryOperator.None)
                {
                    m_RankOperator = WhereQueryOperator.In;
                }
            }            
        }

        /// <summary>
        /// 階層の演算子。
        /// </summary>
        public WhereQueryOperator RankOperator
        {
            get { return m_RankOperator; }
            set { m_RankOperator = value; }
        }
        #endregion

        #region UseKmkFilter

        /// <summary>
        /// 使用勘定科目フィルタ演算子
        /// </summary>
        private WhereQueryOperator m_UseKmkFilterOperator;

        /// <summary>
        /// 使用勘定科目フィルタ
        /// </summary>
        private short m_UseKmkFilter = default(short);
        
        /// <summary>
        /// 使用勘定科目フィルタ
        /// </summary>
        public short UseKmkFilter
        {
            get { return m_UseKmkFilter; }
            // A value of zero still sets the operator to Equal here, even though
            // ValidateUseKmkFilter treats zero as not set and skips the single-value check.
            set 
            {
                m_UseKmkFilter = value;
                
                if (m_UseKmkFilterOperator == WhereQueryOperator.None)
                {
                    m_UseKmkFilterOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 使用勘定科目フィルタの複数条件
        /// </summary>
        private List<short> m_UseKmkFilterCollection = new List<short>();

        /// <summary>
        /// 使用勘定科目フィルタの複数条件
        /// </summary>
        public List<short> UseKmkFilterCollection
        {
            get { return m_UseKmkFilterCollection; }
            // Assigning the list sets In only if no operator has been chosen yet; items added to
            // the existing list through the getter do not touch the operator.
            set 
            {
                m_UseKmkFilterCollection = value;
                
                if (m_UseKmkFilterOperator == WhereQueryOperator.None)
                {
                    m_UseKmkFilterOperator = WhereQueryOperator.In;
                }
            }            
        }

        /// <summary>
        /// 使用勘定科目フィルタの演算子。
        /// </summary>
        public WhereQueryOperator UseKmkFilterOperator
        {
            get { return m_UseKmkFilterOperator; }
            set { m_UseKmkFilterOperator = value; }
        }
        #endregion

        #region Pattern

        /// <summary>
        /// データパターン演算子
        /// </summary>
        private WhereQueryOperator m_PatternOperator;

        /// <summary>
        /// データパターン
        /// </summary>
        private Int32 m_Pattern = default(Int32);
        
        /// <summary>
        /// データパターン
        /// </summary>
        public Int32 Pattern
        {
            get { return m_Pattern; }
            // A value of zero here still fills in Equal, while ValidatePattern skips its
            // single-value check for zero.
            set 
            {
                m_Pattern = value;
                
                if (m_PatternOperator == WhereQueryOperator.None)
                {
                    m_PatternOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// データパターンの複数条件
        /// </summary>
        private List<int> m_PatternCollection = new List<int>();

        /// <summary>
        /// データパターンの複数条件
        /// </summary>
        public List<int> PatternCollection
        {
            get { return m_PatternCollection; }
            // Sets In only while PatternOperator is None, so the order of the Pattern and
            // PatternCollection assignments decides the operator.
            set 
            {
                m_PatternCollection = value;
                
                if (m_PatternOperator == WhereQueryOperator.None)
                {
                    m_PatternOperator = WhereQueryOperator.In;
                }
            }            
        }

        /// <summary>
        /// データパターンの演算子。
        /// </summary>
        public WhereQueryOperator PatternOperator
        {
            get { return m_PatternOperator; }
            set { m_PatternOperator = value; }
        }
        #endregion

        /// <summary>
        /// キャッシュからの読込みを有効にするフラグ
        /// </summary>
        private bool m_ByCache = true;
        /// <summary>キャッシュからの読込みを有効にするフラグを取得/設定します</summary>
        public bool ByCache
        {
            get { return m_ByCache; }
            // Defaults to true, so a condition reads from cache unless the caller turns this off.
            set { m_ByCache = value; }
        }


        #region OrderBy

        /// <summary>
        /// ソート種類
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.OutputOrder;
        /// <summary>
        /// ソート方向
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        ///  ソート種類を得る
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            // Defaults to OutputOrder. ValidateOrderByType rejects any value that CheckEnum does
            // not accept for OrderByType.
            set { m_OrderBy = value; }
        }

        /// <summary>
        ///  ソート方向を得る
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            // Defaults to true.
            set { m_OrderByDirection = value; }
        }

        #endregion OrderBy

        #endregion

        #region InvalidMessage

        /// <summary>
        /// 無効なインスタンスを示すメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 無効なインスタンスを示すメッセージを取得します。
        /// </summary>
        /// <remarks>
        /// 現在のインスタンスの無効状態を示すメッセージを返します。
        /// メッセージは、Validateメソッドにて妥当性検証に失敗した際の
        /// 無効な理由を示すメッセージです。
        /// メッセージの内容はシステム依存です。
        /// </remarks>
        /// 無効なインスタンスを示すメッセージ
        public string GetInvalidMessage()
        {
            // Empty until a Validate call fails. Each Validate call resets it first, so it only
            // reflects the latest run.
            return m_InvalidMessage;
        }

        #endregion InvalidMessage

        #region Validate

        /// <summary>
        /// エンティティの妥当性検証
        /// </summary>
        /// <remarks>
        /// このエンティティが保持するインスタンスの検証を行います。
        /// </remarks>
        /// <returns>
        /// true: エンティティの検証に成功した場合。
        /// false: エンティティの検証に失敗した場合。
        /// </returns>
        public bool Validate()
        {
            // Each private check returns an empty string on success, so the builder stays empty
            // only when every check passes.
            StringBuilder message = new StringBuilder();
            // Cleared first so a successful run does not leave the message of an earlier failed
            // run.
            m_InvalidMessage = string.Empty;
            // The messages are joined in a fixed order: product type, rank, account filter use,
            // pattern, then sort kind. Each check adds at most one message.
            message.Append(this.ValidateProductType());
            message.Append(this.ValidateRank());
            message.Append(this.ValidateUseKmkFilter());
            message.Append(this.ValidatePattern());
            message.Append(this.ValidateOrderByType());

            if (0 < message.Length)
            {
                // The joined text is stored for GetInvalidMessage, and false tells the caller to
                // read it.
                m_InvalidMessage = message.ToString();
                return false;
            }
            else
            {
                return true;
            }
        }

        #region Validate Property

        /// <summary>
        /// 製品種別
        /// </summary>
        /// <returns>メッセージ</returns>
        private string ValidateProductType()
        {
            // One delegate serves both the single value and each list item. Passing true makes a
            // failed check throw TormetoBEException, which the callers here catch, and tag is
            // null.
            Action<NpcProductType> act = delegate(NpcProductType productType)
            {
                BEKmkAttributeGroup.ValidateProductType(productType, true, null);
            };

            // 単項
            try
            {
                // Unlike Rank, UseKmkFilter and Pattern, the single product type is checked with
                // no zero guard, so even the default value goes through CheckEnum.
                act(this.ProductType);
            }
            catch (TormetoBEException ex)
            {
                // A failed single value returns at once, so the list is not checked in that call.
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            // 複数条件
            return ConditionValidator.ValidateCollection(this.ProductTypeCollection, act);
        }

        /// <summary>
        /// 階層
        /// </summary>
        /// <returns>メッセージ</returns>
        private string ValidateRank()
        {
            // Wraps BEKmkAttributeGroup.ValidateRank, which checks the value against the bounds 1
            // and 6.
            Action<short> act = delegate(short rank)
            {
                BEKmkAttributeGroup.ValidateRank(rank, true, null);
            };

            // 単項
            if((short)this.Rank != 0)
            {
                // エンティティの検証を行います。
                try
                {
                    // Reached only when Rank is not zero; zero counts as not set and skips this
                    // check.
                    act(this.Rank);
                }
                catch (TormetoBEException ex)
                {
                    // On a single-value failure the list is skipped. For Rank = 9 and
                    // RankCollection {2, 3}, only the single-value message comes back.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // 複数条件
            return ConditionValidator.ValidateCollection(this.RankCollection, act);
        }

        /// <summary>
        /// 使用勘定科目フィルタ
        /// </summary>
        /// <returns>メッセージ</returns>
        private string ValidateUseKmkFilter()
        {
            // Wraps BEKmkAttributeGroup.ValidateUseKmkFilter, which checks the value against the
            // bounds 0 and 6.
            Action<short> act = delegate(short useKmkFilter)
            {
                BEKmkAttributeGroup.ValidateUseKmkFilter(useKmkFilter, true, null);
            };

            // 単項
            if((short)this.UseKmkFilter != 0)
            {
                // エンティティの検証を行います。
                try
                {
                    // Runs only for a nonzero value, so the default 0 passes without any check.
                    act(this.UseKmkFilter);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // 複数条件
            return ConditionValidator.ValidateCollection(this.UseKmkFilterCollection, act);
        }

        /// <summary>
        /// データパターン
        /// </summary>
        /// <returns>メッセージ</returns>
        private string ValidatePattern()
        {
            // Wraps BEKmkAttributeGroup.ValidatePattern, which only checks the value against 1
            // with CheckGreater.
            Action<Int32> act = delegate(int pattern)
            {
                BEKmkAttributeGroup.ValidatePattern(pattern, true, null);
            };

            // 単項
            if((int)this.Pattern != 0)
            {
                // エンティティの検証を行います。
                try
                {
                    // Runs only for a nonzero Pattern; the list is still checked either way
                    // through ConditionValidator.ValidateCollection.
                    act(this.Pattern);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // 複数条件
            return ConditionValidator.ValidateCollection(this.PatternCollection, act);
        }

        #endregion Validate Property

        /// <summary>
        /// 並び順
        /// </summary>
        /// <returns>メッセージ</returns>
        private string ValidateOrderByType()
        {
            string message = string.Empty;

            // エンティティの検証を行います。
            try
            {
                // This CheckEnum overload takes no tag, unlike the entity validators.
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順");
            }
            catch (TormetoBEException ex)
            {
                // The message ends in two newlines, unlike the field checks, whose text comes from
                // MessageTool.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        #endregion Validate


        #region CopyTo

        /// <summary>
        /// インスタンスの値を引数に指定したインスタンスにコピーを行う
        /// </summary>
        /// <remarks>
        /// 指定のオブジェクトにデータコピーを行います
        /// </remarks>
        /// <param name="obj">複製先</param>
        public void CopyTo(BEKmkAttributeGroupCondition obj)
        {
            // Typed wrapper that leaves the copy to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        #endregion CopyTo

        #region Clone

        #region ICloneable メンバ

        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <remarks>
        /// 自身と同じ内容のインスタンスを返します。
        /// </remarks>
        /// <returns>クローン</returns>
        new public BEKmkAttributeGroupCondition Clone()
        {
            // Hides the base Clone so callers get the condition type back without a cast of their
            // own.
            return (BEKmkAttributeGroupCondition)(base.Clone());
        }

        #endregion

        #endregion Clone
    }
}
