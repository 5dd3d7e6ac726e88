using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 備考・脚注の更新結果クラス
    /// </summary>    
    public class BEFootNotesUpdateResult : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 備考・脚注の更新結果の名称
        /// </summary>
        public const string MasterName = "備考・脚注の更新結果";

        /// <summary>
        /// 不正エラー時のメッセージを格納する領域
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 備考脚注
        /// </summary>
        [ToStringParameter]
        public BEFootNotes FootNotes { get; set; }

        /// <summary>
        /// 予算一覧ヘッダー
        /// </summary>
        [ToStringParameter]
        public BEBudgetHeader BudgetHeader { get; set; }
        
        /// <summary>
        /// 不正エラーメッセージを返すメソッド
        /// </summary>
        /// <returns>不正エラー時のメッセージを格納する領域</returns>
        public string GetInvalidMessage()
        {
            // Validate never writes this field, so the message stays empty for the life of the
            // object.
            return m_InvalidMessage;
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEFootNotesUpdateResult obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローン領域</returns>
        public new BEFootNotesUpdateResult Clone()
        {
            // The cast holds only while the base Clone creates an instance of the runtime type, so
            // a subclass clone comes back as that subclass.
            return (BEFootNotesUpdateResult)base.Clone();
        }

        /// <summary>
        /// 対象のValidateを行う
        /// </summary>
        /// <returns>バリデートが成功すればTrue、エラーが発生するとFalse</returns>
        public bool Validate()
        {
            // No rule is checked here: any combination of FootNotes and BudgetHeader, including
            // both null, counts as valid.
            return true;
        }
    }
}
