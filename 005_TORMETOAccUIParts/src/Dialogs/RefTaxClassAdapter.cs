/*
 * Adapts BETaxClass entities to the reference-list contract: a Code column and a non-sortable
 * description column fed from Caption, identity by Id, a display mode read from each entity, and a
 * placeholder item for the unspecified choice. No collation is taken; comparisons use the
 * StringTool.Compare overload without a collation argument.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal class RefTaxClassAdapter : IRefEntityAdapter<BETaxClass>, IRefEntityAdapterUnspecifiedItem<BETaxClass>
    {
        public RefTaxClassAdapter()
        {
            IsExMode = false;
        }

        #region IRefEntityAdapter メンバ

        public string SectionName { get { return "Ref_TaxClass"; } }
        public string Text { get { return "税区分"; } }
        public bool IsExMode { get; set; }

        public RefColumn[] Columns
        {
            get {
                // Text1 is flagged IsSortable=false, yet Compare still handles Text1 by comparing
                // Caption and then Code.
                return new RefColumn[]{
					new RefColumn(){Type=RefColumnType.Code, Text="コード", Width=-2 , ImeMode = ImeMode.Off} ,
					new RefColumn(){Type=RefColumnType.Text1 , Text="説明", Width=-2 , ImeMode = ImeMode.Hiragana , IsSortable=false} ,
				};
            }
        }

        /// <summary>
        /// The Text1 column shows Caption. Other column types throw.
        /// </summary>
        public string ColumnText(RefColumn col, BETaxClass entity)
        {
            switch (col.Type)
            {
                case RefColumnType.Code: return entity.Code;
                case RefColumnType.Text1: return entity.Caption;
            }
            throw new TormetoException();
        }

        /// <summary>
        /// Two keys per column, then Id. For Code, Caption breaks ties; for Text1, Code does.
        /// </summary>
        public int Compare(RefColumn col, BETaxClass x, BETaxClass y)
        {
            int ss = 0;

            switch (col.Type)
            {
                case RefColumnType.Code:
                    ss = StringTool.Compare(x.Code, y.Code);
                    if (ss == 0) ss = StringTool.Compare(x.Caption, y.Caption);
                    break;

                case RefColumnType.Text1:
                    ss = StringTool.Compare(x.Caption, y.Caption);
                    if (ss == 0) ss = StringTool.Compare(x.Code, y.Code);
                    break;

                default:
                    throw new TormetoException();
            }
            if (ss == 0) ss = x.Id - y.Id;
            return ss;
        }

        public bool EqualsByKey(BETaxClass x, BETaxClass y)
        {
            return x.Id == y.Id;
        }

        /// <summary>
        /// The display mode comes from the entity's DisplayMode flag.
        /// </summary>
        public bool GetDisplayMode(BETaxClass entity)
        {
            return entity.DisplayMode;
        }
        #endregion

        #region IRefEntityAdapterUnspecifiedItem<BETaxClass> メンバ

        /// <summary>
        /// Implemented explicitly, so it can be reached only through an
        /// IRefEntityAdapterUnspecifiedItem&lt;BETaxClass&gt; reference. Each read returns a new
        /// BETaxClass with only Caption set.
        /// </summary>
        BETaxClass IRefEntityAdapterUnspecifiedItem<BETaxClass>.UnspecifiedItem
        {
            get { return new BETaxClass() { Caption = "指定なし" }; }
        }

        #endregion
    }
}
