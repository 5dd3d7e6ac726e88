using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳のインスタンスデータクラス：BEJournalBookDetail（明細）
    /// </summary>
    [System.Serializable]
    public class BEJournalBookDetail : BusinessEntityBase, IBusinessEntityBase, System.ICloneable
    {
        /// <summary>
        /// 仕訳明細データ
        /// </summary>
        [ToStringParameter]
        public BEJournalBookData Data { get; set; }

        /// <summary>
        /// 仕訳データ
        /// </summary>
        public BEJournalBookHeader Header { get; set; }

        #region IBusinessEntityBase メンバー

        /// <summary>
        /// 仕訳明細を無効にするための情報を取得する
        /// </summary>
        /// <returns>明細の無効化情報(正しくは "" を返却)</returns>
        public string GetInvalidMessage()
        {
            // Always returns an empty string, so a detail never reports itself invalid.
            return string.Empty;
        }

        /// <summary>
        /// 仕訳明細の内容が正しいか判別する
        /// </summary>
        /// <returns>正しければ true、異常があれば false を返す</returns>
        public bool Validate()
        {
            // Always true; nothing in the detail is checked here.
            return true;
        }

        #endregion

        #region ICloneable メンバー

        /// <summary>
        /// 自身の複製になるように、指定されたオブジェクトにデータをコピーする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEJournalBookDetail obj)
        {
            // Copies only what the base class copies; nothing specific to this class is added
            // here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身の複製を生成する。
        /// </summary>
        /// <returns>自身の複製</returns>
        public new BEJournalBookDetail Clone()
        {
            // The cast holds because the base clone produces an object of the runtime type.
            return (BEJournalBookDetail)base.Clone();
        }

        #endregion
    }
}
