using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 消費税算定表エンティティ
    /// </summary>
    [Serializable]
	public class BETaxReport : BusinessEntityBase, ICloneable {
        /// <summary>
        /// 区分 プロパティ
        /// </summary>
		[ToStringParameter]
		public DataType Type { get; set; }

        /// <summary>
        /// 集計 プロパティ
        /// </summary>
		[ToStringParameter]
		public bool Lock { get; set; }

        /// <summary>
        /// インデント プロパティ
        /// </summary>
		[ToStringParameter]
		public IndentCount Indent { get; set; }

        /// <summary>
        /// 税区分ID プロパティ
        /// </summary>
		[ToStringParameter]
		public Int32 TaxClassId { get; set; }

        /// <summary>
        /// 科目ID プロパティ
        /// </summary>	
		[ToStringParameter]
		public Int32 KmkId { get; set; }
        /// <summary>
        /// 中分類ID プロパティ
        /// </summary>
		[ToStringParameter]
		public Int32 CyuId { get; set; }

        /// <summary>
        /// 諸口ID プロパティ
        /// </summary>
		[ToStringParameter]
		public Int32 ShoId { get; set; }

        /// <summary>
        /// 税込金額 プロパティ
        /// </summary>
		[ToStringParameter]
		public Nullable<Decimal> TaxIncludedMoney { get; set; }

        /// <summary>
        /// 内税相当額 プロパティ
        /// </summary>
		[ToStringParameter]
		public Nullable<Decimal> PileTaxMoney { get; set; }

        /// <summary>
        /// 税抜金額 プロパティ
        /// </summary>
		[ToStringParameter]
		public Nullable<Decimal> TaxExcludedMoney { get; set; }

        /// <summary>
        /// 消費税金額 プロパティ
        /// </summary>
		[ToStringParameter]
		public Nullable<Decimal> TaxMoney { get; set; }

		/// <summary>
		/// 税区分
		/// </summary>
		public BETaxClass TaxClass { get; set; }

		/// <summary>
		/// 科目
		/// </summary>
		public BEKmk Kmk { get; set; }

		/// <summary>
		/// 科細分類
		/// </summary>
		public BEHojoSimple Cyu { get; set; }

		/// <summary>
		/// 科細内訳
		/// </summary>
		public BEHojoSimple Sho { get; set; }


		#region メソッド
		/// <summary>
		/// 無効なプロパティの一覧を取得
		/// </summary>
		/// <returns>無効データ</returns>
		public string GetInvalidMessage() {
			// This row has no input rules: it always reports no message and Validate always
			// succeeds.
			return string.Empty;
		}

		/// <summary>
		/// 入力検査
		/// </summary>
		/// <returns>検査結果</returns>
		public bool Validate() {
			return true;
		}

		/// <summary>
		/// 指定したオブジェクトにコピー
		/// </summary>
		/// <param name="obj">コピー先オブジェクト</param>
		public void CopyTo(BETaxReport obj) {
			base.CopyTo(obj);
		}
		/// <summary>
		/// クローン
		/// </summary>
		/// <returns>クローン</returns>
		public new BETaxReport Clone() {
			return (BETaxReport)base.Clone();
		}
		#endregion
	}

	public static class BETaxReportExtension {
		/// <summary>
		/// 消費税算定表データリストに、税区分情報と科目情報を結合する
		/// </summary>
		/// <param name="reportList">消費税算定表データリスト</param>
		/// <param name="taxClassList">税区分リスト</param>
		/// <param name="kmkList">科目リスト</param>
		/// <param name="hojoList">補助リスト</param>
		public static void Join(this List<BETaxReport> reportList, IList<BETaxClass> taxClassList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList) {
			// ToDictionary throws ArgumentException if a list holds two entries with the same Id,
			// so each list must have unique Ids; a null list also throws.
			var kmk_D = kmkList.ToDictionary(k => k.Id);
			var tax_D = taxClassList.ToDictionary(k => k.Id);
			// Middle-class and sundry IDs are both looked up in this one auxiliary dictionary.
			var hojo_D = hojoList.ToDictionary(k => k.Id);

			BEKmk kmk = null;
			BEHojoSimple cyu = null;
			BEHojoSimple sho = null;
			BETaxClass tax = null;
			// Rows are updated in place. An ID with no match gets the type's Empty instance
			// instead of null, so later code can read these references without a null check.
			reportList.ForEach(row => {
				// The out variables declared above are shared by every iteration and are
				// overwritten on each lookup.
				row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
				row.Cyu = hojo_D.TryGetValue(row.CyuId, out cyu) ? cyu : BEHojoSimple.Empty;
				row.Sho = hojo_D.TryGetValue(row.ShoId, out sho) ? sho : BEHojoSimple.Empty;
				row.TaxClass = tax_D.TryGetValue(row.TaxClassId, out tax) ? tax : BETaxClass.Empty;
			});
		}
	}
}
