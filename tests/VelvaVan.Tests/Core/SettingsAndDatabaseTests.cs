using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Pelvilix.Services;
using VelvaVan.Core.Settings;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using Xunit;

namespace VelvaVan.Tests.Core
{
    /// <summary>
    /// The embedded settings and the local database that the app starts from.
    /// </summary>
    public class SettingsAndDatabaseTests
    {
        public SettingsAndDatabaseTests()
        {
            Host.PlatformServices.Start();
            new StartUpApplication(new DependencyServiceProvider());
        }

        [Fact]
        public void ReloadEndpointsBuildsTheRoutesFromTheEmbeddedSettingsOfTheBuildEnvironment()
        {
            GlobalSettings.ReloadEndpoints();

            Assert.Equal(enEnvironmentType.QA, GlobalSettings.Environment);
            Assert.Equal("http://127.0.0.1:5080/asws/qa/carina/gateway/v1/projects", GlobalSettings.ProjectsAPI);
            Assert.StartsWith("http://127.0.0.1:5080/hc/authorize?client_id=", GlobalSettings.AuthorizeAPI);
        }

        [Fact]
        public async Task MigrationsCreateTheLocalDatabase()
        {
            var folder = Xamarin.Essentials.FileSystem.AppDataDirectory;
            Xamarin.Essentials.FileSystem.AppDataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                using (var context = new ApplicationDbContext { FileName = "migrations.db" })
                {
                    await context.Database.MigrateAsync();

                    Assert.Equal(4, (await context.Database.GetAppliedMigrationsAsync()).Count());
                    Assert.Empty(await context.ProjectDbSet.ToListAsync());
                    Assert.Empty(await context.UsersDbSet.ToListAsync());
                }
            }
            finally
            {
                SqliteConnection.ClearAllPools();
                Directory.Delete(Xamarin.Essentials.FileSystem.AppDataDirectory, true);
                Xamarin.Essentials.FileSystem.AppDataDirectory = folder;
            }
        }
    }
}
