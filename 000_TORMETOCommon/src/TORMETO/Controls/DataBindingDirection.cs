namespace TORMETO.Controls
{
    /// <summary>
    /// データバインドの向き
    /// </summary>
    public enum DataBindingDirection
    {
        EntityToControl,
        ControlToEntity,

        // 呼び出し側が使う別名
        BindEntity = EntityToControl,
        BusinessEntityToControls = EntityToControl,
        Control2Entity = ControlToEntity,
        ControlProperty = ControlToEntity,
        ControlToData = ControlToEntity,
        ControlToProperty = ControlToEntity,
        CtrlToBs = ControlToEntity,
        DataBindControlToEntity = ControlToEntity,
        DataBindEntityToControl = EntityToControl,
        DataControl = EntityToControl,
        DataToControl = EntityToControl,
        Entity = EntityToControl,
        Entity2Control = EntityToControl,
        EntityToCodeSet = EntityToControl,
        EntityToDisplayProperty = EntityToControl,
        EntityToForm = EntityToControl,
        EntityToFormValues = EntityToControl,
        EntityToView = EntityToControl,
        FormValuesToEntity = ControlToEntity,
        Get = EntityToControl,
        InConvert = EntityToControl,
        LeftToRight = EntityToControl,
        Local = EntityToControl,
        MasterToControl = EntityToControl,
        MemberToControl = EntityToControl,
        Out = ControlToEntity,
        OutConvert = ControlToEntity,
        Read = ControlToEntity,
        RightToLeft = EntityToControl,
        Set = ControlToEntity,
        Source = ControlToEntity,
        SourceIsTarget = ControlToEntity,
        Target = EntityToControl,
        TargetIsSource = EntityToControl,
        TargetToSource = EntityToControl,
        ToClient = EntityToControl,
        ToControl = EntityToControl,
        ToEntity = ControlToEntity,
        ToViewControl = EntityToControl,
        ToViewer = EntityToControl,
        UiFromData = EntityToControl,
        UpdateBindingEntity = ControlToEntity,
        UpdateTargetControl = EntityToControl,
        ViewFromData = EntityToControl,
        Write = EntityToControl,
    }
}
