namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振込先の預金種目（値は全銀協の預金種目と同じです）。
    /// </summary>
    public enum DepositType
    {
        /// <summary>普通</summary>
        [TORMETO.BaseFramework.EnumFieldText("普通")]
        DepositType_Ordinary = 1,

        /// <summary>当座</summary>
        [TORMETO.BaseFramework.EnumFieldText("当座")]
        DepositType_Checking = 2,

        /// <summary>その他</summary>
        [TORMETO.BaseFramework.EnumFieldText("その他")]
        DepositType_Other = 9,

        /// <summary>普通（DepositType_Ordinary と同じ）</summary>
        Futsu = DepositType_Ordinary,

        /// <summary>当座（DepositType_Checking と同じ）</summary>
        Toza = DepositType_Checking,
    }
}
