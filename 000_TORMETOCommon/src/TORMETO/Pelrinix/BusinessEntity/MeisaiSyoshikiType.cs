/*
 * Chooses the detail-column layout. 0 (item detail) and 1 (slip detail) are the two base values,
 * and aliases from other screens map onto them. 12904–12907 and 22010–22011 are separate values
 * outside that pair.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳・売上内容書（H7300）の明細欄の書式です（条件ダイアログの「明細欄書式」の順）。
    /// </summary>
    public enum MeisaiSyoshikiType
    {
        /// <summary>品名明細</summary>
        Hinmei = 0,

        /// <summary>伝票明細</summary>
        Denpyo = 1,

        // H7300 の名前（別名・別の版の値）
        /// <summary>品名明細</summary>
        HinmeiMeisai = Hinmei,

        /// <summary>通常（品名明細）</summary>
        Normal = Hinmei,

        /// <summary>摘要を出す伝票明細</summary>
        Tekiyo = Denpyo,

        /// <summary>単票の書式（別の版の値）</summary>
        Tanpyo = 12904,

        /// <summary>表形式の書式（別の版の値）</summary>
        Hyoye = 12905,

        /// <summary>嵐の書式（別の版の値）</summary>
        Arashi = 12906,

        /// <summary>連続の書式（別の版の値）</summary>
        Renzoku = 12907,
        // S7300 の名前（別名・別の版の値）：品名明細、伝票明細
        Meisai = Hinmei,
        /// <summary>
        /// Jyuri equals Denpyo (1), and Meisai above equals Hinmei (0).
        /// </summary>
        Jyuri = Denpyo,
        /// <summary>横並び（この版の条件画面にはありません）</summary>
        Yokonarabi = 22010,
        /// <summary>消費税達示あり</summary>
        SyohizeiTattiAri = 22011,
    }
}
