/*
 * Adds ten nullable columns to the EndoShields table, drops them again on rollback, and records
 * the whole entity model as it stands once that change is in place. Up and Down mirror each other
 * column for column, so running Down after Up returns EndoShields to its earlier shape, losing
 * only the data written to the new columns. BuildTargetModel works in three passes over entity
 * types named by string. The first pass declares each entity's columns, key, indexes and table.
 * The second adds each foreign key with its delete rule, and the third adds the inverse
 * navigations on the principal side.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;


namespace VelvaVan.ConsoleApp.Migrations
{
    /// <summary>
    /// EF Core applies a migration to a context only when this attribute names that context's type.
    /// A migration naming another context, or none, is skipped when ApplicationDbContext is
    /// migrated.
    /// </summary>
    [DbContext(typeof(VelvaVan.Standard.Models.App.Entities.ApplicationDbContext))]
    [Migration("20220810091417_m18")]
    public class m18 : Migration
    {
        /// <summary>
        /// Each column is added with nullable set to true and no default value, so every existing
        /// EndoShields row gets NULL in all ten columns. No data backfill is needed, and code
        /// reading older rows must handle null in each new property. The store types given here
        /// match the property types declared for EndoShieldEJ further down: string maps to TEXT and
        /// bool? to INTEGER.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column name must equal the EndoShieldEJ property name in the target model,
            // because no HasColumnName override is set for it there. If the two names differ, EF
            // Core maps the property to a column this migration never created.
            migrationBuilder.AddColumn<string>(
                name: "EndoShieldApplication",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // This is a free-text TEXT column. It has no index and takes part in no key, so adding
            // it changes no constraint on EndoShields.
            migrationBuilder.AddColumn<string>(
                name: "EndoShieldApplicationOther",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // This column sits beside the existing EndoShieldFRating column, which Up leaves
            // untouched. Only the Other variant is added here, so both columns exist on the table
            // after Up.
            migrationBuilder.AddColumn<string>(
                name: "EndoShieldFRatingOther",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // Like the other string columns, it stores NULL rather than an empty string for
            // existing rows. A query filtering on an empty string will therefore not match rows
            // that predate this migration.
            migrationBuilder.AddColumn<string>(
                name: "EndoShieldServiceItem",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // This is a nullable TEXT column for EndoShields only. It has no index and no foreign
            // key, so Down can drop it without touching any other table.
            migrationBuilder.AddColumn<string>(
                name: "EndoShieldServiceOther",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // This is the only non-string column Up adds. The bool is stored as INTEGER, and
            // because it is nullable it holds three states: NULL, 0 or 1. That matches the bool?
            // FirestopCustomDetail declared for EndoShieldEJ below. Columns with the same name
            // exist on CurtainWalls and Penetrations, but this call changes EndoShields alone.
            migrationBuilder.AddColumn<bool>(
                name: "FirestopCustomDetail",
                table: "EndoShields",
                type: "INTEGER",
                nullable: true);

            // The size is stored as TEXT, not as a number, so any ordering done by the database
            // compares strings. For example, "10" sorts before "9".
            migrationBuilder.AddColumn<string>(
                name: "MaximumSize",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // This column is the counterpart of MaximumSize and is also TEXT. Nothing in the
            // schema checks that MinimumSize is not greater than MaximumSize, because both are
            // plain strings.
            migrationBuilder.AddColumn<string>(
                name: "MinimumSize",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // Despite a name that reads like a yes/no answer, this column is a string column
            // stored as TEXT, not a bool. Code reading it gets a string or null.
            migrationBuilder.AddColumn<string>(
                name: "MultipleServiceItemsWrappingTogether",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);

            // This is the last of the ten columns. It is TEXT and nullable like the other string
            // columns Up adds.
            migrationBuilder.AddColumn<string>(
                name: "ServiceItemsNotWrapped",
                table: "EndoShields",
                type: "TEXT",
                nullable: true);
        }

        /// <summary>
        /// Drops exactly the ten columns Up added, each from EndoShields by name. Any values stored
        /// in them are lost. Running Up again recreates the columns empty, with NULL in every row.
        /// No index or key refers to these columns in the target model, so the order of the drops
        /// does not matter.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The table name is given for each drop, so a column with the same name on any other
            // table is never touched.
            migrationBuilder.DropColumn(
                name: "EndoShieldApplication",
                table: "EndoShields");

            migrationBuilder.DropColumn(
                name: "EndoShieldApplicationOther",
                table: "EndoShields");

            // Only the Other column goes. EndoShieldFRating, which Up never added, stays on the
            // table.
            migrationBuilder.DropColumn(
                name: "EndoShieldFRatingOther",
                table: "EndoShields");

            migrationBuilder.DropColumn(
                name: "EndoShieldServiceItem",
                table: "EndoShields");

            migrationBuilder.DropColumn(
                name: "EndoShieldServiceOther",
                table: "EndoShields");

            // This drops FirestopCustomDetail from EndoShields only. The columns of the same name
            // on CurtainWalls and Penetrations, and FirestopCustomDetails on Joints, remain.
            migrationBuilder.DropColumn(
                name: "FirestopCustomDetail",
                table: "EndoShields");

            // The two size columns are dropped separately. Down has no step that saves their
            // values first, so what they held is gone after this call.
            migrationBuilder.DropColumn(
                name: "MaximumSize",
                table: "EndoShields");

            migrationBuilder.DropColumn(
                name: "MinimumSize",
                table: "EndoShields");

            migrationBuilder.DropColumn(
                name: "MultipleServiceItemsWrappingTogether",
                table: "EndoShields");

            // After this drop EndoShields is back to the columns the target model lists for
            // EndoShieldEJ, minus the ten that Up adds.
            migrationBuilder.DropColumn(
                name: "ServiceItemsNotWrapped",
                table: "EndoShields");
        }

        /// <summary>
        /// Describes the model that exists after Up has run; it issues no SQL against the database.
        /// Entities are named by full type-name strings, not CLR types, so this model does not
        /// depend on the current shape of those classes. The method runs in three passes: first
        /// columns, keys, indexes and table names for each entity, then each relationship, then the
        /// inverse navigations. Calling Entity again with the same name reopens the builder already
        /// set up, so later passes add to earlier ones instead of replacing them.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "5.0.7");

            // The Comment entity is stored in the Discussions table. Its DiscussionId column
            // points to ProfessionalServiceInfo and its UserID column points to User. AuthorID, by
            // contrast, is a plain Guid column with no index and no relationship in this model.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Comment", b =>
                {
                    // Because the key is a Guid with ValueGeneratedOnAdd, EF Core creates the Guid
                    // on the client when an entity is added with an empty ID. The value is then
                    // stored as TEXT. Every entity in this model declares its ID key the same way.
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("AuthorID")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    // CreatedBy and ModifiedBy are nullable Guids with no index and no foreign
                    // key, so the database does not check that they refer to an existing user.
                    // Every entity except Country and User carries this pair.
                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    // DeletedAt, like CreatedAt and ModifiedAt, is a non-nullable DateTime stored
                    // as TEXT, so each row holds a value in it. Every entity in this model carries
                    // these three columns.
                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    // This is the foreign key to ProfessionalServiceInfo, configured in the
                    // relationship pass below. Because the Guid is non-nullable, every comment
                    // must belong to one ProfessionalServiceInfo.
                    b.Property<System.Guid>("DiscussionId")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserDetails")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    // This flag is stored as INTEGER (0 or 1) and, being non-nullable, never holds
                    // NULL.
                    b.Property<bool>("WasRead")
                        .HasColumnType("INTEGER");

                    // Both indexes are non-unique. One ProfessionalServiceInfo can own many
                    // comments through DiscussionId, and one user can own many comments through
                    // UserID. Each index backs the foreign key of the same name.
                    b.HasKey("ID");

                    b.HasIndex("DiscussionId");

                    b.HasIndex("UserID");

                    // The table name differs from the class name, so raw SQL must use Discussions.
                    // The name Comment will not work.
                    b.ToTable("Discussions");
                });

            // Country is the one entity here with no UserID, no CreatedBy or ModifiedBy, and no
            // relationships. Deleting a user therefore never removes WorkflowCountries rows.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Country", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("Code")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // The value is an int stored as INTEGER. The model gives no mapping from these
                    // numbers to names.
                    b.Property<int>("WorkflowRegionType")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    // This is one of several tables named differently from their entity. Country
                    // is stored in WorkflowCountries.
                    b.ToTable("WorkflowCountries");
                });

            // This is the Document type in the App.Entities namespace, stored in TypicalDocuments.
            // A separate ProfessionalServices.Document entity also exists, so the full names used
            // here are what keep the two apart.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Document", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    // DocumentId is an ordinary int column, not the key. The key is ID, a Guid,
                    // and nothing makes DocumentId unique.
                    b.Property<int>("DocumentId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ExternalId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExternalUrl")
                        .HasColumnType("TEXT");

                    // IdJson and TypicalIdJson are plain int columns. Neither is a foreign key, so
                    // the database does not check them against any other table.
                    b.Property<int>("IdJson")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    // TypicalID, spelled with a capital D, is the foreign key to Typical. The
                    // HasForeignKey call below must use this exact spelling; InstanceClass spells
                    // its own key TypicalId.
                    b.Property<System.Guid>("TypicalID")
                        .HasColumnType("TEXT");

                    b.Property<int>("TypicalIdJson")
                        .HasColumnType("INTEGER");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("TypicalID");

                    b.HasIndex("UserID");

                    // Rows here depend on Typical through a cascade relationship. Deleting a
                    // Typical deletes its TypicalDocuments rows as well.
                    b.ToTable("TypicalDocuments");
                });

            // An Instance row links one Solution to one User and has no other data columns beyond
            // the audit fields.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Instance", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    // This is the required foreign key to Solution. It is non-nullable, so an
                    // Instance cannot exist without a Solution.
                    b.Property<System.Guid>("SolutionId")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("SolutionId");

                    b.HasIndex("UserID");

                    b.ToTable("Instances");
                });

            // InstanceClass is stored in InstanceClasses. Many of these rows belong to one
            // Typical, which reaches them through its Parameters collection. Each row can have at
            // most one Validation row, pointing back through InstanceClassesId.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    // Default is a string here, while OneOfConditionValue declares its own Default
                    // as a bool. Code handling both must not treat the two as the same type.
                    b.Property<string>("Default")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<int>("IdJson")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Label")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskedValue")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // Order and Tier are non-nullable ints, so every row stores a number, with 0
                    // when none is set. No index is defined on either column.
                    b.Property<int>("Order")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Tier")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    // This is the foreign key to Typical, spelled TypicalId. The HasForeignKey
                    // call for InstanceClass must match this spelling exactly.
                    b.Property<System.Guid>("TypicalId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Unit")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Value")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("TypicalId");

                    b.HasIndex("UserID");

                    b.ToTable("InstanceClasses");
                });

            // OneOfCondition is stored in Conditions. Its only relationship is the required link
            // to User, and it has no foreign key to OneOfConditionValue or to any other entity.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.OneOfCondition", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    // This is a string property named Guid, separate from the ID key. It has no
                    // index and no uniqueness rule.
                    b.Property<string>("Guid")
                        .HasColumnType("TEXT");

                    b.Property<string>("Key")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.Property<string>("ValueColumn")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("UserID");

                    b.ToTable("Conditions");
                });

            // OneOfConditionValue is stored in ConditionValues and, like OneOfCondition, relates
            // only to User. Its OptionsIdsColumn and TypicalIdsColumn columns are strings with no
            // foreign key, so the database does not check that any ids they hold exist.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.OneOfConditionValue", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    // Default is a non-nullable bool here, stored as INTEGER, so each row is
                    // either 0 or 1.
                    b.Property<bool>("Default")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Guid")
                        .HasColumnType("TEXT");

                    b.Property<string>("Key")
                        .HasColumnType("TEXT");

                    b.Property<string>("Label")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("OptionsIdsColumn")
                        .HasColumnType("TEXT");

                    // Result is an int stored as INTEGER. The model does not restrict which values
                    // it may hold.
                    b.Property<int>("Result")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TypicalIdsColumn")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("UserID");

                    b.ToTable("ConditionValues");
                });

            // Product is stored in Products and belongs to a Typical through SolutionTypicalsId,
            // not through a column named TypicalId. The Typical navigation and the Products
            // collection on Typical are wired in the relationship pass.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Product", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("Abbreviations")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("DefaultProductSize")
                        .HasColumnType("TEXT");

                    b.Property<string>("DefaultValues")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<int>("ExternalId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Formula")
                        .HasColumnType("TEXT");

                    // The HasColumnName value equals the property name, so the column is still
                    // named IdJson. The call only states that name explicitly.
                    b.Property<int>("IdJson")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IdJson");

                    // The flag is nullable, so it holds three states: NULL, 0 or 1. A missing
                    // value is kept apart from false.
                    b.Property<bool?>("IsWallMultiplierAvailable")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("PDP_ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("PDP_URL")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProductUnit")
                        .HasColumnType("TEXT");

                    b.Property<string>("Role")
                        .HasColumnType("TEXT");

                    // This Guid is the foreign key to Typical, although its name mentions solution
                    // typicals. The relationship pass refers to it by this exact string.
                    b.Property<System.Guid>("SolutionTypicalsId")
                        .HasColumnType("TEXT");

                    b.Property<string>("TranslationKey")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("SolutionTypicalsId");

                    b.HasIndex("UserID");

                    b.ToTable("Products");
                });

            // CurtainWallEJ is stored in CurtainWalls and holds one form's fields for a
            // ProfessionalServiceInfo. It is linked one-to-one through RequestId. Some flags are
            // non-nullable bools (CurtainWallLRating, CurtainWallMovement,
            // IsVerticalAssemblyCurtainWall), while others (FirestopCustomDetail,
            // IsJointPenetrated, PA50) are nullable and can stay NULL.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.CurtainWallEJ", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationType")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("CurtainWallAccessibility")
                        .HasColumnType("TEXT");

                    b.Property<string>("CurtainWallConditionDescription")
                        .HasColumnType("TEXT");

                    b.Property<string>("CurtainWallFRating")
                        .HasColumnType("TEXT");

                    b.Property<bool>("CurtainWallLRating")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CurtainWallMaxJointWidth")
                        .HasColumnType("TEXT");

                    b.Property<bool>("CurtainWallMovement")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CurtainWallType")
                        .HasColumnType("TEXT");

                    b.Property<string>("CurtainWallVerticalAssemblyOtherAssembly")
                        .HasColumnType("TEXT");

                    b.Property<string>("CurtainWallVerticalAssemblyStudWidth")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("DesiredOptionOne")
                        .HasColumnType("TEXT");

                    b.Property<string>("DesiredOptionTwo")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("FirestopCustomDetail")
                        .HasColumnType("INTEGER");

                    b.Property<string>("HorizontalAssemblyCurtainWall")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("IsJointPenetrated")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsVerticalAssemblyCurtainWall")
                        .HasColumnType("INTEGER");

                    b.Property<string>("JointPenetratingItemsDescription")
                        .HasColumnType("TEXT");

                    b.Property<string>("LowerTransomFloorHeight")
                        .HasColumnType("TEXT");

                    // Thickness and height values in this entity are stored as TEXT, so the
                    // database does not check their number format or unit.
                    b.Property<string>("MinAssemblyThickness")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinimumCurtainWallVerticalAssemblyThickness")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("OtherAssembly")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("PA50")
                        .HasColumnType("INTEGER");

                    // RequestId points to ProfessionalServiceInfo. It is non-nullable, so a
                    // CurtainWalls row cannot exist without its owner.
                    b.Property<System.Guid>("RequestId")
                        .HasColumnType("TEXT");

                    b.Property<string>("SpandrelAddressingMethod")
                        .HasColumnType("TEXT");

                    b.Property<string>("TypeExteriorFacade")
                        .HasColumnType("TEXT");

                    b.Property<string>("UpperTransomFloorHeight")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.Property<string>("WallAssemblyType")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // The unique index allows at most one CurtainWalls row per
                    // ProfessionalServiceInfo. Inserting a second row with the same RequestId
                    // fails in the database, which is what makes the relationship one-to-one.
                    // EndoShields, Joints, Penetrations, EjRevisions and Questions are each
                    // constrained the same way.
                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("CurtainWalls");
                });

            // This is the ProfessionalServices Document type, stored in
            // ProfessionalServiceDocuments. Unlike the one-to-one form rows, many of these can
            // belong to one ProfessionalServiceInfo.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("FilePath")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // This is the foreign key to ProfessionalServiceInfo. Its index is non-unique,
                    // which allows many documents per request.
                    b.Property<System.Guid>("ProfessionalServiceId")
                        .HasColumnType("TEXT");

                    // UserEmailModifiedBy is a string column separate from the ModifiedBy Guid.
                    // Nothing in the schema keeps the two consistent.
                    b.Property<string>("UserEmailModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("ProfessionalServiceId");

                    b.HasIndex("UserID");

                    b.ToTable("ProfessionalServiceDocuments");
                });

            // This is the entity Up changes, stored in EndoShields, shown here with its columns
            // after Up. The ten columns Up adds appear in this list beside the ones Up does not
            // touch: ApplicationType, EndoShieldComment, EndoShieldFRating, RequestId and the
            // audit and user columns. Like CurtainWallEJ, it is tied one-to-one to
            // ProfessionalServiceInfo through a unique RequestId.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.EndoShieldEJ", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationType")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    // From here on, the properties whose names match the AddColumn calls in Up
                    // must keep the same types: string for the TEXT columns and bool? for the
                    // nullable INTEGER. If a type disagreed with its column, the model would no
                    // longer match the table the migration builds.
                    b.Property<string>("EndoShieldApplication")
                        .HasColumnType("TEXT");

                    b.Property<string>("EndoShieldApplicationOther")
                        .HasColumnType("TEXT");

                    // EndoShieldComment is not added by Up, so Down leaves it in place.
                    b.Property<string>("EndoShieldComment")
                        .HasColumnType("TEXT");

                    b.Property<string>("EndoShieldFRating")
                        .HasColumnType("TEXT");

                    b.Property<string>("EndoShieldFRatingOther")
                        .HasColumnType("TEXT");

                    b.Property<string>("EndoShieldServiceItem")
                        .HasColumnType("TEXT");

                    b.Property<string>("EndoShieldServiceOther")
                        .HasColumnType("TEXT");

                    // The bool? type matches nullable: true in the AddColumn call for this column,
                    // so null round-trips as NULL.
                    b.Property<bool?>("FirestopCustomDetail")
                        .HasColumnType("INTEGER");

                    b.Property<string>("MaximumSize")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinimumSize")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("MultipleServiceItemsWrappingTogether")
                        .HasColumnType("TEXT");

                    // RequestId is a required Guid backed by the unique index below, so each
                    // ProfessionalServiceInfo has at most one EndoShields row.
                    b.Property<System.Guid>("RequestId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ServiceItemsNotWrapped")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("EndoShields");
                });

            // JointEJ is stored in Joints and is linked one-to-one to ProfessionalServiceInfo
            // through a unique RequestId. Its custom-detail flag is named FirestopCustomDetails,
            // with a trailing s, unlike the FirestopCustomDetail columns on the other form tables,
            // so code shared across forms cannot use one column name for all of them.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.JointEJ", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationType")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("DesiredFirestopOne")
                        .HasColumnType("TEXT");

                    b.Property<string>("DesiredFirestopTwo")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("FirestopCustomDetails")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FloorAssemblyType")
                        .HasColumnType("TEXT");

                    b.Property<string>("HorizontalAssemblyOne")
                        .HasColumnType("TEXT");

                    b.Property<string>("HorizontalAssemblyOneOther")
                        .HasColumnType("TEXT");

                    b.Property<string>("HorizontalAssemblyOther")
                        .HasColumnType("TEXT");

                    b.Property<string>("HorizontalAssemblyTwo")
                        .HasColumnType("TEXT");

                    b.Property<string>("HorizontalAssemblyTwoOther")
                        .HasColumnType("TEXT");

                    b.Property<string>("JointAccessibility")
                        .HasColumnType("TEXT");

                    b.Property<string>("JointFRating")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("JointMovement")
                        .HasColumnType("INTEGER");

                    b.Property<string>("JointOtherDescription")
                        .HasColumnType("TEXT");

                    b.Property<string>("JointType")
                        .HasColumnType("TEXT");

                    // Widths and thicknesses here are TEXT columns, so any range check on them
                    // happens outside the database.
                    b.Property<string>("MaximumJointWidth")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinHorizontalAssemblyOneThickness")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinHorizontalAssemblyThickness")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinHorizontalAssemblyTwoThickness")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinVerticalAssemblyOneThickness")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinVerticalAssemblyThickness")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinVerticalAssemblyTwoThickness")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("PA50")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("PenetratingItemsConfirm")
                        .HasColumnType("INTEGER");

                    // The column is named PenetratingItemsSescribe exactly. The entity class and
                    // any SQL must use this spelling, or EF Core will look for a column that does
                    // not exist.
                    b.Property<string>("PenetratingItemsSescribe")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RequestId")
                        .HasColumnType("TEXT");

                    b.Property<string>("StudWidthVerticalAssembly")
                        .HasColumnType("TEXT");

                    b.Property<string>("StudWidthVerticalOneAssembly")
                        .HasColumnType("TEXT");

                    b.Property<string>("StudWidthVerticalTwoAssembly")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.Property<string>("VerticalAssemblyOne")
                        .HasColumnType("TEXT");

                    b.Property<string>("VerticalAssemblyOneOther")
                        .HasColumnType("TEXT");

                    b.Property<string>("VerticalAssemblyOther")
                        .HasColumnType("TEXT");

                    b.Property<string>("VerticalAssemblyTwo")
                        .HasColumnType("TEXT");

                    b.Property<string>("VerticalAssemblyTwoOther")
                        .HasColumnType("TEXT");

                    // WallAssemblyType1 is a TEXT column. No WallAssemblyType2 is declared in this
                    // entity.
                    b.Property<string>("WallAssemblyType1")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("Joints");
                });

            // PenetrationEJ is stored in Penetrations and linked one-to-one to
            // ProfessionalServiceInfo through a unique RequestId. Its rating flags
            // PenetrationLRating, PenetrationWRating and PenetrationMovement are nullable bools,
            // while TRating is a string.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.PenetrationEJ", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationType")
                        .HasColumnType("TEXT");

                    b.Property<string>("BarrierType")
                        .HasColumnType("TEXT");

                    b.Property<string>("BarrierTypeOther")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("DiameterOpening")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("FirestopCustomDetail")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("Insulation")
                        .HasColumnType("INTEGER");

                    b.Property<string>("InsulationType")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaxAnnularSpace")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaxAnnularSpaceOpening")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaxInsulationThickness")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinAnnularSpace")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinAnnularSpaceOpening")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinBarrierTypeAssemblyThickness")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("MultiplePenetrantsComments")
                        .HasColumnType("TEXT");

                    b.Property<string>("OpeningType")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("PA50")
                        .HasColumnType("INTEGER");

                    // The Penetrant columns ending in _0 form a single group of fields stored on
                    // the Penetrations row itself. This model has no separate penetrant table and
                    // no _1 group, so the row holds exactly one such group.
                    b.Property<string>("PenetrantCategory_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrantDuct_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrantMaxPenetrantSize_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrantMechanicalSupport_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrantMetallicPipe_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrantMinPenetrantSize_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrantNonMetallicPipe_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrantPercentCableFill_0")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrationAccessibility")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrationDesiredFirestopOne")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrationDesiredFirestopTwo")
                        .HasColumnType("TEXT");

                    b.Property<string>("PenetrationFRating")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("PenetrationLRating")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("PenetrationMovement")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PenetrationType")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("PenetrationWRating")
                        .HasColumnType("INTEGER");

                    b.Property<string>("QuantityPenetratingItem")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RequestId")
                        .HasColumnType("TEXT");

                    b.Property<string>("SizeOpening")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("Sleeve")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SleeveDescription")
                        .HasColumnType("TEXT");

                    b.Property<string>("SleeveType")
                        .HasColumnType("TEXT");

                    b.Property<string>("StudWidth")
                        .HasColumnType("TEXT");

                    // TRating is a string even though the L and W ratings above are bools, so it
                    // can hold values other than yes or no.
                    b.Property<string>("TRating")
                        .HasColumnType("TEXT");

                    b.Property<string>("TRatingDescription")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("Penetrations");
                });

            // ProfessionalServiceInfo is stored in ProfessionalServices and is the principal for
            // most of the request data. Comments in Discussions and files in
            // ProfessionalServiceDocuments hang from it as collections. CurtainWalls, EndoShields,
            // Joints, Penetrations, EjRevisions and Questions each hold at most one row per
            // request. It may also belong to one Project.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("AdditionalComments")
                        .HasColumnType("TEXT");

                    b.Property<bool>("AssignProject")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comments")
                        .HasColumnType("TEXT");

                    b.Property<string>("Company_city")
                        .HasColumnType("TEXT");

                    b.Property<string>("Company_mo")
                        .HasColumnType("TEXT");

                    b.Property<string>("Company_name")
                        .HasColumnType("TEXT");

                    b.Property<string>("Company_uid")
                        .HasColumnType("TEXT");

                    b.Property<string>("Company_zip")
                        .HasColumnType("TEXT");

                    b.Property<string>("ContactName")
                        .HasColumnType("TEXT");

                    b.Property<string>("ContactPhoneNumber")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Email")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsCustomer")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    // ProfessionalServiceType and Status are non-nullable ints, so every request
                    // stores a number for each, with 0 when none is set.
                    b.Property<int>("ProfessionalServiceType")
                        .HasColumnType("INTEGER");

                    // In code the property is ProjectIdColumn, but the database column is named
                    // ProjectId. HasIndex and HasForeignKey below refer to the property name,
                    // while SQL must use the column name.
                    b.Property<System.Guid?>("ProjectIdColumn")
                        .HasColumnType("TEXT")
                        .HasColumnName("ProjectId");

                    b.Property<string>("ReadableTicketId")
                        .HasColumnType("TEXT");

                    b.Property<string>("RequesterEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("RequesterLabel")
                        .HasColumnType("TEXT");

                    b.Property<int>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<string>("StatusColor")
                        .HasColumnType("TEXT");

                    b.Property<string>("TicketName")
                        .HasColumnType("TEXT");

                    // UnassignProjectId is a string, not a Guid, and no foreign key refers to it,
                    // so the database does not check it against Projects.
                    b.Property<string>("UnassignProjectId")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("ProjectIdColumn");

                    b.HasIndex("UserID");

                    b.ToTable("ProfessionalServices");
                });

            // RevisionEJ is stored in EjRevisions. Apart from audit and user columns it holds only
            // EjNumber, and it is tied one-to-one to ProfessionalServiceInfo by a unique
            // RequestId.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.RevisionEJ", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("EjNumber")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RequestId")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("EjRevisions");
                });

            // Project is stored in Projects and is owned by one User through a required cascade
            // relationship. It is the optional parent of ProjectLevels, Solutions and
            // ProfessionalServices, so deleting a project does not cascade to them.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("Address1")
                        .HasColumnType("TEXT");

                    b.Property<string>("Address2")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Archived")
                        .HasColumnType("INTEGER");

                    b.Property<string>("City")
                        .HasColumnType("TEXT");

                    b.Property<string>("ContactEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("ContactName")
                        .HasColumnType("TEXT");

                    b.Property<string>("ContactPhone")
                        .HasColumnType("TEXT");

                    b.Property<string>("CountryCode")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("CrmProjectId")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerId")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    // Deleting, Editing, Reading and Sharing are plain non-nullable bools stored
                    // as INTEGER. No relationship or index uses them.
                    b.Property<bool>("Deleting")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Editing")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("EndDate")
                        .HasColumnType("TEXT");

                    b.Property<bool>("HasUnread")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsShared")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // ParentId is a nullable Guid with no index and no relationship in this model,
                    // unlike ProjectLevel's ParentLevelID, which is a real self-reference.
                    b.Property<System.Guid?>("ParentId")
                        .HasColumnType("TEXT");

                    b.Property<string>("PortfolioCode")
                        .HasColumnType("TEXT");

                    // This string column sits beside the ProfessionalServices collection, which is
                    // built from ProfessionalServiceInfo.ProjectId. The database does not keep the
                    // two in step.
                    b.Property<string>("ProfessionalServicesIdsColumn")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Reading")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Sharing")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("StartDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("State")
                        .HasColumnType("TEXT");

                    b.Property<string>("Summary")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    b.Property<string>("UsStateCode")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    // Volume is the only double in this model, stored as REAL. Its currency is
                    // kept separately as text in VolumeCurrency.
                    b.Property<double>("Volume")
                        .HasColumnType("REAL");

                    b.Property<string>("VolumeCurrency")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZipCode")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("UserID");

                    b.ToTable("Projects");
                });

            // ProjectLevel is stored in ProjectLevels and forms a tree. ParentLevelID points to
            // another ProjectLevel, and a level with a null parent is a root. Each level may also
            // belong to a Project, and Solutions can hang from it.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProjectLevel", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    // The property is IsArchived, but the column is named Archived, which is the
                    // same name Project uses for its own Archived property.
                    b.Property<bool>("IsArchived")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Archived");

                    b.Property<string>("Left")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // Here HasColumnName repeats the property name, so the column stays
                    // ParentLevelID. The same is true for ProjectId just below.
                    b.Property<System.Guid?>("ParentLevelID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ParentLevelID");

                    b.Property<System.Guid?>("ProjectId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ProjectId");

                    b.Property<string>("Right")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("ParentLevelID");

                    b.HasIndex("ProjectId");

                    b.HasIndex("UserID");

                    b.ToTable("ProjectLevels");
                });

            // Question is stored in Questions and carries only audit and user columns plus
            // RequestId. Its unique index allows at most one row per ProfessionalServiceInfo.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Question", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("RequestId")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("Questions");
                });

            // SearchSuggestion is stored in SearchSuggestions. It holds a Name and an IsApproval
            // flag, and its only relationship is the required link to User.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.SearchSuggestion", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsApproval")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("UserID");

                    b.ToTable("SearchSuggestions");
                });

            // Solution is stored in Solutions. It may hang from a Project, from a ProjectLevel,
            // from both or from neither, since both foreign keys are nullable. It is the required
            // parent of its Instances and Typicals.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Solution", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerId")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ProjectID")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ProjectLevelID")
                        .HasColumnType("TEXT");

                    b.Property<int>("SolutionType")
                        .HasColumnType("INTEGER");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    // The name and state properties are lowercase. With no HasColumnName set,
                    // their columns are lowercase too, and SQL must match that case where the
                    // database compares identifiers by case.
                    b.Property<string>("name")
                        .HasColumnType("TEXT");

                    b.Property<string>("state")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("ProjectID");

                    b.HasIndex("ProjectLevelID");

                    b.HasIndex("UserID");

                    b.ToTable("Solutions");
                });

            // Typical is stored in Typicals and is owned by a Solution through a required cascade.
            // It is the parent of TypicalDocuments (its Documents), InstanceClasses (its
            // Parameters) and Products.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Typical", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("ApprovalNo")
                        .HasColumnType("TEXT");

                    b.Property<string>("ApprovalSystem")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExternalId")
                        .HasColumnType("TEXT");

                    b.Property<string>("FileName")
                        .HasColumnType("TEXT");

                    b.Property<int>("FormulaID")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FormulaUnit")
                        .HasColumnType("TEXT");

                    // IdJson is a string on Typical, while Document, InstanceClass and Product
                    // declare IdJson as an int. Values copied between them need a conversion.
                    b.Property<string>("IdJson")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProjectName")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("SolutionId")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Validity")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("SolutionId");

                    b.HasIndex("UserID");

                    b.ToTable("Typicals");
                });

            // User is the root of the ownership graph. It has no UserID of its own, and every
            // entity except Country points to it through a required cascade foreign key. Only
            // Projects, UserSettings and UserSubscribtion are exposed as collections on User; the
            // other relationships have no inverse navigation.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.User", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("AccessToken")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Email")
                        .HasColumnType("TEXT");

                    // ExpiresIn is a string, not a number or a DateTime, so any expiry check must
                    // parse it first.
                    b.Property<string>("ExpiresIn")
                        .HasColumnType("TEXT");

                    b.Property<string>("FirstName")
                        .HasColumnType("TEXT");

                    b.Property<string>("EltezaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Is3G4GEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LastName")
                        .HasColumnType("TEXT");

                    b.Property<string>("MarketOriginalCountry")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Picture")
                        .HasColumnType("TEXT");

                    b.Property<string>("TokenID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.ToTable("Users");
                });

            // UserSettings is stored in UserSettings. The index on UserID is non-unique and the
            // relationship is one-to-many, so one user can have several settings rows. SettingsID
            // is a plain Guid with no foreign key.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSettings", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("SettingsID")
                        .HasColumnType("TEXT");

                    b.Property<string>("SettingsInfo")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("UserID");

                    b.ToTable("UserSettings");
                });

            // UserSubscribtion, with the name spelled as it stands, is stored in
            // Users_Subscriptions. Like UserSettings, it is one-to-many from User.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSubscribtion", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("ClientID")
                        .HasColumnType("TEXT");

                    b.Property<string>("CountryOfResidence")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerID")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsWorkflowRegionSelected")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LogonID")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("UID")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("UserID");

                    b.ToTable("Users_Subscriptions");
                });

            // Validation is stored in Validations and holds at most one row per InstanceClass,
            // enforced by the unique index on InstanceClassesId. Max and Min are nullable ints, so
            // a missing bound is NULL rather than 0. Readonly and Required are nullable bools.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Validation", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("InstanceClassesId")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Max")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("Min")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("Readonly")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("Required")
                        .HasColumnType("INTEGER");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("InstanceClassesId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("Validations");
                });

            // The second pass starts here. It reopens each entity to add its foreign keys, delete
            // behaviour and navigations. Comment reaches ProfessionalServiceInfo through
            // DiscussionId and the DiscussionInstance navigation, with CommentsObjects as the
            // collection on the other side. Because of the cascade, deleting a request deletes its
            // Discussions rows.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Comment", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "DiscussionInstance")
                        .WithMany("CommentsObjects")
                        .HasForeignKey("DiscussionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // WithMany() with no argument means User has no collection of comments. Every
                    // UserID relationship below uses Cascade with IsRequired, so deleting a User
                    // row deletes the rows that point to it in every table that has a UserID
                    // column.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DiscussionInstance");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Document", b =>
                {
                    // Through Typical.Documents, deleting a Typical deletes its TypicalDocuments
                    // rows in the database.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Typical", "Typical")
                        .WithMany("Documents")
                        .HasForeignKey("TypicalID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Typical");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Instance", b =>
                {
                    // InstancesItems on Solution is the inverse collection. With the cascade,
                    // deleting a Solution deletes its Instances.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Solution", "Solution")
                        .WithMany("InstancesItems")
                        .HasForeignKey("SolutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Solution");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
                {
                    // The foreign key string TypicalId must match the property declared for
                    // InstanceClass. With the cascade, deleting a Typical deletes its
                    // InstanceClasses rows, and through the one-to-one cascade their Validations
                    // too.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Typical", "Typical")
                        .WithMany("Parameters")
                        .HasForeignKey("TypicalId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Typical");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.OneOfCondition", b =>
                {
                    // OneOfCondition's only relationship is to User, so its rows are removed only
                    // when their user is deleted.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.OneOfConditionValue", b =>
                {
                    // Like OneOfCondition, OneOfConditionValue depends on User alone. Nothing here
                    // links it to Conditions.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Product", b =>
                {
                    // The navigation is named Typical, but the foreign key is SolutionTypicalsId.
                    // Both strings must match the declared property names exactly. Deleting a
                    // Typical deletes its Products.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Typical", "Typical")
                        .WithMany("Products")
                        .HasForeignKey("SolutionTypicalsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Typical");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.CurtainWallEJ", b =>
                {
                    // For a one-to-one link EF Core cannot tell which side holds the key, so
                    // HasForeignKey names CurtainWallEJ as the dependent carrying RequestId.
                    // ProfessionalServiceInfo is the principal, reached through CurtainWallObject,
                    // and deleting it deletes its CurtainWalls row.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "ProfessionalServiceInfo")
                        .WithOne("CurtainWallObject")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.CurtainWallEJ", "RequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProfessionalServiceInfo");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document", b =>
                {
                    // This is one-to-many: ProfessionalServiceInfo.Documents lists every
                    // ProfessionalServiceDocuments row with its id, and they are deleted with it.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "ProfessionalServiceInfo")
                        .WithMany("Documents")
                        .HasForeignKey("ProfessionalServiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProfessionalServiceInfo");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.EndoShieldEJ", b =>
                {
                    // This sets up the same one-to-one pattern for EndoShields, with
                    // EndoShieldObject as the reference on the principal. The ten columns Up adds
                    // live on this dependent row, so deleting the request removes them along with
                    // the row.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "ProfessionalServiceInfo")
                        .WithOne("EndoShieldObject")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.EndoShieldEJ", "RequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProfessionalServiceInfo");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.JointEJ", b =>
                {
                    // JointEJ carries the RequestId key and is reached from the principal through
                    // JointObject. Deleting the request deletes its Joints row.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "ProfessionalServiceInfo")
                        .WithOne("JointObject")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.JointEJ", "RequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProfessionalServiceInfo");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.PenetrationEJ", b =>
                {
                    // PenetrationEJ is the dependent, reached through PenetrationObject. Its
                    // single group of _0 penetrant fields is deleted with the row when the request
                    // goes.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "ProfessionalServiceInfo")
                        .WithOne("PenetrationObject")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.PenetrationEJ", "RequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProfessionalServiceInfo");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", b =>
                {
                    // This relationship has no IsRequired call and the ProjectIdColumn property is
                    // nullable, so a request may have no project. With no OnDelete given, EF
                    // Core's default for optional relationships, ClientSetNull, applies. EF nulls
                    // ProjectId on tracked requests when their project is deleted, and the
                    // database does not cascade.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Project", "ProjectInstance")
                        .WithMany("ProfessionalServices")
                        .HasForeignKey("ProjectIdColumn");

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProjectInstance");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.RevisionEJ", b =>
                {
                    // RevisionEJ follows the same one-to-one pattern, reached through
                    // RevisionObject, and is deleted together with its request.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "ProfessionalServiceInfo")
                        .WithOne("RevisionObject")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.RevisionEJ", "RequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProfessionalServiceInfo");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
                {
                    // Unlike most UserID links, this one has an inverse collection, User.Projects.
                    // Deleting a user deletes their projects. ProjectLevels, Solutions and
                    // requests that point to those projects are not deleted through this path.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany("Projects")
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProjectLevel", b =>
                {
                    // This is the self-reference that builds the level tree. ParentLevel points
                    // up, and Levels lists the children. It is optional and has no OnDelete, so
                    // deleting a parent level does not cascade to its children.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProjectLevel", "ParentLevel")
                        .WithMany("Levels")
                        .HasForeignKey("ParentLevelID");

                    // This is also optional with no OnDelete. Project and ProjectLevel each have a
                    // collection named Levels, but the two sit on different types and do not
                    // collide.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Project", "Project")
                        .WithMany("Levels")
                        .HasForeignKey("ProjectId");

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ParentLevel");

                    b.Navigation("Project");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Question", b =>
                {
                    // Question is placed in the App.Entities namespace but is tied one-to-one to
                    // ProfessionalServiceInfo through QuestionObject, so its full type name must
                    // be spelled out in HasForeignKey.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "ProfessionalServiceInfo")
                        .WithOne("QuestionObject")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.Question", "RequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProfessionalServiceInfo");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.SearchSuggestion", b =>
                {
                    // SearchSuggestion depends only on User, so its rows are deleted only when
                    // their user is.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Solution", b =>
                {
                    // Both links from Solution are optional, with nullable keys and no OnDelete. A
                    // Solution therefore outlives the deletion of its Project or ProjectLevel,
                    // subject to ClientSetNull.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Project", "Project")
                        .WithMany("Solutions")
                        .HasForeignKey("ProjectID");

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProjectLevel", "ProjectLevel")
                        .WithMany("Solutions")
                        .HasForeignKey("ProjectLevelID");

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Project");

                    b.Navigation("ProjectLevel");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Typical", b =>
                {
                    // This is required with a cascade. Deleting a Solution deletes its Typicals,
                    // and from each Typical the deletion continues to its TypicalDocuments,
                    // InstanceClasses (with their Validations) and Products.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Solution", "Solution")
                        .WithMany("TypicalsItems")
                        .HasForeignKey("SolutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Solution");

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSettings", b =>
                {
                    // Here WithMany names User.UserSettings as the inverse collection, which makes
                    // this one-to-many despite the plural-looking singular class name.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany("UserSettings")
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSubscribtion", b =>
                {
                    // The collection on User is named UserSubscribtion, spelled as the class is.
                    // Code must use that exact name to load it.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany("UserSubscribtion")
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Validation", b =>
                {
                    // HasForeignKey names Validation as the dependent, so InstanceClassesId lives
                    // on Validations and InstanceClass is the principal, reached through its
                    // Validation navigation. Deleting an InstanceClass deletes its Validation.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.InstanceClass", "InstanceClasses")
                        .WithOne("Validation")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.Validation", "InstanceClassesId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // This is the same required cascade link to User that every user-owned entity
                    // has.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("InstanceClasses");

                    b.Navigation("User");
                });

            // The third pass starts here. It declares the inverse navigations on principal types,
            // which the relationship pass above already paired by name. InstanceClass gets its
            // single Validation reference.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
                {
                    b.Navigation("Validation");
                });

            // ProfessionalServiceInfo exposes eight navigations. CommentsObjects and Documents are
            // collections; the other six are single references to the one-to-one form and question
            // rows.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", b =>
                {
                    b.Navigation("CommentsObjects");

                    b.Navigation("CurtainWallObject");

                    b.Navigation("Documents");

                    b.Navigation("EndoShieldObject");

                    b.Navigation("JointObject");

                    b.Navigation("PenetrationObject");

                    b.Navigation("QuestionObject");

                    b.Navigation("RevisionObject");
                });

            // Levels, ProfessionalServices and Solutions on Project all come from optional
            // relationships. Deleting a project leaves those rows in place.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
                {
                    b.Navigation("Levels");

                    b.Navigation("ProfessionalServices");

                    b.Navigation("Solutions");
                });

            // Levels here holds child ProjectLevels, not the project's levels. Solutions lists the
            // solutions attached directly to this level.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProjectLevel", b =>
                {
                    b.Navigation("Levels");

                    b.Navigation("Solutions");
                });

            // InstancesItems and TypicalsItems are the collections for the two required cascade
            // relationships pointing to Solution.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Solution", b =>
                {
                    b.Navigation("InstancesItems");

                    b.Navigation("TypicalsItems");
                });

            // Documents, Parameters and Products are the three collections whose rows are deleted
            // along with their Typical.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Typical", b =>
                {
                    b.Navigation("Documents");

                    b.Navigation("Parameters");

                    b.Navigation("Products");
                });

            // User exposes only these three collections, although many more entities point to it
            // through UserID.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.User", b =>
                {
                    b.Navigation("Projects");

                    b.Navigation("UserSettings");

                    b.Navigation("UserSubscribtion");
                });
#pragma warning restore 612, 618
        }
    }
}
