using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>C/F箇所編集区分</summary>
    public enum CfEditItemType {

        /// <summary>文字列</summary>
        [EnumFieldText("文字列")]
        Text = 0,

        /// <summary>名称変更区分</summary>
        [EnumFieldText("名称変更")]
        ChangeName,

    }

}
