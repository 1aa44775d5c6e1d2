using System;
using System.Collections.Generic;
using System.Globalization;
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
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                var brand = new PI_Brand { ModifiedDate = new DateTime(2020, 1, 1) };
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
                Assert.Equal(7, brand.ClientID_CH_tblClientBasic);
                Assert.Equal("Acme", brand.Description);
                Assert.Equal(new DateTime(2020, 3, 5, 14, 30, 0), brand.CreatedDate);
                // An empty nullable date leaves the value already there.
                Assert.Equal(new DateTime(2020, 1, 1), brand.ModifiedDate);
                Assert.Throws<FormatException>(() => new DLBrand().AssignCustomDictionaryToEntity(brand, new List<CustomDictionary> { new CustomDictionary { Key = "ID", Value = "abc" } }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
