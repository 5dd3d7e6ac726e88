/*
 * Builds the digit-setting items for the SA300 condition and copies the edited values back.
 * CreateDigitsItems seeds one group of three items from the condition's current digits. After the
 * dialog closes, SetSetting matches the returned items by Index and writes their Digits into the
 * same condition object.
 */
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.SA300
{
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BESA300Condition>
    {
        /// <summary>
        /// Indices must stay distinct and match the items the dialog returns, because SetSetting
        /// keys a dictionary by Index: a duplicate makes ToDictionary throw, and a missing index
        /// makes the lookup throw.
        /// </summary>
        const int SyohinGroupIndex = 0;
        const int SyohinMeiIndex = 1;
        const int SyohinMei2Index = 2;
        const int KikakuKatabanIndex = 3;

        public OutputDigitsDialogController(BESA300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            SyohinDigitsItemGroup syohinItemGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);

            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, false, 40);
            syohinMeiItem.Digits = Condition.SyohinMeiDisplayDigits;
            var syohinMei2Item = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 256, false);
            syohinMei2Item.Digits = Condition.SyohinMei2DisplayDigits;
            var kikakuKatabanMaxLen = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, false, true);
            kikakuKatabanMaxLen.Digits = Condition.KikakuKatabanDisplayDigits;

            syohinItemGroup.Items.Add(syohinMeiItem);
            syohinItemGroup.Items.Add(syohinMei2Item);
            syohinItemGroup.Items.Add(kikakuKatabanMaxLen);

            // Only the group is yielded. Its three children carry indices 1 to 3, which SetSetting
            // reads back, while the group's own index 0 is never read.
            yield return syohinItemGroup;
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ダイアログを閉じた後にダイアログの設定を取得して条件に設定する
            var itemDictionary = items.ToDictionary(target => target.Index);
            Condition.SyohinMeiDisplayDigits = itemDictionary[SyohinMeiIndex].Digits;
            Condition.SyohinMei2DisplayDigits = itemDictionary[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = itemDictionary[KikakuKatabanIndex].Digits;
        }

        public override IEnumerable<string> CreateInformationMessages()
        {
            // Each call builds a new list holding one fixed message.
            return new List<string>
            {
               "在庫受払帳では商品名の出力幅は固定としていますので入力できません。商品コードを含めた全桁を収める出力幅で出力します。"
            };
        }
    }
}
