/*
 * Builds the visitor that turns one business row into one print row, keeping the print condition
 * so that key names and the Key3 strings can be edited. VisitBEEntity copies the row first, then
 * fills at most one heading or total caption chosen by the row's data kind. Only detail and
 * outside-management rows then go on to get the Key3 code/name and the spec-color-size string.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    partial class ReportController
    {
        /// <summary>
        /// 印刷（表形式でない出力）の行に業務の行の値を写すビジターを返します。
        /// </summary>
        /// <param name="condition">印刷条件（キー３の編集に使います）</param>
        private OutputEntityVisitor GetVisitor(BES2400Condition condition)
        {
            return new OutputEntityVisitor(condition);
        }

        /// <summary>
        /// 業務の行（BES2400）の値を印刷の行（S2400OutputEntity）に写し、キー２の見出し、キー２・キー１の計の見出し、キー３のコード・名称と規格・色・サイズの印字文字列を作ります。
        /// </summary>
        private class OutputEntityVisitor
        {
            private readonly BES2400Condition m_Condition;

            public OutputEntityVisitor(BES2400Condition condition)
            {
                this.m_Condition = condition;
            }

            /// <summary>行の値を写します。</summary>
            public void VisitBEEntity(S2400OutputEntity target, BES2400 source)
            {
                // CopyTo runs before the switch, so the captions and Key3 strings set below are
                // the last values written to target.
                source.CopyTo(target);
                BES2400Condition condition = this.m_Condition;
                switch (source.DataKubun)
                {
                    case BES2400.DataKubunType.Key2Header:
                        // 画面の見出し行と同じく「■」＋キー２のコード・名称
                        target.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, source.Key2Code, source.Key2Mei1, source.Key2Mei2);
                        break;
                    case BES2400.DataKubunType.Key2Total:
                        // Trailing spaces from the edited key name are trimmed so the caption
                        // closes tight; for example, a name "X  " gives "【X計】".
                        target.Key2TotalCaption = "【" + KomokuEdit.EditBunruiId(condition.Key2, condition.SysInfo, true).TrimEnd() + "計】";
                        break;
                    case BES2400.DataKubunType.Key1Total:
                        target.Key1TotalCaption = "【" + KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true).TrimEnd() + "計】";
                        break;
                }
                // Header and total rows return here with only the copied values and their caption.
                bool hasKey3 = source.DataKubun == BES2400.DataKubunType.Data || source.DataKubun == BES2400.DataKubunType.KanriGaiMeisai;
                if (!hasKey3)
                {
                    return;
                }
                // Rows whose VendArticleCode equals the not-managed constant take the separate
                // Kanrigai formatter, and all other rows take the normal one.
                target.Key3CodeMei1 = source.VendArticleCode == DefaultSetting.VENDARTICLECODE_NOTMANAGED
                    ? GetKey3CodeMei1Kanrigai(this.m_Condition, source)
                    : GetKey3CodeMei1(this.m_Condition, source);
                target.Kikaku_Color_Size = KomokuEdit.EditKikakuColorSize(source.KikakuKataban, source.Color, source.Size, this.m_Condition);
            }
        }
    }
}
