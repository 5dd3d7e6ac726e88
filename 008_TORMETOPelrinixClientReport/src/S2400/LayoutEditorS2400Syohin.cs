/*
 * Sets the report layout for a breakdown by a third key: which row type is the default, and how
 * many digits wide the ColKey3 column is. The constructor stores a condition, an output condition
 * and an Excel flag. SetRowDigits reads all three, while SetColumnDigits reads only the condition.
 * SetRowDigits changes the builder's row types and then returns the result of the base
 * implementation.
 */
using System;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 受注残一覧表出力物件デザインエディタ商品別
    /// </summary>
    internal class LayoutEditorS2400Syohin : PelrinixReportLayoutEditor
    {
        #region ===メンバ変数===
        /// <summary>集計条件</summary>
        BES2400Condition m_Condition;
        /// <summary>出力条件</summary>
        readonly OutputConditionEx m_OutputCondition;
        /// <summary>Excel出力かどうか</summary>
        readonly bool m_IsExcel;
        #endregion ===メンバ変数===

        #region ===コンストラクタ===
        /// <summary>
        /// Stores the arguments as given. The condition arrives as checkedIndices and is used by
        /// both overrides.
        /// </summary>
        public LayoutEditorS2400Syohin(BES2400Condition checkedIndices, OutputConditionEx outputCondition, bool isExcel)
        {
            m_IsExcel = isExcel;
            m_Condition = checkedIndices;
            m_OutputCondition = outputCondition;

        }

        #endregion ===コンストラクタ===

        /// <summary>
        /// 行の表示制御を詰める桁数
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // The 3-line row can become the default only for non-Excel output in tabular form.
            // Excel or non-tabular output goes to the else branch.
            if ((!this.m_IsExcel) && (this.m_OutputCondition.OtherOutputCondition.IsTabular))
            {
                if (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize)
                {
                    // Example: IsColor true, IsSyohinMei2 true and Key3 Syohin select
                    // RowDefault_3Line. With IsSyohinMei2 false, RowDefault is selected instead.
                    if (m_Condition.IsSyohinMei2 && m_Condition.Key3 == KomokuID.Syohin)
                    {
                        // Each tabular branch sets both flags, so exactly one of RowDefault and
                        // RowDefault_3Line ends up as the default.
                        editor.RowTypes["RowDefault_3Line"].Default = true;
                        editor.RowTypes["RowDefault"].Default = false;
                    }
                    else
                    {
                        editor.RowTypes["RowDefault"].Default = true;
                        editor.RowTypes["RowDefault_3Line"].Default = false;
                    }
                }
                else
                {
                    editor.RowTypes["RowDefault"].Default = true;
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                }
            }
            else
            {
                // Here only a Syohin third key changes anything: it swaps RowDefault for
                // RowDefault_Syohin. Other keys keep the builder's existing defaults, and
                // RowDefault_3Line is never touched on this path.
                if (m_Condition.Key3 == KomokuID.Syohin)
                {
                    editor.RowTypes["RowDefault"].Default = false;
                    editor.RowTypes["RowDefault_Syohin"].Default = true;
                }
            }
            // The defaults are chosen before the base call runs.
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// 列の桁数
        /// </summary>
        /// <param name="editor"></param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            const int lotLenMin = 20;
            const int stom = 8;
            const int lotDiv = 1;

            // Most branches set len to the key's digit count plus 2. The Lot, MicroCode and
            // fallback branches compute the width without it.
            int len;

            // Only ColKey3's width is set, and the first branch that matches Key3 decides it.
            if (m_Condition.Key3 == KomokuID.Tokuisaki)
            {
                len = m_Condition.SysInfo.SyukasakiKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.TorihikisakiWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Syohin)
            {
                len = m_Condition.SysInfo.SyohinKeta + 2;
                // With SyohinKeta 13 and SyohinInfoWidthDigits 30, the width is 13 + 2 + 30 = 45
                // when IsScd is true, and only 30 when it is false.
                editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.IsScd ? len + m_Condition.SyohinInfoWidthDigits : m_Condition.SyohinInfoWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Bumon || m_Condition.Key3 == KomokuID.BumonContainMicrocode)
            {
                len = m_Condition.SysInfo.BumonKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.BumonWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Tantosya || m_Condition.Key3 == KomokuID.TantosyaContainMicrocode)
            {
                len = m_Condition.SysInfo.TantosyaKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.TantosyaWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.SyohinKubun1 || m_Condition.Key3 == KomokuID.SyohinKubun2 ||
                m_Condition.Key3 == KomokuID.SyohinKubun3 || m_Condition.Key3 == KomokuID.SyohinKubun4 ||
                m_Condition.Key3 == KomokuID.SyohinKubun5)
            {
                // 商品区分
                len = m_Condition.SysInfo.SyohinKubunKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.SyohinKubunWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Soko)
            {
                // 倉庫
                len = m_Condition.SysInfo.SokoKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.SokoWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.PjCode)
            {
                // PjCode uses a fixed 18 where the other keys read a digit count from SysInfo.
                len = 18;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.ProjectWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Lot)
            {
                // The combined product-plus-lot width applies only when neither Key1 nor Key2
                // holds a lot key or Syohin.
                if ((!m_Condition.Key1ContainsLotKey) && (!m_Condition.Key2ContainsLotKey) &&
                    m_Condition.Key1 != KomokuID.Syohin && m_Condition.Key2 != KomokuID.Syohin)
                {
                    // 商品コード + ＬＯＴ番号
                    editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.SysInfo.SyohinKeta + m_Condition.SysInfo.LotNoKeta + lotDiv + 2 + m_Condition.SyohinInfoWidthDigits;
                }
                else
                {
                    // lotLenMin is a floor: a LotNoKeta of 10 gives 20, and a LotNoKeta of 25
                    // gives 27.
                    editor.ColumnTypes["ColKey3"].WidthDigits = Math.Max(m_Condition.SysInfo.LotNoKeta + 2, lotLenMin);
                }
            }
            else if (m_Condition.Key3 == KomokuID.MicroCode)
            {
                // Uses the same Key1/Key2 test as the Lot branch, but with the constant stom in
                // place of LotNoKeta.
                if ((!m_Condition.Key1ContainsLotKey) && (!m_Condition.Key2ContainsLotKey) &&
                    m_Condition.Key1 != KomokuID.Syohin && m_Condition.Key2 != KomokuID.Syohin)
                {
                    // 商品コード + マイクロコード
                    editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.SysInfo.SyohinKeta + stom + lotDiv + 2 + m_Condition.SyohinInfoWidthDigits;
                }
                else
                {
                    // A fixed width of 20 is used, whatever the digit counts in SysInfo.
                    editor.ColumnTypes["ColKey3"].WidthDigits = lotLenMin;
                }
            }
            else
            {
                const int otherLenMin = 2;

                // Every Key3 value not listed above, unknown ones included, gets 2 plus
                // SonotaWidthDigits.
                editor.ColumnTypes["ColKey3"].WidthDigits = otherLenMin + m_Condition.SonotaWidthDigits;
            }
        }
    }

}
