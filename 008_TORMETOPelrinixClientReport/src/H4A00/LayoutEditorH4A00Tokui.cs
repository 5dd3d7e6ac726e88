/*
 * Sets up the print layout for the front side of the product sales summary sheet from a
 * BEH4A00Condition, following the same steps as the reverse-side editor with a few differences.
 * ColKey3 is always sized for a product name, the remark column depends only on IsBiko, the
 * billing-date caption can be hidden, and no rows are hidden. AdjustItems places single
 * spec/color/size and second product-name items. It also lays out the voucher total items from the
 * same column widths.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    /// <summary>
    /// 商品販売集計表 印刷シート表の出力項目を設定する処理です。
    /// </summary>
    class LayoutEditorH4A00Tokui : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Condition from the constructor, read by every override for its report flags and SysInfo
        /// system settings.
        /// </summary>
        BEH4A00Condition m_Condition;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="condition">条件情報</param>
        public LayoutEditorH4A00Tokui(BEH4A00Condition condition)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 列の桁数設定を行う。
        /// </summary>
        /// <param name="editor">レイアウトビルダ</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // 6 digits for Keta6 and 8 otherwise; each code column then passes a second argument
            // one above its digit count, so 8 digits pass 9 and 8.
            int denpyoNoNyuryokuKeta = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Keta6 ? 6 : 8;
            // システム管理情報による桁数反映
            editor.SetColumnDigits("ColBumonCode", m_Condition.SysInfo.BumonKeta + 1, m_Condition.SysInfo.BumonKeta);
            editor.SetColumnDigits("ColTantosyaCode", m_Condition.SysInfo.TantosyaKeta + 1, m_Condition.SysInfo.TantosyaKeta);
            editor.SetColumnDigits("ColDenpyoNo", denpyoNoNyuryokuKeta + 1, denpyoNoNyuryokuKeta);
            editor.SetColumnDigits("ColSokoCode", m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);
            editor.SetColumnDigits("ColLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);

            // 商品または得意先の桁数反映
            var torihiki = 0;
            // Key2 is not checked here: ColKey3 always uses product-name digits, and product code
            // digits plus 2 are added only when IsScd is set. For example, 10 code digits give
            // SyohinMeiWidthDigits + 14 and SyohinMeiDisplayDigits + 12.
            torihiki = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            editor.SetColumnDigits("ColKey3", m_Condition.SyohinMeiWidthDigits + torihiki + 2, m_Condition.SyohinMeiDisplayDigits + torihiki);

        }

        /// <summary>
        /// 非表示にする列名を返す。
        /// </summary>
        /// <returns>非表示にする列名</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var names = new List<string>();

            // Without the gross-profit setting, every cost and profit column below is hidden
            // regardless of its report flag.
            bool arariekiUser = m_Condition.SysInfo.IsArariekiUser;

            if (!m_Condition.IsDenku)
            {
                // 伝区
                names.Add("ColDenku");
            }
            if (!m_Condition.IsMJno)
            {
                // 受注No
                names.Add("ColJuchuNo");
            }
            if (!m_Condition.IsBumonTanto)
            {
                //部門・担当者
                names.Add("ColBumonCode");
                names.Add("ColTantosyaCode");
            }
            // Warehouse is hidden by its flag or when inventory management is off, and the two lot
            // columns below are hidden whenever the lot option is off.
            if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // 倉庫
                names.Add("ColSokoCode");
            }
            if (!m_Condition.IsTaniKubun)
            {
                //単位区分
                names.Add("ColTaniKubun");
            }
            if (!m_Condition.IsLotNo || m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                // ロット№
                names.Add("ColLotNo");
            }
            if (!m_Condition.IsLotYukoKigen || m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                // 賞味期限
                names.Add("ColLotLimit");
            }
            if (!m_Condition.IsIriHako)
            {
                // 入数・箱数
                names.Add("ColIrisu");
                names.Add("ColHakosu");
            }
            if (!m_Condition.IsTani)
            {
                // 単位
                names.Add("ColTani");
            }

            if (!m_Condition.IsTaniKubun1SuryoTani)
            {
                // ２単位数量・２単位
                names.Add("ColTaniKubun1Suryo");
                names.Add("ColTaniKubun1Tani");
            }

            if (!m_Condition.IsZeikomiKingakuMark)
            {
                // 売掛額（税込マーク）
                names.Add("ColUriageKingakuZeikomiMark");
            }

            if (!m_Condition.IsZeiRitsu)
            {
                // 税率＋マーク
                names.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                names.Add("ColZeiRitsuMark");
            }

            if (!m_Condition.IsSyohizei)
            {
                // 消費税合計
                names.Add("ColSyohizeiTo");
            }

            if (!m_Condition.IsHyojunkakaku)
            {
                // 標準価格
                names.Add("ColHyojunKakaku");
            }


            // ColGenkaZeikomiMark is hidden together with the cost column and may be added again
            // by the next check, so it can be listed twice.
            if (!arariekiUser || !m_Condition.IsGenka)
            {
                // 原価＋税込マーク
                names.Add("ColGenka_ZeikomiMark");
                names.Add("ColGenkaZeikomiMark");
            }

            if (!arariekiUser || !m_Condition.IsZeikomiGenkaMark)
            {
                // 単価（税込マーク）
                names.Add("ColGenkaZeikomiMark");
            }

            if (!arariekiUser || !m_Condition.IsGenkaZeiRitsu)
            {
                // 原価税率＋マーク
                names.Add("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
                names.Add("ColGenkaZeiRitsuMark");
            }

            if (!arariekiUser || !m_Condition.IsArarieki)
            {
                // 荒利益
                names.Add("ColArarieki");
            }

            if (!arariekiUser || !m_Condition.IsRiekiritsu)
            {
                // 利益率
                names.Add("ColRiekiritsu");
            }

            if (!m_Condition.IsBaitanka)
            {
                // 売単価
                names.Add("ColBaiTanka");
            }

            if (!m_Condition.IsBaikaKingaku)
            {
                // 売価金額
                names.Add("ColBaikaKingaku");
            }

            if (!m_Condition.IsSyohinKomoku1)
            {
                // 商品項目１
                names.Add("ColSyohinKomoku1");
            }
            if (!m_Condition.IsSyohinKomoku2)
            {
                // 商品項目２
                names.Add("ColSyohinKomoku2");
            }
            if (!m_Condition.IsSyohinKomoku3)
            {
                // 商品項目３
                names.Add("ColSyohinKomoku3");
            }
            if (!m_Condition.IsUriageKomoku1)
            {
                // 売上項目１
                names.Add("ColUriageKomoku1");
            }
            if (!m_Condition.IsUriageKomoku2)
            {
                // 売上項目２
                names.Add("ColUriageKomoku2");
            }
            if (!m_Condition.IsUriageKomoku3)
            {
                // 売上項目３
                names.Add("ColUriageKomoku3");
            }

            // 備考
            if (!m_Condition.IsBiko)
            {
                // On this side the remark column depends on IsBiko alone; slip number 2 is not
                // considered.
                names.Add("ColBiko");
            }

            // 入荷マーク
            if (!m_Condition.IsNyukaMark)
            {
                names.Add("ColNyukaMark");
            }

            // With every flag on, the gross-profit setting true and inventory management and the
            // lot option not off, this list comes back empty.
            return names;
        }

        /// <summary>
        /// 非表示にするセル名を返す。
        /// </summary>
        /// <returns>非表示にするセル名</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var names = new List<string>();

            // 請求日
            if (!m_Condition.IsSeibi)
            {
                // The billing-date caption is hidden when IsSeibi is off.
                names.Add("SeikyubiCaption");
            }
            // 得意先／納入先見出し
            if (m_Condition.Key1 == KomokuID.Nothing)
            {
                names.Add("Key1Title");
            }

            // 企画
            if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize)
            {
                // The caption and cell are shared by spec, color and size, so they are hidden only
                // when all three flags are off.
                names.Add("Kikaku_Color_SizeCaption");
                names.Add("Kikaku_Color_Size");
            }
            // 商品名２
            if (!m_Condition.IsSyohinMei2)
            {
                names.Add("SyohinMei2");
            }

            return names;
        }

        /// <summary>
        /// 非表示にする行名を返す。
        /// </summary>
        /// <returns>非表示にする行名</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // Returns an empty list, so this editor asks for no rows to be hidden.
            var names = new List<string>();

            return names;
        }

        /// <summary>
        /// アイテムの調整
        /// </summary>
        /// <param name="editor">レイアウトビルダ</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The left edge is the combined width of the eight leading columns; widths 5, 10, 8,
            // 6, 5, 5, 4 and 3 give the string "46".
            float kikakuLeftInt = 0;
            kikakuLeftInt += editor.GetColumnWidth("ColDenku");
            kikakuLeftInt += editor.GetColumnWidth("ColUriagebi");
            kikakuLeftInt += editor.GetColumnWidth("ColDenpyoNo");
            kikakuLeftInt += editor.GetColumnWidth("ColJuchuNo");
            kikakuLeftInt += editor.GetColumnWidth("ColBumonCode");
            kikakuLeftInt += editor.GetColumnWidth("ColTantosyaCode");
            kikakuLeftInt += editor.GetColumnWidth("ColSokoCode");
            kikakuLeftInt += editor.GetColumnWidth("ColKu");
            var kikakuLeft = kikakuLeftInt.ToString();

            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = kikakuLeft;

            // The builder's GetBodyItem here takes only a name, so one item per name is moved
            // rather than one copy per row type.
            editor.GetBodyItem("Kikaku_Color_Size").Left = kikakuLeft;

            editor.GetBodyItem("SyohinMei2").Left = kikakuLeft;


            // The width list for the spec/color/size and product-name 2 items ends with ColBiko,
            // so those items stretch over the remark column too.
            var calcItems = new List<string>() 
                {
                    "ColKey3"
                    ,"ColTaniKubun"
                    ,"ColIrisu"
                    ,"ColHakosu"
                    ,"ColSuryo"
                    ,"ColTani"
                    ,"ColTaniKubun1Suryo"
                    ,"ColTaniKubun1Tani"
                    ,"ColTanka"
                    ,"ColUriageKingaku_ZeikomiMark"
                    ,"ColUriageKingakuZeikomiMark"
                    ,"ColZeiRitsu_KeigenZeiRitsuMark"
                    ,"ColZeiRitsuMark"
                    ,"ColSyohizeiTo"
                    ,"ColHyojunKakaku"
                    ,"ColGenka_ZeikomiMark"
                    ,"ColGenkaZeikomiMark"
                    ,"ColGenkaZeiRitsu_KeigenZeiRitsuMark"
                    ,"ColGenkaZeiRitsuMark"
                    ,"ColArarieki"
                    ,"ColRiekiritsu"
                    ,"ColBaiTanka"
                    ,"ColBaikaKingaku"
                    ,"ColSyohinKomoku1"
                    ,"ColSyohinKomoku2"
                    ,"ColSyohinKomoku3"
                    ,"ColUriageKomoku1"
                    ,"ColUriageKomoku2"
                    ,"ColUriageKomoku3"
                    ,"ColBiko"
                };
            // Both items get the same total width string, summed separately for each.
            editor.GetBodyItem("Kikaku_Color_Size").Width = calcItems.Sum(col => editor.GetColumnWidth(col)).ToString();

            editor.GetBodyItem("SyohinMei2").Width = calcItems.Sum(col => editor.GetColumnWidth(col)).ToString();

            // Take(9) keeps ColKey3 through ColTanka, so the voucher total width covers only those
            // nine columns; if they sum to 120 the width is "120".
            string width = calcItems.Take(9).Sum(col => editor.GetColumnWidth(col)).ToString();


            // Every DenpyoTotal body item starts at the same left edge as the spec/color/size item
            // and spans the nine columns.
            foreach (var item in editor.BodyItems.FindAll(item => item.Name == "DenpyoTotal"))
            {
                item.Left = kikakuLeft;
                item.Width = width;
            }
        }
    }
}
