/*
 * Wraps one BESAB00 report record, together with the print condition and an Excel flag, as the
 * entity the SAB00 output documents render. Its display properties use KomokuEdit with the
 * condition and system settings to format the key-2 heading, the total captions, the third key
 * column, and the second-name and spec lines. For Excel output, the third-key and extra-line texts
 * are empty. The output documents set RowType and the AnyRowTypes list to choose how the record is
 * laid out, and the bookmark members expose key 1's code and name.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    public class SAB00OutputEntity : BESAB00, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// Every display property below reads this, and only the three-argument constructor sets
        /// it.
        /// </summary>
        private readonly BESAB00Condition m_Condition;
        /// <summary>
        /// When true, Key3CodeMei, SyohinMei2Item and KikakuColorSizeItem return empty strings.
        /// </summary>
        private readonly bool m_IsExcel;

        /// <summary>
        /// 毎行出力するrowType一覧
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        public SAB00OutputEntity(BESAB00 target, BESAB00Condition condition, bool isExcel)
            : this(target)
        {
            m_Condition = condition;
            m_IsExcel = isExcel;
        }

        /// <summary>
        /// Copies the base record's data through CopyTo but sets no condition or Excel flag, and
        /// the copy gets its own empty AnyRowTypes list. The output documents build their inserted
        /// rows this way.
        /// </summary>
        public SAB00OutputEntity(BESAB00 target)
        {
            target.CopyTo(this);
        }

        #region IPelrinixBookMarkOutputEntity メンバ

        public string BookMarkCode
        {
            get { return Key1Code; }
        }

        public string BookMarkMei1
        {
            get { return Key1Mei; }
        }

        public string BookMarkMei2
        {
            // Bookmarks carry no second name.
            get { return string.Empty; }
        }

        #endregion

        /// <summary>
        /// 集計品目２の名称
        /// </summary>
        public string Key2Title
        {
            get
            {
                // 管理外描画対応
                if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off && m_Condition.Order == CalcOrderType.Shohin && m_Condition.Key1 == KomokuID.Lot)
                {
                    // Without stock control, ordered by product, with lot as key 1, key 2 is shown
                    // as a lot code, and an empty code gives ■管理外. In every other case, key 2 is
                    // edited by its own item ID with its code and both names.
                    return string.IsNullOrEmpty(Key2Code) //　管理外品目の場合は「■管理外」で表示
                        ? "■管理外"
                        : "■" + KomokuEdit.EditCode(KomokuID.Lot, m_Condition.SysInfo, Key2Code);
                }
                return "■" + KomokuEdit.EditCode(m_Condition.Key2, m_Condition.SysInfo, Key2Code, Key2Mei1, Key2Mei2);
            }
        }

        /// <summary>
        /// 集計品目２のキャプション
        /// </summary>
        public string Key2KeiCaption
        {
            get
            {
                // 管理外描画対応
                if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off && m_Condition.Order == CalcOrderType.Shohin && m_Condition.Key1 == KomokuID.Lot)
                {
                    // This is the same special case as Key2Title, so the caption follows lot
                    // rather than Key2.
                    return KomokuEdit.EditBunruiId(KomokuID.Lot, m_Condition.SysInfo, true);
                }

                return KomokuEdit.EditBunruiId(m_Condition.Key2, m_Condition.SysInfo, true);
            }
        }

        /// <summary>
        /// 集計品目１のキャプション可変長
        /// </summary>
        public string Key1KeiCaption
        {
            get
            {
                return GetKey1KeiCaption();
            }
        }

        private string GetKey1KeiCaption()
        {
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                return m_Condition.Order == CalcOrderType.Soko
                    ? m_Condition.CalcType == SokoCalcType.Soko
                        ? "倉  庫    "
                        : "合        "
                    : "商　品    ";
            }

            return "合        ";
        }

        public string Key3CodeMei
        {
            get
            {
                if (m_IsExcel)
                {
                    return string.Empty;
                }

                return GetKey3CodeMei();
            }
        }

        private string GetKey3CodeMei()
        {
            string key3Mei;
            // 在庫管理ある場合、倉庫単集計はlot単集計・商品単集計は商品・規格別集計→在庫管理あり扱い
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.On || m_Condition.Order == CalcOrderType.Soko)
            {
                // 3行目の描画先はLot集計の場合
                if (m_Condition.Key3 == KomokuID.Lot)
                {
                    // Lot as key 3 shows only the edited lot code, with no name.
                    return KomokuEdit.EditCode(m_Condition.Key3, m_Condition.SysInfo, Key3Code);
                }

                // Lot以外
                var shohin = KomokuEdit.GetDisplayDigitText(Key3Mei, m_Condition.SyohinMeiDisplayDigits);
                return m_Condition.IsScd
                    ? KomokuEdit.EditCode(KomokuID.Scode, m_Condition.SysInfo, Key3Code, shohin)
                    : shohin;
            }
            // 在庫管理なし
            key3Mei = KomokuEdit.GetDisplayDigitText(Key3Mei, m_Condition.SokoDisplayDigits);
            return KomokuEdit.EditCode(KomokuID.Soko, m_Condition.SysInfo, Key3Code, key3Mei);
        }

        /// <summary>
        /// 品名規格編集（Items出力）用プロパティ
        /// </summary>
        public string SyohinMei2Item
        {
            get
            {
                if (m_IsExcel)
                {
                    return string.Empty;
                }

                return GetSyohinMei2Item();
            }
        }

        private string GetSyohinMei2Item()
        {
            // With IsScd, the text is indented by SyohinKeta + 2 spaces before the second name,
            // which is cut to SyohinMei2DisplayDigits. For example, SyohinKeta 8 gives 10 spaces.
            return (m_Condition.IsScd
                    ? string.Empty.PadLeft(m_Condition.SysInfo.SyohinKeta + 2)
                    : string.Empty)
                   + KomokuEdit.GetDisplayDigitText(SyohinMei2, m_Condition.SyohinMei2DisplayDigits);
        }

        /// <summary>
        /// 規格品名規格編集（Items出力）用プロパティ
        /// </summary>
        public string KikakuColorSizeItem
        {
            get
            {
                if (m_IsExcel)
                {
                    return string.Empty;
                }

                return GetKikakuColorSizeItem();
            }
        }

        private string GetKikakuColorSizeItem()
        {
            // Uses the same indent as SyohinMei2Item. The spec/model text is cut to
            // KikakuKatabanDisplayDigits before KomokuEdit combines it with colour and size under
            // the condition.
            return (m_Condition.IsScd
                       ? string.Empty.PadLeft(m_Condition.SysInfo.SyohinKeta + 2)
                       : string.Empty)
                   + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(KikakuKataban, m_Condition.KikakuKatabanDisplayDigits), Color, Size, m_Condition);
        }

        /// <summary>
        /// The output documents set this to pick the printed layout for this record.
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 毎行出力するrowType一覧
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get
            {
                // Returns the live list, so callers add to and clear this record's own queue.
                return m_AnyRowTypes;
            }
        }
    }
}
