/*
 * Adapts a BES6500 report record to the bookmark output interface: the constructor hands this
 * instance to the record's CopyTo, and the bookmark properties then read the inherited Key1
 * fields.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>
    /// S6500帳票用帳票出力クラスです。
    /// </summary>
    internal class S6500OutputEntity : BES6500, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// S6500帳票用帳票出力クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="h6500">帳票データ</param>
        public S6500OutputEntity(BES6500 h6500)
        {
            // The bookmark code and first name come from whatever Key1Code and Key1Mei1 hold after
            // this call.
            h6500.CopyTo(this);
        }

        /// <summary>
        /// 出力対象を示すコードを取得します。
        /// </summary>
        public string BookMarkCode
        {
            get
            {
                return this.Key1Code;
            }
        }

        /// <summary>
        /// 出力対象を示す名称を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                return this.Key1Mei1;
            }
        }

        /// <summary>
        /// 出力対象を示す名称を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                // This report never supplies a second bookmark name.
                return string.Empty;
            }
        }

        /// <summary>
        /// 明細行の種別を取得します。
        /// </summary>
        public string RowType
        {
            // Nothing here assigns a value, so this stays null until a caller sets it.
            get;
            set;
        }
    }
}
