namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>複数選択参照ダイアログで選ぶマスタの種類です。</summary>
    public enum OutputMasterType
    {
        /// <summary>税区分</summary>
        TaxClass,
    }
}
