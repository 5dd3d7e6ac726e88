/*
 * Adapts the purchase-order report layout to a BES4A00Condition, the same condition type the item
 * dialog fills. It overrides the hooks of PelrinixReportLayoutEditor. One sets column digit counts
 * from SysInfo, three list the names of columns, cells and rows to hide according to the
 * condition's flags and system options, and one repositions the wide body items so they start
 * after the leading columns and span the remaining ones. Every method reads the condition passed
 * to the constructor, and none of them changes it.
 */
using System.Collections.Generic;
using System.Linq;


using TORMETO.OutputTools;

using TORMETO.Pelrinix.BusinessEntity;

using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// 発注書レイアウト編集クラス
    /// </summary>
    internal class LayoutEditorS4A00Shire : PelrinixReportLayoutEditor
    {
        #region フィールド
        /// <summary>
        /// Read by every override. The constructor stores it without checking, so a null condition
        /// fails later with a NullReferenceException.
        /// </summary>
        private BES4A00Condition m_Condition = null;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// レイアウト編集クラスのインスタンスを生成します
        /// </summary>
        /// <param name="condition">発注書出力条件</param>
        public LayoutEditorS4A00Shire( BES4A00Condition condition )
        {
            // The reference is kept as it is, so flag changes made to the same object before the
            // layout is built are reflected.
            m_Condition = condition;
        }

        #endregion

        #region protected override メソッド

        /// <summary>
        /// 各欄の桁数設定を行います。
        /// </summary>
        /// <param name="editor">レイアウト編集クラスのインスタンス</param>
        protected override void SetColumnDigits( OutputDesignLayoutBuilder editor )
        {
            // 各欄の桁数設定
            int denpyoNoKeta = ( m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.SixKeta ) ? 6 : 8;
            // Each code column gets one digit more in the first digits argument than in the
            // second. For example, a BumonKeta of 4 passes 5 and 4.
            editor.SetColumnDigits( "ColBumonCode" , m_Condition.SysInfo.BumonKeta + 1 , m_Condition.SysInfo.BumonKeta );
            editor.SetColumnDigits( "ColTantosyaCode" , m_Condition.SysInfo.TantosyaKeta + 1 , m_Condition.SysInfo.TantosyaKeta );
            // denpyoNoKeta is 6 for the SixKeta setting and 8 for any other, so ColDenpyoNo
            // receives 7 and 6, or 9 and 8.
            editor.SetColumnDigits( "ColDenpyoNo" , denpyoNoKeta + 1 , denpyoNoKeta );
            editor.SetColumnDigits( "ColSokoCode" , m_Condition.SysInfo.SokoKeta + 1 , m_Condition.SysInfo.SokoKeta );
            editor.SetColumnDigits( "ColLotNo" , m_Condition.SysInfo.LotNoKeta + 1 , m_Condition.SysInfo.LotNoKeta );
            // The product-code portion counts only when IsScd is set, at the product code digits
            // plus 2. For example, a SyohinKeta of 13 gives 15, otherwise 0.
            int scdDigit = ( m_Condition.IsScd ) ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            // Example: with name width and display digits of 36 and scdDigit 15, ColKey3 gets 36 +
            // 15 + 2 = 53 and 36 + 15 = 51. With IsScd off it gets 38 and 36.
            editor.SetColumnDigits( "ColKey3" , m_Condition.SyohinMeiWidthDigits + scdDigit + 2 , m_Condition.SyohinMeiDisplayDigits + scdDigit );
        }

        /// <summary>
        /// 非表示にする行の名称を取得します
        /// </summary>
        /// <returns>非表示にする行の名称リストIEnumerable</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Each unchecked flag adds the names of the columns that belong to it. The resulting
            // list may be empty.
            List<string> list = new List<string>();
            // 伝区
            if( !m_Condition.IsDenku )
            {
                list.Add( "ColDenku" );
            }
            // 注文No
            if( !m_Condition.IsChumonNo )
            {
                list.Add( "ColChumonNo" );
            }

            // 担当部門
            if( !m_Condition.IsBumonTanto )
            {
                // One flag controls both the department column and the person-in-charge column.
                list.Add( "ColBumonCode" );
                list.Add( "ColTantosyaCode" );
            }

            // 倉庫
            if( ( !m_Condition.IsSoko ) || ( m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off ) )
            {
                // The warehouse column is hidden when it is not selected or when inventory
                // management is off. The dialog's condSoko checks the same setting.
                list.Add( "ColSokoCode" );
            }

            // 単位区分
            if( !m_Condition.IsTaniKubun )
            {
                list.Add( "ColTaniKubun" );
            }

            // ロットNo
            if( ( m_Condition.SysInfo.LotOption == OnOffType.Off ) || ( !m_Condition.IsLotNo ) )
            {
                // When the lot option is off, the lot columns are hidden whatever IsLotNo holds.
                // The dialog does not update these flags while the option is off.
                list.Add( "ColLotNo" );
            }

            // ロット期限
            if( ( m_Condition.SysInfo.LotOption == OnOffType.Off ) || ( !m_Condition.IsLotYukoKigen ) )
            {
                list.Add( "ColLotLimit" );
            }
            // 入数・箱数
            if( !m_Condition.IsIriHako )
            {
                // The entry-count and box-count columns share the single Irisu_Hakosu selection.
                list.Add( "ColIrisu" );
                list.Add( "ColHakosu" );
            }

            // 単位
            if( !m_Condition.IsTani )
            {
                list.Add( "ColTani" );
            }

            // 単位区分1数量
            if( !m_Condition.IsTaniKubun1SuryoTani )
            {
                list.Add( "ColTaniKubun1Suryo" );
                list.Add( "ColTaniKubun1Tani" );
            }

            // 仕入金額「*」
            if( !m_Condition.IsZeikomiKingakuMark )
            {
                list.Add( "ColShireKingakuZeikomiMark" );
            }

            // 税率・軽減税率印
            if( !m_Condition.IsZeiRitsu )
            {
                // Unchecking the tax rate removes both the tax rate/reduced-rate mark column and
                // the separate mark column.
                list.Add( "ColZeiRitsu_KeigenZeiRitsuMark" );
                list.Add( "ColZeiRitsuMark" );
            }

            // 消費税
            if( !m_Condition.IsSyohizei )
            {
                list.Add( "ColSyohizeiTo" );
            }

            // 商品項目1
            if( !m_Condition.IsSyohinKomoku1 )
            {
                list.Add( "ColSyohinKomoku1" );
            }

            // 商品項目2
            if( !m_Condition.IsSyohinKomoku2 )
            {
                list.Add( "ColSyohinKomoku2" );
            }

            // 商品項目3
            if( !m_Condition.IsSyohinKomoku3 )
            {
                list.Add( "ColSyohinKomoku3" );
            }

            // 仕入先項目1
            if( !m_Condition.IsShireKomoku1 )
            {
                list.Add( "ColShireKomoku1" );
            }

            // 仕入先項目2
            if( !m_Condition.IsShireKomoku2 )
            {
                list.Add( "ColShireKomoku2" );
            }

            // 仕入先項目3
            if( !m_Condition.IsShireKomoku3 )
            {
                list.Add( "ColShireKomoku3" );
            }

            // 備考
            if( !m_Condition.IsBiko )
            {
                list.Add( "ColBiko" );
            }

            // Product name 2 and the specification/color/size selections are not columns.
            // GetInvisibleCellNames handles them.
            return list;
        }

        /// <summary>
        /// 非表示にするセルの名称を取得します
        /// </summary>
        /// <returns>非表示にする行の名称リストIEnumerable</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> list = new List<string>();

            // 精算日の印刷
            if( !m_Condition.IsSeisanbi )
            {
                // Cells are named header or body items, which is different from whole columns.
                list.Add( "SeisanbiCaption" );
            }

            // 決済の印刷
            if( m_Condition.Key1 == KomokuID.JojouOrSaiban )
            {
                // The Key1 title cell is hidden only when Key1 is JojouOrSaiban. It does not
                // depend on any dialog selection.
                list.Add( "Key1Title" );
            }

            // 規格・色・サイズ
            if( !m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize )
            {
                // The combined caption and value are hidden only when specification, color and
                // size are all unchecked. Checking any one of the three keeps both.
                list.Add( "Kikaku_Color_SizeCaption" );
                list.Add( "Kikaku_Color_Size" );
            }

            // 商品名2
            if( !m_Condition.IsSyohinMei2 )
            {
                list.Add( "SyohinMei2" );
            }

            return list;
        }

        /// <summary>
        /// 非表示にする明細行の名称を取得します
        /// </summary>
        /// <returns>非表示にする明細行の名称リストIEnumerable</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // Returns an empty list, so no detail row is hidden.
            List<string> list = new List<string>();

            // 非表示にする行が無いため、空で返却

            return list;
        }

        /// <summary>
        /// 各レイアウトを調整します
        /// </summary>
        /// <param name="editor">レイアウト編集クラスのインスタンス</param>
        protected override void AdjustItems( OutputDesignLayoutBuilder editor )
        {
            // Adds up the widths of the eight leading columns, from ColDenku through ColKu. The
            // result becomes the left position of the items that sit after them.
            float width = 0;
            width += editor.GetColumnWidth( "ColDenku" );
            width += editor.GetColumnWidth( "ColShirebi" );
            width += editor.GetColumnWidth( "ColDenpyoNo" );
            width += editor.GetColumnWidth( "ColChumonNo" );
            width += editor.GetColumnWidth( "ColBumonCode" );
            width += editor.GetColumnWidth( "ColTantosyaCode" );
            width += editor.GetColumnWidth( "ColSokoCode" );
            width += editor.GetColumnWidth( "ColKu" );
            // Example: widths of 30, 60, 60, 60, 40, 40, 40 and 20 give a total of 350, which is
            // stored as the string "350".
            string left = width.ToString();
            // The caption is a header item, while the value and product name 2 are body items. All
            // three share the same left edge.
            editor.GetHeaderItem( "Kikaku_Color_SizeCaption" ).Left = left;
            editor.GetBodyItem( "Kikaku_Color_Size" ).Left = left;
            editor.GetBodyItem( "SyohinMei2" ).Left = left;

            // These are the columns to the right of the leading ones. Their widths added together
            // give the span of the wide body items.
            List<string> itemList = new List<string>()
            {
                "ColKey3",
                "ColTaniKubun",
                "ColIrisu",
                "ColHakosu",
                "ColSuryo",
                "ColTani",
                "ColTaniKubun1Suryo",
                "ColTaniKubun1Tani",
                "ColTanka",
                "ColShireKingaku_ZeikomiMark",
                "ColShireKingakuZeikomiMark",
                "ColZeiRitsu_KeigenZeiRitsuMark",
                "ColZeiRitsuMark",
                "ColSyohizeiTo",
                "ColSyohinKomoku1",
                "ColSyohinKomoku2",
                "ColSyohinKomoku3",
                "ColShireKomoku1",
                "ColShireKomoku2",
                "ColShireKomoku3",
                "ColBiko",
            };
            // Kikaku_Color_Size and SyohinMei2 each get the sum of every width in itemList, so
            // each covers the whole area from ColKey3 to ColBiko.
            editor.GetBodyItem( "Kikaku_Color_Size" ).Width = itemList.Sum( col => editor.GetColumnWidth( col ) ).ToString();
            editor.GetBodyItem( "SyohinMei2" ).Width = itemList.Sum( col => editor.GetColumnWidth( col ) ).ToString();

            // Take(9) keeps ColKey3 through ColTanka. The voucher total therefore spans only those
            // nine columns, starting from the same left edge.
            string width2 = itemList.Take( 9 ).Sum( col => editor.GetColumnWidth( col ) ).ToString();
            // Every body item named DenpyoTotal gets the same position and width. If there is no
            // such item, the loop does nothing.
            foreach( var item in editor.BodyItems.FindAll( item => item.Name == "DenpyoTotal" ) )
            {
                item.Left = left;
                item.Width = width2;
            }
        }
        #endregion
    }
}
