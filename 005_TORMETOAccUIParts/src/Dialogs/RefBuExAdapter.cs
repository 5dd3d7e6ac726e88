/*
 * Adapts BEBuEx values to the reference-list contract; each value wraps either a BuEntity or a
 * BuGroupEntity, selected by EntityType. Every member that reads entity data first branches on
 * EntityType and then reads Code, Kana, Name or Id from the wrapped object of that kind. An
 * EntityType other than Bu or BuGroup raises TormetoException. Sorting puts all groups ahead of
 * all plain entries and orders within each kind by the chosen column. Key equality never matches a
 * Bu against a BuGroup. The class also supplies a placeholder item for the unspecified choice.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal class RefBuExAdapter : IRefEntityAdapter<BEBuEx>, IRefEntityAdapterUnspecifiedItem<BEBuEx>
    {
        /// <summary>
        /// Collation used by every text comparison in Compare, for both kinds of wrapped object.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefBuExAdapter(DatabaseCollationType collationType)
        {
            IsExMode = false;
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string SectionName { get { return "Ref_Bu"; } }
        public string Text { get { return "部門"; } }
        public bool IsExMode { get; set; }

        /// <summary>
        /// A new array is built on each read, so changes made by a caller are not seen later.
        /// </summary>
        public RefColumn[] Columns
        {
            get
            {
                return new RefColumn[]{
					new RefColumn(){Type=RefColumnType.Code, Text="コード", Width=-2 , ImeMode = ImeMode.Off} ,
					new RefColumn(){Type=RefColumnType.Kana, Text="ｶﾅ索引", Width=-2 , ImeMode = ImeMode.KatakanaHalf} ,
					new RefColumn(){Type=RefColumnType.Name, Text="名称", Width=-2 , ImeMode = ImeMode.Hiragana} ,
                };
            }
        }

        /// <summary>
        /// Picks the wrapped object from EntityType, then the property from the column type. A
        /// known kind paired with an unknown column breaks out of the inner switch and reaches the
        /// same TormetoException as an unknown kind.
        /// </summary>
        public string ColumnText(RefColumn col, BEBuEx entity)
        {
            switch (entity.EntityType)
            {
                case EntityType.Bu:
                    switch (col.Type)
                    {
                        case RefColumnType.Code: return entity.BuEntity.Code;
                        case RefColumnType.Kana: return entity.BuEntity.Kana;
                        case RefColumnType.Name: return entity.BuEntity.Name;
                    }
                    break;
                case EntityType.BuGroup:
                    switch (col.Type)
                    {
                        case RefColumnType.Code: return entity.BuGroupEntity.Code;
                        case RefColumnType.Kana: return entity.BuGroupEntity.Kana;
                        case RefColumnType.Name: return entity.BuGroupEntity.Name;
                    }
                    break;
            }
            throw new TormetoException();
        }

        /// <summary>
        /// Kind is checked before the column. If x is Bu and y is BuGroup the result is 1, and the
        /// reverse gives -1, so groups come first under any column. The column-specific chain runs
        /// only when both values share a kind. It uses the same Code/Kana/Name fallback order as
        /// the other adapters and ends on the wrapped object's Id.
        /// </summary>
        public int Compare(RefColumn col, BEBuEx x, BEBuEx y)
        {
            int ss = 0;
            switch (x.EntityType)
            {
                case EntityType.Bu:
                    // x is a plain entry and y is a group, so x sorts after y without looking at
                    // any field.
                    if (y.EntityType == EntityType.BuGroup) return 1;
                    switch (col.Type)
                    {
                        case RefColumnType.Code:
                            ss = StringTool.Compare(x.BuEntity.Code, y.BuEntity.Code, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuEntity.Kana, y.BuEntity.Kana, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuEntity.Name, y.BuEntity.Name, m_CollationType);
                            break;

                        case RefColumnType.Kana:
                            ss = StringTool.Compare(x.BuEntity.Kana, y.BuEntity.Kana, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuEntity.Code, y.BuEntity.Code, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuEntity.Name, y.BuEntity.Name, m_CollationType);
                            break;

                        case RefColumnType.Name:
                            ss = StringTool.Compare(x.BuEntity.Name, y.BuEntity.Name, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuEntity.Code, y.BuEntity.Code, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuEntity.Kana, y.BuEntity.Kana, m_CollationType);
                            break;

                        default:
                            throw new TormetoException();
                    }
                    // When all three text fields of the two BuEntity objects match, the BuEntity
                    // Ids decide the order.
                    if (ss == 0) ss = x.BuEntity.Id - y.BuEntity.Id;
                    break;
                case EntityType.BuGroup:
                    // Mirror of the check in the Bu branch: a group compared with a plain entry
                    // returns -1.
                    if (y.EntityType == EntityType.Bu) return -1;
                    switch (col.Type)
                    {
                        case RefColumnType.Code:
                            ss = StringTool.Compare(x.BuGroupEntity.Code, y.BuGroupEntity.Code, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuGroupEntity.Kana, y.BuGroupEntity.Kana, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuGroupEntity.Name, y.BuGroupEntity.Name, m_CollationType);
                            break;

                        case RefColumnType.Kana:
                            ss = StringTool.Compare(x.BuGroupEntity.Kana, y.BuGroupEntity.Kana, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuGroupEntity.Code, y.BuGroupEntity.Code, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuGroupEntity.Name, y.BuGroupEntity.Name, m_CollationType);
                            break;

                        case RefColumnType.Name:
                            ss = StringTool.Compare(x.BuGroupEntity.Name, y.BuGroupEntity.Name, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuGroupEntity.Code, y.BuGroupEntity.Code, m_CollationType);
                            if (ss == 0) ss = StringTool.Compare(x.BuGroupEntity.Kana, y.BuGroupEntity.Kana, m_CollationType);
                            break;

                        default:
                            throw new TormetoException();
                    }
                    // Final tie-break on the BuGroupEntity Ids.
                    if (ss == 0) ss = x.BuGroupEntity.Id - y.BuGroupEntity.Id;
                    break;
                default:
                    throw new TormetoException();
            }
            return ss;
        }

        /// <summary>
        /// Two values are equal only when both wrap the same kind and the wrapped Ids match. A Bu
        /// and a BuGroup with the same Id are still unequal. Any other kind on either side falls
        /// out of the switches to the exception below.
        /// </summary>
        public bool EqualsByKey(BEBuEx x, BEBuEx y)
        {
            switch (x.EntityType)
            {
                case EntityType.Bu:
                    switch (y.EntityType)
                    {
                        case EntityType.Bu: return x.BuEntity.Id == y.BuEntity.Id;
                        case EntityType.BuGroup: return false;
                    }
                    break;
                case EntityType.BuGroup:
                    switch (y.EntityType)
                    {
                        case EntityType.Bu: return false;
                        case EntityType.BuGroup: return x.BuGroupEntity.Id == y.BuGroupEntity.Id;
                    }
                    break;
            }
            throw new TormetoException();
        }

        /// <summary>
        /// Every value, group or plain, reports display mode true.
        /// </summary>
        public bool GetDisplayMode(BEBuEx entity)
        {
            return true;
        }

        /// <summary>
        /// Returns a new placeholder on each read. The nested initializer sets Name on the BuEntity
        /// that BEBuEx already holds rather than assigning a new one, so that object must exist
        /// once BEBuEx is constructed. EntityType is not set here.
        /// </summary>
        public BEBuEx UnspecifiedItem
        {
            get { return new BEBuEx() { BuEntity = { Name = "指定なし" } }; }
        }

        #endregion
    }
}
