/*
 * Carries two short counts, the highest revision budget number and the highest budget diversion
 * count. Validate always returns true, and m_InvalidMessage is never assigned after its
 * initializer. GetInvalidMessage therefore always returns an empty string. Nothing in the class
 * limits the two values.
 */
using TORMETO.BaseFramework;
using System;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の最大回数 のエンティティ
    /// </summary>
    [Serializable]
    public class BEMaxBudgetNumber : BusinessEntityBase, IMasterEntity, ICloneable
    {
        /// マスター名(参照用)
        public const string MasterName = "予算の最大回数の取得";
        /// <summary>
        /// Csv設定および予算表示設定を取得するのに使用．
        /// 画面上に補正予算と表示されていても，予算表示設定を使用している箇所はRevisionBudgetNumberCaption
        /// 画面上に流用と表示されていても，予算表示設定を使用している箇所はDivertBudgetNumberCaption
        /// </summary>
        public const string RevisionBudgetNumberCaption = "補正予算最大次数";
        public const string DivertBudgetNumberCaption = "予算流用最大回数";

        /// <summary>
        /// 補正予算最大次数
        /// </summary>
        public short RevisionBudgetNumber { get; set; }

        /// <summary>
        /// 予算流用最大回数
        /// </summary>
        public short DivertBudgetNumber { get; set; }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Methods

        /// <summary>
        /// オブジェクトもコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEMaxBudgetNumber obj)
        {
            // Only the base copy runs; whether the two counts reach obj depends on
            // BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEMaxBudgetNumber Clone()
        {
            // The cast needs base.Clone to return this runtime type, or it throws
            // InvalidCastException.
            return (BEMaxBudgetNumber)base.Clone();
        }

        /// <summary>
        /// デバッグ用文字列取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Returns MasterName alone, without the two counts.
                sb.Append(MasterName);

                return sb.ToString();
            }
        }

        /// <summary>
        /// エンティティの検証結果を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Always an empty string, because nothing in this class changes the field.
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティを検証します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // No field is checked, so zero and negative counts are accepted.
            return true;
        }
        #endregion
    }
}
