using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using CaldaTia;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Settings;
using CaldaTia.Core.ViewModels.Profile;
using ReactiveUI;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Dtos.Profile;
using Xunit;

namespace CaldaTia.Tests.Core
{
    public class CoreRulesTests
    {
        [Fact]
        public void ReactiveProperty_NotifiesAChangeOnceAndAnEqualValueNever()
        {
            var viewModel = new HobbyOrInterestViewModel(new HobbyDTO { Id = 1, Title = "Chess" });
            var seen = new List<string>();
            var changed = new List<string>();
            viewModel.WhenAnyValue(x => x.Display).Subscribe(seen.Add);
            ((INotifyPropertyChanged)viewModel).PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            viewModel.Display = "Chess";
            viewModel.Display = "Go";
            viewModel.Display = "Go";

            Assert.Equal(new[] { "Chess", "Go" }, seen);
            Assert.Equal(new[] { "Display" }, changed);
        }

        [Fact]
        public void SettingsFactory_ReadsTheEmbeddedSettings()
        {
            var settings = SettingsFactory.CreateSettings();

            Assert.Equal("http://127.0.0.1:5080", settings.ApiUrl);
            Assert.False(string.IsNullOrEmpty(settings.AppName));
        }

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
