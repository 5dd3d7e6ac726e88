using System;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    // 仕訳帳表示条件
    //
    /// <summary>
    /// 仕訳帳(一覧)表示条件
    /// </summary>
    [Serializable]
    public class BEJournalBookId : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 伝票ID(一つだけ使用したい場合はこちらを使ってください)
        /// </summary>
        [ToStringParameter]
        public int HeaderId { get; set; }

        /// <summary>
        /// 仕訳を一意に識別するためのID
        /// 借方と貸方で１対１になるID
        /// 配列の前の方から検索する
        /// </summary>
        public DrCrId[] DrCrIdList { get; set; }

        #region IBusinessEntityBase メンバー
        /// <summary>
        /// 仕訳を無効にするための情報を取得する
        /// </summary>
        /// <returns>仕訳の無効化情報(正しくは "" を返却)</returns>
        public string GetInvalidMessage()
        {
            // Always returns an empty string, so nothing is ever reported invalid.
            string invalidMessage = string.Empty;

            return invalidMessage;
        }

        /// <summary>
        /// 仕訳の内容が正しいか判別する
        /// </summary>
        /// <returns>正しければ true、異常があれば false を返す</returns>
        public bool Validate()
        {
            // Always true; neither HeaderId nor DrCrIdList is checked.
            return true;
        }

        #endregion

        #region ICloneable メンバー

        /// <summary>
        /// 自身の複製になるように、指定されたオブジェクトにデータをコピーする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEJournalBookId obj)
        {
            // The cast picks the base-class overload; without it this method would call itself and
            // recurse forever.
            CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 自身の複製を生成する。
        /// </summary>
        /// <returns>自身の複製</returns>
        public new BEJournalBookId Clone()
        {
            // The cast holds because the base clone produces an object of the runtime type.
            return (BEJournalBookId)base.Clone();
        }

        #endregion
    }
}
