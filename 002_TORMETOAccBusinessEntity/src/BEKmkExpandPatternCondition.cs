/*
 * Holds search conditions for account expansion patterns: an ID and a name, each with a single
 * value, a collection and a comparison operator, plus sort settings. Setting a value or a
 * collection fills in that field's operator only while it is still None, so whichever is assigned
 * first decides the operator unless it is set explicitly. Validate resets the error message, then
 * runs the ID, name and sort-order checks in that order and concatenates their messages. It
 * returns false when any text was produced, and the combined text is then available from
 * GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// 集計科目展開パターン抽出条件を表すクラスです。
    /// </summary>
    [Serializable]
    public class BEKmkExpandPatternCondition : BusinessEntityBase
    {
        /// <summary>
        /// 並び順拡張メソッドのクラスです。
        /// </summary>
        /// <version>1.0.0</version>
        /// <since>1.0.0</since>>
        public enum OrderByType
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None = 0,

            /// <summary>集計科目展開パターン名</summary>
            Name = 1,
            /// <summary>
            /// Empty shares the value 1 with Name, so the two are interchangeable when compared or
            /// checked against the enum.
            /// </summary>
            Empty = Name,
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BEKmkExpandPatternCondition()
        {
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BEKmkExpandPatternCondition(BEKmkExpandPattern entityValue)
        {
            // Only the Id is copied from the entity, so a condition built this way starts with an
            // Equal ID comparison and no other criteria.
            this.Id = entityValue.Id;
        }

        // Id
        private int m_Id;
        /// <summary>
        /// Stays None until a setter or IdOperator assigns it. Example: setting Id = 5 and then
        /// IdCollection = [1, 2] leaves Equal, because the collection setter no longer sees None.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        private List<int> m_IdCollection = new List<int>();
        public int Id
        {
            get => m_Id;
            set
            {
                m_Id = value;
                // 演算子が未指定の場合は等価比較を行う
                if(m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<int> IdCollection
        {
            get => m_IdCollection;
            set
            {
                // The list is stored by reference, not copied, and null is accepted; ValidateId
                // skips a null collection.
                m_IdCollection = value;
                // 演算子が未指定の場合はIN比較を行う
                if(m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator IdOperator { get => m_IdOperator; set => m_IdOperator = value; }

        // Name
        private string m_Name;
        private WhereQueryOperator m_NameOperator;
        private List<string> m_NameCollection = new List<string>();
        public string Name
        {
            get
            {
                // A null name reads as empty, so callers and ValidateName never see null from this
                // property.
                if(m_Name == null)
                {
                    return string.Empty;
                }
                else
                {
                    return m_Name;
                }
            }
            set
            {
                m_Name = value;
                // 演算子が未指定の場合は等価比較を行う
                if(m_NameOperator == WhereQueryOperator.None)
                {
                    m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<string> NameCollection
        {
            get => m_NameCollection;
            set
            {
                m_NameCollection = value;
                // 演算子が未指定の場合はIN比較を行う
                if(m_NameOperator == WhereQueryOperator.None)
                {
                    m_NameOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator NameOperator { get => m_NameOperator; set => m_NameOperator = value; }

        // 並び順
        private OrderByType m_OrderBy = OrderByType.Name;
        public OrderByType OrderBy { get => m_OrderBy; set => m_OrderBy = value; }

        // 昇順/降順
        private bool m_OrderByDirection = true;
        /// <summary>
        /// 昇順/降順を取得/設定します。
        /// </summary>
        public bool OrderByDirection { get => m_OrderByDirection; set => m_OrderByDirection = value; }

        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Validationを実行し、エラーの場合は、エラー情報を設定し、falseを返します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Each check returns either an empty string or a message, and the messages are
            // appended without separators. Any formatting between them comes from the returned
            // messages themselves.
            var builder = new StringBuilder();

            // エラーメッセージ初期化
            m_InvalidMessage = string.Empty;

            // ID
            _ = builder.Append(ValidateId());
            
            // 科目名称
            _ = builder.Append(ValidateName());

            // 並び替え順
            _ = builder.Append(ValidateOrderByType());

            // エラーメッセージの反映
            if(0 < builder.Length)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// IDのバリデーチョンを行います。
        /// </summary>
        /// <returns>エラーメッセージ。エラーなしの場合は空文字。</returns>
        private string ValidateId()
        {
            string result = string.Empty;

            // === Idのチェック ===
            // 入力値チェック
            if(this.Id != 0)
            {
                try
                {
                    BEKmkExpandPattern.ValidateId(this.Id, true, null);
                }
                catch(TormetoBEException tormetoEx)
                {
                    // エラーメッセージを作成しもどる
                    result = MessageTool.CreateConditionErrorMessageSingle(tormetoEx);
                    // A failing single Id returns at once, so IdCollection is not checked in the
                    // same call.
                    return result;
                }
            }

            // === IdCollectionのチェック ===
            // 入力値チェック(すべてOKなら-1が返却される)
            if(this.IdCollection != null)
            {
                // FindIndex stops at the first element that fails and returns its index. The
                // lambda stores that element's message in the captured result variable. An empty
                // list returns -1, and so does a list where every element passes.
                int result1 = this.IdCollection.FindIndex(
                    (int id) =>
                    {
                        try
                        {
                            BEKmkExpandPattern.ValidateId(id, true, null);
                        }
                        catch(TormetoBEException tormetoEx)
                        {
                            // エラーメッセージを作成しもどる
                            result = MessageTool.CreateConditionErrorMessageIndividual(tormetoEx);
                            return true;
                        }

                        return false;
                    });

                // エラーが返された場合はメソッドを抜ける
                if(result1 != -1)
                {
                    // Only the first invalid element's message is reported, even if several
                    // elements would fail.
                    return result;
                }
            }

            // エラーなし
            return string.Empty;
        }

        /// <summary>
        /// 科目名称のバリデーチョンを行います。
        /// </summary>
        /// <returns>エラーメッセージ。エラーなしの場合は空文字。</returns>
        private string ValidateName()
        {
            string result = string.Empty;

            // === Nameのチェック ===
            // 入力値チェック
            if(!string.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEKmkExpandPattern.ValidateName(this.Name, true, null);
                }
                catch(TormetoBEException tormetoEx)
                {
                    // エラーメッセージを作成しもどる
                    result = MessageTool.CreateConditionErrorMessageSingle(tormetoEx);
                    return result;
                }
            }

            // === NameCollectionのチェック ===
            // 入力値チェック(すべてOKなら-1が返却される)
            if(this.NameCollection != null)
            {
                // Elements are passed to ValidateName as stored, so a null element is validated as
                // null rather than mapped to empty as the Name getter does. The first failure
                // stops the scan, as with IdCollection.
                int result1 = this.NameCollection.FindIndex(
                    (string name) =>
                    {
                        try
                        {
                            BEKmkExpandPattern.ValidateName(name, true, null);
                        }
                        catch(TormetoBEException tormetoEx)
                        {
                            // エラーメッセージを作成しもどる
                            result = MessageTool.CreateConditionErrorMessageIndividual(tormetoEx);
                            return true;
                        }

                        return false;
                    });

                // エラーが返された場合はメソッドを抜ける
                if(result1 != -1)
                {
                    return result;
                }
            }

            // エラーなし
            return string.Empty;
        }

        private string ValidateOrderByType()
        {
            string result = string.Empty;

            try
            {
                // Checks that OrderBy holds a value defined in OrderByType; 0 (None) and 1
                // (Name/Empty) are the defined values.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch(TormetoBEException tormetoEx)
            {
                // Unlike the other checks, this one uses the raw exception message followed by two
                // line breaks instead of a MessageTool-formatted message.
                return tormetoEx.Message + Environment.NewLine + Environment.NewLine;
            }
            
            return result;
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        /// <param name="obj" >複製先のクラス</param>
        public void CopyTo(BEKmkExpandPatternCondition obj)
        {
            // All copying is done by BusinessEntityBase; this overload only narrows the target
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        public BEKmkExpandPatternCondition Clone()
        {
            return (BEKmkExpandPatternCondition)base.Clone();
        }
    }
}
