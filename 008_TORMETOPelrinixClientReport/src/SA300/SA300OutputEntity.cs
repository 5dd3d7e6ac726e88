/*
 * Wraps a copied BESA300 row with what SA300 output needs: a Key2 heading, bookmark values taken
 * from the Key1 fields, and the row-type list the output document fills and reads. The
 * three-argument constructor also keeps the condition and Excel flag that Key2Title depends on.
 * The one-argument constructor only copies the data.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA300
{
    public class SA300OutputEntity : BESA300, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// Set only by the three-argument constructor; Key2Title reads it outside Excel output.
        /// </summary>
        private readonly BESA300Condition m_Condition;
        private readonly bool m_IsExcel;
        
        public SA300OutputEntity(BESA300 target, BESA300Condition condition, bool isExcel)
            : this(target)
        {
            m_Condition = condition;
            m_IsExcel = isExcel;
        }

        /// <summary>
        /// Created for each instance. SetRowType clears it, and SetKey2RowType adds to it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        public SA300OutputEntity(BESA300 target)
        {
            target.CopyTo(this);
        }

        /// <summary>
        /// Ｋｅｙ２の書式
        /// </summary>
        public string Key2Title
        {
            // Empty for Excel. With IsLotBetsuSyukei it shows the lot, or ■管理外 when LotId is 0.
            // Otherwise it shows the Syohin code with SyohinMei limited by SyohinMeiDisplayDigits.
            // Both forms are prefixed with ■.
            get
            {
                if(m_IsExcel) return string.Empty;

                var displayDigitText = string.Empty;
                if (m_Condition.IsLotBetsuSyukei)
                {
                    if (LotId == 0) return "■管理外";
                    return "■" + KomokuEdit.EditCode(KomokuID.Lot, m_Condition.SysInfo, LotNo);
                }
                displayDigitText = KomokuEdit.GetDisplayDigitText(SyohinMei, m_Condition.SyohinMeiDisplayDigits);
                return "■" + KomokuEdit.EditCode(KomokuID.Syohin, m_Condition.SysInfo, SyohinCode, displayDigitText);
            }
        }

        /// <summary>
        /// 入出荷先名
        /// </summary>
        public string NyuSyukasakiMei
        {
            get;
            set;
        }


        /// <summary>
        /// 差込データのブックマーク１
        /// </summary>
        public string BookMarkCode
        {
            // The three BookMark properties are read-only views of Key1Code, Key1Mei1 and
            // Key1Mei2, which OnBeginPage uses for break checks and bookmark text.
            get
            {
                return Key1Code;
            }
        }

        /// <summary>
        /// 差込データのブックマーク２
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                return Key1Mei1;
            }
        }

        /// <summary>
        /// 差込データのブックマーク３
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                return Key1Mei2;
            }
        }

        /// <summary>
        /// 行種類
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 行種類（ＡＮＤ）（出力可否＝ひとつでも[出力する]が選択されている場合、出力する）
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get 
            {
                return m_AnyRowTypes;
            }
        }
    }
}
