using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// 帳票出力データの構造を決めるクラス
    /// </summary>
    class S5100OutputEntity : BES5100, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// パラメータのある入出力を処理するときはCopyToを呼ぶ処理が必要
        /// ブックマーク出力の時は不要。指定された名称で出力される。
        /// </summary>


        public S5100OutputEntity(BES5100 target)
        {
            // Copies the base entity's fields into this instance, so the inherited values hold the
            // source record's data before any output reads them. Nothing is copied back, so later
            // changes to this object leave the source untouched.
            target.CopyTo(this);
        }
        /// <summary>
        /// エクセルのシートに埋め込みされており、EntityからデータをEXCELに転記する
        /// 時に使う情報
        /// </summary>
        public string BookMarkCode
        {
            // The spreadsheet bookmark for the code is filled from the supplier code on the base
            // entity, so renaming or changing that base member changes what lands in the sheet.
            get { return base.ShiresakiCode; }
        }
        /// <summary>
        /// エクセルのシートに埋め込みされており、EntityからデータをEXCELに転記する
        /// 時に使う情報
        /// </summary>

        public string BookMarkMei1
        {
            // The first name bookmark reads the base supplier name 1 directly, with no trimming or
            // null handling, so the sheet shows exactly what the base entity holds.
            get { return base.ShiresakiMei1; }
        }

        /// <summary>
        /// エクセルのシートに埋め込みされており、EntityからデータをEXCELに転記する
        /// 時に使う情報
        /// </summary>
        public string BookMarkMei2
        {
            // The second name bookmark follows the same rule as the first, reading supplier name 2
            // from the base entity as it stands.
            get { return base.ShiresakiMei2; }
        }

        #region ユーザー定義
        /// <summary>
        /// 行タイプ
        /// 0:見出し行
        /// 1:明細行
        /// 2:小計行
        /// 3:合計行
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 住所１
        /// </summary>
        public string JyusyoRow1 { get; set; }

        /// <summary>
        /// 住所２
        /// </summary>
        public string JyusyoRow2 { get; set; }

        /// <summary>
        /// 名称１
        /// </summary>
        public string MeiRow1 { get; set; }

        /// <summary>
        /// 名称２
        /// </summary>
        public string MeiRow2 { get; set; }

        /// <summary>
        /// 名称３
        /// </summary>
        public string MeiRow3 { get; set; }

        /// <summary>
        /// 事業者番号
        /// </summary>
        public string JigyosyaBangoRow { get; set; }

        /// <summary>
        /// TEL FAX
        /// </summary>
        public string TelFaxRow { get; set; }

        /// <summary>
        /// 自社名1行目
        /// </summary>
        public string JisyaMeiRow1 { get; set; }

        /// <summary>
        /// 自社名2行目
        /// </summary>
        public string JisyaMeiRow2 { get; set; }

        /// <summary>
        /// 自社名3行目
        /// </summary>
        public string JisyaMeiRow3 { get; set; }

        /// <summary>
        /// 自社名4行目
        /// </summary>
        public string JisyaMeiRow4 { get; set; }
        /// <summary>
        /// 自社名5行目
        /// </summary>
        public string JisyaMeiRow5 { get; set; }

        /// <summary>
        /// 自社名6行目
        /// </summary>
        public string JisyaMeiRow6 { get; set; }

        /// <summary>
        /// 自社名7行目
        /// </summary>
        public string JisyaMeiRow7 { get; set; }

        /// <summary>
        /// 自社名8行目
        /// </summary>
        public string JisyaMeiRow8 { get; set; }


        /// <summary>
        /// 自社名9行目
        /// </summary>
        public string JisyaMeiRow9 { get; set; }

        /// <summary>
        /// 支払先インデックス
        /// </summary>
        public int ShiharaisakiIndex { get; set; }

        /// <summary>
        /// 仕入先タイトル「様」か「御中」を出力する
        /// </summary>
        public string NyukasakiTitle { get; set; }

        /// <summary>
        /// 支払種別
        /// </summary>
        public string ShiharaiSyubetsuMei { get; set; }

        /// <summary>
        /// 消費税額の表示文言
        /// </summary>
        public string TaxText { get; set; }

        /// <summary>
        /// データ行の支払額の表示文言
        /// </summary>
        public string TotalText { get; set; }

        /// <summary>
        /// 合計行の金額の表示文言
        /// </summary>
        public string TotalCaption { get; set; }

        /// <summary>
        /// 合計行の消費税額の表示文言
        /// </summary>
        public string TotalZeiCaption { get; set; }

        /// <summary>
        /// 支払額
        /// </summary>
        public decimal ShireKingaku { get; set; }

        /// <summary>
        /// 識別マーク
        /// </summary>
        public string ShikibetsuMark { get; set; }

        /// <summary>
        /// 支払額-明細
        /// </summary>
        public decimal ShiharaigakuMeisai { get; set; }

        /// <summary>
        /// 内消費税額
        /// </summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>
        /// 合計金額
        /// </summary>
        public decimal GokeiKingaku { get; set; }

        /// <summary>
        /// 内消費税額-合計
        /// </summary>
        public decimal SyohizeiGokei { get; set; }

        /// <summary>
        /// 控えデータかどうか
        /// </summary>
        public bool IsHikaeData { get; set; }

        /// <summary>
        /// 請求データの内訳
        /// 3:非課税
        /// 2:8%
        /// 1:10%
        /// 0:0%
        /// </summary>
        public string ZeiUchiwake { get; set; }

        /// <summary>
        /// 「請求金額の内訳」
        /// </summary>

        public string KagamiKingakuMei { get; set; }

        /// <summary>
        /// 鑑の金額
        /// </summary>
        public decimal KagamiKingaku { get; set; }

        #endregion

    }
}
