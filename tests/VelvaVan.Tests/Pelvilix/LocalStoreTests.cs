/*
 * Checks the framework's local store end to end on a SQLite file. Each test's constructor picks a
 * new file path and keeps it in a static field. It then registers the context provider, the Entity
 * Framework local storage provider and a seed data migration, and the tests resolve the domain
 * entities service from the container. The Init migration creates both tables with raw SQL, and
 * SeedMigration adds one "seed" parent only when no parent exists. Parent saves and deletes its
 * children through that same service, which lets the tests follow children through add, update and
 * delete. Dispose clears SQLite's connection pools before deleting the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Pelvilix.Data.Models;
using Pelvilix.Models.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Xunit;

namespace VelvaVan.Tests.Pelvilix
{
    /// <summary>
    /// The store on a temporary SQLite file, through the services the app registers.
    /// </summary>
    public class LocalStoreTests : IDisposable
    {
        #region Test types

        /// <summary>
        /// Shared base of both test entities. Its sync members do nothing beyond trivial
        /// assignments, and the add and update checks stamp CreatedAt and ModifiedAt with the
        /// current UTC time.
        /// </summary>
        public abstract class Entity : IBaseEntity
        {
            public Guid ID { get; set; } = Guid.NewGuid();
            public string Name { get; set; }
            public DateTime CreatedAt { get; set; }
            public DateTime ModifiedAt { get; set; }
            public DateTime DeletedAt { get; set; }
            /// <summary>
            /// The three sync flags are kept out of the model, because the tables created by Init
            /// have no columns for them.
            /// </summary>
            [System.ComponentModel.DataAnnotations.Schema.NotMapped] public bool IsSynced { get; set; }
            [System.ComponentModel.DataAnnotations.Schema.NotMapped] public bool IsLightSynced { get; set; }
            [System.ComponentModel.DataAnnotations.Schema.NotMapped] public bool IsCanNotBeSynced { get; set; }
            /// <summary>
            /// The cache key is the entity's ID, given through an explicit interface
            /// implementation.
            /// </summary>
            Guid ICacheable.Key => ID;

            /// <summary>
            /// Resolved again on each access, so it returns whatever service the current test's
            /// constructor registered last.
            /// </summary>
            protected static IDomainEntitiesService Store => DependencyService.Instance.Get<IDomainEntitiesService>();

            public ISynchronizable CloneTo(ISynchronizable synchronizable) => synchronizable;
            public virtual Task<bool> AddOrUpdate() => Task.FromResult(true);
            public Task<bool> Delete() => Task.FromResult(true);
            public void VerifyBeforeAdd() => CreatedAt = DateTime.UtcNow;
            public void VerifyBeforeUpdate() => ModifiedAt = DateTime.UtcNow;
            public virtual Task VerifyBeforeDelete() => Task.CompletedTask;
            public void MarkUnSynced() => IsSynced = false;
        }

        /// <summary>
        /// Saves and deletes its children the way the app's entities do.
        /// </summary>
        public class Parent : Entity
        {
            public List<Child> Children { get; set; }

            /// <summary>
            /// A null Children list counts as a successful save. Otherwise the result is that of
            /// saving every child through the store; the round-trip test saves two children this
            /// way, and three after its update.
            /// </summary>
            public override async Task<bool> AddOrUpdate() => Children == null || await Store.AddOrUpdateItems(Children);

            /// <summary>
            /// Hands the children to the store for deletion when the parent is deleted; with a null
            /// list nothing is deleted. The test relies on this to find the Children table empty
            /// afterwards.
            /// </summary>
            public override Task VerifyBeforeDelete() => Children == null ? Task.CompletedTask : Store.DeleteItemsAsync(Children);
        }

        public class Child : Entity
        {
            public Guid ParentID { get; set; }
        }

        public class StoreDbContext : BaseDbContext
        {
            public DbSet<Parent> Parents { get; set; }
            public DbSet<Child> Children { get; set; }

            protected override void RegisterDbSets()
            {
                // Reads of Parent apply the optional filter, include the children and are
                // untracked. Child keeps the default reads registered through its BaseDbSet.
                RegisterDbSetInFactory(typeof(Parent), new BaseDbSet<Parent>(Parents), async f => await (f != null ? Parents.Where(f) : Parents).Include(x => x.Children).AsNoTracking().ToListAsync());
                RegisterDbSetInFactory(typeof(Child), new BaseDbSet<Child>(Children));
            }

            protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            {
                // The connection string is built from the base context's local database path.
                optionsBuilder.UseSqlite("Filename=" + GetLocalDataBasePath());
                base.OnConfiguring(optionsBuilder);
            }

            /// <summary>
            /// Truncation throws on this context; no test here truncates.
            /// </summary>
            protected override Task<bool> TruncateTable(string tableName) => throw new NotSupportedException();

            protected override Task<bool> TruncateTables(IEnumerable<string> tablesNames) => throw new NotSupportedException();
        }

        /// <summary>
        /// The attributes tie this migration to StoreDbContext, so it is found and applied when
        /// that context is migrated.
        /// </summary>
        [DbContext(typeof(StoreDbContext))]
        [Migration("20240101000000_Init")]
        public class Init : Migration
        {
            protected override void Up(MigrationBuilder migrationBuilder)
            {
                // Date columns are NOT NULL, and Children.ParentID references Parents.ID, so every
                // child row needs an existing parent row.
                migrationBuilder.Sql("CREATE TABLE Parents (ID TEXT PRIMARY KEY, Name TEXT, CreatedAt TEXT NOT NULL, ModifiedAt TEXT NOT NULL, DeletedAt TEXT NOT NULL)");
                migrationBuilder.Sql("CREATE TABLE Children (ID TEXT PRIMARY KEY, ParentID TEXT NOT NULL REFERENCES Parents (ID), Name TEXT, CreatedAt TEXT NOT NULL, ModifiedAt TEXT NOT NULL, DeletedAt TEXT NOT NULL)");
            }
        }

        public class StoreDbContextProvider : IDbContextProvider<StoreDbContext>
        {
            public bool IsDisposeContextForEveryTransaction => true;

            /// <summary>
            /// Reads the static path, which is how the file chosen in the test constructor reaches
            /// every context the framework creates.
            /// </summary>
            public StoreDbContext CreateContext() => new StoreDbContext { FileName = _filePath };
        }

        public class SeedMigration : IDataMigrationService
        {
            private readonly IDomainEntitiesService _domainEntitiesService;

            public SeedMigration(IDomainEntitiesService domainEntitiesService)
            {
                _domainEntitiesService = domainEntitiesService;
            }

            /// <summary>
            /// Returns true when a parent already exists, and otherwise returns the result of
            /// adding the seed. The first run finds none and adds "seed"; the second run finds it
            /// and adds nothing.
            /// </summary>
            public async Task<bool> Migrate() => (await _domainEntitiesService.GetBaseItemsAsync<Parent>()).Any() || await _domainEntitiesService.AddItem(new Parent { Name = "seed" });
        }

        #endregion

        /// <summary>
        /// Static because the nested provider has no reference to the test instance; each test's
        /// constructor overwrites it.
        /// </summary>
        private static string _filePath;

        public LocalStoreTests()
        {
            Host.PlatformServices.Start();
            // A new GUID per test instance, so no two tests share a store file.
            _filePath = Path.Combine(Path.GetTempPath(), $"store-{Guid.NewGuid()}.db");
            // A new startup application on a new provider. The tests then resolve everything
            // through DependencyService.Instance.
            new StartUpApplication(new DependencyServiceProvider())
                .RegisterDbContextProvider<StoreDbContextProvider, StoreDbContext>()
                .RegisterLocalStorageProvider<EntityFrameworkLocalStorageProvider<StoreDbContext>>()
                .RegisterDataMigrationService<SeedMigration>();
        }

        public void Dispose()
        {
            // Pooled connections are closed first so the file can be deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(_filePath);
        }

        [Fact]
        public async Task MigrationCreatesTheStoreFileAndThenRunsTheDataMigration()
        {
            var store = DependencyService.Instance.Get<IDomainEntitiesService>();

            // Both runs report success. The second must not add a second seed, which the single
            // name checked below confirms.
            Assert.True(await store.RunMigrationIfNeeded());
            Assert.True(await store.RunMigrationIfNeeded());

            // The storage provider reports the very path chosen in the constructor.
            Assert.Equal(_filePath, DependencyService.Instance.Get<ILocalStorageProvider>().FilePath);
            Assert.Equal(new[] { "seed" }, (await store.GetBaseItemsAsync<Parent>()).Select(x => x.Name));
        }

        [Fact]
        public async Task ItemsRoundTripWithTheirChildrenAndTheCacheFollowsTheWrites()
        {
            var store = DependencyService.Instance.Get<IDomainEntitiesService>();
            await store.RunMigrationIfNeeded();
            var parent = new Parent { Name = "project" };
            parent.Children = new List<Child> { new Child { Name = "level 1", ParentID = parent.ID }, new Child { Name = "level 2", ParentID = parent.ID } };
            // A snapshot of the cache before any write; its count is compared after the parent is
            // deleted again.
            var cached = await store.GetItemsFromCacheAsync<Parent>();

            // Saving the parent also saves its two children through Parent.AddOrUpdate.
            Assert.True(await store.AddItem(parent));
            var read = await store.GetItemAsync<Parent>(parent.ID);
            // Sorted by name, because the test does not rely on read order.
            Assert.Equal(new[] { "level 1", "level 2" }, read.Children.Select(x => x.Name).OrderBy(x => x));
            // Reading without children leaves the list null, not empty.
            Assert.Null((await store.GetItemWithoutChildrenAsync<Parent>(parent.ID)).Children);

            read.Name = "renamed";
            read.Children.Add(new Child { Name = "level 3", ParentID = parent.ID });
            Assert.True(await store.AddOrUpdateItem(read));
            Assert.Equal("renamed", (await store.GetItemAsync<Parent>(parent.ID)).Name);
            // The child added to the read copy was saved by the update: three children now carry
            // this ParentID.
            Assert.Equal(3, (await store.GetItemsWithoutChildrenAsync<Child>(x => x.ParentID == parent.ID)).Count);
            Assert.Contains(await store.GetItemsFromCacheAsync<Parent>(), x => x.Name == "renamed");

            // The first delete succeeds and the second reports false, because the item is already
            // gone.
            Assert.True(await store.DeleteItemAsync(read));
            Assert.False(await store.DeleteItemAsync(read));
            // No child rows remain at all; the seed parent had none, and this parent's children
            // went with it.
            Assert.Empty(await store.GetItemsWithoutChildrenAsync<Child>());
            Assert.DoesNotContain(await store.GetItemsFromCacheAsync<Parent>(), x => x.ID == parent.ID);
            // The cache is back to the size it had before the parent was added.
            Assert.Equal(cached.Count, (await store.GetItemsFromCacheAsync<Parent>()).Count);
        }
    }
}
