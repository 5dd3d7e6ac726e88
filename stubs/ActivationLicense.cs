// STAND-IN: one licence of a product in the maker's subscription licence configuration (see
// ActivationProduct). The stand-in configuration holds none, so no instance is ever made.
namespace TORMETO.Subscription
{
    /// <summary>サブスクリプションライセンス 1 件の代役です。</summary>
    public class ActivationLicense
    {
        /// <summary>使えるライセンスか。</summary>
        public bool CanUse { get; private set; }

        /// <summary>製品の種類（Edition / Module）。</summary>
        public string ProductType { get; private set; }

        /// <summary>機能（モジュール）の名前。</summary>
        public string AppModule { get; private set; }

        /// <summary>シリアル番号。</summary>
        public string SerialNumber { get; private set; }
    }
}
