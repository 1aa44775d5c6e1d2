// Namespaces that files of this part name in their using lines, though they call none of their
// types: declared here so that those lines resolve.
namespace CH.Business.Configuration { }
namespace CH.Business.Core { }
namespace CH.Business.Entities { }
namespace CH.Business.Entity { }
namespace CH.Business.Error { }
namespace CH.Business.Masters { }
namespace CH.Business.BusinessComponent { }
namespace CH.Business.ProjectBasicsLib { }
namespace CH.Business.ProjectIntegratorMaster { }
namespace CH.Entity { }
namespace PI.BusinessEntities { }
namespace PI.BusinessLogic { }
namespace PI.Client.Classes { }
namespace PI.Client.Classes.ADO { }
namespace PI.Client.Common { }
namespace PI.FileService { }
namespace PI.Message { }
namespace PI.TranslationLayer.TranslationLayer { }
namespace PI.TranslationLayer.ValueObjects { }
namespace PI.UnitOfWork { }
namespace Business.Utilities { }
namespace LORLARIA.Data.Drarofen.Services.Diagnostics { }
namespace TELTATRA.Business.Helper { }
namespace LORLARIA.Entity.Criteria { }
namespace LORLARIA.Entity.CustomEntity { }
