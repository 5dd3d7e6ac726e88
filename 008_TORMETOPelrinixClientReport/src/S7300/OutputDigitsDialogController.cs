/*
 * Drives an output-digits dialog with a single item, the second product name, whose width comes
 * from and returns to the condition's SyohinMei2DisplayDigits. CreateDigitsItems builds the item,
 * seeded with the current digits and the name from the system info. After editing, SetSetting
 * looks up the returned items by index and writes the digits back into the condition.
 * CreateInformationMessages supplies two guidance strings. The item subclass pins the minimum
 * digits at 36, the same number it passes to its base.
 */
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// 納品書単価記載の顧客用ダイアログコントローラです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES7300Condition>
    {
        #region インデックス
        /// <summary>
        /// Key shared by CreateDigitsItems and SetSetting; if the two ever use different values,
        /// the lookup in SetSetting throws KeyNotFoundException.
        /// </summary>
        private const int SyohinMei2Index = 0;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化をします。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BES7300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }
        #endregion

        #region ダイアログを作る

        /// <summary>
        /// 出力桁数対象項目を作ります。
        /// </summary>
        /// <returns>出力桁数対象項目</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // Because of yield, a new item holding the condition's current digits is built on
            // every enumeration.
            yield return new S7300SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei)
            {
                Digits = this.Condition.SyohinMei2DisplayDigits
            };
        }

        /// <summary>
        /// 出力桁数をプロパティにセットします。
        /// </summary>
        /// <param name="items">出力桁数</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws ArgumentException if two items share an index.
            var itemDictionary = items.ToDictionary(target => target.Index);
            // Throws KeyNotFoundException if the returned items lack index 0.
            this.Condition.SyohinMei2DisplayDigits = itemDictionary[SyohinMei2Index].Digits;
        }
        #endregion

        #region インフォメーション情報を作る

        /// <summary>
        /// ガイダンスメッセージを作ります。
        /// </summary>
        /// <returns>ガイダンスメッセージ</returns>
        public override IEnumerable<string> CreateInformationMessages()
        {
            yield return "商品名２の出力幅は固定としていますので入力できません。";
            // Environment.NewLine splits this message over two lines.
            yield return "商品名２は単価欄まで使用して出力します。" + System.Environment.NewLine + "出力桁数が多いときは文字を小さくして収めます。";
        }
        #endregion

        #region 内部クラス

        /// <summary>
        /// 納品書単価記載のときの商品名２用の出力幅項目です。
        /// </summary>
        private class S7300SyohinMei2DigitsItem : SyohinMei2DigitsItem
        {
            #region コンストラクタ

            /// <summary>
            /// 初期化処理を行います。
            /// </summary>
            /// <param name="index">インデックス</param>
            /// <param name="name">名前</param>
            public S7300SyohinMei2DigitsItem(int index, string name)
                : base(index, name, 36, false)
            {
            }
            #endregion

            /// <summary>
            /// 出力桁数の最小値を取得します。
            /// </summary>
            public override int DigitsMinValue
            {
                // Matches the 36 passed to the base constructor, so the minimum is 36.
                get { return 36; }
            }
        }
        #endregion
    }
}
