/*
 * Maps the app's entities to a local SQLite database through Entity Framework Core and registers
 * every entity set with the base context's factory. Some registrations also pass a loader. A
 * loader takes an optional filter and returns matching rows with chosen related entities eagerly
 * loaded and no change tracking. The IsJALLALIA flag picks which Project loader is registered, and
 * setting it runs registration again. The rest of the class configures the SQLite connection with
 * split queries, applies migrations, and empties tables with raw DELETE statements.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Microsoft.EntityFrameworkCore;
using System;
using System.Buffers;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Pelvilix.Data.Models;
using Pelvilix.Models.Contracts;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class ApplicationDbContext : BaseDbContext
    {
        public DbSet<User> UsersDbSet { get; set; }
        public DbSet<UserSubscribtion> UserSubscribtionDbSet { get; set; }
        public DbSet<UserSettings> UserSettingsDbSet { get; set; }
        public DbSet<Country> CountryDbSet { get; set; }

        public DbSet<SearchSuggestion> SearchSuggestionDbSet { get; set; }

        public DbSet<Question> QuestionDbSet { get; set; }

        public DbSet<Project> ProjectDbSet { get; set; }
        public DbSet<ProjectLevel> ProjectLevelDbSet { get; set; }
        public DbSet<ProfessionalServiceInfo> ProfessionalServiceInfoDbSet { get; set; }
        public DbSet<Comment> CommentDbSet { get; set; }
        public DbSet<CurtainWallEJ> CurtainWallEJDbSet { get; set; }
        public DbSet<Document> DocumentDbSet { get; set; }
        /// <summary>
        /// Two entity types are named Document, so this set uses the full ProfessionalServices name
        /// to keep it apart from DocumentDbSet.
        /// </summary>
        public DbSet<VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document> DocumentProfServicesDbSet { get; set; }
        public DbSet<JointEJ> JointDbSet { get; set; }
        public DbSet<EndoShieldEJ> EndoShieldEJDbSet { get; set; }
        public DbSet<SteelProtectionEJ> SteelProtectionEJDbSet { get; set; }
        public DbSet<PenetrationEJ> PenetrationDbSet { get; set; }
        public DbSet<RevisionEJ> RevisionDbSet { get; set; }
        public DbSet<Solution> SolutionDbSet { get; set; }
        public DbSet<Typical> TypicalDbSet { get; set; }
        public DbSet<Product> ProductDbSet { get; set; }
        public DbSet<InstanceClass> InstanceClassDbSet { get; set; }
        public DbSet<Instance> InstanceDbSet { get; set; }
        public DbSet<Validation> ValidationDbSet { get; set; }
        public DbSet<OneOfCondition> OneOfConditionDbSet { get; set; }
        public DbSet<OneOfConditionValue> OneOfConditionValueDbSet { get; set; }

        private bool _isJALLALIA;
        /// <summary>
        /// The setter calls RegisterDbSets right after storing the value, so every set is
        /// registered again, including the Project loader for the new flag.
        /// </summary>
        public bool IsJALLALIA { get { return _isJALLALIA; } set { _isJALLALIA = value; RegisterDbSets(); } }

        protected override void RegisterDbSets()
        {

            // In each loader, f is a filter expression. When f is null the whole set is queried,
            // otherwise Where(f) runs before the includes. For example, f = x => x.Id == 5 returns
            // a list of at most the matching users, each with UserSettings and UserSubscribtion
            // filled. AsNoTracking means the returned objects are not tracked by this context.
            RegisterDbSetInFactory<User>(typeof(User), new BaseDbSet<User>(UsersDbSet), async (f) => await (f != null ? UsersDbSet.Where(f) : UsersDbSet)
                    .Include(x => x.UserSettings).Include(x => x.UserSubscribtion)
                    .AsNoTracking()
                    .ToListAsync());
            // These registrations pass no loader, so no related entities are eagerly loaded for
            // these types here.
            RegisterDbSetInFactory<UserSettings>(typeof(UserSettings), new BaseDbSet<UserSettings>(UserSettingsDbSet));
            RegisterDbSetInFactory<UserSubscribtion>(typeof(UserSubscribtion), new BaseDbSet<UserSubscribtion>(UserSubscribtionDbSet));
            RegisterDbSetInFactory<Country>(typeof(Country), new BaseDbSet<Country>(CountryDbSet));
            RegisterDbSetInFactory<SearchSuggestion>(typeof(SearchSuggestion), new BaseDbSet<SearchSuggestion>(SearchSuggestionDbSet));
            RegisterDbSetInFactory<Question>(typeof(Question), new BaseDbSet<Question>(QuestionDbSet));


            // When the flag is true, the Project loader adds the whole ProfessionalServices graph
            // on top of the solution and level includes used in the other branch.
            if (IsJALLALIA)
            {
                // Each Include(x => x.ProfessionalServices) is repeated because a ThenInclude only
                // continues its own chain, so every child navigation needs its own path from
                // Project.
                RegisterDbSetInFactory<Project>(typeof(Project), new BaseDbSet<Project>(ProjectDbSet), async (f) => await (f != null ? ProjectDbSet.Where(f) : ProjectDbSet)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.CommentsObjects)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.Documents)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.CurtainWallObject)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.JointObject)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.EndoShieldObject)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.PenetrationObject)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.QuestionObject)
                .Include(x => x.ProfessionalServices).ThenInclude(x => x.RevisionObject)

                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Documents)
                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Products)
                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Parameters)
                .Include(x => x.Levels).ThenInclude(x => x.Solutions)

                .AsNoTracking()
                .ToListAsync());




            }
            else
            {

                // This branch keeps the solution, typical and level includes but leaves
                // ProfessionalServices unloaded on the returned projects.
                RegisterDbSetInFactory<Project>(typeof(Project), new BaseDbSet<Project>(ProjectDbSet), async (f) => await (f != null ? ProjectDbSet.Where(f) : ProjectDbSet)
                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Documents)
                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Products)
                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Parameters)
                .Include(x => x.Levels).ThenInclude(x => x.Solutions)


                .AsNoTracking()
                .ToListAsync());


            }

            // Levels load their solutions down to each typical's documents, products and
            // parameters, matching the depth used under Project.Solutions.
            RegisterDbSetInFactory<ProjectLevel>(typeof(ProjectLevel), new BaseDbSet<ProjectLevel>(ProjectLevelDbSet), async (f) => await (f != null ? ProjectLevelDbSet.Where(f) : ProjectLevelDbSet)

                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Documents)
                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Products)
                .Include(x => x.Solutions).ThenInclude(x => x.TypicalsItems).ThenInclude(x => x.Parameters)


                .AsNoTracking()
                .ToListAsync());
            // Loads a professional service with the same eight related navigations that the
            // IsJALLALIA Project loader reaches through ProfessionalServices.
            RegisterDbSetInFactory<ProfessionalServiceInfo>(typeof(ProfessionalServiceInfo), new BaseDbSet<ProfessionalServiceInfo>(ProfessionalServiceInfoDbSet), async (f) => await (f != null ? ProfessionalServiceInfoDbSet.Where(f) : ProfessionalServiceInfoDbSet)
                .Include(x => x.Documents).Include(x => x.CommentsObjects).Include(x => x.CurtainWallObject).
                Include(x => x.JointObject).Include(x => x.EndoShieldObject).Include(x => x.PenetrationObject).Include(x => x.QuestionObject).Include(x => x.RevisionObject)
                .AsNoTracking()
                .ToListAsync());
            // This loader adds no includes; it still returns untracked comments and applies the
            // optional filter.
            RegisterDbSetInFactory<Comment>(typeof(Comment), new BaseDbSet<Comment>(CommentDbSet), async (f) => await (f != null ? CommentDbSet.Where(f) : CommentDbSet)
                .AsNoTracking()
                .ToListAsync());

            RegisterDbSetInFactory<CurtainWallEJ>(typeof(CurtainWallEJ), new BaseDbSet<CurtainWallEJ>(CurtainWallEJDbSet));
            RegisterDbSetInFactory<EndoShieldEJ>(typeof(EndoShieldEJ), new BaseDbSet<EndoShieldEJ>(EndoShieldEJDbSet));
            RegisterDbSetInFactory<SteelProtectionEJ>(typeof(SteelProtectionEJ), new BaseDbSet<SteelProtectionEJ>(SteelProtectionEJDbSet));
            RegisterDbSetInFactory<Document>(typeof(Document), new BaseDbSet<Document>(DocumentDbSet));
            RegisterDbSetInFactory<VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document>(typeof(VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document), new BaseDbSet<VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document>(DocumentProfServicesDbSet));
            RegisterDbSetInFactory<JointEJ>(typeof(JointEJ), new BaseDbSet<JointEJ>(JointDbSet));
            RegisterDbSetInFactory<PenetrationEJ>(typeof(PenetrationEJ), new BaseDbSet<PenetrationEJ>(PenetrationDbSet));
            RegisterDbSetInFactory<RevisionEJ>(typeof(RevisionEJ), new BaseDbSet<RevisionEJ>(RevisionDbSet));


            // This is the only loader here that includes InstancesItems, so solutions reached
            // through Project or ProjectLevel come back without their instances.
            RegisterDbSetInFactory<Solution>(typeof(Solution), new BaseDbSet<Solution>(SolutionDbSet), async (f) => await (f != null ? SolutionDbSet.Where(f) : SolutionDbSet)
            .Include(x => x.TypicalsItems).ThenInclude(x => x.Documents)
            .Include(x => x.TypicalsItems).ThenInclude(x => x.Products)
            .Include(x => x.TypicalsItems).ThenInclude(x => x.Parameters)
            .Include(x => x.InstancesItems)
            .AsNoTracking()
                .ToListAsync());
            // Typicals loaded on their own have no loader here, unlike typicals reached through a
            // solution, which come with documents, products and parameters.
            RegisterDbSetInFactory<Typical>(typeof(Typical), new BaseDbSet<Typical>(TypicalDbSet));
            RegisterDbSetInFactory<Product>(typeof(Product), new BaseDbSet<Product>(ProductDbSet));
            RegisterDbSetInFactory<InstanceClass>(typeof(InstanceClass), new BaseDbSet<InstanceClass>(InstanceClassDbSet));
            RegisterDbSetInFactory<Instance>(typeof(Instance), new BaseDbSet<Instance>(InstanceDbSet));
            RegisterDbSetInFactory<Validation>(typeof(Validation), new BaseDbSet<Validation>(ValidationDbSet));
            RegisterDbSetInFactory<OneOfCondition>(typeof(OneOfCondition), new BaseDbSet<OneOfCondition>(OneOfConditionDbSet));
            RegisterDbSetInFactory<OneOfConditionValue>(typeof(OneOfConditionValue), new BaseDbSet<OneOfConditionValue>(OneOfConditionValueDbSet));






        }

        public ApplicationDbContext() : base()
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {


            // Initialises the SQLitePCL native SQLite provider before the connection is configured
            // below.
            SQLitePCL.Batteries_V2.Init();

            // The database file path comes from GetLocalDataBasePath and is put into the Filename
            // connection string key.
            optionsBuilder.UseSqlite("Filename=" + GetLocalDataBasePath(), p =>
            {

                // With the many collection includes above, split queries make EF Core load each
                // included collection in its own SQL statement. Without this, one large join would
                // repeat parent rows for every combination of children.
                p.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery);
            });

            // The base configuration runs after the SQLite provider has been set on the builder.
            base.OnConfiguring(optionsBuilder);

        }



        protected override Task MigrateProtected()
        {

            // MigrateAsync applies any pending EF Core migrations to the SQLite file and creates
            // the database if it does not yet exist.
            return this.Database.MigrateAsync();


        }

        /// <summary>
        /// Wraps a table name in double quotes and doubles any quote inside it, so the name is read
        /// as one identifier. For example, my"tbl becomes "my""tbl". A null name gives a pair of
        /// quotes with nothing between them.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + name?.Replace("\"", "\"\"") + "\"";
        }

        protected override async Task<bool> TruncateTable(string tableName)
        {
            // SQLite has no TRUNCATE statement, so an unfiltered DELETE removes every row instead.
            var sql = $@"DELETE FROM {QuoteIdentifier(tableName)}";
            LogService.Log(sql, "TruncateTable");
            var result = await Database.ExecuteSqlRawAsync(sql);
            // ExecuteSqlRawAsync returns the affected row count, so an already empty table also
            // gives false, not only a failure.
            return result > 0;
        }

        protected override async Task<bool> TruncateTables(System.Collections.Generic.IEnumerable<string> tablesNames)
        {
            var sqlCommand = "PRAGMA foreign_keys=OFF;" + Environment.NewLine +
                string.Join(Environment.NewLine, tablesNames.Select(x => $"DELETE FROM {QuoteIdentifier(x)};")) + ";PRAGMA foreign_keys=ON;";
            LogService.Log(sqlCommand, "TruncateTables");
            var result = await Database.ExecuteSqlRawAsync(sqlCommand);
            // True only when the affected count reported for the batch is positive, so clearing
            // tables that were already empty reports false.
            return result > 0;
        }
    }
}
