/*
 * Supplies a reference-list dialog with the data it needs to list deposit and withdrawal journal
 * settings. These are shown by sender name, EDI information and summary, placed in the generic
 * Text1 to Text3 column slots. It gives cell text per slot, a sort order per slot and equality by
 * Id, with no "unspecified" placeholder. Every string comparison uses the collation type captured
 * by the constructor. Compare sorts by the chosen slot, then the other two in the order sender
 * name, EDI information, summary, and finally by Id.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal class RefEBJournalSettingAdapter : IRefEntityAdapter<BEEBJournalSetting>
    {
        /// <summary>
        /// Fixed at construction; each StringTool.Compare in Compare uses it.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefEBJournalSettingAdapter(DatabaseCollationType collationType)
        {
            this.m_CollationType = collationType;
        }
        public string Text { get { return "入出金仕訳設定"; } }

        public string SectionName { get { return "Ref_EBJournalSetting"; } }
        
        public bool IsExMode { get; set; }

        public RefColumn[] Columns
        {
            get
            {
                // Each slot is tied to one entity property: Text1 is sender name, Text2 is EDI
                // information and Text3 is summary. The EDI column uses half-width katakana input
                // and the other two use hiragana; a new array is built on each read.
                return new RefColumn[] {
                    new RefColumn{ Type=RefColumnType.Text1, Text="振込依頼人名", Width=-2, ImeMode=ImeMode.Hiragana },
                    new RefColumn{ Type=RefColumnType.Text2, Text="EDI情報", Width=-2, ImeMode=ImeMode.KatakanaHalf },
                    new RefColumn{ Type=RefColumnType.Text3, Text="摘要", Width=-2, ImeMode=ImeMode.Hiragana },
                };
            }
        }

        /// <summary>
        /// Must stay in step with Columns: Text1 returns SenderName, Text2 returns EDIInformation
        /// and Text3 returns Summary, and any other column type throws TormetoException.
        /// </summary>
        public string ColumnText(RefColumn col, BEEBJournalSetting entity)
        {
            switch (col.Type)
            {
                case RefColumnType.Text1:
                    return entity.SenderName;
                case RefColumnType.Text2:
                    return entity.EDIInformation;
                case RefColumnType.Text3:
                    return entity.Summary;
                default:
                    throw new TormetoException();
            }
        }

        /// <summary>
        /// Example with Text3: two settings with the same Summary are ordered by SenderName, then
        /// by EDIInformation, and only if all three match by Id.
        /// </summary>
        public int Compare(RefColumn col, BEEBJournalSetting x, BEEBJournalSetting y)
        {
            int c = 0;
            switch (col.Type)
            {
                case RefColumnType.Text1:
                    c = StringTool.Compare(x.SenderName, y.SenderName, this.m_CollationType);
                    if ( c == 0 ) c = StringTool.Compare(x.EDIInformation, y.EDIInformation, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Summary, y.Summary, this.m_CollationType);
                    break;
                case RefColumnType.Text2:
                    c = StringTool.Compare(x.EDIInformation, y.EDIInformation, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.SenderName, y.SenderName, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Summary, y.Summary, this.m_CollationType);
                    break;
                case RefColumnType.Text3:
                    c = StringTool.Compare(x.Summary, y.Summary, this.m_CollationType);
                    if ( c == 0 ) c = StringTool.Compare(x.SenderName, y.SenderName, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.EDIInformation, y.EDIInformation, this.m_CollationType);
                    break;
                default:
                    throw new TormetoException();
            }

            // Applied after every column case, so rows with different Id values do not tie.
            if (c == 0) c = x.Id - y.Id;

            return c;
        }

        /// <summary>
        /// Key equality ignores all text and compares Id only.
        /// </summary>
        public bool EqualsByKey(BEEBJournalSetting x, BEEBJournalSetting y)
        {
            return x.Id == y.Id;
        }


        /// <summary>
        /// Every setting is displayed.
        /// </summary>
        public bool GetDisplayMode(BEEBJournalSetting entity)
        {
            return true;
        }
    }
}
