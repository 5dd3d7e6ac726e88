/*
 * Sets up the print layout for the reverse side of the product sales summary sheet from a
 * BEH4A00Condition. The layout covers column digit widths, which columns and cells are hidden, and
 * where the spec/color/size and second product-name items sit. The condition passed to the
 * constructor is the only state, and each override reads its report flags and its SysInfo system
 * settings. SetColumnDigits sizes the code and key columns from system digit settings. The two
 * GetInvisible methods return name lists built from the flags, and AdjustItems positions and
 * stretches items using the column widths the layout builder reports.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    /// <summary>
    /// 商品販売集計表 印刷シート裏の出力項目を設定する処理です。
    /// </summary>
    class LayoutEditorH4A00Syohin : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Report condition passed to the constructor, which holds the per-report display flags and
        /// SysInfo; every override reads it and none of them assigns to it.
        /// </summary>
        BEH4A00Condition m_Condition;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="condition">条件情報</param>
        public LayoutEditorH4A00Syohin(BEH4A00Condition condition)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 列の桁数設定を行う。
        /// </summary>
        /// <param name="editor">レイアウトビルダ</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Voucher number length is 6 when SysInfo says Keta6 and 8 for any other value, so
            // ColDenpyoNo below gets 7 and 6 or 9 and 8.
            int denpyoNoNyuryokuKeta = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Keta6 ? 6 : 8;
            // システム管理情報による桁数反映
            editor.SetColumnDigits("ColBumonCode", m_Condition.SysInfo.BumonKeta + 1, m_Condition.SysInfo.BumonKeta);
            // As for ColBumonCode above, each code column passes a second argument one greater
            // than its digit count; for example a department digit setting of 4 passes 5 and 4.
            editor.SetColumnDigits("ColTantosyaCode", m_Condition.SysInfo.TantosyaKeta + 1, m_Condition.SysInfo.TantosyaKeta);
            editor.SetColumnDigits("ColDenpyoNo", denpyoNoNyuryokuKeta + 1, denpyoNoNyuryokuKeta);
            editor.SetColumnDigits("ColSokoCode", m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);
            editor.SetColumnDigits("ColLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);

            // 商品または得意先の桁数反映
            var torihiki = 0;
            // ColKey3 is sized for a customer name when Key2 is one of the three customer-based
            // keys, and for a product name otherwise. In the customer case torihiki is the
            // customer code digits plus 2, so 6 code digits give 8, and ColKey3 gets
            // TorihikisakiWidthDigits + 10 and TorihikisakiDisplayDigits + 8.
            if (m_Condition.Key2 == KomokuID.Tokuisaki || m_Condition.Key2 == KomokuID.UriageSakiTokuisakiKojin || m_Condition.Key2 == KomokuID.UriageSakiTokuisakiGroup)
            {
                torihiki = m_Condition.SysInfo.TokuisakiKeta + 2;
                editor.SetColumnDigits("ColKey3", m_Condition.TorihikisakiWidthDigits + torihiki + 2, m_Condition.TorihikisakiDisplayDigits + torihiki);
            }
            else
            {
                // Room for a product code is added only when IsScd is set: 10 product code digits
                // make torihiki 12, while without IsScd it is 0 and ColKey3 gets
                // SyohinMeiWidthDigits + 2 and SyohinMeiDisplayDigits.
                torihiki = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
                editor.SetColumnDigits("ColKey3", m_Condition.SyohinMeiWidthDigits + torihiki + 2, m_Condition.SyohinMeiDisplayDigits + torihiki);
            }
        }

        /// <summary>
        /// 非表示にする列名を返す。
        /// </summary>
        /// <returns>非表示にする列名</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // A name is added only when its report flag is off or a system setting rules the
            // column out, so the list holds the columns to hide.
            var names = new List<string>();

            // When SysInfo says the user is not a gross-profit user, every cost, cost-tax and
            // profit column below is hidden whatever the report flags say.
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
            // The warehouse column is hidden either by its report flag or when inventory
            // management is off in the system settings.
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
            // Lot number here and lot expiry below are both hidden whenever the lot option is off,
            // even if the report asks for them.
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


            // Hiding the cost column also hides its tax-included mark, so ColGenkaZeikomiMark is
            // added here regardless of IsZeikomiGenkaMark; if the next check also adds it, the
            // name appears twice in the list.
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

            // 備考／伝票番号２
            if (!m_Condition.IsBiko && !m_Condition.IsUriageNo2)
            {
                // 伝票備考欄と売上№－２の場合は非表示
                names.Add("ColBiko");
            }

            // 入荷マーク
            if (!m_Condition.IsNyukaMark)
            {
                names.Add("ColNyukaMark");
            }

            // The list is empty when every flag is on, the gross-profit setting is true and
            // inventory management and the lot option are not off. ColBiko serves both remarks and
            // slip number 2, so it was added above only when IsBiko and IsUriageNo2 are both off.
            return names;
        }

        /// <summary>
        /// 非表示にするセル名を返す。
        /// </summary>
        /// <returns>非表示にするセル名</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var names = new List<string>();

            // 得意先／納入先見出し
            if (m_Condition.Key1 == KomokuID.Nothing)
            {
                // The Key1 heading cell is hidden when Key1 is KomokuID.Nothing.
                names.Add("Key1Title");
            }

            // 企画
            if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize)
            {
                // The spec/color/size caption and cell are shared by the three attributes, so they
                // are hidden only when all three flags are off.
                names.Add("Kikaku_Color_SizeCaption");
                names.Add("Kikaku_Color_Size");
            }
            // 商品名２
            if (!m_Condition.IsSyohinMei2)
            {
                names.Add("SyohinMei2");
            }

            // 備考／伝票番号２
            if (m_Condition.IsBiko || m_Condition.IsUriageNo2)
            {
                // Remarks and slip number 2 share the ColBiko column. If only slip number 2 is on,
                // the remark cells are hidden; if only remarks is on, the slip number 2 cells are
                // hidden; if both are on, neither is hidden here. When both are off this block is
                // skipped and the whole column is hidden instead.
                if (!m_Condition.IsBiko)
                {
                    // 備考
                    names.Add("BikoCaption");
                    names.Add("Biko");
                }
                else if (!m_Condition.IsUriageNo2)
                {
                    // 伝票番号２
                    names.Add("DenpyoNo2Caption");
                    names.Add("DenpyoNo2");
                }
            }

            return names;
        }

        /// <summary>
        /// アイテムの調整
        /// </summary>
        /// <param name="editor">レイアウトビルダ</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The left edge for the spec/color/size and second product-name items is the combined
            // width of these eight columns; for example widths 5, 10, 8, 6, 5, 5, 4 and 3 give 46,
            // passed on as the string "46".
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

            // This calls the builder's own GetHeaderItem with a name only, not the private
            // two-argument helper of the same name below.
            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = kikakuLeft;

            // Each of these two items exists in two body row types, and each row-type copy is
            // fetched and moved separately; GetBodyItem uses First, so a missing name and row type
            // pair throws InvalidOperationException.
            GetBodyItem(editor
                        , "Kikaku_Color_Size"
                        , "RowDefault_Kikaku")
                .Left = kikakuLeft;

            GetBodyItem(editor
                , "Kikaku_Color_Size"
                , "RowDefault_Kikaku2")
                .Left = kikakuLeft;

            GetBodyItem(editor
                , "SyohinMei2"
                , "RowDefault_SyohinMei2")
                .Left = kikakuLeft;

            GetBodyItem(editor
                        , "SyohinMei2"
                        , "RowDefault_SyohinMei2_2")
                        .Left = kikakuLeft;

            string width;
            // The items span from ColKey3 to the last custom item column, so their width is the
            // sum of these columns' widths as the builder reports them, turned into a string like
            // the left edge.
            float widthInt = new List<string>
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
            }.Sum(col => editor.GetColumnWidth(col));
            width = widthInt.ToString();


            // Unlike the moves above, the width goes to every body item with this name, whatever
            // its row type.
            foreach (var item in editor.BodyItems.FindAll(item => item.Name == "Kikaku_Color_Size"))
            {
                item.Width = width;
            }

            foreach (var item in editor.BodyItems.FindAll(item => item.Name == "SyohinMei2"))
            {
                item.Width = width;
            }


            // The left edge is set again on every item with either name, which also covers row
            // types that were not fetched one by one above.
            var temp = editor.BodyItems
                .FindAll(item => item.Name == "Kikaku_Color_Size"
                    || item.Name == "SyohinMei2");
            if (temp != null)
            {
                temp.ForEach(item => item.Left = kikakuLeft);
            }
        }

        /// <summary>
        /// 指定した項目を取得する
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="itemName"></param>
        /// <param name="rowType"></param>
        /// <returns></returns>
        private OutputItem GetBodyItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            // Returns the first body item matching both name and row type; First throws
            // InvalidOperationException when nothing matches.
            return editor.BodyItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// 指定した項目を取得する
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="itemName"></param>
        /// <param name="rowType"></param>
        /// <returns></returns>
        private OutputItem GetHeaderItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            // Same lookup over header items, throwing InvalidOperationException when no item has
            // both the name and the row type.
            return editor.HeaderItems.First(item => item.Name == itemName && item.RowType == rowType);
        }
    }
}
