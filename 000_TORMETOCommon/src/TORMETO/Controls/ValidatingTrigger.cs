/*
 * Names the operation that set off a validation. Only six values are distinct, None through Move,
 * and every other member is an alias equal to one of them. Callers can keep their own names, but
 * handlers only ever see the few real values, and Enum.ToString on a shared value may return any
 * of the names that carry it.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// 検証の契機となった操作
    /// </summary>
    public enum ValidatingTrigger
    {
        None,
        GotFocus,
        LostFocus,
        Leave,
        Validating,
        Move,

        // 呼び出し側が使う別名
        BySelected = Validating,
        /// <summary>
        /// Defocus, FocusChanging and OnLostFocus equal LostFocus, OnLeave equals Leave, and all
        /// the rest equal Validating; no alias maps to None, GotFocus or Move.
        /// </summary>
        BySetText = Validating,
        ChangeText = Validating,
        Click = Validating,
        ClickCancel = Validating,
        Client = Validating,
        CloseDialog = Validating,
        CompleteMethodOrClick = Validating,
        DefaultButton = Validating,
        Defocus = LostFocus,
        Edit = Validating,
        Editing = Validating,
        Fix = Validating,
        FocusChanging = LostFocus,
        OK = Validating,
        OK_Clicked = Validating,
        OkButton = Validating,
        OnArgoChange = Validating,
        OnKeyEnter = Validating,
        OnLeave = Leave,
        OnLostFocus = LostFocus,
        OnSend = Validating,
        OnValidateToStopEvent = Validating,
        OnValidating = Validating,
        PreOrUser = Validating,
        ReferDialogResult = Validating,
        ReferSet = Validating,
        Unknown = Validating,
        ValidateSetting = Validating,
        Validated = Validating,
        ValidatingEvent = Validating,
    }
}
