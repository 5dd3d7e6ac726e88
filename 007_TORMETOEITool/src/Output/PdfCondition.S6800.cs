/*
 * Adds per-report print settings to PdfCondition: a profile section name, a hook that builds the
 * condition to use for a given layout when output is prepared, and a shallow copy. It also adds
 * switches that allow row height, column width and font size to change by steps, and the current
 * font step. LoadPrintCondition reads saved margins and the font step back from the roaming user
 * profile, and optionally the paper and orientation, leaving each value unchanged when nothing is
 * saved.
 */
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>印刷条件を保存するプロファイルのセクション名（帳票ごと。空なら保存しません）</summary>
        public string ProfileSection { get; set; } = string.Empty;

        /// <summary>
        /// 出力の準備（OutputEngine.PrepareDocument）で、出力の見栄え情報からその出力に使う印刷条件を作る処理（条件を渡した帳票が入れます）。
        /// null を返せば出力しません。
        /// </summary>
        public System.Func<OutputDesignLayout, PdfCondition> Preparing { get; set; }

        /// <summary>この印刷条件の写し</summary>
        public PdfCondition Copy()
        {
            // MemberwiseClone gives a shallow copy: reference-typed members, such as the Preparing
            // delegate and ProfileSection, are shared with the original rather than duplicated.
            return (PdfCondition)this.MemberwiseClone();
        }

        /// <summary>行の高さを段階で変えられるなら true</summary>
        public bool UseRowHeightGradation { get; set; } = true;

        /// <summary>列の幅を段階で変えられるなら true</summary>
        public bool UseColoumnWidthGradation { get; set; } = true;

        /// <summary>文字の大きさを段階で変えられるなら true</summary>
        public bool UseFontGradation { get; set; } = true;

        /// <summary>文字の大きさの段階（0 は標準）</summary>
        public int PrintFontGradations { get; set; }

        /// <summary>
        /// 利用者のプロファイルの ProfileSection から、保存した余白と文字の大きさの段階を読みます（保存がなければ今の値のまま）。
        /// withPaper が true なら用紙と向きも読みます。ProfileSection が空なら何もしません。
        /// </summary>
        /// <param name="withPaper">用紙と向きも読むなら true</param>
        public void LoadPrintCondition(bool withPaper)
        {
            // With no section name there is nowhere to read from, so the current margins, paper
            // and font step stay exactly as they are.
            if (string.IsNullOrEmpty(this.ProfileSection))
            {
                return;
            }
            // The profile is opened for this one read and disposed as soon as the values are
            // taken, so nothing is held open between calls.
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(null))
            {
                var section = profile.Sections[this.ProfileSection];
                if (withPaper)
                {
                    this.PaperKind = section.Entries["PaperKind"].GetEnum(this.PaperKind);
                    this.PaperDirection = section.Entries["PaperDirection"].GetEnum(this.PaperDirection);
                }
                // Margins are read as decimal with the current float as the fallback, then cast
                // back to float; for example, a saved 10.5 becomes 10.5f.
                this.MarginLeft = (float)section.Entries["MarginLeft"].GetDecimal((decimal)this.MarginLeft);
                this.MarginRight = (float)section.Entries["MarginRight"].GetDecimal((decimal)this.MarginRight);
                this.MarginTop = (float)section.Entries["MarginTop"].GetDecimal((decimal)this.MarginTop);
                this.MarginBottom = (float)section.Entries["MarginBottom"].GetDecimal((decimal)this.MarginBottom);
                // When font steps are switched off, the step is forced to 0 (standard) whatever
                // value was saved.
                this.PrintFontGradations = this.UseFontGradation ? section.Entries["PrintFontGradations"].GetInt(this.PrintFontGradations) : 0;
            }
        }
    }
}
