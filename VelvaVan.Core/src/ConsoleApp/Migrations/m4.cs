/*
 * Moves the database schema one step forward or back. Up adds a nullable text column named
 * ProfessionalServicesIdsColumn to the Projects table, and Down drops it again. BuildTargetModel
 * describes the whole entity model as it stands once Up has run: every table, column, key, index
 * and relationship, including that new column on Project. EF Core calls Up or Down when the
 * database moves past this migration, and takes the model from BuildTargetModel as the schema
 * expected after the step. The three methods share no state; each only records operations or
 * configuration on the builder it is handed.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using VelvaVan.Standard.Models.App.Entities;

#nullable disable

namespace VelvaVan.ConsoleApp.Migrations
{
    /// <summary>
    /// Coverage tools that honor this attribute skip the class, so its many configuration lines do
    /// not count toward coverage totals.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20201229134722_m4")]
    public class m4 : Migration
    {
        /// <summary>
        /// Takes the schema forward by a single operation. It needs no data copy because the new
        /// column starts empty on every row.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // nullable: true lets the column be added to a table that already has rows without
            // supplying a default, and each existing row reads back null until written. The TEXT
            // type and nullability here must match the Project entry in BuildTargetModel; if one
            // changes without the other, the next model comparison reports a difference.
            migrationBuilder.AddColumn<string>(
                name: "ProfessionalServicesIdsColumn",
                table: "Projects",
                type: "TEXT",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up. Whatever values rows held in the column are discarded, so running Down and
        /// then Up again leaves the column in place but null on every row.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column and table names must match those in Up exactly; otherwise the rollback
            // targets a column Up never created and fails.
            migrationBuilder.DropColumn(
                name: "ProfessionalServicesIdsColumn",
                table: "Projects");
        }

        /// <summary>
        /// Entities are declared in three passes. The first sets columns, keys, indexes and table
        /// names for each type. The second sets relationships and the dependent side's navigations.
        /// The third sets the collections and references on the principal side. Every type is named
        /// by its full string name rather than a CLR type, so this model does not depend on the
        /// current entity classes, and later edits to those classes leave it unchanged.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Stores the product version as a model annotation. It changes no table, column or
            // key.
            modelBuilder
                .HasAnnotation("ProductVersion", "5.0.0");

            // Comment rows are stored in a table named Discussions, not Comments, so raw SQL
            // against this entity must use that name. Each comment points to a
            // ProfessionalServiceInfo through DiscussionId and to a User through UserID; both
            // links are required, as set in the relationship pass further down.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Comment", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key means EF Core supplies a new Guid when an
                    // entity whose ID is still empty is added, before the insert runs. Every
                    // entity's ID in this model uses the same pattern.
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // AuthorID is a required Guid column, but no index or relationship is declared
                    // for it, unlike UserID below, so the database does not check it against
                    // Users.
                    b.Property<System.Guid>("AuthorID")
                        .HasColumnType("TEXT");

                    // Throughout the model, Guid and DateTime values go into TEXT columns, bool
                    // into INTEGER, and the one double (Project.Volume) into REAL. The type
                    // strings are passed to the provider as written.
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    // CreatedBy and ModifiedBy are nullable Guids with no relationship, so they
                    // may be NULL or hold any Guid. The DateTime audit columns are non-nullable.
                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    // DeletedAt is a non-nullable DateTime, so the column can never be NULL; every
                    // row carries some date in it, including rows that were never deleted.
                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("DiscussionId")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasColumnType("TEXT");

                    // UserDetails is a free TEXT column. The model sets no length limit or
                    // required flag on it.
                    b.Property<string>("UserDetails")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    // A non-nullable bool gives a NOT NULL INTEGER column, so every comment stores
                    // a value for WasRead. bool? properties elsewhere in the model, such as PA50,
                    // leave their column nullable instead.
                    b.Property<bool>("WasRead")
                        .HasColumnType("INTEGER");

                    // ID is the primary key. Together with ValueGeneratedOnAdd above, this means
                    // inserted rows get a fresh Guid unless one is already set.
                    b.HasKey("ID");

                    // Non-unique index, so one ProfessionalServiceInfo can own many comments while
                    // lookups by DiscussionId stay indexed.
                    b.HasIndex("DiscussionId");

                    // Also non-unique: a user may author any number of comments.
                    b.HasIndex("UserID");

                    // The table name is pinned explicitly. Without ToTable, EF Core would fall
                    // back to its naming convention, and the model would no longer match the
                    // existing Discussions table.
                    b.ToTable("Discussions");
                });

            // Country and User are the only entities in this model with no UserID, CreatedBy or
            // ModifiedBy columns, so country rows have no owning user. They live in
            // WorkflowCountries and are referenced from UserSubscribtion through CountryID.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Country", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Code and Name are plain TEXT columns without an index or uniqueness rule, so
                    // two countries may share a Code.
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

                    // Stored as a plain non-nullable integer. The model declares no range or
                    // lookup table for it, so the column accepts any int value.
                    b.Property<int>("WorkflowRegionType")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    b.ToTable("WorkflowCountries");
                });

            // Two entity types share the short name Document: this one in App.Entities and another
            // in App.Entities.ProfessionalServices. The full string names keep them apart, and
            // they map to separate tables, TypicalDocuments here and ProfessionalServiceDocuments
            // later.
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

                    // DocumentId and IdJson are integer columns separate from the Guid primary
                    // key. They carry no index or uniqueness rule, so duplicate values across rows
                    // are allowed.
                    b.Property<int>("DocumentId")
                        .HasColumnType("INTEGER");

                    // ExternalId is TEXT here and on Typical but an int on Product, so a value
                    // moved between these entities must be converted.
                    b.Property<string>("ExternalId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExternalUrl")
                        .HasColumnType("TEXT");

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

                    // TypicalID is the required foreign key to Typical. A document row cannot be
                    // saved without it, and it is removed along with its Typical through the
                    // cascade set further down.
                    b.Property<System.Guid>("TypicalID")
                        .HasColumnType("TEXT");

                    // TypicalIdJson is an integer column with no relationship, independent of the
                    // Guid foreign key TypicalID above.
                    b.Property<int>("TypicalIdJson")
                        .HasColumnType("INTEGER");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // Non-unique, so one Typical can carry many documents.
                    b.HasIndex("TypicalID");

                    b.HasIndex("UserID");

                    b.ToTable("TypicalDocuments");
                });

            // An Instance belongs to one Solution through the required SolutionId and to one User.
            // Apart from the audit columns it holds no other data, so a row records only that
            // link.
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

                    // A required Guid. Deleting the referenced Solution deletes its instances, as
                    // the cascade in the relationship pass sets out.
                    b.Property<System.Guid>("SolutionId")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("SolutionId");

                    b.HasIndex("UserID");

                    b.ToTable("Instances");
                });

            // InstanceClass rows belong to a Typical through TypicalId and may own one Validation
            // row through a one-to-one link. TypicalId has a lowercase d, unlike TypicalID on
            // Document; both point to Typical's key, but queries must use each entity's own
            // spelling.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("CreatedBy")
                        .HasColumnType("TEXT");

                    // Default is a nullable int and Value a nullable long, both stored as INTEGER.
                    // Either may be NULL. Value also holds numbers beyond the int range:
                    // 3000000000 fits Value, but it is larger than int's maximum of 2147483647, so
                    // Default cannot hold it.
                    b.Property<int?>("Default")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    // IdJson here is an int with no index. The same property name appears on
                    // Document, Product and Typical, each as its own independent column.
                    b.Property<int>("IdJson")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Label")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // Order and Tier are non-nullable ints, so every row stores a number for each,
                    // even when the caller never sets one and the CLR default of zero is written.
                    b.Property<int>("Order")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Tier")
                        .HasColumnType("INTEGER");

                    // Type is TEXT on InstanceClass but an int on Document, so the two share only
                    // a name.
                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    // Required foreign key to Typical. It has its own non-unique index below, so a
                    // Typical can own many of these rows.
                    b.Property<System.Guid>("TypicalId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Unit")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    // A nullable long in an INTEGER column. NULL and zero are distinct stored
                    // states.
                    b.Property<long?>("Value")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    b.HasIndex("TypicalId");

                    b.HasIndex("UserID");

                    // Stored in the InstanceClasses table.
                    b.ToTable("InstanceClasses");
                });

            // Product belongs to a Typical through the column SolutionTypicalsId. The relationship
            // pass names the navigation Typical and its inverse collection Products, so the column
            // name differs from the navigation it backs.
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

                    // ExternalId is an int here, unlike the TEXT ExternalId on Document and
                    // Typical.
                    b.Property<int>("ExternalId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Formula")
                        .HasColumnType("TEXT");

                    // The explicit column name equals the property name, giving the same mapping
                    // the convention would. It also pins the column name, so renaming the property
                    // alone leaves the column as IdJson.
                    b.Property<int>("IdJson")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IdJson");

                    // A nullable bool, so the column may hold true, false or NULL.
                    b.Property<bool?>("IsWallMultiplierAvailable")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // PDP_ID and PDP_URL are free TEXT columns with no index or length rule.
                    b.Property<string>("PDP_ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("PDP_URL")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProductUnit")
                        .HasColumnType("TEXT");

                    b.Property<string>("Role")
                        .HasColumnType("TEXT");

                    // Required Guid foreign key to Typical's key. The cascade further down deletes
                    // products along with their Typical.
                    b.Property<System.Guid>("SolutionTypicalsId")
                        .HasColumnType("TEXT");

                    b.Property<string>("TranslationKey")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // Non-unique index on the foreign key, so one Typical can list many products.
                    b.HasIndex("SolutionTypicalsId");

                    b.HasIndex("UserID");

                    b.ToTable("Products");
                });

            // CurtainWallEJ holds one request's curtain wall answers and is tied one-to-one to a
            // ProfessionalServiceInfo through RequestId. The unique index on RequestId below is
            // what prevents a second row for the same request.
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

                    // CurtainWallLRating and CurtainWallMovement are non-nullable bools, so every
                    // curtain wall row stores true or false for both. PenetrationLRating on
                    // PenetrationEJ and JointMovement on JointEJ are nullable and can be left
                    // unset.
                    b.Property<bool>("CurtainWallLRating")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CurtainWallMaxJointWidth")
                        .HasColumnType("TEXT");

                    b.Property<bool>("CurtainWallMovement")
                        .HasColumnType("INTEGER");

                    b.Property<string>("CurtainWallType")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("DesiredOptionOne")
                        .HasColumnType("TEXT");

                    b.Property<string>("DesiredOptionTwo")
                        .HasColumnType("TEXT");

                    // Named FirestopCustomDetail here and on PenetrationEJ, but
                    // FirestopCustomDetails on JointEJ. Code reading this flag across request
                    // kinds must use each entity's own property name.
                    b.Property<bool?>("FirestopCustomDetail")
                        .HasColumnType("INTEGER");

                    b.Property<string>("HorizontalAssemblyCurtainWall")
                        .HasColumnType("TEXT");

                    b.Property<bool?>("IsJointPenetrated")
                        .HasColumnType("INTEGER");

                    b.Property<string>("JointPenetratingItemsDescription")
                        .HasColumnType("TEXT");

                    b.Property<string>("LowerTransomFloorHeight")
                        .HasColumnType("TEXT");

                    b.Property<string>("MinAssemblyThickness")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("OtherAssembly")
                        .HasColumnType("TEXT");

                    // PA50 is a nullable bool on all three of CurtainWallEJ, JointEJ and
                    // PenetrationEJ, so each may store true, false or NULL.
                    b.Property<bool?>("PA50")
                        .HasColumnType("INTEGER");

                    // RequestId is the required foreign key to ProfessionalServiceInfo's ID; the
                    // one-to-one link in the relationship pass uses it.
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

                    b.HasKey("ID");

                    // IsUnique makes the index a database constraint. If a CurtainWallEJ already
                    // exists for a given RequestId, inserting a second one with the same RequestId
                    // fails, which enforces the one-to-one link inside the database and not just
                    // in EF Core.
                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    // Stored in the CurtainWalls table.
                    b.ToTable("CurtainWalls");
                });

            // Files attached to a ProfessionalServiceInfo. Unlike the one-to-one request details,
            // the index on ProfessionalServiceId is not unique, so a single request can have any
            // number of documents.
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

                    // FilePath and Name are free TEXT columns; the model places no uniqueness rule
                    // on either.
                    b.Property<string>("FilePath")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("ProfessionalServiceId")
                        .HasColumnType("TEXT");

                    // UserEmailModifiedBy is a TEXT column kept alongside the Guid ModifiedBy.
                    // Nothing in the schema ties the two together.
                    b.Property<string>("UserEmailModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.HasIndex("ProfessionalServiceId");

                    b.HasIndex("UserID");

                    b.ToTable("ProfessionalServiceDocuments");
                });

            // JointEJ follows the same one-to-one pattern as CurtainWallEJ: the inverse on
            // ProfessionalServiceInfo is JointObject, and a unique index sits on RequestId.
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

                    // JointMovement is a nullable bool here, while CurtainWallMovement is
                    // non-nullable, so a joint row may leave it NULL.
                    b.Property<bool?>("JointMovement")
                        .HasColumnType("INTEGER");

                    b.Property<string>("JointOtherDescription")
                        .HasColumnType("TEXT");

                    b.Property<string>("JointType")
                        .HasColumnType("TEXT");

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

                    b.Property<string>("PenetratingItemsSescribe")
                        .HasColumnType("TEXT");

                    // Required foreign key for the one-to-one link. Its uniqueness comes from the
                    // index below, not from the column itself.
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

                    b.Property<string>("WallAssemblyType1")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // Unique, so at most one JointEJ exists per request; a second insert with the
                    // same RequestId fails.
                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    // Stored in the Joints table.
                    b.ToTable("Joints");
                });

            // PenetrationEJ is the third one-to-one request detail, linked through RequestId with
            // PenetrationObject as its inverse on ProfessionalServiceInfo.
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

                    // Only the _0 set of penetrant columns exists in this model, and no child
                    // table for penetrants is declared, so each PenetrationEJ row stores at most
                    // one such set.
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

                    // PenetrationLRating, PenetrationMovement and PenetrationWRating are nullable
                    // bools, so each may be left unset, unlike the non-nullable
                    // CurtainWallLRating.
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

                    // Sleeve is a nullable bool, stored separately from the TEXT columns
                    // SleeveDescription and SleeveType; the schema does not link their values.
                    b.Property<bool?>("Sleeve")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SleeveDescription")
                        .HasColumnType("TEXT");

                    b.Property<string>("SleeveType")
                        .HasColumnType("TEXT");

                    b.Property<string>("StudWidth")
                        .HasColumnType("TEXT");

                    b.Property<string>("TRating")
                        .HasColumnType("TEXT");

                    b.Property<string>("TRatingDescription")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // Unique, so a request has at most one PenetrationEJ row.
                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    // Stored in the Penetrations table.
                    b.ToTable("Penetrations");
                });

            // The central request record. CurtainWallEJ, JointEJ, PenetrationEJ, RevisionEJ and
            // Question each attach to it one-to-one; Comment and the professional services
            // Document attach to it as many rows; and it may itself belong to a Project.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("AdditionalComments")
                        .HasColumnType("TEXT");

                    // AssignProject and IsCustomer are non-nullable bools, so each request row
                    // stores true or false for both.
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

                    // A non-nullable int, so every request stores some number here. The model
                    // declares no range for it.
                    b.Property<int>("ProfessionalServiceType")
                        .HasColumnType("INTEGER");

                    // The property is ProjectIdColumn but its column is ProjectId. LINQ queries
                    // use the property name, while raw SQL must use ProjectId. Because the type is
                    // Guid?, the link to Project is optional and a request can exist with no
                    // project.
                    b.Property<System.Guid?>("ProjectIdColumn")
                        .HasColumnType("TEXT")
                        .HasColumnName("ProjectId");

                    // ReadableTicketId is a TEXT column with no index or uniqueness rule, separate
                    // from the Guid key ID.
                    b.Property<string>("ReadableTicketId")
                        .HasColumnType("TEXT");

                    b.Property<string>("RequesterEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("RequesterLabel")
                        .HasColumnType("TEXT");

                    // Status is a non-nullable int stored as INTEGER; StatusColor is a separate
                    // TEXT column.
                    b.Property<int>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<string>("StatusColor")
                        .HasColumnType("TEXT");

                    b.Property<string>("TicketName")
                        .HasColumnType("TEXT");

                    // UnassignProjectId is TEXT, with no index or relationship, and is independent
                    // of the ProjectId foreign key above.
                    b.Property<string>("UnassignProjectId")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // The index is declared by property name, ProjectIdColumn, although the column
                    // it covers is ProjectId.
                    b.HasIndex("ProjectIdColumn");

                    b.HasIndex("UserID");

                    // Stored in the ProfessionalServices table.
                    b.ToTable("ProfessionalServices");
                });

            // RevisionEJ is another one-to-one child of ProfessionalServiceInfo through RequestId,
            // with RevisionObject as its inverse; apart from audit columns it stores only
            // EjNumber.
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

                    // EjNumber is TEXT with no index, so the schema does not keep its values
                    // unique.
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

                    // Unique, so a request has at most one revision row.
                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("EjRevisions");
                });

            // Project rows belong to a User and are the principal for ProjectLevel, Solution and
            // ProfessionalServiceInfo, all through optional foreign keys that do not cascade.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("Address1")
                        .HasColumnType("TEXT");

                    b.Property<string>("Address2")
                        .HasColumnType("TEXT");

                    // Archived, Deleting, Editing, IsShared and Sharing are all non-nullable
                    // bools, so each project row stores a value for every one of them.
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

                    b.Property<bool>("Deleting")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Editing")
                        .HasColumnType("INTEGER");

                    // EndDate and StartDate are non-nullable DateTime columns, so every project
                    // row carries both, even when no dates were entered.
                    b.Property<System.DateTime>("EndDate")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsShared")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    // ParentId is a nullable Guid without an index or relationship, so the
                    // database does not check it against any table. ProjectLevel, by contrast,
                    // links to its parent through a real foreign key.
                    b.Property<System.Guid?>("ParentId")
                        .HasColumnType("TEXT");

                    b.Property<string>("PortfolioCode")
                        .HasColumnType("TEXT");

                    // The column that Up adds. It is declared here with the same TEXT type and
                    // without IsRequired, so it is nullable just as AddColumn made it; keeping
                    // this entry and Up in step is what lets the next comparison find no pending
                    // change for it.
                    b.Property<string>("ProfessionalServicesIdsColumn")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Sharing")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("StartDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("State")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    b.Property<string>("UsStateCode")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    // Volume is a non-nullable double in a REAL column. Its currency lives in the
                    // separate TEXT column VolumeCurrency.
                    b.Property<double>("Volume")
                        .HasColumnType("REAL");

                    b.Property<string>("VolumeCurrency")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZipCode")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // UserID is Project's only declared index. CountryCode, UsStateCode and
                    // CrmProjectId have none, so filtering on them scans the table.
                    b.HasIndex("UserID");

                    b.ToTable("Projects");
                });

            // ProjectLevel rows form a tree. ParentLevelID points to another ProjectLevel and
            // ProjectId to a Project; both are optional, so a level may be a root without a
            // parent, or exist with no project at all.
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

                    // The property IsArchived maps to the column Archived, so raw SQL must use
                    // Archived while LINQ uses IsArchived.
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

                    // The explicit column name matches the property name, so the self-referencing
                    // foreign key keeps this exact column name even if the property is renamed.
                    b.Property<System.Guid?>("ParentLevelID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ParentLevelID");

                    // Nullable, so a level need not belong to a project. The explicit name keeps
                    // the column as ProjectId.
                    b.Property<System.Guid?>("ProjectId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ProjectId");

                    b.Property<string>("Right")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // Non-unique, so a level can have many child levels; they are reached through
                    // the Levels collection declared later.
                    b.HasIndex("ParentLevelID");

                    b.HasIndex("ProjectId");

                    b.HasIndex("UserID");

                    b.ToTable("ProjectLevels");
                });

            // Question holds only keys and audit columns. Its one-to-one link to
            // ProfessionalServiceInfo runs through the unique RequestId index, with QuestionObject
            // as the inverse.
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

                    // Unique, so at most one Question row exists per request.
                    b.HasIndex("RequestId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("Questions");
                });

            // SearchSuggestion rows are owned by a user and hold a Name and an IsApproval flag. No
            // other entity references them.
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

                    // A non-nullable bool, so each suggestion stores true or false.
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

            // A Solution may belong to a Project, a ProjectLevel, both or neither, since ProjectID
            // and ProjectLevelID are both nullable. It owns its Instances and Typicals through
            // cascading relationships.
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

                    // A non-nullable int; the model declares no range for it.
                    b.Property<int>("SolutionType")
                        .HasColumnType("INTEGER");

                    b.Property<System.Guid>("UserID")
                        .HasColumnType("TEXT");

                    // The lowercase property names name and state are used as written. Property
                    // lookups by string match case exactly, so Name would refer to a different
                    // property.
                    b.Property<string>("name")
                        .HasColumnType("TEXT");

                    b.Property<string>("state")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // Each of the two optional foreign keys gets its own non-unique index.
                    b.HasIndex("ProjectID");

                    b.HasIndex("ProjectLevelID");

                    b.HasIndex("UserID");

                    b.ToTable("Solutions");
                });

            // A Typical belongs to one Solution and owns Documents, InstanceClasses (through the
            // navigation Parameters) and Products, all through cascading relationships.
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

                    // FormulaID is a non-nullable int with no relationship; FormulaUnit is
                    // separate TEXT.
                    b.Property<int>("FormulaID")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FormulaUnit")
                        .HasColumnType("TEXT");

                    b.Property<int>("IdJson")
                        .HasColumnType("INTEGER");

                    b.Property<System.DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid?>("ModifiedBy")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProjectName")
                        .HasColumnType("TEXT");

                    // Required foreign key to Solution. Deleting the Solution deletes its Typicals
                    // through the cascade in the relationship pass.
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

            // User is the principal for every entity that has a UserID column, each through a
            // required cascading relationship. User itself has no UserID, CreatedBy or ModifiedBy,
            // and no index besides its key.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.User", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // AccessToken, ExpiresIn and TokenID are TEXT columns. Since ExpiresIn is TEXT
                    // rather than a DateTime or number, the column itself does not compare expiry
                    // values as times.
                    b.Property<string>("AccessToken")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("DeletedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Email")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExpiresIn")
                        .HasColumnType("TEXT");

                    b.Property<string>("FirstName")
                        .HasColumnType("TEXT");

                    b.Property<string>("EltezaID")
                        .HasColumnType("TEXT");

                    // A non-nullable bool, so every user row stores true or false for it.
                    b.Property<bool>("Is3G4GEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LastName")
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

                    // Stored in the Users table.
                    b.ToTable("Users");
                });

            // SettingsID is a required Guid with no index or relationship, so nothing in the
            // schema ties it to another row. The index on UserID is not unique, so a user can have
            // several settings rows.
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

            // UserSubscribtion joins a User to a Country through two required foreign keys. Each
            // side cascades, so deleting either the user or the country deletes the subscription.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSubscribtion", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("ClientID")
                        .HasColumnType("TEXT");

                    b.Property<System.Guid>("CountryID")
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

                    // A non-nullable bool, so every subscription stores true or false.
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

                    b.HasIndex("CountryID");

                    b.HasIndex("UserID");

                    // Stored in a table named Users_Subscriptions.
                    b.ToTable("Users_Subscriptions");
                });

            // Validation is tied one-to-one to InstanceClass through InstanceClassesId, which the
            // unique index below enforces. Min, Max, Readonly and Required are all nullable, so
            // each rule can be left unset.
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

                    // Min and Max are nullable ints with no check between them in the schema, so a
                    // row can hold, for example, Min 10 and Max 5.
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

                    // Unique, so an InstanceClass has at most one Validation. A second insert with
                    // the same InstanceClassesId fails.
                    b.HasIndex("InstanceClassesId")
                        .IsUnique();

                    b.HasIndex("UserID");

                    b.ToTable("Validations");
                });

            // The second pass starts here: relationships for each dependent entity. Comment is the
            // dependent; deleting a ProfessionalServiceInfo deletes its comments through Cascade,
            // and IsRequired means a comment cannot be saved without a DiscussionId.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Comment", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "DiscussionInstance")
                        .WithMany("CommentsObjects")
                        .HasForeignKey("DiscussionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // WithMany() with no name means User has no collection of comments, so the
                    // link can be followed only from Comment. Most User relationships below follow
                    // the same pattern.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Navigation declares the dependent-side navigation property so it stays part
                    // of the model alongside the relationship that names it.
                    b.Navigation("DiscussionInstance");

                    b.Navigation("User");
                });

            // Deleting a Typical deletes its documents. Deleting the User who owns a document
            // deletes it too, since both links cascade.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Document", b =>
                {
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

            // Instances cascade from their Solution. A Solution deleted with 4 instances removes
            // all 4 instance rows in the same operation.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Instance", b =>
                {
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

            // InstanceClass cascades from its Typical through TypicalId, with the inverse
            // collection named Parameters rather than InstanceClasses.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
                {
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

            // The foreign key SolutionTypicalsId backs the Typical navigation, with Products as
            // the inverse collection on Typical.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Product", b =>
                {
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

            // WithOne, together with the dependent type named in HasForeignKey, marks
            // CurtainWallEJ as the dependent of a one-to-one. EF Core needs that type named
            // because either side of a one-to-one could otherwise hold the key.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.CurtainWallEJ", b =>
                {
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

            // Many professional services documents per request; deleting the request deletes all
            // of them.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document", b =>
                {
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

            // One-to-one from JointEJ to its request, cascading, with JointObject as the inverse.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.JointEJ", b =>
                {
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

            // One-to-one from PenetrationEJ to its request, cascading, with PenetrationObject as
            // the inverse.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.PenetrationEJ", b =>
                {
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

            // Unlike most relationships here, this one sets neither OnDelete nor IsRequired, so it
            // is optional. It takes EF Core's default for optional links, which clears ProjectId
            // on tracked requests instead of deleting them when their Project is deleted.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Project", "ProjectInstance")
                        .WithMany("ProfessionalServices")
                        .HasForeignKey("ProjectIdColumn");

                    // The request's owning User link cascades, so deleting a user deletes that
                    // user's requests, and through them their one-to-one details, comments and
                    // documents.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ProjectInstance");

                    b.Navigation("User");
                });

            // One-to-one from RevisionEJ to its request, cascading, with RevisionObject as the
            // inverse.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.RevisionEJ", b =>
                {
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

            // Project names its inverse Projects on User, unlike most User links that use
            // WithMany(), so users can list their projects directly.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany("Projects")
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            // A self-reference: ParentLevel and Levels are the two ends of the same link on
            // ProjectLevel. No OnDelete is set, so deleting a parent does not cascade to child
            // levels.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProjectLevel", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.ProjectLevel", "ParentLevel")
                        .WithMany("Levels")
                        .HasForeignKey("ParentLevelID");

                    // Project's Levels collection is a separate link from ProjectLevel's own
                    // Levels, even though both collections share the name.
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

            // Question is the one-to-one dependent of ProfessionalServiceInfo, even though it sits
            // in App.Entities rather than the ProfessionalServices namespace.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Question", b =>
                {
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

            // SearchSuggestion links only to User, with no inverse collection.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.SearchSuggestion", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            // Both of Solution's links to Project and ProjectLevel are optional and set no delete
            // behavior, so a Solution survives the deletion of either.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Solution", b =>
                {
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

            // Typical cascades from Solution, which in turn drives the cascades below it. For
            // example, deleting one Solution that has 2 Typicals, each with 3 Products, removes
            // the 2 Typicals and then all 6 Products, along with their Documents and
            // InstanceClasses.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Typical", b =>
                {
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

            // UserSettings names its inverse UserSettings on User, so a user's settings rows are
            // reachable from the User entity.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSettings", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany("UserSettings")
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("User");
                });

            // Country has no inverse collection for subscriptions. Deleting a Country still
            // cascades to every subscription that references it.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSubscribtion", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.Country", "CountryObject")
                        .WithMany()
                        .HasForeignKey("CountryID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Named inverse UserSubscribtion on User; deleting the user deletes all of
                    // that user's subscriptions.
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany("UserSubscribtion")
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CountryObject");

                    b.Navigation("User");
                });

            // One-to-one from Validation to InstanceClass. Deleting an InstanceClass deletes its
            // Validation, and a Typical deletion reaches the Validation through the InstanceClass
            // cascade.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Validation", b =>
                {
                    b.HasOne("VelvaVan.Standard.Models.App.Entities.InstanceClass", "InstanceClasses")
                        .WithOne("Validation")
                        .HasForeignKey("VelvaVan.Standard.Models.App.Entities.Validation", "InstanceClassesId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("InstanceClasses");

                    b.Navigation("User");
                });

            // The third pass starts here: it declares the principal-side navigations named by the
            // WithOne and WithMany calls above, so both ends of each link are present in the
            // model.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
                {
                    b.Navigation("Validation");
                });

            // ProfessionalServiceInfo's seven navigations. CommentsObjects and Documents are
            // collections; the five others are the single one-to-one details.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", b =>
                {
                    b.Navigation("CommentsObjects");

                    b.Navigation("CurtainWallObject");

                    b.Navigation("Documents");

                    b.Navigation("JointObject");

                    b.Navigation("PenetrationObject");

                    b.Navigation("QuestionObject");

                    b.Navigation("RevisionObject");
                });

            // Project's three collections: Levels, ProfessionalServices and Solutions, all backed
            // by the optional foreign keys declared earlier.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
                {
                    b.Navigation("Levels");

                    b.Navigation("ProfessionalServices");

                    b.Navigation("Solutions");
                });

            // ProjectLevel's Levels holds its child levels, and Solutions the solutions attached
            // to it.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProjectLevel", b =>
                {
                    b.Navigation("Levels");

                    b.Navigation("Solutions");
                });

            // Solution's collections, whose rows are removed by cascade when the Solution is
            // deleted.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Solution", b =>
                {
                    b.Navigation("InstancesItems");

                    b.Navigation("TypicalsItems");
                });

            // Typical's three collections, all removed by cascade when the Typical is deleted.
            modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Typical", b =>
                {
                    b.Navigation("Documents");

                    b.Navigation("Parameters");

                    b.Navigation("Products");
                });

            // User's only named collections; its other relationships used WithMany() with no
            // inverse.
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
