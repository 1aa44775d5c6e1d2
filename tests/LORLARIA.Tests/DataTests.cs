/*
 * Checks the data layer without a database. One set of tests has AssignCustomDictionaryToEntity
 * convert key/value pairs onto entity properties, and AssignEntityToDictionary turn an entity back
 * into a dictionary. Another loads the Entity Framework model and translates LINQ queries to SQL
 * text. Calling ToString on a query only needs the model, so those asserts inspect SQL without
 * running it. The calls that do run are expected to end in a SqlException from the connection
 * attempt.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Globalization;
using System.Linq;
using System.Threading;
using LORLARIA.Data;
using LORLARIA.Entity;
using Xunit;

namespace LORLARIA.Tests
{
    public class DataTests
    {
        [Fact]
        public void DynamicAttributeValuesAreConvertedOntoTheEntityByPropertyType()
        {
            // The culture is set to en-GB so "05/03/2020" reads day first as 5 March. It is
            // restored in finally because the culture belongs to the thread that also runs other
            // tests.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                var brand = new PI_Brand { ModifiedDate = new DateTime(2020, 1, 1) };
                // Values arrive either as text or already typed, such as 7L for an int property.
                // The unknown key NoSuchProperty is passed over without an error.
                new DLBrand().AssignCustomDictionaryToEntity(brand, new List<CustomDictionary>
                {
                    new CustomDictionary { Key = "ID", Value = "42" },
                    new CustomDictionary { Key = "ClientID_CH_tblClientBasic", Value = 7L },
                    new CustomDictionary { Key = "Description", Value = "  Acme  " },
                    new CustomDictionary { Key = "CreatedDate", Value = "05/03/2020 14:30:00" },
                    new CustomDictionary { Key = "ModifiedDate", Value = "" },
                    new CustomDictionary { Key = "NoSuchProperty", Value = "x" },
                });
                Assert.Equal(42L, brand.ID);
                // The long 7 lands in the int property.
                Assert.Equal(7, brand.ClientID_CH_tblClientBasic);
                // Whitespace around text is trimmed.
                Assert.Equal("Acme", brand.Description);
                Assert.Equal(new DateTime(2020, 3, 5, 14, 30, 0), brand.CreatedDate);
                // An empty nullable date leaves the value already there.
                Assert.Equal(new DateTime(2020, 1, 1), brand.ModifiedDate);
                // Text that can't be converted to the property's type throws FormatException,
                // unlike DataTableToList, which keeps the default.
                Assert.Throws<FormatException>(() => new DLBrand().AssignCustomDictionaryToEntity(brand, new List<CustomDictionary> { new CustomDictionary { Key = "ID", Value = "abc" } }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AnObjectFormStoresABlankNullableNumberAsNullAndSetsItsFlags()
        {
            // Starts at 6 so the assert shows the blank value replaced it with null. A blank
            // nullable date in the test above leaves the old value instead.
            var establishment = new PI_Establishment { ValidityInterval = 6 };

            new DLObject().AssignCustomDictionaryToEntity(establishment, new List<CustomDictionary>
            {
                new CustomDictionary { Key = "ValidityInterval", Value = "" },
                new CustomDictionary { Key = "InvoiceAddress", Value = "true" },
            });

            Assert.Null(establishment.ValidityInterval);
            // The text "true" sets the bool property.
            Assert.True(establishment.InvoiceAddress);
        }

        [Fact]
        public void TheContextLoadsTheWholeModelAndTranslatesTheDataQueriesToSqlWithoutADatabase()
        {
            using (var context = new pidevEntities())
            {
                // The MetadataWorkspace is reached through the ObjectContext behind the DbContext.
                var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
                // Loading the classes checks each entity type of the model against its class.
                workspace.LoadFromAssembly(typeof(pidevEntities).Assembly);
                // Counts the DbSet<> properties on the context by reflection. The conceptual
                // entity sets and the loaded object types must both match that count.
                int sets = typeof(pidevEntities).GetProperties().Count(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>));
                Assert.Equal(sets, workspace.GetEntityContainer("pidevEntities", DataSpace.CSpace).EntitySets.Count);
                Assert.Equal(sets, workspace.GetItems<System.Data.Entity.Core.Metadata.Edm.EntityType>(DataSpace.OSpace).Count);

                // ToString on an IQueryable gives the generated SQL without opening a connection;
                // the asserts check that each navigation property joins on its foreign key column.
                var sql = context.PI_Brand.Where(b => b.BUSINESSVERTICAL.ID_CLIENTBASIC == 7).Select(b => new { b.Description, b.PI_Entity.Name }).ToString();
                Assert.Contains("[dbo].[PI_Brand] AS [Extent1]", sql);
                Assert.Contains("JOIN [dbo].[BUSINESSVERTICAL] AS [Extent2] ON [Extent1].[ID_BusinessVerticals] = [Extent2].[ID]", sql);
                Assert.Contains("JOIN [dbo].[PI_Entity] AS [Extent3] ON [Extent1].[ID_PI_Entity] = [Extent3].[ID]", sql);
                Assert.Contains("[Extent2].[ID_CLIENTBASIC]", sql);

                // The navigation properties and the null defaults that the lookups, lists and the
                // task deletion use, as they use them.
                Assert.Contains("JOIN [dbo].[BUSINESSVERTICAL] AS [Extent2] ON [Extent1].[ID_BusinessVerticals] = [Extent2].[ID]",
                    context.PI_ContractStatus.Where(PB => PB.BUSINESSVERTICAL.ID_CLIENTBASIC == 7 && PB.BUSINESSVERTICAL.ID_VERTICALS == 2).ToString());
                Assert.Contains("[AgendamentorId_CH_tblagendamentor]",
                    context.PI_InspectionCommunication.Where(IC => IC.CH_tblAgendamentor.CH_tblProjectBasics.ClientId == 7).Select(IC => IC.CH_tblAgendamentor.ProjectId).ToString());
                Assert.Contains("[PIServiceTypeId_PI_TblMasterServiceType]",
                    context.PI_Jobs_Completed.Where(JC => JC.ScheduleName != null && JC.PI_TblMasterServiceType.PIServiceTypeId == 3).ToString());
                Assert.Contains("[ID_PI_ChecklistExecutionDetails]",
                    context.TM_Task.Where(a => a.PI_ChecklistExecutionDetails.ID == 5).ToString());
                Assert.Contains("JOIN [dbo].[WELMERIA_UI] AS [Extent2] ON [Extent1].[ID_WELMERIA_UI] = [Extent2].[ID]",
                    context.WELMERIA_UI_AccessLevels.Include("WELMERIA_UI").ToString());
                // A projection into CriticalCombinations with ?? 0 defaults must also translate,
                // reading the MinScore column.
                Assert.Contains("[MinScore]",
                    context.PI_PassCutoffConfiguration.Select(PC => new CriticalCombinations { MinimumScore = PC.MinScore ?? 0, Order = PC.SortOrder ?? 0 }).ToString());
            }
        }

        [Fact]
        public void AnEntityBecomesADictionaryOfItsScalarValuesWithoutItsNavigationProperties()
        {
            var brand = new PI_Brand { ID = 42, Description = "Acme", ID_BusinessVerticals = 3, BUSINESSVERTICAL = new BUSINESSVERTICAL { ID = 3 } };

            // Navigation properties are left out even when set, as BUSINESSVERTICAL is here.
            var values = new DLBrand().AssignEntityToDictionary(brand);

            // ID comes back boxed as long, so it is compared with 42L.
            Assert.Equal(42L, values["ID"]);
            Assert.Equal("Acme", values["Description"]);
            Assert.Equal(3L, values["ID_BusinessVerticals"]);
            Assert.False(values.ContainsKey("BUSINESSVERTICAL"));
            Assert.False(values.ContainsKey("PI_Entity"));
        }

        [Fact]
        public void TheObservationListAndAnUnfilteredStatusLookupReachTheDatabaseConnection()
        {
            long count = 0;
            // GetBaseException unwraps to the innermost error, which must be the SqlException from
            // the connection attempt.
            var fault = Record.Exception(() => new DLObservation().GetAllObservationPaging(1, null, 0, 10, "", ref count));

            // Nothing listens on the tests' server: the call gets past the model to the connection.
            Assert.IsType<SqlException>(fault.GetBaseException());
            // A lookup with no filter text at all gets there too.
            Assert.IsType<SqlException>(Record.Exception(() => new DLLookup().GetAllStatus(1, 1, 1, 0, null, 10, 0, ref count)).GetBaseException());
        }
    }
}
