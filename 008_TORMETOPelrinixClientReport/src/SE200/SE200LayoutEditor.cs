/*
 * Adjusts a report layout according to the print condition passed to the constructor. AdjustItems
 * widens the lot-number columns to the configured lot-number digit count and shifts the lot-limit
 * column to the right by the same amount. GetInvisibleCellNames lists cells to hide: the Key1
 * title, the warehouse title, and all four lot cells. Both methods use the same lot test, so
 * whenever AdjustItems skips the lot sizing, those lot cells are hidden.
 */
using System.Collections;
using System.Drawing.Printing;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.SE200
{
    /// <summary>
    /// 出荷差異分析表 Layout編集クラス
    /// </summary>
    class SE200LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Read by both overrides; set once in the constructor.
        /// </summary>
        private readonly BESE200Condition m_Condition;

        /// <summary>
        /// Layout編集クラスコンストラクタ
        /// </summary>
        /// <param name="beCondition">印刷杯条件クラス</param>
        public SE200LayoutEditor(BESE200Condition beCondition)
        {
            this.m_Condition = beCondition;
        }

        /// <summary>
        /// 各レポートの項目の調整を行います
        /// </summary>
        /// <param name="editor">設計情報</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // ロットを使用しない・別帳表の場合は、ここでの設定はない
            if (this.m_Condition.SysInfo.LotOption == OnOffType.Off
                || this.m_Condition.AzuDataType == AzuDataType.Anl)
            {
                // No lot sizing here; GetInvisibleCellNames hides the lot cells under this same
                // test.
                return;
            }
            editor.GetHeaderItem("SyukasakiCaption").Height = "1/3";
            // ロットの桁数をセット
            var keta = this.m_Condition.SysInfo.LotNoKeta;
            // 見出しの文言を調整するため
            editor.SetItemDigits("LotNoCaption", keta + 1, keta); //見出し
            // Caption and detail get the same digit settings; for keta 10 both receive (11, 10).
            editor.SetItemDigits("LotNo", keta + 1, keta); //明細

            // ロット見出しの拡張分、移動
            var width = editor.GetWidthFromDigits(keta + 1, 10.8f);
            // Caption and detail are moved to the same left position, e.g. keta 10 gives
            // GetWidthFromDigits(11, 10.8f).
            editor.GetHeaderItem("LotLimitCaption").Left = width.ToString();
            editor.GetBodyItem("LotLimit").Left = width.ToString();

        }

        /// <summary>
        /// 可変の非表示の項目名を返却する
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // An empty list hides nothing.
            var ret = new List<string>();
            //1は任意なので消さない。消すのは0のみ
            if (m_Condition.Key1 == KomokuID.None)
            {
                // Only KomokuID.None hides the Key1 title; Key2 is never hidden here.
                ret.Add("Key1Title");
            }
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                ret.Add("SokoTitle");
            }
            if (this.m_Condition.SysInfo.LotOption == OnOffType.Off
                    || this.m_Condition.AzuDataType == AzuDataType.Anl)
            {

                // Caption and detail cells are hidden together so the lot columns never appear
                // half-shown.
                ret.Add("LotNoCaption");
                ret.Add("LotLimitCaption");
                ret.Add("LotNo");
                ret.Add("LotLimit");
            }
            return ret;
        }
    }
}
