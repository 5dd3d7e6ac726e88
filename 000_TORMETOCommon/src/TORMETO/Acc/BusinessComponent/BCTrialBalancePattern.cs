/*
 * Reads trial balance patterns and builds the ordered row list used to choose results. Find and
 * GetPaperTypeList are direct reads. Get loads the header and fails if it is gone. It then keeps
 * the layout rows for the requested sheet types, ordered by paper type and then order number. Each
 * account layout row becomes one row per matching account, optionally followed by hojo/cyu rows
 * with their sho rows. OrderNumber is renumbered from 1 across all generated items, and edit
 * entries are appended unless IgnoreEdit is set.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [試算表パターン] のビジネス コンポーネントです。試算表のレイアウトの行を、科目属性グループに当たる科目
    /// （展開するときはその補助・中科目・小科目も）の行に広げた、実績を選ぶための行の並びを返します。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCTrialBalancePattern : BusinessComponentBase
    {
        /// <summary>
        /// Identifies this component in the error code built by ErrorCode.GetErrorCodeString.
        /// </summary>
        private const string Code = "BCTBP";

        /// <summary>条件に合う試算表パターンの見出しを返します。</summary>
        public virtual BusinessEntityResult<List<BETrialBalanceHeader>> Find(BETrialBalancePatternCondition condition)
        {
            var result = new BusinessEntityResult<List<BETrialBalanceHeader>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DATrialBalancePattern().SelectHeader(condition, false);
            return result;
        }

        /// <summary>試算表パターンのレイアウトにある伝票種別を返します。</summary>
        public virtual BusinessEntityResult<List<NpcPaperType>> GetPaperTypeList(int headerId)
        {
            var result = new BusinessEntityResult<List<NpcPaperType>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Sorted by the paper type enum value.
            result.Target = new DATrialBalancePattern().SelectPaperType(new BETrialBalanceLayoutAndEditCondition { TrialBalanceHeaderId = headerId })
                .OrderBy(paperType => paperType).ToList();
            return result;
        }

        /// <summary>
        /// 試算表パターンを返します。行は帳票の種類（<paramref name="sheetTypes"/>）の伝票種別のレイアウトの行を表示の順に並べ、
        /// 科目の行はその科目属性グループに当たる科目ごとの行に広げます（<see cref="AxisOptionFlags.ExpandAllKmk"/> のときは補助・中科目・小科目の行も）。
        /// </summary>
        public virtual BusinessEntityWithLockResult<BETrialBalancePattern> Get(int headerId, bool withUpdlock, OutputSheetTypeFlags sheetTypes, AxisOptionFlags options)
        {
            var result = new BusinessEntityWithLockResult<BETrialBalancePattern>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var da = new DATrialBalancePattern();
            // withUpdlock is passed to the header select; no row means the header was deleted, and
            // the call ends before layouts are read.
            BETrialBalanceHeader header = da.SelectHeader(new BETrialBalancePatternCondition { Id = headerId }, withUpdlock).FirstOrDefault();
            if (header == null)
            {
                result.Status = BusinessStatus.Error;
                result.ErrorCode = ErrorCode.GetErrorCodeString(FunctionType.Get, ErrorType.Exist, Code);
                result.ErrorMessage = string.Format("指定した{0}は他のユーザーによって削除されています。", BETrialBalancePattern.MasterName);
                return result;
            }
            var condition = new BETrialBalanceLayoutAndEditCondition { TrialBalanceHeaderId = headerId };
            // Layouts whose paper type is not in sheetTypes are dropped, and the rest are ordered
            // by paper type, then OrderNumber, so the output follows that order.
            List<BETrialBalanceLayout> layouts = da.SelectLayout(condition)
                .Where(layout => JournalCommonTools.ContainsPaperType(sheetTypes, layout.NpcPaperType))
                .OrderBy(layout => layout.NpcPaperType).ThenBy(layout => layout.OrderNumber).ToList();

            // Without a company record, pattern 0 is used to select accounts.
            BEComp comp = new DAComp().Select(false, false).FirstOrDefault();
            // Only accounts with KmkGroupLevel None are expanded, sorted by code with ordinal
            // comparison so the order does not depend on culture.
            List<BEKmk> kmks = new DAKmk().SelectJoinKmk(new BEKmkCondition { Pattern = comp != null ? comp.DefaultKmkAttributePattern : 0 })
                .Where(kmk => kmk.KmkGroupLevel == KmkGroupLevel.None)
                .OrderBy(kmk => kmk.Code, System.StringComparer.Ordinal).ToList();
            // Hojos are read only with ExpandAllKmk; otherwise the list is empty and the inner
            // loops add nothing.
            List<BEHojoSimple> hojos = (options & AxisOptionFlags.ExpandAllKmk) != 0
                ? new DAHojo().SelectSimple(new BEHojoCondition()).OrderBy(hojo => hojo.Code, System.StringComparer.Ordinal).ToList()
                : new List<BEHojoSimple>();

            var pattern = new BETrialBalancePattern { Header = header };
            // A single counter over all layouts. Example: a non-account layout followed by an
            // account layout matching two accounts, without expansion, gives OrderNumber 1, 2, 3.
            int orderNumber = 0;
            foreach (BETrialBalanceLayout layout in layouts)
            {
                // Non-account layout rows are copied as one item with their own type, code and
                // name.
                if (layout.DisplayItemType != DisplayItemType.Kmk)
                {
                    pattern.Item.Add(CreateItem(layout, ++orderNumber, layout.DisplayItemType, DataType.Normal, 0, 0, layout.ItemCode, layout.ItemName));
                    continue;
                }
                // GroupType 0 matches no account. Otherwise an account matches when its GroupType
                // has every bit of the layout's; e.g. layout 6 matches account 7 but not account
                // 4.
                foreach (BEKmk kmk in kmks.Where(kmk => layout.GroupType != 0 && (kmk.GroupType & layout.GroupType) == layout.GroupType))
                {
                    pattern.Item.Add(CreateItem(layout, ++orderNumber, DisplayItemType.Kmk, DataType.KmkLine, kmk.Id, 0, null, null));
                    // Non-sho hojos under the account follow its row. A cyu gets CyuLine and every
                    // other type gets HojoLine.
                    foreach (BEHojoSimple hojo in hojos.Where(hojo => hojo.KmkId == kmk.Id && hojo.HojoType != HojoType.Sho))
                    {
                        DataType hojoLine = hojo.HojoType == HojoType.Cyu ? DataType.CyuLine : DataType.HojoLine;
                        pattern.Item.Add(CreateItem(layout, ++orderNumber, DisplayItemType.Kmk, hojoLine, kmk.Id, hojo.Id, null, null));
                        // Sho rows follow the hojo whose Id equals their CyuId. This is checked
                        // for every non-sho hojo, not only cyu ones.
                        foreach (BEHojoSimple sho in hojos.Where(sho => sho.HojoType == HojoType.Sho && sho.CyuId == hojo.Id))
                        {
                            pattern.Item.Add(CreateItem(layout, ++orderNumber, DisplayItemType.Kmk, DataType.ShoLine, kmk.Id, sho.Id, null, null));
                        }
                    }
                }
            }
            // Edit entries are filtered by the same sheet types as the layouts.
            if ((options & AxisOptionFlags.IgnoreEdit) == 0)
            {
                pattern.Edit.AddRange(da.SelectEdit(condition).Where(edit => JournalCommonTools.ContainsPaperType(sheetTypes, edit.NpcPaperType)));
            }
            result.Target = pattern;
            return result;
        }

        /// <summary>
        /// Every expanded item copies the layout's id, paper type, indent and group fields. A null
        /// itemName becomes an empty string, while itemCode stays as given.
        /// </summary>
        private static BETrialBalanceItem CreateItem(BETrialBalanceLayout layout, int orderNumber, DisplayItemType displayItemType, DataType dataType, int kmkId, int hojoId, string itemCode, string itemName)
        {
            return new BETrialBalanceItem
            {
                LayoutId = layout.Id,
                OrderNumber = orderNumber,
                NpcPaperType = layout.NpcPaperType,
                DisplayItemType = displayItemType,
                Indent = layout.Indent,
                GroupCategory = layout.GroupCategory,
                GroupType = layout.GroupType,
                KmkDataType = dataType,
                KmkId = kmkId,
                HojoId = hojoId,
                ItemCode = itemCode,
                ItemName = itemName ?? string.Empty,
                ItemNameSuffix = layout.ItemNameSuffix,
            };
        }
    }
}
