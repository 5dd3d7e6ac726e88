/*
 * Condition entity for journal search results that carries no criteria. Validate clears the stored
 * message and always returns true, so GetInvalidMessage returns an empty string. Clone and CopyTo
 * defer to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region 注記：デザイナからの手動処理について
    //------------------------------------------------------------------------------
    // このコードはツールによって生成されました。
    // ランタイム バージョン:4.0.30319.42000
    //
    // このファイルへの変更は、以下の状況下で不正な動作の原因になったり、
    // コードが再生成されるときに損失したりします。
    //------------------------------------------------------------------------------
    /// <summary>
    /// (仕訳検索結果:Condition)
    /// </summary>
    #endregion
    [Serializable]
    public class BEJournalSearchResultCondition : BusinessEntityBase , IBusinessEntityBase
    {
        #region 検証用メソッド

        /// <summary>
        /// 検証処理を実行し、問題があるかどうかを取得します
        /// </summary>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            m_InvalidMessage = string.Empty;
            // The builder is never filled, so this branch is never taken.
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        private string m_InvalidMessage = string.Empty;

        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEJournalSearchResultCondition()
        {
        }

        /// <summary>
        /// 検証メッセージを取得します。検証処理はされて無い場合や、問題ない場合はEmptyを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the message kept by Validate, which is always empty here.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したインスタンスに、この値のコピーを行います
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEJournalSearchResultCondition obj)
        {
            // Copying is done entirely by BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスのコピーを生成する
        /// </summary>
        /// <returns></returns>
        public BEJournalSearchResultCondition Clone()
        {
            // Casts the BusinessEntityBase.Clone result back to this condition type.
            return (BEJournalSearchResultCondition)base.Clone();
        }

    }
}
