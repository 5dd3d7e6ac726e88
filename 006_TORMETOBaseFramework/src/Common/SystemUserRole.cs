namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システム利用者の役割
    /// </summary>
    public enum SystemUserRole
    {
        /// <summary>なし</summary>
        [EnumFieldText("なし")]
        None = 0,

        /// <summary>連携ユーザー</summary>
        [EnumFieldText("連携ユーザー")]
        IntegrationUser = 1,
    }
}
