/*
 * XML-serializable form of BESlipRowCondition for the integration API, written under the XML type
 * name BESlipRowCondition. Each optional value is nullable here and maps to the entity's own "not
 * set" value: null dates become IntDate.Empty, null numbers become 0, and null or empty lists
 * become null. ConvertEntity goes from this form to the entity and SetEntity goes back. List items
 * are cast between short and the JournalClass and JournalState enums, and account filters are
 * converted through BEJournalKmkHojoForApi. The entity's allocation id list, line type list and
 * tax flag are not carried in either direction.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳明細行検索条件情報を表します。(連携API用)
    /// </summary>
    [Serializable]
    [XmlType("BESlipRowCondition")]
    public class BESlipRowConditionForApi :
       Interfaces.IEntityConversionForIntegration<BESlipRowCondition>
    {
        #region プロパティ

        /// <summary>
        /// BusinessEntityのバージョン
        /// </summary>
        public int BEVersion { get; set; }

        /// <summary>
        /// 伝票日付(開始)。<br/>
        /// ※nullが指定された場合、検索条件に設定しません。
        /// </summary>
        public int? DateFrom { get; set; }

        /// <summary>
        /// 伝票日付(終了)。<br/>
        /// ※nullが指定された場合、検索条件に設定しません。
        /// </summary>
        public int? DateTo { get; set; }

        /// <summary>
        /// 伝票番号(開始)。<br/>
        /// ※nullもしくは０が指定された場合、検索条件に設定しません。
        /// </summary>
        public int? NumberFrom { get; set; }

        /// <summary>
        /// 伝票番号(終了)。<br/>
        /// ※nullもしくは０が指定された場合、検索条件に設定しません。
        /// </summary>
        public int? NumberTo { get; set; }

        /// <summary>
        /// 仕訳区分一覧<br/> 
        /// ※nullもしくは０件が指定された場合、検索条件に設定しません。
        /// </summary>
        [XmlArrayItem("JournalClass")]
        public List<short> JournalClassList { get; set; }

        /// <summary>
        /// 状態区分一覧。<br/> 
        /// ※nullもしくは０件が指定された場合、検索条件に設定しません。
        /// </summary>
        [XmlArrayItem("State")]
        public List<short> StateList { get; set; }

        /// <summary>
        /// 科目指定一覧
        /// ※nullもしくは０件が指定された場合、検索条件に設定しません。
        /// </summary>
        [XmlArrayItem("BEJournalKmkHojo")]
        public List<BEJournalKmkHojoForApi> BEJournalKmkHojoList { get; set; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BESlipRowConditionForApi()
        {
            // Stamps the newest API version for BESlipRowCondition and leaves every condition
            // null; ConvertEntity never reads BEVersion.
            BEVersion = ApiBEVersion.BESlipRowCondition.Newest;
            DateFrom = null;
            DateTo = null;
            NumberFrom = null;
            NumberTo = null;
            JournalClassList = null;
            StateList = null;
            BEJournalKmkHojoList = null;
        }

        #endregion

        #region メソッド

        public BESlipRowCondition ConvertEntity()
        {
            BESlipRowCondition entity = new BESlipRowCondition();

            // A null date becomes IntDate.Empty; a given value is cast straight to IntDate without
            // any check here.
            if (this.DateFrom.HasValue)
            {
                entity.DateFrom = (TORMETO.BaseFramework.IntDate)this.DateFrom.Value;
            }
            else
            {
                entity.DateFrom = TORMETO.BaseFramework.IntDate.Empty;
            }

            if (this.DateTo.HasValue)
            {
                entity.DateTo = (TORMETO.BaseFramework.IntDate)this.DateTo.Value;
            }
            else
            {
                entity.DateTo = TORMETO.BaseFramework.IntDate.Empty;
            }

            // Null and an explicit 0 both end up as 0 on the entity, the value Validate reads as
            // "not given" when deciding whether to run the number order check.
            if (this.NumberFrom.HasValue)
            {
                entity.NumberFrom = this.NumberFrom.Value;
            }
            else
            {
                entity.NumberFrom = 0;
            }

            if (this.NumberTo.HasValue)
            {
                entity.NumberTo = this.NumberTo.Value;
            }
            else
            {
                entity.NumberTo = 0;
            }

            // Null or empty lists become null on the entity, replacing the empty list its
            // constructor made. Each short is cast to JournalClass, and a C# enum cast keeps
            // numbers with no matching member, so that check is left to
            // BESlipRowCondition.Validate.
            if (this.JournalClassList != null && this.JournalClassList.Count > 0)
            {
                entity.JournalClassList = this.JournalClassList.ConvertAll<JournalClass>(
                    item => { return (JournalClass)item; });
            }
            else
            {
                entity.JournalClassList = null;
            }

            // States follow the same rule as classes: an empty list becomes null, and each short
            // is cast to JournalState unchecked.
            if (this.StateList != null && this.StateList.Count > 0)
            {
                entity.StateList = this.StateList.ConvertAll<JournalState>(
                    item => { return (JournalState)item; });
            }
            else
            {
                entity.StateList = null;
            }

            // Each account filter goes through its own ConvertEntity, so null ids inside a filter
            // become 0.
            if (this.BEJournalKmkHojoList != null && this.BEJournalKmkHojoList.Count > 0)
            {
                entity.BEJournalKmkHojoList = this.BEJournalKmkHojoList.ConvertAll<BEJournalKmkHojo>(
                    item => { return item.ConvertEntity(); });
            }
            else
            {
                entity.BEJournalKmkHojoList = null;
            }

            return entity;
        }

        /// <summary>
        /// Reverse of ConvertEntity: empty dates, 0 numbers and null or empty lists all become
        /// null. For example, NumberFrom 0 and NumberTo 500 come out as null and 500. BEVersion is
        /// left as it was.
        /// </summary>
        public void SetEntity(BESlipRowCondition entity)
        {
            if (entity.DateFrom == TORMETO.BaseFramework.IntDate.Empty)
            {
                this.DateFrom = null;
            }
            else
            {
                this.DateFrom = (int)entity.DateFrom;
            }

            if (entity.DateTo == TORMETO.BaseFramework.IntDate.Empty)
            {
                this.DateTo = null;
            }
            else
            {
                this.DateTo = (int)entity.DateTo;
            }

            if (entity.NumberFrom == 0)
            {
                this.NumberFrom = null;
            }
            else
            {
                this.NumberFrom = entity.NumberFrom;
            }

            if (entity.NumberTo == 0)
            {
                this.NumberTo = null;
            }
            else
            {
                this.NumberTo = entity.NumberTo;
            }


            // Enum list items leave as their numeric value in a short, the form ConvertEntity
            // casts back.
            if (entity.JournalClassList != null && entity.JournalClassList.Count > 0)
            {
                this.JournalClassList = entity.JournalClassList.ConvertAll<short>(
                    item => { return (short)item; });
            }
            else
            {
                this.JournalClassList = null;
            }

            if (entity.StateList != null && entity.StateList.Count > 0)
            {
                this.StateList = entity.StateList.ConvertAll<short>(
                    item => { return (short)item; });
            }
            else
            {
                this.StateList = null;
            }

            if (entity.BEJournalKmkHojoList != null && entity.BEJournalKmkHojoList.Count > 0)
            {
                // Each filter gets a fresh BEJournalKmkHojoForApi filled by its SetEntity, so 0
                // ids inside a filter become null.
                this.BEJournalKmkHojoList = entity.BEJournalKmkHojoList.ConvertAll<BEJournalKmkHojoForApi>(
                    item =>
                    {
                        BEJournalKmkHojoForApi entityForApi = new BEJournalKmkHojoForApi();
                        entityForApi.SetEntity(item);
                        return entityForApi;
                    });
            }
            else
            {
                this.BEJournalKmkHojoList = null;
            }
        }

        #endregion
    }
}
