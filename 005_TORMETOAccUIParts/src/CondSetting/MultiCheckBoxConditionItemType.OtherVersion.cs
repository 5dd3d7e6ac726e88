/*
 * Names the item kinds a multiple-checkbox condition can hold, each fixed to an explicit integer
 * from 0 to 10.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 複数チェックボックスのアイテムタイプ
    /// </summary>
    public enum MultiCheckBoxConditionItemType
    {
        ManageClass = 0,
        BusinessType = 1,
        OutputSheetType1 = 2,
        OutputSheetType2 = 3,
        OutputSheetType3 = 4,
        OutputSheetType4 = 5,
        OutputSheetType5 = 6,
        OutputSheetType6 = 7,
        JournalSetting = 8,
        OutputData = 9,
        /// <summary>
        /// OutputSheetType7 is 10 and comes after OutputData, so numbers do not follow name order.
        /// </summary>
        OutputSheetType7 = 10
    }
}
