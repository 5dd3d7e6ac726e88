/*
 * Builds the filter and sort condition for reading 合計残高試算表 layout and edit rows, and checks that
 * condition before it is used. Each filter field has a single value, a list, and a
 * WhereQueryOperator. Setting the value or the list picks Equal or In, but only while the operator
 * is still None, so the first setter called decides the operator unless IdOperator or a similar
 * property is set explicitly. Validate runs four checks in a fixed order, joins their texts into
 * one message, and stores that message for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region タイムテーブル「合計残高試算表レイアウト詳細／編集」の抽出条件を定義しているクラスです。
    /// <summary>
    /// タイムテーブル「合計残高試算表レイアウト詳細／編集」の抽出条件を定義しているクラスです。
    /// </summary>
    [Serializable]
    public class BETrialBalanceLayoutAndEditCondition : BusinessEntityBase, IBusinessEntityBase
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
            /// 順序
            /// </summary>
            OrderNumber,

            /// <summary>
            /// ID
            /// </summary>
            Id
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
                // The operator changes only while it is still None. If IdCollection is set first
                // (operator becomes In) and Id is set afterwards, the operator stays In and the
                // single Id is stored without being selected.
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
                // Mirrors the Id setter. The list reference is stored as passed, so the caller's
                // list and this condition share the same object, and a null list is accepted here.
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
                // An explicit assignment always wins, and None may be assigned back, which lets
                // the next value or list setter choose the operator again.
                m_IdOperator = value;
            }
        }

        /// <summary>
        /// 合計残高試算表ヘッダID既存値の抽出条件を取得／設定します。
        /// </summary>
        public int TrialBalanceHeaderId
        {
            get
            {
                return m_TrialBalanceHeaderId;
            }

            set
            {
                // Same first-setter-wins rule as Id. Assigning 0 still switches the operator to
                // Equal, although ValidateTrialBalanceHeaderId treats 0 as "not given".
                m_TrialBalanceHeaderId = value;
                if (m_TrialBalanceHeaderIdOperator == WhereQueryOperator.None)
                {
                    m_TrialBalanceHeaderIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 合計残高試算表ヘッダID複数リストの抽出条件を取得／設定します。
        /// </summary>
        public List<int> TrialBalanceHeaderIdCollection
        {
            get
            {
                return m_TrialBalanceHeaderIdCollection;
            }

            set
            {
                // Picks In only while the header ID operator is still None. Once the single-value
                // setter has run, setting this list leaves the operator at Equal.
                m_TrialBalanceHeaderIdCollection = value;
                if (m_TrialBalanceHeaderIdOperator == WhereQueryOperator.None)
                {
                    m_TrialBalanceHeaderIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 合計残高試算表ヘッダIDの抽出条件を取得／設定します。
        /// </summary>
        public WhereQueryOperator TrialBalanceHeaderIdOperator
        {
            get
            {
                return m_TrialBalanceHeaderIdOperator;
            }

            set
            {
                m_TrialBalanceHeaderIdOperator = value;
            }
        }

        /// <summary>
        /// 帳票区分既存値を取得／設定します。
        /// </summary>
        public NpcPaperType NpcPaperType
        {
            get
            {
                return m_PaperType;
            }

            set
            {
                // Same first-setter-wins rule, applied to the paper-type operator.
                m_PaperType = value;
                if (m_PaperTypeOperator == WhereQueryOperator.None)
                {
                    m_PaperTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 帳票区分複数リストを取得／設定します。
        /// </summary>
        public List<NpcPaperType> NpcPaperTypeCollection
        {
            get
            {
                return m_PaperTypeCollection;
            }

            set
            {
                // While the operator is None this selects In. It has no effect on the operator
                // after PaperTypeOperator has been assigned, because that setter never leaves it
                // at None.
                m_PaperTypeCollection = value;
                if (m_PaperTypeOperator == WhereQueryOperator.None)
                {
                    m_PaperTypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 帳票区分の抽出条件を取得／設定します。
        /// </summary>
        public WhereQueryOperator PaperTypeOperator
        {
            get
            {
                return m_PaperTypeOperator;
            }

            set
            {
                // Unlike the other operator setters, this one turns None into Equal. After any
                // explicit assignment the paper-type operator therefore cannot return to None, and
                // a later NpcPaperTypeCollection assignment no longer switches it to In.
                m_PaperTypeOperator = value;
                if (m_PaperTypeOperator == WhereQueryOperator.None)
                {
                    m_PaperTypeOperator = WhereQueryOperator.Equal;
                }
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
                // Any value is stored as is, including a cast integer outside OrderByType. Such a
                // value is rejected only later, by ValidateOrderByType inside Validate.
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
        private int m_Id;

        /// <summary>
        /// ID複数リスト
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// ID既存値の抽出条件
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;

        /// <summary>
        /// 合計残高試算表ヘッダID既存値
        /// </summary>
        private int m_TrialBalanceHeaderId = 0;

        /// <summary>
        /// 合計残高試算表ヘッダID複数リスト
        /// </summary>
        private List<int> m_TrialBalanceHeaderIdCollection = new List<int>();

        /// <summary>
        /// 合計残高試算表ヘッダIDの抽出条件
        /// </summary>
        private WhereQueryOperator m_TrialBalanceHeaderIdOperator = WhereQueryOperator.None;

        /// <summary>
        /// 帳票区分既存値
        /// </summary>
        private NpcPaperType m_PaperType = NpcPaperType.None;

        /// <summary>
        /// 帳票区分複数リスト
        /// </summary>
        private List<NpcPaperType> m_PaperTypeCollection = new List<NpcPaperType>();

        /// <summary>
        /// 帳票区分の抽出条件
        /// </summary>
        private WhereQueryOperator m_PaperTypeOperator = WhereQueryOperator.None;

        /// <summary>
        /// 並び替え順
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.OrderNumber;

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
            // Returns the text stored by the last Validate call. Before any call, or after a
            // passing call, it is an empty string.
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの全プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        public bool Validate()
        {
            // The message is cleared first so that a passing run does not leave text from an
            // earlier failed run behind.
            var sb = new StringBuilder();

            m_InvalidMessage = string.Empty;

            // The call order fixes the order of the parts in the combined message: ID, header ID,
            // paper type, then sort order. Each check returns an empty string when it passes.
            sb.Append(ValidateId());
            sb.Append(ValidateTrialBalanceHeaderId());
            sb.Append(ValidatePaperType());
            sb.Append(ValidateOrderByType());

            // Any non-empty part marks the condition invalid. The whole combined text is kept, not
            // only the first error.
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
        public BETrialBalanceLayoutAndEditCondition(BETrialBalanceHeader entityValue)
        {
            // Filters by the header's Id through the property setter, so the header ID operator
            // also becomes Equal. A null argument throws NullReferenceException at the read of
            // entityValue.Id.
            TrialBalanceHeaderId = entityValue.Id;
        }
        #endregion

        #region 本クラスで使用するメソッド
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BETrialBalanceLayoutAndEditCondition()
        {
        }
         /// <summary>
        /// プロパティ値をコピーします。
        /// </summary>
        public void CopyTo(BETrialBalanceLayoutAndEditCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        public new BETrialBalanceLayoutAndEditCondition Clone()
        {
            return (BETrialBalanceLayoutAndEditCondition)base.Clone();
        }
        /// <summary>
        /// IDプロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateId()
        {
            string errorMessage = string.Empty;

            try
            {
                // Unlike the header ID check, this runs even when Id was never set, passing its
                // default of 0 together with the bound 0 and the label. A TormetoBEException
                // becomes its message followed by two line breaks, which separates the parts
                // inside Validate.
                EntityValidator.CheckGreater(Id, 0, "ID");
            }
            catch (TormetoBEException er)
            {
                return er.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        /// <summary>
        /// 合計残高試算表ヘッダIDプロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidateTrialBalanceHeaderId()
        {
            string message = string.Empty;
            // 0 means "no single header ID given" and skips this check. A failing non-zero value
            // returns at once, so the list is then not checked.
            if (0 != TrialBalanceHeaderId)
            {
                try
                {
                    BETrialBalanceHeader.ValidateId(TrialBalanceHeaderId);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return message;
                }
            }
            // An empty list leaves nothing to check. The list itself must not be null here,
            // because .Count would throw.
            if (0 == TrialBalanceHeaderIdCollection.Count)
            {
                return message;
            }

            // FindIndex is used only for its early stop, and its return value is discarded. For a
            // list of three IDs where the second throws, the third is never checked, and the
            // message describes the second.
            TrialBalanceHeaderIdCollection.FindIndex(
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
        /// 帳票区分プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        string ValidatePaperType()
        {
            string errorMessage = string.Empty;

            try
            {
                // The paper type is checked even when no paper-type filter was chosen, so its
                // default None must pass CheckEnum for a fresh condition to pass this step.
                EntityValidator.CheckEnum(this.NpcPaperType, typeof(NpcPaperType), "帳票区分");
            }
            catch (TormetoBEException er)
            {
                return er.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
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
                // Values cast from integers outside OrderByType are caught here. The default
                // OrderNumber is a declared member of OrderByType.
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
