using System;
using System.Drawing;
using System.Drawing.Printing;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>保存した印刷条件の節の名前（帳票ごと・用紙ごとに分けます）</summary>
        public string ProfileSection { get; set; }

        /// <summary>文字の濃さ（トナーセーブ。0 なら通常）</summary>
        public int PrintFontGradations { get; set; }

        /// <summary>
        /// 利用者のプロファイルの ProfileSection の節から、保存した印刷条件（用紙・向き・余白・正式印刷の設定画面・文字の濃さ）を読みます。
        /// </summary>
        /// <param name="useDefault">保存がないとき、用紙と向きを既定（DefaultPaperKind・DefaultPaperDirection）に戻すなら true</param>
        public void LoadPrintCondition(bool useDefault)
        {
            string section = string.IsNullOrEmpty(this.ProfileSection) ? "PrintCondition" : this.ProfileSection;
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(null, ProfileStorageUnit.User))
            {
                var saved = profile.Sections[section];
                int paperKind = saved.Entries["PaperKind"].GetInt(0);
                if (paperKind == 0)
                {
                    if (useDefault)
                    {
                        this.PaperKind = this.DefaultPaperKind;
                        this.PaperDirection = this.DefaultPaperDirection;
                    }
                    return;
                }
                this.PaperKind = (PaperKind)paperKind;
                this.PaperDirection = (PaperDirection)saved.Entries["PaperDirection"].GetInt((int)this.PaperDirection);
                this.MarginLeft = (float)saved.Entries["MarginLeft"].GetDecimal((decimal)this.MarginLeft);
                this.MarginRight = (float)saved.Entries["MarginRight"].GetDecimal((decimal)this.MarginRight);
                this.MarginTop = (float)saved.Entries["MarginTop"].GetDecimal((decimal)this.MarginTop);
                this.MarginBottom = (float)saved.Entries["MarginBottom"].GetDecimal((decimal)this.MarginBottom);
                this.StartUpFormalSetting = saved.Entries["StartUpFormalSetting"].GetBool(this.StartUpFormalSetting);
                this.PrintFontGradations = saved.Entries["PrintFontGradations"].GetInt(this.PrintFontGradations);
            }
        }

        /// <summary>
        /// 用紙の印刷できる範囲（余白を除いた幅と高さ、帳票設計の単位：１／３００インチ）を返します。
        /// 余白は 1/10 mm です。例：A4 縦・余白なしは 2480×3508。
        /// </summary>
        /// <param name="outputType">出力先</param>
        public SizeF GetOutputAreaSize(OutputType outputType)
        {
            Size paper = TORMETO.UITools.PrinterTool.PaperSizeFromPeperKind(this.PaperKind);
            const float documentPerMillimeter = 300f / 25.4f;
            float width = (this.PaperDirection == PaperDirection.Portrait ? paper.Width : paper.Height) * documentPerMillimeter;
            float height = (this.PaperDirection == PaperDirection.Portrait ? paper.Height : paper.Width) * documentPerMillimeter;
            width -= (this.MarginLeft + this.MarginRight) * documentPerMillimeter / 10f;
            height -= (this.MarginTop + this.MarginBottom) * documentPerMillimeter / 10f;
            return new SizeF(Math.Max(0f, width), Math.Max(0f, height));
        }
    }
}
