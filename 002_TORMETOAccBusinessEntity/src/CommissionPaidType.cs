using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 振込手数料着払い設定区分
	/// </summary>
	public enum CommissionPaidType {

        /// <summary>都度払い</summary>
        [EnumFieldText("都度払い")]
        Eachtime = 0,

        /// <summary>後払い</summary>
        [EnumFieldText("後払い")]
        After,

    }

}
