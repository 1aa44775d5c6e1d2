namespace LORLARIA.Entity.TM
{
    // Task manager namespaces named by the user classes; their types live in LORLARIA.Entity.
}

namespace LORLARIA.Entity.TM.Entities
{
}

namespace LORLARIA.Entity.TM.BOs
{
}
