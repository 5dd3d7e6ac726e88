namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>便利帳票キット（コンビニ・郵便局の払込票付き納品書）を使うか（管理情報にない項目で、既定は使わない）</summary>
        public OnOffType Convenikit { get; set; } = OnOffType.Off;

        /// <summary>便利帳票の企業情報１（収納企業の区分、管理情報にない項目で、既定は未定）</summary>
        public BEKihonJoho.KigyoJoho1Type ConveniKigyoJoho1 { get; set; } = BEKihonJoho.KigyoJoho1Type.Undecided;
    }
}
