using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// 帳票の出力対象クラス
    /// </summary>
    class H5100OutputEntity : BEH5100, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">コピー元のデータ</param>
        public H5100OutputEntity(BEH5100 target)
        {
            // Copies every BEH5100 value from the source row into this instance, so the report row
            // starts as a full copy of the base record. The layout fields declared below are not
            // set here and keep their defaults (null for strings, 0 for decimals) until the report
            // fills them.
            target.CopyTo(this);
        }

        /// <summary>
        /// 受注合計金額
        /// </summary>
        public decimal JuchuKingaku { get; set; }
        /// <summary>
        /// 受注残高
        /// </summary>
        public decimal JuchuZandaka { get; set; }
        /// <summary>
        /// 集計コード名称1
        /// </summary>
        public string Key3CodeMei1 { get; set; }
        /// <summary>
        /// 明細欄の只見出し行
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 請求先のコード
        /// </summary>
        public string BookMarkCode
        {
            // BookMarkCode, BookMarkMei1 and BookMarkMei2 are the members that make this row
            // usable as an IPelrinixBookMarkOutputEntity. Renaming the customer fields they read
            // changes what the bookmarks show.
            get { 
                // The bookmark code is read from the inherited TokuisakiCode on every access and
                // has no backing field, so it always reflects the current customer code and cannot
                // drift from it. It is null when the copied record has no code.
                return this.TokuisakiCode; 
            }
        }

        /// <summary>
        /// 請求先名称１
        /// </summary>
        public string BookMarkMei1
        {
            // Exposes the inherited TokuisakiMei1 as the first bookmark name. Like the code, it is
            // read live from the base record rather than stored.
            get { return this.TokuisakiMei1; }
        }

        /// <summary>
        /// 請求先名称２
        /// </summary>
        public string BookMarkMei2
        {
            // Exposes the inherited TokuisakiMei2 as the second bookmark name. This is read-only,
            // so the bookmark names change only when the base fields change.
            get { return this.TokuisakiMei2; }
        }

        /// <summary>
        /// 請求先住所行１
        /// </summary>
        public string JyusyoRow1 { get; set; }
        /// <summary>
        /// 請求先住所行２
        /// </summary>
        public string JyusyoRow2 { get; set; }
        /// <summary>
        /// 請求先名称行１
        /// </summary>
        public string MeiRow1 { get; set; }
        /// <summary>
        /// 請求先名称行２
        /// </summary>
        public string MeiRow2 { get; set; }
        /// <summary>
        /// 請求先名称行３
        /// </summary>
        public string MeiRow3 { get; set; }
        /// <summary>
        /// 請求先電話FAX行
        /// </summary>
        public string TelFaxRow { get; set; }
        /// <summary>
        /// 自社名称行１
        /// </summary>
        public string JisyaMeiRow1 { get; set; }
        /// <summary>
        /// 自社名称行２
        /// </summary>
        public string JisyaMeiRow2 { get; set; }
        /// <summary>
        /// 自社名称行３
        /// </summary>
        public string JisyaMeiRow3 { get; set; }
        /// <summary>
        /// 自社名称行４
        /// </summary>
        public string JisyaMeiRow4 { get; set; }
        /// <summary>
        /// 自社名称行５
        /// </summary>
        public string JisyaMeiRow5 { get; set; }
        /// <summary>
        /// 自社名称行６
        /// </summary>
        public string JisyaMeiRow6 { get; set; }
        /// <summary>
        /// 自社名称行７
        /// </summary>
        public string JisyaMeiRow7 { get; set; }
        /// <summary>
        /// 自社名称行８
        /// </summary>
        public string JisyaMeiRow8 { get; set; }
        /// <summary>
        /// 自社名称行９
        /// </summary>
        public string JisyaMeiRow9 { get; set; }

        /// <summary>
        /// 請求先の内部ソート序列
        /// </summary>
        public int SeikyusakiIndex { get; set; }

        /// <summary>
        /// 事業者番号
        /// </summary>
        public string JigyosyaBango { get; set; }

        /// <summary>
        /// 納入先件名
        /// </summary>
        public string NonyusakiTitle { get; set; }

        /// <summary>
        /// 入金方法名称
        /// </summary>
        public string NyukinSyubetsuMei { get; set; }

        /// <summary>
        /// 消費税
        /// </summary>
        public string TaxText { get; set; }

        /// <summary>
        /// 合計
        /// </summary>
        public string TotalText { get; set; }

        /// <summary>
        /// 総合計名称
        /// </summary>
        public string TotalCaption { get; set; }

        /// <summary>
        /// 総税合計名称
        /// </summary>
        public string TotalZeiCaption { get; set; }

        /// <summary>
        /// 売上金額
        /// </summary>
        public decimal UriageKingaku { get; set; }

        /// <summary>
        /// 識別マーク
        /// </summary>
        public string ShikibetsuMark { get; set; }

        /// <summary>
        /// 入金額
        /// </summary>
        public decimal NyukingakuMeisai { get; set; }
        /// <summary>
        /// 消費税等
        /// </summary>
        public decimal SyohizeiTo { get; set; }
        /// <summary>
        /// 直送先
        /// </summary>
        public string Chokusosaki { get; set; }
        /// <summary>
        /// 合計金額（税込）
        /// </summary>
        public decimal GokeiKingaku { get; set; }
        /// <summary>
        /// 合計消費税
        /// </summary>
        public decimal SyohizeiGokei { get; set; }
        /// <summary>
        /// 注意書き
        /// </summary>
        public string CommentUchizeiText1 { get; set; }
        /// <summary>
        /// Each of these note lines is a separate plain string and stays null unless the report
        /// assigns it.
        /// </summary>
        public string CommentUchizeiText2 { get; set; }
        /// <summary>
        /// The tax-exclusive note lines sit beside the tax-inclusive ones above. The shown code
        /// does not tie their values to each other.
        /// </summary>
        public string CommentZeinukigakuText1 { get; set; }
        public string CommentZeinukigakuText2 { get; set; }
        /// <summary>
        /// These total-note strings are independent of GokeiKingaku and SyohizeiGokei. Setting the
        /// amounts does not update the text, so both have to be filled in.
        /// </summary>
        public string CommentGokei { get; set; }
        public string CommentGokei2 { get; set; }

        /// <summary>
        /// 控えの出力対象か判定する。
        /// </summary>
        public bool IsHikaeData { get; set; }

        /// <summary>
        /// 税内訳
        /// </summary>
        public string ZeiUchiwake { get; set; }
        /// <summary>
        /// 内税 消費税額注意書き1
        /// </summary>
        public string CommentZeiUchiwakeText1 { get; set; }
        /// <summary>
        /// 内税 消費税額注意書き2
        /// </summary>
        public string CommentZeiUchiwakeText2 { get; set; }
        /// <summary>
        /// 鑑額名称 請求書（見積書）
        /// </summary>
        public string KagamiKingakuMei { get; set; }
        /// <summary>
        /// 鑑額金額 請求書（見積書）
        /// </summary>
        public decimal KagamiKingaku { get; set; }
    }
}
