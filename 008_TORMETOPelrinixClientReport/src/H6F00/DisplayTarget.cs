/*
 * Wraps each report row entity in a DisplayTarget that turns it into per-column screen values and
 * row-copy text. CreateDisplayTargets builds one target per entity, and every target from one call
 * holds the same extraction condition. A caller then asks a target for a value by column name.
 * Both the screen lookup and the copy lookup go through one static dictionary, built once in the
 * static constructor, that maps each ItemNames constant to a display item object. Each item uses
 * the row's DataKubun, its flags and the condition to decide whether the cell is blank, and
 * otherwise formats it through KomokuEdit or ClTool. The base item derives copy text from the
 * display value unless an item overrides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    /// 明細表一覧の表示対象クラスです。
    /// </summary>
    public class DisplayTarget : BEH6F00
    {
        /// <summary>
        /// 表示要素のディクショナリです。
        /// </summary>
        private static Dictionary<string, DisplayItem> m_ItemDictionary;

        /// <summary>
        /// 抽出条件です。
        /// </summary>
        private BEH6F00Condition m_Condition;

        #region  コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        private DisplayTarget(BEH6F00 entity, BEH6F00Condition condition)
        {
            // The passed entity is not kept. CopyTo is called on this instance, itself a BEH6F00,
            // and every display item later reads the row's values through this. The constructor is
            // private, so targets come only from CreateDisplayTargets.
            entity.CopyTo(this);
            // The condition is held by reference, so every target built in one
            // CreateDisplayTargets call shares the same object. The items read Key2, Key3, SysInfo
            // and the output settings from it on each call.
            this.m_Condition = condition;
        }

        /// <summary>
        /// 静的コンストラクタです。
        /// </summary>
        static DisplayTarget()
        {
            // Runs once before the first use of DisplayTarget. The resulting dictionary is shared
            // by all instances, which works because the item classes hold no fields of their own.
            // If building it throws, for instance on a duplicate ItemName, the type cannot be used
            // and every later access raises TypeInitializationException.
            m_ItemDictionary = CreateItemDictionary();
        }

        #endregion  コンストラクタ

        #region 静的メソッド

        /// <summary>
        /// 表示要素のディクショナリを作成します。
        /// </summary>
        /// <returns>生成された表示要素のディクショナリ</returns>
        private static Dictionary<string, DisplayItem> CreateItemDictionary()
        {
            // Lists one item per column. The list order has no effect on output, because lookups
            // are by name and GetRowCopyText follows the order of the names it is given. A new
            // column needs an entry here and a matching constant in ItemNames.
            List<DisplayItem> itemList = new List<DisplayItem>()
            {
                new Key2MeiDisplayItem(),
                new KessaibiDisplayItem(),
                new UriagebiDisplayItem(),
                new DenpyoNoDisplayItem(),
                new TokuisakiDisplayItem(),
                new KessaikaisyaDisplayItem(),
                new UriagegakuDisplayItem(),
                new FeeDisplayItem(),
                new FeeTaxDisplayItem(),
                new KaisyugakuDisplayItem(),
                new TekiyoDisplayItem(),
            };
            // Keys each item by its ItemName. ToDictionary throws ArgumentException if two items
            // return the same name, so every ItemNames constant registered here must be distinct.
            return itemList.ToDictionary(target => target.ItemName);
        }

        /// <summary>
        /// 表示対象リストを作成します。
        /// </summary>
        /// <param name="entities">明細表エンティティのリスト</param>
        /// <returns>表示対象リスト</returns>
        public static List<DisplayTarget> CreateDisplayTargets(List<BEH6F00> entities,
                                                               BEH6F00Condition condition)
        {
            // Produces one target per entity in the same order, so row indexes in the result match
            // those of entities. An empty list gives an empty list.
            return entities.Select(entity => new DisplayTarget(entity, condition)).ToList();
        }

        #endregion 静的メソッド

        #region 表示機能

        /// <summary>
        /// 指定した名前に紐づく表示値を返します。
        /// </summary>
        /// <param name="itemName">項目</param>
        /// <returns>表示値</returns>
        public object GetDisplayValue(string itemName)
        {
            // Delegates to the item registered for itemName and passes this as the row. A name
            // with no registered item makes the indexer throw KeyNotFoundException; GetRowCopyText
            // instead skips unknown names. The result is null when the item leaves the cell blank.
            return m_ItemDictionary[itemName].
                   GetDisplayValue(this, m_Condition);
        }

        /// <summary>
        /// 指定した項目の行複写テキストを取得します。
        /// </summary>
        /// <param name="targetItemNames">行複写対象の項目名リスト</param>
        /// <returns>行複写テキスト</returns>
        public List<string> GetRowCopyText(List<string> targetItemNames)
        {
            // Collects one string per copied cell, in the order of targetItemNames.
            List<string> copyTextCells = new List<string>();

            // This row kind is handled before the requested names are looked at. The result is
            // always a single cell from the Key2Mei item, whatever columns were asked for. That
            // item returns text only for this kind, and the amount and tax items return blank for
            // it.
            if (DataKubun == DataKubunType.KariSyoukeiKousin)
            {
                // 仮小計更新行（特定の行で交換仕訳の場合のみ出力される行）は
                // 固定で部門Key２の名称を出力する。
                copyTextCells.Add(m_ItemDictionary["Key2MeiCell_KOTEI"].
                                        GetRowCopyValue(this, m_Condition));
                // Returning here keeps the loop below from adding further cells for this row.
                return copyTextCells;
            }

            // For all other rows, each requested name yields at most one cell.
            foreach (string itemName in targetItemNames)
            {
                // Names with no registered item are dropped silently, so the result can have fewer
                // cells than targetItemNames. For example, three names of which one is unknown
                // give two cells.
                if (m_ItemDictionary.ContainsKey(itemName))
                {
                    // Copy text comes from GetRowCopyValue. Some items override it to format
                    // differently from the screen value, such as the dates and the money amounts.
                    copyTextCells.Add(m_ItemDictionary[itemName].
                                        GetRowCopyValue(this, m_Condition));
                }
            }

            // An empty targetItemNames gives an empty list.
            return copyTextCells;
        }

        #endregion 表示機能

        #region  内部クラス

        /// <summary>
        /// 表示対象となる要素の基底クラスです。
        /// </summary>
        private abstract class DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            abstract public string ItemName { get; }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            abstract public object GetDisplayValue(BEH6F00 entity,
                                                   BEH6F00Condition condition);

            /// <summary>
            /// 表示値に行複写テキストを返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>行複写テキスト</returns>
            virtual public string GetRowCopyValue(BEH6F00 entity,
                                                  BEH6F00Condition condition)
            {
                // By default, copy text reuses the screen value, so items that do not override
                // this method copy what GetDisplayValue returns.
                object displayValue = this.GetDisplayValue(entity, condition);
                // A blank cell, meaning a null display value, becomes an empty string. Copied rows
                // therefore hold one string per found column and never a null.
                if (displayValue == null)
                {
                    return string.Empty;
                }

                // A non-null value is copied as its ToString form.
                return displayValue.ToString();
            }
        }

        /// <summary>
        /// 部門Keyの表示を行う表示要素です。
        /// </summary>
        private class Key2MeiDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                // The key is the literal Key2MeiCell_KOTEI, the same string that GetRowCopyText
                // uses directly for the fixed single cell.
                get { return ItemNames.Key2Mei; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity, 
                                                   BEH6F00Condition condition)
            {
                // The switch has only one case. Every other DataKubun falls out of it and yields
                // null, so this column is blank on detail, subtotal and total rows.
                switch (entity.DataKubun)
                {
                    case DataKubunType.KariSyoukeiKousin: // 仮小計更新
                        // Holds the formatted code and name of the row's Key2 value.
                        string meiText = string.Empty;

                        // 部門グループの場合は部門グループコードとして編集する。
                        if (condition.Key2 == KomokuID.BumonGroup)
                        {
                            // When Key2 is the department group item, the code is formatted with
                            // the department digit count from SysInfo, and only the first name is
                            // used.
                            meiText = KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                        }
                        else
                        {
                            // Otherwise the formatting is driven by the Key2 item ID and uses both
                            // name parts.
                            meiText = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
                        }

                        // The ■ prefix is added in front of the formatted text, so a formatted X
                        // becomes ■X. The base copy method copies the same string.
                        return "■" + meiText;
                }

                return null;
            }
        }

        /// <summary>
        /// 決済日の表示を行う表示要素です。
        /// </summary>
        private class KessaibiDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Kessaibi; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity, 
                                                   BEH6F00Condition condition)
            {
                // Only detail rows with a set date show a payment date. Subtotal and total rows,
                // and rows whose Kessaibi equals IntDate.Empty, stay blank.
                if (entity.DataKubun != DataKubunType.Shosai || entity.Kessaibi == IntDate.Empty)
                {
                    return null;
                }

                // When Key3 is the construction number item, every row after the first of each
                // Key3 group is blanked, so the date appears once per group.
                if (condition.Key3 == KomokuID.KojiNo && !entity.IsKey3TopRow)
                {
                    // 工事指定時については、工事NOの先頭行のみ出力する
                    return null;
                }

                // Formats through EditDate, passing the Nengo setting from SysInfo, the fixed
                // argument 1 and the date cast to int.
                return KomokuEdit.EditDate(condition.SysInfo.Nengo,
                                           (short)1,
                                           (int)entity.Kessaibi);
            }

            /// <summary>
            /// 表示値に行複写テキストを返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>行複写テキスト</returns>
            override public string GetRowCopyValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Repeats the blanking rules of GetDisplayValue so that copied rows match the
                // screen. The two sets of checks must be changed together.
                if (entity.DataKubun != DataKubunType.Shosai ||
                    entity.Kessaibi == IntDate.Empty)
                {
                    return string.Empty;
                }

                if (condition.Key3 == KomokuID.KojiNo && !entity.IsKey3TopRow)
                {
                    // 工事指定時については、工事NOの先頭行のみ出力する
                    return string.Empty;
                }

                // Copy text uses the fixed yyyy/MM/dd pattern instead of EditDate, so the copied
                // date need not look like the displayed one.
                return entity.Kessaibi.ToString("yyyy/MM/dd");
            }
        }

        /// <summary>
        /// 売上日の表示を行う表示要素です。
        /// </summary>
        private class UriagebiDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Uriagebi; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity, 
                                                   BEH6F00Condition condition)
            {
                // Blanking works as for the payment date, except that there is no Key3 top-row
                // check. The sale date is shown on every detail row, even when Key3 is the
                // construction number.
                if (entity.DataKubun != DataKubunType.Shosai || 
                    entity.Uriagebi == IntDate.Empty)
                {
                    return null;
                }

                // Formatted through EditDate with the same arguments as the payment date.
                return KomokuEdit.EditDate(condition.SysInfo.Nengo,
                                           (short)1,
                                           (int)entity.Uriagebi);
            }

            /// <summary>
            /// 表示値に行複写テキストを返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>行複写テキスト</returns>
            override public string GetRowCopyValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Mirrors the checks in GetDisplayValue, so a blank screen cell gives an empty
                // copy cell.
                if (entity.DataKubun != DataKubunType.Shosai ||
                    entity.Uriagebi == IntDate.Empty)
                {
                    return string.Empty;
                }

                // Copy text uses the fixed yyyy/MM/dd pattern, as the payment date does.
                return entity.Uriagebi.ToString("yyyy/MM/dd");
            }
        }

        /// <summary>
        /// 伝票Noの表示を行う表示要素です。
        /// </summary>
        private class DenpyoNoDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.DenpyoNo; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity, 
                                                   BEH6F00Condition condition)
            {
                // A slip number of zero is left blank, and so are all non-detail rows. This item
                // has no copy override, so the base method turns the null into an empty string.
                if (entity.DataKubun != DataKubunType.Shosai || entity.DenpyoNo == 0)
                {
                    return null;
                }

                // Plain ToString with no padding, so 123 becomes 123.
                return entity.DenpyoNo.ToString();
            }
        }

        /// <summary>
        /// 得意先の表示を行う表示要素です。
        /// </summary>
        private class TokuisakiDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Tokuisaki; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity, 
                                                   BEH6F00Condition condition)
            {
                // Subtotal labels are produced only when Key3 is the construction number item or
                // the customer item. Under any other Key3 setting these subtotal rows reach the
                // detail check below and return null.
                if (condition.Key3 == KomokuID.KojiNo || condition.Key3 == KomokuID.Tokuisaki)
                {
                    // 工事or得意先指定時
                    switch (entity.DataKubun)
                    {
                        // A construction-number subtotal shows a label built from the Key2 item's
                        // classification text, wrapped as 【text計】.
                        case DataKubunType.KojiNoSyoukei:       // 工事NO小計
                            // 工事NOの小計の場合は、該当するItemNameを返す。
                            return "【" + KomokuEdit.EditBunruiId(condition.Key2,
                                                                  condition.SysInfo,
                                                                  true) +
                                   "計】";


                        // A customer subtotal builds the same kind of label from the Key3 item
                        // instead.
                        case DataKubunType.TokuisakiSyoukei:   // 得意先小計
                            // 得意先の小計の場合は、該当するItemNameを返す。
                            return "【" + KomokuEdit.EditBunruiId(condition.Key3,
                                                                  condition.SysInfo,
                                                                  true) +
                                   "計】";
                        // Other row kinds leave the switch and go on to the detail checks.
                        default:
                            // それ以外は何もしない
                            break;
                    }
                }

                // From this point on, only detail rows get a value.
                if (entity.DataKubun != DataKubunType.Shosai)
                {
                    return null;
                }

                // With Key3 set to the customer item, only the first row of each customer group
                // shows the customer, with one exception below.
                if (condition.Key3 == KomokuID.Tokuisaki && !entity.IsKey3TopRow)
                {
                    // The exception applies to a non-first row whose customer code equals the
                    // character 0 repeated TokuisakiKeta times, while CalculateTokuisaki is
                    // NoData.
                    if (entity.TokuisakiCode == new string('0', condition.SysInfo.TokuisakiKeta) &&
                        condition.CalculateTokuisaki == BEH6F00Condition.SelectedTokuisaki.NoData)
                    {
                        // In that case the code position is filled with spaces. For TokuisakiKeta
                        // 6 and names A and B, the result is one space, six spaces, one space, A,
                        // one space and B.
                        return " " + new string(' ', condition.SysInfo.TokuisakiKeta) + " " + entity.TokuisakiMei1 + " " + entity.TokuisakiMei2;
                    }
                    // 得意先指定時については、得意先の先頭行のみ出力する
                    return null;
                }

                // First rows, and every detail row when Key3 is not the customer item, show the
                // code and both names formatted for the customer item.
                return KomokuEdit.EditCode(KomokuID.Tokuisaki, 
                                           condition.SysInfo,
                                           entity.TokuisakiCode, 
                                           entity.TokuisakiMei1, 
                                           entity.TokuisakiMei2);
            }
        }

        /// <summary>
        /// 決済会社の表示を行う表示要素です。
        /// </summary>
        private class KessaikaisyaDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Kessaikaisya; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Works like the customer item, but the labels appear only when Key3 is the
                // payment company item.
                if(condition.Key3 == KomokuID.KessaikaisyaCd)
                {
                    switch (entity.DataKubun)
                    {
                        // A construction-number subtotal is also labeled from the Key2 item here.
                        // Under this Key3 setting the customer column returns null for such rows,
                        // so the label appears only in this column.
                        case DataKubunType.KojiNoSyoukei:       // 工事NO小計
                            // 工事NOの小計の場合は、該当するItemNameを返す。
                            return "【" + KomokuEdit.EditBunruiId(condition.Key2,
                                                                  condition.SysInfo,
                                                                  true) +
                                    "計】";

                        // A payment-company subtotal is labeled from the Key3 item.
                        case DataKubunType.KessaikaisyaSyoukei:       // 決済会社小計
                            // 決済会社の小計の場合は、該当するItemNameを返す。
                            return "【" + KomokuEdit.EditBunruiId(condition.Key3,
                                                                  condition.SysInfo,
                                                                  true) +
                                    "計】";
                        default:
                            // それ以外は何もしない
                            break;
                    }
                }

                // Non-detail rows not handled above are blank.
                if (entity.DataKubun != DataKubunType.Shosai)
                {
                    return null;
                }

                // With Key3 set to the payment company item, only each group's first row shows the
                // company. Unlike the customer item, there is no exception to this rule.
                if (condition.Key3 == KomokuID.KessaikaisyaCd && !entity.IsKey3TopRow)
                {
                    // 決済会社指定時については、決済会社の先頭行のみ出力する
                    return null;
                }

                // Shows the code and both names, formatted for the payment company item.
                return KomokuEdit.EditCode(KomokuID.KessaikaisyaCd,
                                           condition.SysInfo,
                                           entity.KessaikaisyaCode,
                                           entity.KessaikaisyaMei1,
                                           entity.KessaikaisyaMei2);
            }
        }

        /// <summary>
        /// 売上額の表示を行う表示要素です。
        /// </summary>
        private class UriagegakuDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Uriagegaku; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity, 
                                                   BEH6F00Condition condition)
            {
                // Rows flagged IsTotal2Row and the fixed Key2 row leave the sale amount blank. All
                // other row kinds show it, whether they are detail, subtotal or total rows.
                if (entity.IsTotal2Row ||
                    entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return null;
                }

                // Screen text uses the standard negative format and yen precision, with both tax
                // flags set to false.
                return ClTool.GetDisplayString(entity.Uriagegaku,
                                                  Digit.Yen,                // 小数部桁数・・表示テキストの為、常に0を指定。
                                                  NumericEditType.Standard, // マイナス表示
                                                  false,                    // 表内消費税
                                                  false);                   // 免税事業者
            }

            /// <summary>
            /// 表示値に行複写テキストを返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>行複写テキスト</returns>
            override public string GetRowCopyValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Uses the same blanking rules as GetDisplayValue, and the two must stay in step.
                if (entity.IsTotal2Row ||
                    entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return string.Empty;
                }

                // Copy text comes from GetCopyValueString with yen precision rather than from the
                // screen formatter, so the copied text can differ from the displayed text.
                return ClTool.GetCopyValueString(entity.Uriagegaku, 
                                                    Digit.Yen);               // 小数部桁数・・行複写テキストの為、常に0を指定。    
            }
        }

        /// <summary>
        /// 手数料の表示を行う表示要素です。
        /// </summary>
        private class FeeDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Fee; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // The fee follows the same blanking rules as the sale amount.
                if (entity.IsTotal2Row ||
                    entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return null;
                }

                // Formatted with the same arguments as the sale amount.
                return ClTool.GetDisplayString(entity.Fee,
                                              Digit.Yen,                // 小数部桁数・・表示テキストの為、常に0を指定。
                                              NumericEditType.Standard, // マイナス表示
                                              false,                    // 表内消費税
                                              false);                   // 免税事業者
            }

            /// <summary>
            /// 表示値に行複写テキストを返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>行複写テキスト</returns>
            override public string GetRowCopyValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Same blanking rules as on screen.
                if (entity.IsTotal2Row ||
                    entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return string.Empty;
                }

                 // Copy text uses the copy formatter at yen precision, as the sale amount does.
                 return ClTool.GetCopyValueString(entity.Fee,
                                                     Digit.Yen);                // 小数部桁数・・行複写テキストの為、常に0を指定。    
            }
        }

        /// <summary>
        /// 手数料税の表示を行う表示要素です。
        /// </summary>
        private class FeeTaxDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.FeeTax; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Unlike the amount columns, this item does not check IsTotal2Row, so those rows
                // show a tax value. Only the fixed Key2 row is blank.
                if (entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return null;
                }

                // The row's fee tax type decides both which amount is shown and how it is wrapped.
                switch (entity.FeeZeiType)
                {
                    case BEH6F00.ZeiType.KazeiSoto:                 // 課税:外税
                        // The tax-exclusive amount is wrapped in angle brackets, so a formatted
                        // 100 becomes <100>.
                        return "<" + ClTool.GetDisplayString(entity.FeeSotoZeigaku,
                                               Digit.Yen,                          // 小数部桁数・・表示テキストの為、常に0を指定。
                                               NumericEditType.Standard,           // マイナス表示
                                               false,                              // 表内消費税
                                               false) + ">";                       // 免税事業者
                    case BEH6F00.ZeiType.KazeiUchi:                 // 課税:内税
                        // The tax-inclusive amount is wrapped in parentheses, so a formatted 100
                        // becomes (100).
                        return "(" + ClTool.GetDisplayString(entity.FeeUchiZeigaku,
                                               Digit.Yen,                          // 小数部桁数・・表示テキストの為、常に0を指定。
                                               NumericEditType.Standard,           // マイナス表示
                                               false,                              // 表内消費税
                                               false) + ")";                       // 免税事業者
                    case BEH6F00.ZeiType.Hikazei:                   // 非課税
                        // Non-taxable rows show a fixed label instead of an amount.
                        return "非課税";
                    // For an unknown tax type, the row kind decides what is shown.
                    case BEH6F00.ZeiType.Fumei:                     // 不明

                        // The plain subtotal and total kinds listed here show the exclusive amount
                        // in angle brackets.
                        if (entity.DataKubun == DataKubunType.Key1Syoukei || entity.DataKubun == DataKubunType.KojiNoSyoukei
                            || entity.DataKubun == DataKubunType.TokuisakiSyoukei || entity.DataKubun == DataKubunType.Goukei)
                        {
                            return "<" + ClTool.GetDisplayString(entity.FeeSotoZeigaku,
                                                   Digit.Yen,                          // 小数部桁数・・表示テキストの為、常に0を指定。
                                                   NumericEditType.Standard,           // マイナス表示
                                                   false,                              // 表内消費税
                                                   false) + ">";                       // 免税事業者
                        }
                        else if (entity.DataKubun == DataKubunType.Key1SyoukeiZeiP       || entity.DataKubun == DataKubunType.KojiNoSyoukeiZeiP
                                || entity.DataKubun == DataKubunType.TokuisakiSyoukeiZeiP || entity.DataKubun == DataKubunType.GoukeiZeiP)
                        {
                            // The ZeiP variants of those kinds show the inclusive amount in
                            // parentheses.
                            return "(" + ClTool.GetDisplayString(entity.FeeUchiZeigaku,
                                                   Digit.Yen,                          // 小数部桁数・・表示テキストの為、常に0を指定。
                                                   NumericEditType.Standard,           // マイナス表示
                                                   false,                              // 表内消費税
                                                   false) + ")";                       // 免税事業者
                        }
                        // Any other row kind with an unknown tax type leaves the switch and
                        // returns null. This includes detail rows and payment-company subtotals.
                        break;
                    default:
                        // A tax type other than these four raises TormetoException.
                        // GetDisplayValue and GetRowCopyText pass it on to their caller, so one
                        // such row aborts the whole copy loop.
                        throw new TormetoException("想定外の手数料税タイプです。");
                }

                return null;
            }

            /// <summary>
            /// 表示値に行複写テキストを返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>行複写テキスト</returns>
            override public string GetRowCopyValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Same blank rule as on screen.
                if (entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return string.Empty;
                }

                switch (entity.FeeZeiType)
                {
                    case BEH6F00.ZeiType.KazeiSoto:                 // 課税:外税
                        // The copy amount is right-aligned to 15 characters before the brackets
                        // are added. For example, 1234 gets eleven leading spaces and becomes a
                        // 17-character cell. PadLeft does not shorten text that is already longer.
                        return "<" + ClTool.GetCopyValueString(entity.FeeSotoZeigaku,
                                                                  Digit.Yen)    // 小数部桁数・・行複写テキストの為、常に0を指定。
                                                                  .PadLeft(15, ' ')                       
                                                                  + ">";        // 最大桁:15
                    case BEH6F00.ZeiType.KazeiUchi:                 // 課税:内税
                        // Uses parentheses with the same 15-character padding.
                        return "(" + ClTool.GetCopyValueString(entity.FeeUchiZeigaku,
                                                                  Digit.Yen)    // 小数部桁数・・行複写テキストの為、常に0を指定。
                                                                  .PadLeft(15, ' ')
                                                                  + ")";        // 最大桁:15
                    case BEH6F00.ZeiType.Hikazei:                   // 非課税
                        // Copies the same fixed label as on screen.
                        return "非課税";
                    case BEH6F00.ZeiType.Fumei:                     // 不明

                        // The copy rule for an unknown tax type covers the same subtotal and
                        // total kinds that show a value on screen.
                        if (entity.DataKubun == DataKubunType.Key1Syoukei || entity.DataKubun == DataKubunType.KojiNoSyoukei
                            || entity.DataKubun == DataKubunType.TokuisakiSyoukei || entity.DataKubun == DataKubunType.Goukei)
                        {
                            // Uses angle brackets with the same 15-character padding as for the
                            // tax-exclusive type.
                            return "<" + ClTool.GetCopyValueString(entity.FeeSotoZeigaku,
                                                  Digit.Yen)    // 小数部桁数・・行複写テキストの為、常に0を指定。
                                                  .PadLeft(15, ' ')                       
                                                  + ">";        // 最大桁:15
                        }
                        else if (entity.DataKubun == DataKubunType.Key1SyoukeiZeiP || entity.DataKubun == DataKubunType.KojiNoSyoukeiZeiP
                                || entity.DataKubun == DataKubunType.TokuisakiSyoukeiZeiP || entity.DataKubun == DataKubunType.GoukeiZeiP)
                        {
                            // Uses parentheses with the same 15-character padding as for the
                            // tax-inclusive type.
                            return "(" + ClTool.GetCopyValueString(entity.FeeUchiZeigaku,
                                                  Digit.Yen)    // 小数部桁数・・行複写テキストの為、常に0を指定。
                                                  .PadLeft(15, ' ')
                                                  + ")";        // 最大桁:15
                        }
                        // Other row kinds fall through to an empty copy cell.
                        break;
                    default:
                        // Raises the same exception as on screen for an unrecognized tax type.
                        throw new TormetoException("想定外の手数料税タイプです。");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// 回収額の表示を行う表示要素です。
        /// </summary>
        private class KaisyugakuDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Kaisyugaku; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // The collected amount follows the same blanking rules as the sale amount.
                if (entity.IsTotal2Row ||
                    entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return null;
                }

                // Formatted with the same arguments as the sale amount.
                return ClTool.GetDisplayString(entity.Kaisyugaku,
                                                  Digit.Yen,                // 小数部桁数・・表示テキストの為、常に0を指定。
                                                  NumericEditType.Standard, // マイナス表示
                                                    false,                    // 表内消費税
                                                    false);                   // 免税事業者
            }

            /// <summary>
            /// 表示値に行複写テキストを返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>行複写テキスト</returns>
            override public string GetRowCopyValue(BEH6F00 entity,
                                                   BEH6F00Condition condition)
            {
                // Same blanking rules as on screen.
                if (entity.IsTotal2Row ||
                    entity.DataKubun == DataKubunType.KariSyoukeiKousin)
                {
                    return string.Empty;
                }

                // Copy text uses the copy formatter at yen precision.
                return ClTool.GetCopyValueString(entity.Kaisyugaku,
                                                    Digit.Yen);               // 小数部桁数・・行複写テキストの為、常に0を指定。    
            }
        }

        /// <summary>
        /// 決済摘要の表示を行う表示要素です。
        /// </summary>
        private class TekiyoDisplayItem : DisplayItem
        {
            /// <summary>
            /// 表示対象要素名を取得します。
            /// </summary>
            override public string ItemName
            {
                get { return ItemNames.Tekiyo; }
            }

            /// <summary>
            /// 指定した明細表エンティティに紐づく、表示値を返します。
            /// </summary>
            /// <param name="entity">明細表エンティティ</param>
            /// <param name="condition">抽出条件</param>
            /// <returns>表示値</returns>
            override public object GetDisplayValue(BEH6F00 entity, 
                                                   BEH6F00Condition condition)
            {
                // Only detail rows show the remark. It is returned as stored, and the base copy
                // method turns a null into an empty string.
                if (entity.DataKubun != DataKubunType.Shosai)
                {
                    return null;
                }

                return entity.Tekiyo;
            }
        }

        #endregion  内部クラス

        /// <summary>
        /// 表示要素名の定義クラス
        /// </summary>
        public static class ItemNames
        {
            /// <summary>
            /// 2段目部門名
            /// </summary>
            public const string Key2Mei = "Key2MeiCell_KOTEI";
            /// <summary>
            /// 決済日
            /// </summary>
            public const string Kessaibi = "Kessaibi";
            /// <summary>
            /// 売上日
            /// </summary>
            public const string Uriagebi = "Uriagebi";
            /// <summary>
            /// 伝票No
            /// </summary>
            public const string DenpyoNo = "DenpyoNo";
            /// <summary>
            /// 得意先
            /// </summary>
            public const string Tokuisaki = "TokuisakiKey";
            /// <summary>
            /// 決済会社
            /// </summary>
            public const string Kessaikaisya = "KessaikaisyaKey";
            /// <summary>
            /// 売上額
            /// </summary>
            public const string Uriagegaku = "Uriagegaku";
            /// <summary>
            /// 手数料
            /// </summary>
            public const string Fee = "Fee";
            /// <summary>
            /// 手数料税
            /// </summary>
            public const string FeeTax = "FeeTax";
            /// <summary>
            /// 回収額
            /// </summary>
            public const string Kaisyugaku = "KaisyuGaku";
            /// <summary>
            /// 決済摘要
            /// </summary>
            public const string Tekiyo = "KessaiTekiyo";
        }
    }
}
