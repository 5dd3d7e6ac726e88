/*
 * Adjusts an invoice report layout using a BEH5100Condition given at construction. OnEdit scales
 * the horizontal position and width of body and global items, and the width of every column, by
 * 0.75. GetInvisibleCellNames turns the condition's flags, style type and style number into a list
 * of cell names to hide.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    class LayoutEditorH5100 : LayoutEditor
    {
        #region "プロパティ"

        /// <summary>
        /// Get-only, so it is assigned once, in the constructor.
        /// </summary>
        protected BEH5100Condition Condition { get; }

        #endregion

        #region "構築・消滅"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LayoutEditorH5100(BEH5100Condition beCondition)
        {
            // There is no null check; GetInvisibleCellNames reads Condition's properties directly.
            this.Condition = beCondition;
        }
        #endregion

        #region "メソッド"

        /// <summary>
        /// フォントサイズを初期化する
        /// </summary>
        /// <param name="builder"></param>
        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
        }

        /// <summary>
        /// 帳票レイアウトを編集する
        /// </summary>
        /// <param name="builder"></param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {

            #region 帳票のレイアウトを指定のサイズに変更する
            // マスクを縮小
            builder.BodyItems.ForEach(bodyItem =>
            {
                float outBodyItemLeft = 0;
                float outBodyItemWidth = 0;
                // Left and Width are strings: a parseable value is scaled, for example "100"
                // becomes "75", and "10" becomes "7.5". A value that does not parse is left
                // exactly as it was.
                bodyItem.Left = float.TryParse(bodyItem.Left, out outBodyItemLeft) ? (outBodyItemLeft * 0.75f).ToString() : bodyItem.Left;
                bodyItem.Width = float.TryParse(bodyItem.Width, out outBodyItemWidth) ? (outBodyItemWidth * 0.75f).ToString() : bodyItem.Width;
            });

            // マスクを縮小
            builder.GlobalItems.ForEach(globalItem =>
            {
                float outGlobalItemLeft = 0;
                float outGlobalItemWidth = 0;
                globalItem.Left = float.TryParse(globalItem.Left, out outGlobalItemLeft) ? (outGlobalItemLeft * 0.75f).ToString() : globalItem.Left;
                globalItem.Width = float.TryParse(globalItem.Width, out outGlobalItemWidth) ? (outGlobalItemWidth * 0.75f).ToString() : globalItem.Width;
            });

            builder.ColumnTypes.ForEach(column =>
            {
                // Column widths are already numeric, so they are scaled without parsing.
                column.Width = column.Width * 0.75f;
            });
            #endregion
        }

        /// <summary>
        /// 帳票本体を非表示にします。
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var notSeiks = new List<string>();

            // When the carry-over flag is off, all nine cells below are hidden together.
            if (this.Condition.IsSeikyuKurikoshiKingaku == false)
            {
                notSeiks.Add("ZenkaiSeikyugaku");
                notSeiks.Add("ZenkaiSeikyugakuOverLength");
                notSeiks.Add("Nyukingaku");
                notSeiks.Add("NyukingakuOverLength");
                notSeiks.Add("Choseigaku");
                notSeiks.Add("ChoseigakuOverLength");
                notSeiks.Add("ChoseigakuCaption");
                notSeiks.Add("KurikoshiKingaku");
                notSeiks.Add("KurikoshiKingakuOverLength");
            }

            if (this.Condition.IsUriageDenpyoGokeiKingaku == false && this.Condition.SeikyuYoshikiType == YoshikiType.YoshikiItem)
            {
                // The bool operator | evaluates both sides but gives the same result as ||, so
                // only style numbers 1 and 4 qualify.
                if (this.Condition.SeikyuYoshiki == 1 | this.Condition.SeikyuYoshiki == 4)
                {
                    notSeiks.Add("GokeiKingaku");
                };
            }

            // 軽減税率マーク
            if (this.Condition.SeikyuYoshikiType == YoshikiType.YoshikiItem)
            {
                if (this.Condition.SeikyuYoshiki == 1 | this.Condition.SeikyuYoshiki == 4)
                {
                    // ZeiRitsu is hidden only when both the tax-rate and reduced-rate-mark flags
                    // are off; either one keeps it visible.
                    if (!(this.Condition.IsZeiRitsu | this.Condition.IsKeigenZeiritsuMark))
                    {
                        notSeiks.Add("ZeiRitsu");
                    }
                };
            }

            // Style number 7 of this type applies both the tax-rate and total-amount rules.
            // Because this type and YoshikiItem exclude each other, no name is added twice.
            if (this.Condition.SeikyuYoshikiType == YoshikiType.YoshikiSokusaihoujinOrJigyoushajigyousho &&
                this.Condition.SeikyuYoshiki == 7)
            {
                if (!(this.Condition.IsZeiRitsu | this.Condition.IsKeigenZeiritsuMark))
                {
                    notSeiks.Add("ZeiRitsu");
                }
                if (!this.Condition.IsUriageDenpyoGokeiKingaku)
                {
                    notSeiks.Add("GokeiKingaku");
                }
            }

            // Empty when every relevant flag is on, which hides nothing.
            return notSeiks;
        }
        #endregion
    }
}
