using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書番号の設定
    /// </summary>
    public enum UkagaisyoNumberSetting
    {
        /// <summary>伺書番号管理に従う</summary>
        [EnumFieldText("伺書番号管理に従う")]
        FollowUkagaisyoNumberMode = 0,

        /// <summary>手入力</summary>
        [EnumFieldText("手入力")]
        Manual = 1,
    }
}
