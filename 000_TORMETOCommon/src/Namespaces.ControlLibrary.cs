// Namespaces of the control library (TORMETO.Controls, TORMETO.UITools, TORMETO.ClientTemplates) that files
// name in their using directives but that hold no type of this program. Declaring them lets those using
// directives resolve; the types the files use are written in the namespaces where all their callers see them.
namespace TORMETO.ClientTemplates { }
namespace TORMETO.ClientTemplates.CTSettings { }
namespace TORMETO.ClientTemplates.Common { }
namespace TORMETO.ClientTemplates.ControllerClass { }
namespace TORMETO.ClientTemplates.Controls { }
namespace TORMETO.ClientTemplates.Dialogs { }
namespace TORMETO.ClientTemplates.OutputClients.OperationTargets { }
namespace TORMETO.ClientTemplates.OutputClients.OperationTargets.ReportEvent { }
namespace TORMETO.ClientTemplates.OutputClients.UIParts { }
namespace TORMETO.ClientTemplates.OutputControllerBase { }
namespace TORMETO.ClientTemplates.PelrinixInterface { }
namespace TORMETO.ClientTemplates.Report { }
namespace TORMETO.ClientTemplates.Table { }
namespace TORMETO.Controls.Controls { }
namespace TORMETO.Controls.Defines { }
namespace TORMETO.Controls.ListView { }
namespace TORMETO.Controls.OaPrClCell { }
namespace TORMETO.Controls.OaPrClCell.CellProp { }
namespace TORMETO.Controls.Parts.Selectors { }
