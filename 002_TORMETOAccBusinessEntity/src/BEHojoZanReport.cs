/*
 * Represents one row of the subaccount balance report: a subaccount ID with its opening balance,
 * debit and credit amounts, and closing balance. Because the resolved Hojo object is marked
 * XmlIgnore, XmlSerializer skips it. After an XML round trip only HojoId remains, and Join must
 * run again to restore the link.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using TORMETO.BaseFramework;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>補助残高表データクラスです。
    /// </summary>
    [Serializable]
    public class BEHojoZanReport : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>データ形態
        /// </summary>
        [ToStringParameter]
        public DataType Type { get; set; }
                
        /// <summary>補助ID
        /// </summary>
        [ToStringParameter]
        public int HojoId { get; set; }

        /// <summary>前残高
        /// </summary>
        [ToStringParameter]
        public decimal ZenZan { get; set; }
        
        /// <summary>借方金額
        /// </summary>
        [ToStringParameter]
        public decimal DrMoney { get; set; }
        
        /// <summary>貸方金額
        /// </summary>
        [ToStringParameter]
        public decimal CrMoney { get; set; }
        
        /// <summary>残高
        /// </summary>
        [ToStringParameter]
        public decimal Zan { get; set; }

        /// <summary>補助</summary>
        [ToStringParameter]
        [XmlIgnore]
        public BEHojoSimple Hojo { get; set; }

        /// <summary>エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>補助残高表データクラスの妥当性検査を行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>補助残高表データをコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEHojoZanReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい補助残高表データクラスを生成して現在の補助残高表データクラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BEHojoZanReport Clone()
        {
            return (BEHojoZanReport)base.Clone();
        }

    }
    public static class BEHojoZanReportExtension
    {
        /// <summary>
        /// Builds a dictionary of the subaccount list keyed by Id, throwing ArgumentException on a
        /// repeated Id. It then sets each row's Hojo to its match, or to BEHojoSimple.Empty when
        /// HojoId is absent. An empty report list leaves nothing to do, while an empty subaccount
        /// list gives every row the Empty object.
        /// </summary>
        public static void Join(this List<BEHojoZanReport> reportList, IList<BEHojoSimple> hojoList)
        {
            var hojo_D = hojoList.ToDictionary(k => k.Id);
            BEHojoSimple hojo = null;
            reportList.ForEach(row => {
                row.Hojo = hojo_D.TryGetValue(row.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
            });
        }
    }
}
