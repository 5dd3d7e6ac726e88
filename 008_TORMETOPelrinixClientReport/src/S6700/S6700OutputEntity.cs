/*
 * Wraps one BES6700 record for report output: the constructor fills the inherited part from a
 * given record, and the class adds settable fields that a caller fills before output, such as
 * split two-line names, row type and total page count. The three bookmark properties required by
 * IPelrinixBookMarkOutputEntity each return an empty string. None of the added properties has an
 * initializer, so strings stay null and integers zero until set.
 */
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// コレクションクラスを継承し、出力項目用のフィールド、プロパティを追加し、
    /// レコードに対する出力フィールドを定義する
    /// </summary>
    internal class S6700OutputEntity : BES6700, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// The passed record must not be null, since its CopyTo is called directly; the added
        /// output fields are not set here.
        /// </summary>
        public S6700OutputEntity(BES6700 target)
        {
            target.CopyTo(this);
        }
        /// <summary>ブックマーク用（お客様コード）を返します。</summary>
        public string BookMarkCode
        {
            // Returns a constant empty string whatever record was copied in, so the bookmark code
            // is always blank for this report.
            get { return ""; }
        }
        /// <summary>ブックマーク用（お客様名称1）を返します。</summary>
        public string BookMarkMei1
        {
            // Blank like the code above, and not taken from any stored name field.
            get { return ""; }
        }
        /// <summary>ブックマーク用（お客様名称2）を返します。</summary>
        public string BookMarkMei2
        {
            // Also a constant empty string, completing the three bookmark values.
            get { return ""; }
        }
        /// <summary>行種別</summary>
        public string RowType { get; set; }

        /// <summary>扱仕向金融機関名称</summary>
        public string ToriatsukaiKinyukikanMei { get; set; }

        /// <summary>扱仕向金融機関支店名称</summary>
        public string ToriatsukaiKinyukikanShitenMei { get; set; }

        /// <summary>金融機関支店コード</summary>
        public string KinyukikanShitenCode { get; set; }

        /// <summary>支払先コードかな</summary>
        public string ShiharaisakiCodeKana { get; set; }

        /// <summary>振込日</summary>
        public int Furikomibi { get; set; }


        /// <summary>扱仕向金融機関コード</summary>
        public string ToriatsukaiKinyukikanCode { get; set; }
        /// <summary>扱仕向金融機関_店舗番号</summary>
        public string ToriatsukaiKinyukikanMiseBango { get; set; }
        /// <summary>扱仕向金融機関_金融機関カナ</summary>
        public string ToriatsukaiKinyukikanKinyukikanKana { get; set; }
        /// <summary>扱仕向金融機関_支店カナ</summary>
        public string ToriatsukaiKinyukikanShitenKana { get; set; }
        /// <summary>扱仕向金融機関_預金種目名称</summary>
        public string ToriatsukaiKinyukikanYokinSyumokuMei { get; set; }
        /// <summary>扱仕向金融機関_預金口座番号</summary>
        public string ToriatsukaiKinyukikanKozaBango { get; set; }

        /// <summary>総ページ数</summary>
        public int SoPage { get; set; }


        /// <summary>金融機関名称（1行目）</summary>
        public string KinyukikanMeiRow1 { get; set; }
        /// <summary>金融機関名称（2行目）</summary>
        public string KinyukikanMeiRow2 { get; set; }
        /// <summary>支店名称（1行目）</summary>
        public string ShitenMeiRow1 { get; set; }
        /// <summary>支店名称（2行目）</summary>
        public string ShitenMeiRow2 { get; set; }
        /// <summary>支払先名称（1行目）</summary>
        public string ShiharaisakiMeiRow1 { get; set; }
        /// <summary>支払先名称（2行目）</summary>
        public string ShiharaisakiMeiRow2 { get; set; }
    }
}
