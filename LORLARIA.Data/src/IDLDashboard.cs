/*
 * Declares an empty interface with no members and no repository base.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System;
    using System.Collections.Generic;

    public interface IDLDashboard
    {
    }
}
