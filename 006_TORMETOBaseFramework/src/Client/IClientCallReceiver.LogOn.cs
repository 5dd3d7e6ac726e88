namespace TORMETO.BaseFramework
{
    public partial interface IClientCallReceiver
    {
        /// <summary>ログオンしているユーザーの ID</summary>
        string LogOnUserId { get; }

        /// <summary>選択しているデータ領域の名前</summary>
        string LogOnDataArea { get; }

        /// <summary>選択しているデータ領域の照合順序</summary>
        DatabaseCollationType Collation { get; }
    }
}
