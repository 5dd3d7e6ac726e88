/*
 * Carries the outcome of one validation: a success flag, a message and the name of the failing
 * item.
 */
namespace TORMETO.Acc.Client.Journal.A260
{
    public class ValidateResult
    {
        public ValidateResult()
        {
            ErrorItemName = string.Empty;
            ErrorMassage = string.Empty;
            // Defaults to success with empty texts, so ValidateSuccess must be set to false to
            // report a failure.
            ValidateSuccess = true;
        }

        public bool ValidateSuccess { get; set; }

        public string ErrorMassage { get; set; }

        public string ErrorItemName { get; set; }
    }
}
