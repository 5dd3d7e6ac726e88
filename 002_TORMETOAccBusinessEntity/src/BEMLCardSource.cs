/*
 * Holds one card account as read from the external source: its Type, its Name and the MLAccountId
 * that identifies it there. BEMLCard prefers these values over the saved BEMLCardSetting when both
 * are present. BEMLCard compares Type and Name under a collation to decide whether the saved copy
 * matches. Type and Name start as empty strings. Validation always passes, because the data comes
 * from outside and is not user input.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// MoneyLookカード口座情報クラスです。
    /// </summary>
    [Serializable()]
    public class BEMLCardSource : BusinessEntityBase, IMasterEntity
    {
        /// <summary>
        /// マスタ名称を保持する定数
        /// </summary>
        public const string MasterName = "MoneyLookカード口座情報";

        /// <summary>カード種別</summary>
        public String Type { get; set; } = string.Empty;

        /// <summary>カード名</summary>
        public String Name { get; set; } = string.Empty;


        #region IMLAccountId メンバ

        /// <summary>
        /// MoneyLookで口座を特定可能な情報を取得または設定します。
        /// </summary>
        public MLAccountId MLAccountId
        {
            get
            {
                // Returns the stored reference itself, so changing the returned identifier changes
                // this entity's.
                return m_MLAccountId;
            }
            set
            {
                // Replaces the identifier wholesale. BEMLCard reads IndustryType and SystemId from
                // it when it builds a new setting.
                m_MLAccountId = value;
            }
        }
        /// <summary>MoneyLookで口座を特定可能な情報</summary>
        private MLAccountId m_MLAccountId;

        #endregion

        #region クローン検査

        /// <summary>
        /// 自身のインスタンスの内容を指定したインスタンスへコピーします。
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEMLCardSource obj)
        {
            // Copying is left entirely to BusinessEntityBase. The typed parameter only restricts
            // the target type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のインスタンスをディープコピーしたインスタンスを作成します。
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public new BEMLCardSource Clone()
        {
            // The cast narrows the base result to BEMLCardSource. It throws InvalidCastException
            // if the base returns another type.
            return (BEMLCardSource)base.Clone();
        }

        /// <summary>
        /// シリアライザーでシリアライズしてインスタンスをクローンします。
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public new BEMLCardSource CloneBySerializer()
        {
            // Same narrowing for the serializer-based copy.
            return (BEMLCardSource)base.CloneBySerializer();
        }

        #endregion

        #region IMasterEntity メンバ
        /// <summary>
        /// エンティティ名を取得します。
        /// </summary>
        public String DisplayEntity { get { return MasterName; } }

        /// <summary>
        /// エンティティの妥当性を判定します。
        /// </summary>
        public new Boolean Validate()
        {
            // Always true, so GetInvalidMessage always returns an empty string for this type.
            return true;
        }

        /// <summary>
        /// エンティティが妥当性検査に失敗した時のエラー内容を取得します。
        /// </summary>
        public String GetInvalidMessage()
        {
            //外部情報の為入力値チェックはない
            return string.Empty;
        }
        #endregion
    }
}
