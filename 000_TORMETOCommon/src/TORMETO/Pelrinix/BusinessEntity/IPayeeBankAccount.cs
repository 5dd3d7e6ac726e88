namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払先の口座の金融機関・支店（コードと名前・カナ）を持つ帳票の行です（振込一覧表・発生記録請求一覧表）。
    /// </summary>
    public interface IPayeeBankAccount
    {
        /// <summary>金融機関コード</summary>
        string KinyukikanCode { get; }

        /// <summary>金融機関名</summary>
        string KinyukikanMei { get; set; }

        /// <summary>金融機関名カナ</summary>
        string KinyukikanKana { get; set; }

        /// <summary>店番号</summary>
        string MiseBango { get; }

        /// <summary>支店名</summary>
        string ShitenMei { get; set; }

        /// <summary>支店名カナ</summary>
        string ShitenKana { get; set; }
    }
}
