/*
 * Inserts in blocks like BatchInsertCommand, but numbers HojoUnionId instead of Id. A BEHojoSimple
 * entity gets NewId when its HojoUnionId is 0, or always when SetAllNewId is set, and NewId then
 * advances. The base numbering is replaced rather than called, so Id fields and entities of other
 * types are left as passed.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Log;
using TORMETO.BusinessComponent;
using TORMETO.ApplicationIntegration;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    public class BatchInsertCommandHojoUnion<T> : BatchInsertCommand<T> where T : BusinessEntityBase
    {
        public BatchInsertCommandHojoUnion(string physicalTableName, int batchCont,
            List<BatchCommandData<T>> entityDataList,
            Func<T, string> createSyncLogString,
            int newId)
            : base(physicalTableName, batchCont, entityDataList, createSyncLogString, newId)
        {
        }

        protected override void SetExecuteData(T target)
        {
            // 自動採番：強制採番に対応したものについてはここで採番
            if(target is BEHojoSimple)
            {
                var item = target as BEHojoSimple;
                if (SetAllNewId || item.HojoUnionId == 0)
                {
                    // Example: NewId 50 and two entities with HojoUnionId 0 receive 50 and 51.
                    item.HojoUnionId = NewId++;
                }
            }
        }
    }
}
