using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>表示種別</summary>
    public enum DisplayMode {

        /// <summary>出力しない</summary>
        NotOutput = 0,

        /// <summary>出力する</summary>
        Output,

		/// <summary>科目表の科目の増減に従って</summary>
        SwitchiOutput,

        /// <summary>科目表の科目の増減がない場合のみ</summary>
        SwitchiArcOutput,

        /// <summary>科目表の科目の増減がある場合のみ</summary>
        ArcOutPut,

    }

}
