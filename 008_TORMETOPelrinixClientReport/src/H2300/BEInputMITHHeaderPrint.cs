using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H2300 {
    /// <summary>
    /// ヘッダ出力BE
    /// </summary>
    public class BEInputMITHHeaderPrint : BEInputMITH {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">ターゲット</param>
        public BEInputMITHHeaderPrint(BEInputMITH target) {
            // Copying the header in means the print record carries every BEInputMITH value, so the
            // report reads one object. The work depends on CopyTo; a null target throws here.
            target.CopyTo(this);
        }
         /// <summary>
        /// 見積番号範囲
        /// </summary>
        public string MitsumoriNoRange {
            // This is a print-only field. The copy from the header leaves it null until assigned.
            get;
            set;
        }
        /// <summary>
        /// 明・1
        /// </summary>
        public string Mei1 {
            get;
            set;
        }
        /// <summary>
        /// 明・2
        /// </summary>
        public string Mei2 {
            get;
            set;
        }
        /// <summary>
        /// 明・3
        /// </summary>
        public string Mei3 {
            get;
            set;
        }
        /// <summary>
        /// 見積書社名・1
        /// </summary>
        public string MitsumorisyoSyamei1 {
            get;
            set;
        }
        /// <summary>
        /// 見積書社名・2
        /// </summary>
        public string MitsumorisyoSyamei2 {
            get;
            set;
        }
        /// <summary>
        /// 見積書社名・3
        /// </summary>
        public string MitsumorisyoSyamei3 {
            get;
            set;
        }
        /// <summary>
        /// 見積書社名・4
        /// </summary>
        public string MitsumorisyoSyamei4 {
            get;
            set;
        }
        /// <summary>
        /// 見積書社名・5
        /// </summary>
        public string MitsumorisyoSyamei5 {
            get;
            set;
        }
        /// <summary>
        /// 初回テキスト
        /// </summary>
        public string SyokaiText {
            get;
            set;
        }
        /// <summary>
        /// 合計金額
        /// </summary>
        public decimal TotalKingaku {
            // Not filled by the copy. It stays 0 until the caller sets it, so an unset total
            // prints as zero.
            get;
            set;
        }
        /// <summary>
        /// 総ページ数
        /// </summary>
        public int PageTotal {
            // Not filled by the copy either. It stays 0 until set, which would print a zero page
            // count.
            get;
            set;
        }
    }
}
