/*
 * Holds the dead-stock list settings as defaulted properties that callers set before the list is
 * built. A fresh instance orders by KomokuID.ID00020_SyohinCode and prints the product code. It
 * gives product name, name 2 and model 40 digits inside a 40-digit product frame. Every other flag
 * stays false, and every other number, including ZaikoCount and RowMargin, stays 0. JudgeType and
 * CalcType start at the zero member of their enums.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 不良在庫一覧表の印刷条件です。最終出荷日が判定日以前の在庫を出します。
    /// </summary>
    [Serializable]
    public class BESA800Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>判定日（最終出荷日がこの日以前の在庫が不良在庫）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>判定日より後に仕入があれば除外するなら true</summary>
        public bool WithoutHasSiire { get; set; }

        /// <summary>在庫数がこの数以上のものだけ出します</summary>
        public int ZaikoCount { get; set; }

        /// <summary>判定方法（倉庫別か全倉庫か）</summary>
        public SokoJudgeType JudgeType { get; set; }

        /// <summary>倉庫集計（倉庫別か全倉庫の合計か）</summary>
        public SokoCalcType CalcType { get; set; }

        /// <summary>出力順</summary>
        public KomokuID Jun { get; set; } = KomokuID.ID00020_SyohinCode;

        /// <summary>行間隔（0 なし、1 明細ごとに空白行）</summary>
        public short RowMargin { get; set; }

        /// <summary>出力項目：商品コード</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>出力項目：商品名２</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>出力項目：規格・型番</summary>
        public bool IsKikaku { get; set; }

        /// <summary>出力項目：カラー</summary>
        public bool IsColor { get; set; }

        /// <summary>出力項目：サイズ</summary>
        public bool IsSize { get; set; }

        /// <summary>商品名の印字桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 40;

        /// <summary>商品の情報の枠の桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BESA800Condition Clone()
        {
            // Gives a typed copy in the same way as the row class. The cast throws
            // InvalidCastException unless base.Clone returns a BESA800Condition, and calls made
            // through the base type reach the base method instead.
            return (BESA800Condition)base.Clone();
        }
    }
}
