/*
 * Carries the options for a lookup of layout rows: whether to use the Kmk grouping, the sort order
 * from OrderByType, and a cache flag, each a plain property over a private field. It follows the
 * same Validate and GetInvalidMessage pattern as the entity class, and copying and cloning are
 * handed to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目出力階層レイアウト絞込用ビジネスエンティティクラス
    /// </summary>
    [Serializable]
    public class BEKmkOutputLayoutCondition :BusinessEntityBase,IBusinessEntityBase
    {

        /// <summary>
        /// The values are numbered 0 to 2; None is 0, so a new condition has no sort order until
        /// OrderBy is set.
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 指定無し
            /// </summary>
            None = 0,

            /// <summary>
            /// コード順にソートする
            /// </summary>
            Code = 1,

            /// <summary>
            /// インデントコード順にソートする
            /// </summary>
            IndentCode = 2,
        }

        /// <summary>
        /// 入力された値の精査を実施します。<br/>
        /// Validateメソッドを呼ぶと、GetInvalidMessageメソッドで無効エラーメッセージが取得できます。<br/>
        /// </summary>
        public bool Validate()
        {
            // No checks are run, so the builder stays empty and this always returns true with an
            // empty invalid message.
            StringBuilder errorMessages = new StringBuilder();
            this.m_InvalidMessage = String.Empty;

            if (0 < errorMessages.Length)
            {
                this.m_InvalidMessage = errorMessages.ToString();
                return false;
            }

            return true;
        }

        #region 科目分類を使用するのか

        /// <summary>
        /// Defaults to true, unlike ByCache, which defaults to false.
        /// </summary>
        private bool m_UseKmkGroup=true;

        public bool UseKmkGroup
        {
            get { return m_UseKmkGroup; }
            set { m_UseKmkGroup = value; }
        }
        #endregion

        #region 並び順

        /// <summary>
        /// Defaults to OrderByType.None.
        /// </summary>
        private OrderByType m_OrderBy;
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }
        #endregion

        #region ByCache
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        private bool m_ByCache;
        /// <summary>処理キャシュ使用選択
        /// </summary>
        public bool ByCache
        {
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }
        #endregion

        #region GetInvalidMessageメソッド
        /// <summary>
        /// Only Validate resets this field, always to empty.
        /// </summary>
        string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 無効エラーメッセージを取得する。
        /// </summary>
        /// <returns>無効エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
        #endregion

        /// <summary>
        /// オブジェクトのコピーを行う
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEKmkOutputLayoutCondition obj)
        {
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// クローンを作成します
        /// </summary>
        public new BEKmkOutputLayoutCondition Clone()
        {
            // Hides the base Clone to return the typed condition without a cast at the call site.
            return (BEKmkOutputLayoutCondition)base.Clone();
        }

    }

}
