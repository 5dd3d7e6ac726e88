/*
 * Carries the label print options from the condition screen to the label output: sheet layout,
 * spacing, check-digit handling, book grouping, labels across and down, and the starting slot.
 * SetCondition copies a BEC2B00Condition and a chosen FFLayout into it.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// 条件画面で選んだラベルの出し方（様式・面の枚数・間隔・開始位置・チェックデジットの扱い）です。
    /// </summary>
    public class BarcodeCondition
    {
        /// <summary>ラベル様式</summary>
        public FFLayout FFLayout { get; set; } = new FFLayout();

        /// <summary>ラベルの縦の間隔（mm）</summary>
        public float LabelMaginV { get; set; }

        /// <summary>ラベルの横の間隔（mm）</summary>
        public float LabelMaginH { get; set; }

        /// <summary>JAN のチェックデジットを確かめないなら true</summary>
        public bool IgnoreCheckDigit { get; set; }

        /// <summary>ブックの分類区分</summary>
        public BEC2B00Condition.BunruiType BunruiKubun { get; set; }

        /// <summary>ブックで分類区分ごとに改ページするなら true</summary>
        public bool KubunPageBreak { get; set; }

        /// <summary>ラベルの枚数（横）</summary>
        public int MaisuYoko { get; set; } = 1;

        /// <summary>ラベルの枚数（縦）</summary>
        public int MaisuTate { get; set; } = 1;

        /// <summary>印字開始位置（縦、1 から）</summary>
        public int PrintStartRow { get; set; } = 1;

        /// <summary>印字開始位置（横、1 から）</summary>
        public int PrintStartColumn { get; set; } = 1;

        /// <summary>条件と選んだ様式を写します（間隔は 0.1mm 単位から mm に直します）。</summary>
        public void SetCondition(BEC2B00Condition condition, FFLayout layout)
        {
            this.FFLayout = layout;
            // The spacing arrives in tenths of a millimetre, so a KankakuTate of 25 becomes 2.5
            // mm.
            this.LabelMaginV = condition.KankakuTate / 10f;
            this.LabelMaginH = condition.KankakuYoko / 10f;
            this.IgnoreCheckDigit = condition.IgnoreCheckDigit;
            this.BunruiKubun = condition.BunruiKubun;
            this.KubunPageBreak = condition.KubunPageBreak;
            // Counts and start positions below 1 become 1. MaisuYoko is the row step in
            // GetBlockList and MaisuTate the modulus for page breaks, so a value of 0 would not
            // work there; a start of 1 means no skipped slots.
            this.MaisuYoko = condition.MaisuYoko < 1 ? 1 : condition.MaisuYoko;
            this.MaisuTate = condition.MaisuTate < 1 ? 1 : condition.MaisuTate;
            this.PrintStartRow = condition.PrintStartRow < 1 ? 1 : condition.PrintStartRow;
            this.PrintStartColumn = condition.PrintStartColumn < 1 ? 1 : condition.PrintStartColumn;
        }
    }
}
