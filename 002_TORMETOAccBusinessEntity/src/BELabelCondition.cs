/*
 * Holds search conditions for labels: an id filter made of a single value, a list and an operator,
 * plus a sort kind, a sort direction and an area type. The id and list setters fill in the
 * operator only while it is None, so whichever runs first decides between Equal and In. Validate
 * joins the messages from the id, sort kind and area type checks and stores them, and the id
 * checks reuse BELabel.ValidateId with throwOnError true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// フセン管理情報の検索条件を定義したエンティティです。
    /// </summary>
    [Serializable]
    public class BELabelCondition : BusinessEntityBase, IConditionAreaType
    {
        #region OrderByType

        /// <summary>
        /// 並び順を指定する列挙
        /// </summary>
        public enum OrderByType : int
        {
            /// <summary>並び順指定なし</summary>
            None,
            /// <summary>ID</summary>
            Id,
            /// <summary>
            /// Shares Id's underlying value, so either name stands for the same sort kind and
            /// passes CheckEnum the same way.
            /// </summary>
            OToID = Id,
        }

        #endregion

        #region Members
        #region Id

        private int m_Id;
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;

                // Fills in Equal only while no operator is set, so an operator set before or
                // through IdCollection is kept.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ID複数条件
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// ID複数条件
        /// </summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            // Only assigning a list sets In; calling Add through the getter leaves IdOperator
            // unchanged.
            set
            {
                m_IdCollection = value;

                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// IDの演算子。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            // Setting this explicitly overrides the defaults the setters fill in.
            set { m_IdOperator = value; }
        }
        #endregion

        #region OrderBy

        /// <summary>
        /// ソート種類
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Id;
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
            // Defaults to Id, which has the same value as OToID.
            set { m_OrderBy = value; }
        }

        /// <summary>
        ///  ソート方向を得る
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }
        #endregion OrderBy

        #endregion Members

        #region コンストラクタ

        /// <summary>
        /// 空コンストラクタ
        /// </summary>
        /// <remarks>空コンストラクタを実装します</remarks>
        public BELabelCondition() { }

        /// <summary>
        /// Entityの値を受け取るコンストラクタ
        /// 複数の値がセットされていたら、先勝ちで受け取ります
        /// </summary>
        /// <param name="entityValue">Entityに保持されている値</param>
        public BELabelCondition(BELabel entityValue)
        {
            // Copies only the id, so the operator becomes Equal. entityValue must not be null,
            // since Id is read from it directly.
            this.Id = entityValue.Id;
        }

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
            StringBuilder message = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // Joined in the order id, sort kind, area type; each check returns an empty string
            // when it passes.
            message.Append(this.ValidateId());
            message.Append(this.ValidateOrderByType());
            message.Append(this.ValidateAreaType());

            if (0 < message.Length)
            {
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
        /// ID
        /// </summary>
        /// <returns>メッセージ</returns>
        private string ValidateId()
        {
            string message = string.Empty;

            // 単項
            if (Id != 0)
            {
                // エンティティの検証を行います。
                try
                {
                    // Runs only for a nonzero Id, so an unset Id skips the single-value check.
                    BELabel.ValidateId(Id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(ex);
                    // A single-value failure returns at once, so the list is not checked in that
                    // call.
                    return message;
                }
            }

            // 複数条件
            if (IdCollection == null) return string.Empty;
            // FindIndex stops at the first item whose ValidateId throws. For {3, 0, 20}, if 0
            // fails, its message is the one kept and 20 is never checked.
            if (IdCollection.FindIndex
                (delegate(int target)
                {
                    try
                    {
                        BELabel.ValidateId(target, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        // List items use MessageTool's individual message form, while the single
                        // value uses the single form.
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                }) != -1)
            {
                // A result other than -1 means an item failed and message holds that item's text.
                return message;
            }

            return string.Empty;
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
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順");
            }
            catch (TormetoBEException ex)
            {
                // Two newlines follow the message, in the same form ValidateAreaType uses.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        /// <summary>
        /// 領域区分チェック
        /// </summary>
		/// <returns>エラーの場合：エラーメッセージ　／　チェックOK：empty</returns>
        private string ValidateAreaType()
        {
			string message = string.Empty;
            try
            {
                // AreaType is an auto-property with no default set here, so an unset value goes
                // through CheckEnum as is.
                EntityValidator.CheckEnum(this.AreaType, typeof(AreaType), "領域区分");
            }
            catch (TormetoBEException pe)
            {
                message = pe.Message + Environment.NewLine + Environment.NewLine;
				return message;
            }

            return message;
        }

        #endregion Validate

        /// <summary>
        /// 領域区分 取得/設定
        /// </summary>
        public AreaType AreaType { get; set; }

        #region CopyTo

        /// <summary>
        /// インスタンスの値を引数に指定したインスタンスにコピーを行う
        /// </summary>
        /// <remarks>
        /// 指定のオブジェクトにデータコピーを行います
        /// </remarks>
        /// <param name="obj">複製先</param>
        public void CopyTo(BELabelCondition obj)
        {
            // Typed wrapper that leaves the copy to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        #endregion CopyTo

        #region Clone
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <remarks>
        /// 自身と同じ内容のインスタンスを返します。
        /// </remarks>
        /// <returns>クローン</returns>
        new public BELabelCondition Clone()
        {
            // Hides the base Clone and casts its result to the condition type.
            return (BELabelCondition)(base.Clone());
        }
        #endregion
    }
}
