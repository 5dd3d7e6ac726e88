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
