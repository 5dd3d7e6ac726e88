// Namespaces that files of part 003 name in their using directives but that hold no type of
// this program. Declaring them lets those using directives resolve; the types the files use are
// written in the namespaces where all their callers see them.
namespace TORMETO.Acc.Common { }
namespace TORMETO.ADO { }
namespace TORMETO.BaseCommon { }
namespace TORMETO.BaseLogic { }
namespace TORMETO.Configuration { }
namespace TORMETO.Kaikei.BusinessEntity { }
namespace TORMETO.Util { }
namespace TORMETO.Acc.BusinessEntity.Key { }
namespace TORMETO.Acc.BusinessEntity.Reped.ReLayouts.ReArPayment { }
namespace TORMETO.BaseFramework.Bank { }
namespace TORMETO.BaseFramework.Business { }
namespace TORMETO.BaseFramework.DB.Approot { }
namespace TORMETO.BaseFramework.DB.SqlServer { }
namespace TORMETO.BaseFramework.DB.Utility { }
namespace TORMETO.BaseFramework.diagnostics { }
namespace TORMETO.BaseFramework.ICommon { }
namespace TORMETO.BaseFramework.Log { }
namespace TORMETO.BaseFramework.Server { }
namespace TORMETO.BaseFramework.Session { }
namespace TORMETO.BaseFramework.ValueObject { }
namespace TORMETO.BusinessComponent.Global { }
namespace TORMETO.BusinessComponent.Util { }
namespace TORMETO.BusinessComponent.ValueObject { }
