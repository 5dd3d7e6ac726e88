/*
 * Adds to the partial BEAccAreaUser an integer department id kept in a plain backing field; the
 * setter has no checks, so zero, negative or any other value is stored as given.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 領域ユーザー 実体クラスの所属部門です（仕訳制限付きの領域ユーザー DAAccAreaUserJournalRestriction が読み書きします）。
    /// </summary>
    public partial class BEAccAreaUser
    {
        private int m_BuId;
        /// <summary>
        /// 所属部門を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public int BuId
        {
            set { m_BuId = value; }
            get { return m_BuId; }
        }
    }
}
