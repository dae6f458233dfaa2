/*
 * Points the static persistent and cache database paths of DataAccess into a new temporary folder
 * before any read or write, so each run starts empty. It then checks that a setting and a cached
 * institution list read back as written, and that an unknown setting key reads as null.
 */
using System.Collections.Generic;
using System.IO;
using CaldaTia;
using CaldaTia.Core.Environment;
using StudentEngage.Models.Dtos.Institutions;
using Xunit;

namespace CaldaTia.Tests.Core
{
    public class CoreRulesTests
    {
        [Fact]
        public void DataAccess_RoundTripsSettingsAndCache()
        {
            var folder = Directory.CreateTempSubdirectory("caldatia-data").FullName;
            DataAccess.DbPathPersistant = Path.Combine(folder, "main.db3");
            DataAccess.DbPathCache = Path.Combine(folder, "cache.db3");

            DataAccess.SetSetting(new Setting { Key = "Language", Value = "cy-GB" });
            DataAccess.PutInCache(new List<InstitutionDTO> { new InstitutionDTO { Id = 4, Name = "Northgate" } });

            Assert.Equal("cy-GB", DataAccess.GetSetting("Language").Value);
            Assert.Equal("Northgate", Assert.Single(DataAccess.ReadCache<List<InstitutionDTO>>()).Name);
            Assert.Null(DataAccess.GetSetting("Missing"));
        }
    }
}
