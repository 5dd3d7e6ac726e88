/*
 * Adjusts the S4D00 report layout from the print condition and the output condition. The width of
 * the key column depends on what Key2 extracts: the system info digit count for that item, plus a
 * spacing allowance, plus a per-type name width held on the condition. All twelve ColData columns
 * then share one amount width, chosen from the amount unit and decimal settings. For tabular
 * product output it picks which default row type to use, and it hides Key1Title when Key1 is
 * blank. Both conditions are passed in through the constructor and only read afterwards.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// S4D00帳票レイアウトエディタ
    /// </summary>
    internal class S4D00LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Supplies Key1 and Key2, the output flags, the width settings and SysInfo to every
        /// override.
        /// </summary>
        private readonly BES4D00Condition m_Condition;
        /// <summary>出力条件</summary>
        private readonly OutputConditionEx m_OutputCondition;

        /// <summary>
        /// S4D00帳票レイアウトエディタ
        /// </summary>
        /// <param name="beCondition">印刷の条件指示</param>
        /// <param name="outputCondition">出力条件</param>
        public S4D00LayoutEditor(BES4D00Condition beCondition, OutputConditionEx outputCondition)
        {
            // References are stored as given, with no null check; each override dereferences them.
            m_Condition = beCondition;
            m_OutputCondition = outputCondition;
        }

        /// <summary>
        /// 明細行のドット数設定
        /// </summary>
        /// <param name="editor">エディタ</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Reused: it first holds the code part of the key column width, then the amount width
            // for the ColData columns.
            int WidthDigits = 0;

            //「抽出範囲」が仕入先
            if (m_Condition.Key2 == KomokuID.SHIRESAKI)
            {   
                // Example: ShireKeta 6 gives 6 + 2 = 8, and TorihikisakiWidthDigits is added on
                // top.
                WidthDigits = m_Condition.SysInfo.ShireKeta + 2;
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits =
                    WidthDigits + m_Condition.TorihikisakiWidthDigits;
            }
            //「抽出範囲」が商品
            else if (m_Condition.Key2 == KomokuID.SYOHIN)
            {
                //商品コードを出力しない場合は、コードの桁数を0にする
                if (m_Condition.IsScd)
                {
                    // When IsScd is off, WidthDigits stays 0, so the column width is
                    // SyohinInfoWidthDigits alone.
                    WidthDigits = m_Condition.SysInfo.SyohinKeta + 2;
                }

                editor.ColumnTypes[ColumnNames.Key2].WidthDigits = WidthDigits + m_Condition.SyohinInfoWidthDigits;
            }
            //「抽出範囲」が部門
            else if (m_Condition.Key2 == KomokuID.BUMON)
            {
                //システム情報の部門桁数＋スペース分の設定
                WidthDigits = m_Condition.SysInfo.BumonKeta + 1 + 2;
                // This department branch adds 1 + 2, while the classification branch below adds
                // only 2. With BumonKeta 4 that is 7 here and 6 there, before BumonWidthDigits is
                // added.
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits =
                    WidthDigits + m_Condition.BumonWidthDigits;
            }
            //「抽出範囲」が大分類 or 小分類
            else if (m_Condition.Key2 == KomokuID.DAIBUNRUI || m_Condition.Key2 == KomokuID.SHOBUNRUI)
            {
                //システム情報の部門桁数＋スペース分の設定
                WidthDigits = m_Condition.SysInfo.BumonKeta + 2;
                // The major and minor classification keys are sized from BumonKeta and
                // BumonWidthDigits.
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits =
                    WidthDigits + m_Condition.BumonWidthDigits;
            }
            //「抽出範囲」が担当者
            else if (m_Condition.Key2 == KomokuID.TANTO || m_Condition.Key2 == KomokuID.TANTOSYA)
            {
                //システム情報の担当者桁数＋スペース分の設定
                WidthDigits = m_Condition.SysInfo.TantosyaKeta + 2;
                // TANTO and TANTOSYA share the person-in-charge digit count and width.
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits =
                    WidthDigits + m_Condition.TantosyaWidthDigits;
            }
            //「抽出範囲」が取引先区分
            else if (m_Condition.Key2 == KomokuID.TORIHIKISAKI_KUBUN1 ||
                     m_Condition.Key2 == KomokuID.TORIHIKISAKI_KUBUN2 ||
                     m_Condition.Key2 == KomokuID.TORIHIKISAKI_KUBUN3 ||
                     m_Condition.Key2 == KomokuID.TORIHIKISAKI_KUBUN4 ||
                     m_Condition.Key2 == KomokuID.TORIHIKISAKI_KUBUN5)
            {
                //システム情報の取引先区分桁数＋スペース分の設定
                WidthDigits = m_Condition.SysInfo.ShireKubunKeta + 2;
                // All five supplier category keys share ShireKubunKeta and
                // TorihikisakiKubunWidthDigits.
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits =
                    WidthDigits + m_Condition.TorihikisakiKubunWidthDigits;
            }
            //「抽出範囲」が商品区分
            else if (m_Condition.Key2 == KomokuID.SYOHIN_KUBUN1 ||
                     m_Condition.Key2 == KomokuID.SYOHIN_KUBUN2 ||
                     m_Condition.Key2 == KomokuID.SYOHIN_KUBUN3 ||
                     m_Condition.Key2 == KomokuID.SYOHIN_KUBUN4 ||
                     m_Condition.Key2 == KomokuID.SYOHIN_KUBUN5)
            {
                //システム情報の商品区分桁数＋スペース分の設定
                WidthDigits = m_Condition.SysInfo.SyohinKubunKeta + 2;
                // All five product category keys share SyohinKubunKeta and SyohinKubunWidthDigits.
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits =
                    WidthDigits + m_Condition.SyohinKubunWidthDigits;
            }
            else if (m_Condition.Key2 == KomokuID.TEKIYO)
            {
                //システム情報の摘要桁数＋スペース分の設定
                WidthDigits = m_Condition.SysInfo.TekiyoKeta + 2;
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits = WidthDigits + m_Condition.TekiyoWidthDigits;
            }
            else
            {
                //それ以外の項目の場合は、スペース分の設定（２）
                WidthDigits = 2;
                // Any other Key2 gets only the 2-digit spacing plus SonotaWidthDigits.
                editor.ColumnTypes[ColumnNames.Key2].WidthDigits =
                    WidthDigits + m_Condition.SonotaWidthDigits;
            }

            // 金額を千単位で集計する場合と、
            // 小数点以下の有無が「なし」の場合は、
            // 集計表示位置を11桁にする

            //帳票に表示される金額の桁数を決める
            if ((m_Condition.OutputTani == KingakuOutputTani.TANI_ARI) ||
                (m_Condition.OutputKeta == KingakuOutputKeta.KETA_NASI))
            {
                // Checked first, so TANI_ARI gives 11 whatever OutputKeta is.
                WidthDigits = 11;
            }
            //帳票に表示される金額の桁数を決める
            else if (m_Condition.OutputKeta == KingakuOutputKeta.KETA_ARI)
            {
                // Reached only when the unit is not TANI_ARI.
                WidthDigits = 14;
            }
                //帳票に表示される金額の桁数を決める
            else if (m_Condition.OutputKeta == KingakuOutputKeta.TRUNCATION)
            {
                // The TRUNCATION setting gets 12, between the no-decimal 11 and the with-decimal
                // 14.
                WidthDigits = 12;
            }

            //数量1、数量2、数量3、数量4、数量5、数量6、
            //数量7、数量8、数量9、数量10、数量11、数量12の合計表示位置の設定
            editor.SetColumnDigits("ColData1", WidthDigits + 1, WidthDigits);
            // Every ColData column gets the same pair of values, WidthDigits + 1 and WidthDigits;
            // with 11 that is 12 and 11.
            editor.SetColumnDigits("ColData2", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData3", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData4", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData5", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData6", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData7", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData8", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData9", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData10", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData11", WidthDigits + 1, WidthDigits);
            editor.SetColumnDigits("ColData12", WidthDigits + 1, WidthDigits);
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Row defaults change only for product extraction in tabular output; in every other
            // case both row types are left as they are.
            if (m_Condition.Key2 == KomokuID.SYOHIN && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                if (m_Condition.IsSyohinMei2)
                {
                    if (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize)
                    {
                        // RowDefault_Syohin is chosen only when SyohinMei2 is output together with
                        // at least one of Kikaku, Color or Size; the early return keeps the lines
                        // below from overriding it.
                        editor.RowTypes["RowDefault_Syohin"].Default = true;
                        editor.RowTypes["RowDefault"].Default = false;
                        return editor;
                    }
                }

                // In every other product-tabular case RowDefault becomes the default, so exactly
                // one of the two row types is marked.
                editor.RowTypes["RowDefault_Syohin"].Default = false;
                editor.RowTypes["RowDefault"].Default = true;
            }

            return editor;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var names = new List<string>();

            // The list is empty unless Key1 is BLANK, in which case Key1Title is the only name
            // hidden.
            if (m_Condition.Key1 == KomokuID.BLANK)
            {
                names.Add("Key1Title");
            }

            return names;
        }
    }
}
