// Namespaces that files of part 005 name in their using directives but that hold no type of
// this program. Declaring them lets those using directives resolve; the types the files use are
// written in the namespaces where all their callers see them.
namespace TORMETO.Acc.ClCommon.UIAccessor { }
namespace TORMETO.Acc.ClCommon.UIAccessor.Entity { }
namespace TORMETO.Acc.Entity.Out { }
namespace TORMETO.Acc.Shared.UIParts { }
namespace TORMETO.Acc.UIParts.Accessor { }
namespace TORMETO.Acc.UIParts.Data { }
namespace TORMETO.BaseFramework.Data { }
namespace TORMETO.BaseFramework.FastPrint { }
namespace TORMETO.OutputTools.Entity { }
namespace TORMETO.TaxProcessor { }
namespace TORMETO.UITools.HeadFootBlock { }
namespace TORMETO.Acc.BusinessEntity.Constract { }
namespace TORMETO.Acc.BusinessEntity.SpecialResource { }
