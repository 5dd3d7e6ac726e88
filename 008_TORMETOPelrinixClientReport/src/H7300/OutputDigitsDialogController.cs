/*
 * Builds and saves the H7300 report's output-digits dialog, which has a single item: the width of
 * the second product name. CreateDigitsItems makes that item at index 0, taking its label from the
 * system info and its digits from the condition. SetSetting finds the edited item by the same
 * index and writes its digits back to the condition. CreateInformationMessages yields two fixed
 * notes for the bottom of the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>
    /// 出力桁設定ダイアログ(単一行)のコントローラです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH7300Condition>
    {
        #region 固定値

        /// <summary>
        /// 商品名２のインデックス値です。
        /// </summary>
        private const int SyohinMei2Index = 0;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// <see cref="OutputDigitsDialogController"/>クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="condition">出力条件情報</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BEH7300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 各桁設定項目リストを生成して返します。
        /// </summary>
        /// <returns>各桁設定項目リスト</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // 商品名２出力桁
            yield return new H7300SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei)
            {
                Digits = Condition.SyohinMei2DisplayDigits,
            };
        }

        /// <summary>
        /// 出力条件情報に設定値をセットします。
        /// </summary>
        /// <param name="items">各桁設定項目リスト</param>
        /// <remarks>
        /// <para>引数 <paramref name="items" /> に含まれていない設定値は、そのまま出力条件情報に保持します。</para>
        /// </remarks>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and the next lookup throws if no
            // item has index 0. Items with any other index are ignored, so other condition values
            // stay as they are.
            Dictionary<int, PelrinixOutputDigitsItemBase> itemDictionary = items.ToDictionary(n => n.Index);

            // 商品名２出力桁
            Condition.SyohinMei2DisplayDigits = itemDictionary[SyohinMei2Index].Digits;
        }

        /// <summary>
        /// 画面下部に表示する情報メッセージリストを生成して返します。
        /// </summary>
        /// <returns>情報メッセージリスト</returns>
        public override IEnumerable<string> CreateInformationMessages()
        {
            // 商品名２の出力桁数は固定です。
            yield return "商品名２の出力幅は固定としていますので入力できません。";

            // 商品名２の出力桁について説明します。
            yield return "商品名２は単価欄まで使用して出力します。" + Environment.NewLine +
                "出力桁数が多いときは文字を小さくして収めます。";
        }

        #endregion

        #region 独自クラス

        /// <summary>
        /// Dialog item for the second product name: the base constructor gets 36 and false, and the
        /// minimum below is also 36.
        /// </summary>
        private class H7300SyohinMei2DigitsItem : SyohinMei2DigitsItem
        {
            public H7300SyohinMei2DigitsItem(int index, string name)
                : base(index, name, 36, false)
            {
            }

            /// <summary>
            /// Returns the same 36 passed to the base constructor, so the lowest allowed width
            /// equals that width.
            /// </summary>
            public override int DigitsMinValue
            {
                get
                {
                    return 36;
                }
            }
        }
        #endregion

    }
}
