/*
 * Adds one nullable text column, MarketOriginalCountry, to the Users table and describes the
 * entity model that results. Up and Down undo each other, except that any values written to the
 * column in between are lost when Down drops it. BuildTargetModel does not touch a database. It
 * rebuilds the model in three passes: first every entity's columns, key, indexes and table; then
 * the relationships between entities; then the navigations seen from the principal side. Every
 * Guid, DateTime and string is stored as TEXT, bools and ints as INTEGER, and the single double as
 * REAL.
 */
namespace VelvaVan.ConsoleApp.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Migrations;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// DbContext links the migration to ApplicationDbContext, so the migrations tooling applies it
    /// only for that context. The Migration attribute supplies the identifier that EF Core orders
    /// migrations by and records in its history table once Up succeeds. ExcludeFromCodeCoverage
    /// keeps coverage tools from counting the class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DbContext(typeof(VelvaVan.Standard.Models.App.Entities.ApplicationDbContext))]
	[Migration("20210827112751_m11")]
	public class m11 : Migration
	{
		/// <summary>
		/// Because the new column is nullable, rows already in Users get NULL and the operation
		/// needs no default value. A non-nullable column would need a defaultValue to fill those
		/// existing rows.
		/// </summary>
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// The name, table and TEXT type match the MarketOriginalCountry property declared for
			// User in BuildTargetModel, where the property is a string with no IsRequired.
			migrationBuilder.AddColumn<string>(
				name: "MarketOriginalCountry",
				table: "Users",
				type: "TEXT",
				nullable: true);
		}

		/// <summary>
		/// Runs when the database is rolled back past this migration. Dropping the column discards
		/// every value stored in it, so reverting and then reapplying Up brings the column back
		/// empty.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Only the column added by Up is dropped. The rest of the Users table and every other
			// table stay as they were.
			migrationBuilder.DropColumn(
				name: "MarketOriginalCountry",
				table: "Users");
		}

		/// <summary>
		/// Builds the model that EF Core exposes as this migration's TargetModel. Entity types are
		/// named by their full type name as a string rather than by CLR type, so this description
		/// stays fixed even if the entity classes change afterwards.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
#pragma warning disable 612, 618
			// Stores the EF Core version as a model annotation. It adds nothing to the schema.
			modelBuilder
				.HasAnnotation("ProductVersion", "5.0.0");

			// Comment rows are stored in the Discussions table, not in a table named after the
			// type. DiscussionId and UserID become required foreign keys in the relationship pass
			// below. AuthorID, CreatedBy and ModifiedBy stay plain columns that the database does
			// not check against any table.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Comment", b =>
				{
					// A Guid key marked ValueGeneratedOnAdd gets a new value from EF Core when an
					// entity is added with an empty ID, so callers need not assign one before
					// saving. Every entity below repeats this key pattern.
					b.Property<System.Guid>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT");

					b.Property<System.Guid>("AuthorID")
						.HasColumnType("TEXT");

					// CreatedAt, DeletedAt and ModifiedAt are non-nullable DateTime values, so a
					// row always holds some value for each. The TEXT type means they are stored as
					// text rather than as a numeric timestamp.
					b.Property<System.DateTime>("CreatedAt")
						.HasColumnType("TEXT");

					b.Property<System.Guid?>("CreatedBy")
						.HasColumnType("TEXT");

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

					b.Property<string>("UserDetails")
						.HasColumnType("TEXT");

					b.Property<System.Guid>("UserID")
						.HasColumnType("TEXT");

					// bool maps to an INTEGER column. Being non-nullable, WasRead has exactly two
					// states, unlike the bool? properties further down, which also allow NULL.
					b.Property<bool>("WasRead")
						.HasColumnType("INTEGER");

					b.HasKey("ID");

					// Each foreign-key column gets its own non-unique index, so fetching all
					// comments of one discussion, or all rows of one user in the next index, does
					// not scan the whole table. Most entities below repeat this for their foreign
					// keys.
					b.HasIndex("DiscussionId");

					b.HasIndex("UserID");

					b.ToTable("Discussions");
				});

			// Country maps to WorkflowCountries. Unlike most entities here, it has no UserID,
			// CreatedBy or ModifiedBy column and takes part in no relationship, so deleting a User
			// never removes country rows.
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

					// A non-nullable int, so every row holds a number. Rows written without
					// setting the property store 0.
					b.Property<int>("WorkflowRegionType")
						.HasColumnType("INTEGER");

					b.HasKey("ID");

					b.ToTable("WorkflowCountries");
				});

			// Two entity types share the short name Document. This one, in the Entities namespace,
			// maps to TypicalDocuments, while the ProfessionalServices one maps to
			// ProfessionalServiceDocuments; their full names keep them apart in the model.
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

					// DocumentId, IdJson and TypicalIdJson are plain integers with no relationship
					// or index. Only TypicalID and UserID are foreign keys for this entity.
					b.Property<int>("DocumentId")
						.HasColumnType("INTEGER");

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

					// TypicalID is a non-nullable Guid, which matches the IsRequired relationship
					// to Typical below: every document must belong to one Typical.
					b.Property<System.Guid>("TypicalID")
						.HasColumnType("TEXT");

					b.Property<int>("TypicalIdJson")
						.HasColumnType("INTEGER");

					b.Property<System.Guid>("UserID")
						.HasColumnType("TEXT");

					b.HasKey("ID");

					b.HasIndex("TypicalID");

					b.HasIndex("UserID");

					b.ToTable("TypicalDocuments");
				});

			// Instance belongs to exactly one Solution through SolutionId and to one User. Both
			// relationships cascade, so deleting either principal deletes the instance.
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

					b.Property<System.Guid>("SolutionId")
						.HasColumnType("TEXT");

					b.Property<System.Guid>("UserID")
						.HasColumnType("TEXT");

					b.HasKey("ID");

					b.HasIndex("SolutionId");

					b.HasIndex("UserID");

					b.ToTable("Instances");
				});

			// InstanceClass rows form the Parameters collection of a Typical through TypicalId.
			// Each row can have at most one Validation, enforced by the unique index declared on
			// the Validations table.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
				{
					b.Property<System.Guid>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT");

					b.Property<System.DateTime>("CreatedAt")
						.HasColumnType("TEXT");

					b.Property<System.Guid?>("CreatedBy")
						.HasColumnType("TEXT");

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

					// Order and Tier have no index or unique constraint, so several parameters of
					// the same Typical may share the same Order value, and the database keeps no
					// ordering of its own.
					b.Property<int>("Order")
						.HasColumnType("INTEGER");

					b.Property<int>("Tier")
						.HasColumnType("INTEGER");

					b.Property<string>("Type")
						.HasColumnType("TEXT");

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

			// OneOfCondition maps to Conditions. Its only relationship is to User. The property
			// named Guid is a string column, not the key, and has no index.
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

			// OneOfConditionValue maps to ConditionValues and, like OneOfCondition, relates only
			// to User. No relationship links a value row to a condition row in this model.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.OneOfConditionValue", b =>
				{
					b.Property<System.Guid>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT");

					b.Property<System.DateTime>("CreatedAt")
						.HasColumnType("TEXT");

					b.Property<System.Guid?>("CreatedBy")
						.HasColumnType("TEXT");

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

					// OptionsIdsColumn and TypicalIdsColumn are text columns with no relationship
					// configured, so the database does not check their contents against Typicals
					// or any other table.
					b.Property<string>("OptionsIdsColumn")
						.HasColumnType("TEXT");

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

			// Product maps to Products and belongs to a Typical through SolutionTypicalsId.
			// Despite that name, the principal set in the relationship pass is Typical, not
			// Solution.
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

					// ExternalId is an int here, while the Document and Typical entities declare a
					// property of the same name as a string; each entity keeps its own column
					// type.
					b.Property<int>("ExternalId")
						.HasColumnType("INTEGER");

					b.Property<string>("Formula")
						.HasColumnType("TEXT");

					b.Property<int>("IdJson")
						.HasColumnType("INTEGER")
						.HasColumnName("IdJson");

					// bool? gives a nullable INTEGER column with three states: NULL for not set,
					// and the two bool values.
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

					// A non-nullable Guid, so a product cannot exist without a Typical. Deleting
					// that Typical deletes its products through the cascade configured below.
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

			// CurtainWallEJ maps to CurtainWalls. It is one of five entities, together with
			// JointEJ, PenetrationEJ, RevisionEJ and Question, that point at a
			// ProfessionalServiceInfo through a uniquely indexed RequestId.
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

					b.Property<bool?>("PA50")
						.HasColumnType("INTEGER");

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

					// The unique index lets at most one CurtainWalls row reference a given
					// ProfessionalServiceInfo, which makes the CurtainWallObject relationship
					// one-to-one. A second insert with the same RequestId is rejected by the
					// database.
					b.HasIndex("RequestId")
						.IsUnique();

					b.HasIndex("UserID");

					b.ToTable("CurtainWalls");
				});

			// Maps to ProfessionalServiceDocuments. ProfessionalServiceId has only a non-unique
			// index, so one professional service can have many documents, unlike the one-to-one
			// request entities.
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

					b.Property<System.Guid>("ProfessionalServiceId")
						.HasColumnType("TEXT");

					// UserEmailModifiedBy is a separate text column beside the ModifiedBy Guid;
					// nothing in the model keeps the two consistent.
					b.Property<string>("UserEmailModifiedBy")
						.HasColumnType("TEXT");

					b.Property<System.Guid>("UserID")
						.HasColumnType("TEXT");

					b.HasKey("ID");

					b.HasIndex("ProfessionalServiceId");

					b.HasIndex("UserID");

					b.ToTable("ProfessionalServiceDocuments");
				});

			// JointEJ maps to Joints and, through its unique RequestId index below, belongs
			// one-to-one to a ProfessionalServiceInfo.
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

					// As with CurtainWalls, uniqueness on RequestId limits each professional
					// service to at most one Joints row.
					b.HasIndex("RequestId")
						.IsUnique();

					b.HasIndex("UserID");

					b.ToTable("Joints");
				});

			// PenetrationEJ maps to Penetrations. Most of its answers are stored as free text, and
			// its yes/no fields are nullable bools, so an unanswered field is NULL rather than
			// false.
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

					// The Penetrant columns form a single set ending in _0; the table has no
					// columns with other suffixes, so each row holds one set of these values.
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

					b.Property<string>("TRating")
						.HasColumnType("TEXT");

					b.Property<string>("TRatingDescription")
						.HasColumnType("TEXT");

					b.Property<System.Guid>("UserID")
						.HasColumnType("TEXT");

					b.HasKey("ID");

					// Uniqueness on RequestId limits each professional service to at most one
					// Penetrations row.
					b.HasIndex("RequestId")
						.IsUnique();

					b.HasIndex("UserID");

					b.ToTable("Penetrations");
				});

			// ProfessionalServiceInfo maps to ProfessionalServices and is the principal of seven
			// navigations: two collections (comments and documents) and five one-to-one request
			// entities. It may optionally belong to a Project.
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

					b.Property<int>("ProfessionalServiceType")
						.HasColumnType("INTEGER");

					// The CLR property is ProjectIdColumn, but HasColumnName stores it in a column
					// named ProjectId. The index and the relationship below refer to the property
					// name. Being a nullable Guid, it lets a service exist without any project.
					b.Property<System.Guid?>("ProjectIdColumn")
						.HasColumnType("TEXT")
						.HasColumnName("ProjectId");

					b.Property<string>("ReadableTicketId")
						.HasColumnType("TEXT");

					b.Property<string>("RequesterEmail")
						.HasColumnType("TEXT");

					b.Property<string>("RequesterLabel")
						.HasColumnType("TEXT");

					// Status is stored as an integer and StatusColor as separate text; no
					// constraint ties a colour to a status value.
					b.Property<int>("Status")
						.HasColumnType("INTEGER");

					b.Property<string>("StatusColor")
						.HasColumnType("TEXT");

					b.Property<string>("TicketName")
						.HasColumnType("TEXT");

					// UnassignProjectId is text with no relationship, unlike the Guid
					// ProjectIdColumn, so the database does not check it against Projects.
					b.Property<string>("UnassignProjectId")
						.HasColumnType("TEXT");

					b.Property<System.Guid>("UserID")
						.HasColumnType("TEXT");

					b.HasKey("ID");

					b.HasIndex("ProjectIdColumn");

					b.HasIndex("UserID");

					b.ToTable("ProfessionalServices");
				});

			// RevisionEJ maps to EjRevisions. Apart from the audit columns, it holds only EjNumber
			// and its links to the request and the user.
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

					// Uniqueness on RequestId limits each professional service to at most one
					// revision row.
					b.HasIndex("RequestId")
						.IsUnique();

					b.HasIndex("UserID");

					b.ToTable("EjRevisions");
				});

			// Project maps to Projects. It belongs to a User through a required cascading UserID
			// and is the principal of the optional Levels, Solutions and ProfessionalServices
			// relationships.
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

					// ParentId is a nullable Guid with no index or relationship, so nothing in the
					// model links it to another project. ProjectLevel, by contrast, configures its
					// parent link below.
					b.Property<System.Guid?>("ParentId")
						.HasColumnType("TEXT");

					b.Property<string>("PortfolioCode")
						.HasColumnType("TEXT");

					// ProfessionalServicesIdsColumn is a text column separate from the
					// ProfessionalServices navigation; the relationship itself is held by
					// ProjectIdColumn on the services.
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

					b.Property<string>("Type")
						.HasColumnType("TEXT");

					b.Property<string>("UsStateCode")
						.HasColumnType("TEXT");

					b.Property<System.Guid>("UserID")
						.HasColumnType("TEXT");

					// Volume is the only double in the model and maps to REAL. Its currency is
					// kept as separate text in VolumeCurrency, and nothing ties the two columns
					// together.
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

			// ProjectLevel maps to ProjectLevels and can form a tree: ParentLevelID points at
			// another level, and both the parent and ProjectId are optional.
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

					// The CLR property IsArchived is stored in a column named Archived, the same
					// column name that Project uses for its own Archived flag.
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

					// A nullable Guid, so top-level levels hold NULL here. Any other value must
					// match a ProjectLevels ID because of the self-referencing relationship below.
					b.Property<System.Guid?>("ParentLevelID")
						.HasColumnType("TEXT")
						.HasColumnName("ParentLevelID");

					// Also nullable, so a level can exist without being attached to a project.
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

			// Question maps to Questions. Apart from the audit columns, it carries only RequestId
			// and UserID, and its unique RequestId index below makes it one-to-one with a
			// ProfessionalServiceInfo.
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

			// SearchSuggestion maps to SearchSuggestions and relates only to its User. Deleting
			// that user removes the suggestion.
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

			// Solution maps to Solutions. ProjectID and ProjectLevelID are both optional, so a
			// solution may hang off a project, a level, both or neither; the model does not
			// require exactly one.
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

					// The properties name and state are lower-case, and since no HasColumnName is
					// set, their columns are lower-case too, unlike Description and the other
					// columns.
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

			// Typical maps to Typicals and belongs to one Solution through a required, cascading
			// SolutionId. It is the principal of three collections: Documents, Parameters and
			// Products.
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

					// FormulaID is a plain int with no relationship, and FormulaUnit is text;
					// neither is checked against another table.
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

			// User maps to Users and is the root principal: almost every other entity holds a
			// required, cascading UserID that points here, while User itself depends on nothing.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.User", b =>
				{
					b.Property<System.Guid>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT");

					// AccessToken, ExpiresIn and TokenID are plain nullable text columns with no
					// index or constraint.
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

					b.Property<bool>("Is3G4GEnabled")
						.HasColumnType("INTEGER");

					b.Property<string>("LastName")
						.HasColumnType("TEXT");

					// This is the property whose column Up adds. As a string with no IsRequired,
					// it is nullable, which matches nullable: true in Up.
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

			// UserSettings belongs to a User through UserID and appears in User.UserSettings.
			// SettingsID is a plain Guid column with no relationship or index.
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

			// The entity name UserSubscribtion is used as it stands. It maps to
			// Users_Subscriptions and appears in the User.UserSubscribtion collection.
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

			// Validation maps to Validations and belongs one-to-one to an InstanceClass through
			// the uniquely indexed InstanceClassesId.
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

					// Max and Min are nullable ints, so an unset bound (NULL) is distinct from 0.
					// No constraint relates Min to Max.
					b.Property<int?>("Max")
						.HasColumnType("INTEGER");

					b.Property<int?>("Min")
						.HasColumnType("INTEGER");

					b.Property<System.DateTime>("ModifiedAt")
						.HasColumnType("TEXT");

					b.Property<System.Guid?>("ModifiedBy")
						.HasColumnType("TEXT");

					// Readonly and Required are nullable bools, so each can be NULL in addition to
					// true or false.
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

			// From here the entities are reopened by name to add relationships. Calling Entity
			// with a name already declared configures that same type rather than adding a new one,
			// so these blocks must use exactly the full names above.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Comment", b =>
				{
					// Deleting a ProfessionalServiceInfo deletes all its comments. The dependent's
					// navigation is DiscussionInstance, and the principal's collection is
					// CommentsObjects.
					b.HasOne("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", "DiscussionInstance")
						.WithMany("CommentsObjects")
						.HasForeignKey("DiscussionId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// WithMany() with no name gives User no collection of comments. The cascade
					// still removes the comments when their user is deleted.
					b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
						.WithMany()
						.HasForeignKey("UserID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Navigation refers to the navigations the relationships above just created,
					// so these calls come after them.
					b.Navigation("DiscussionInstance");

					b.Navigation("User");
				});

			// Deleting a Typical deletes its TypicalDocuments rows; the principal lists them as
			// Documents.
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

			// An Instance is deleted with its Solution or its User, whichever goes first.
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

			// Typical.Parameters holds these rows. Deleting a Typical deletes its InstanceClasses,
			// and through the Validation relationship further down, their Validations as well.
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

			// Only the User relationship is configured, so a condition is removed only when its
			// user is deleted.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.OneOfCondition", b =>
				{
					b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
						.WithMany()
						.HasForeignKey("UserID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("User");
				});

			// Same single cascading link to User as OneOfCondition, with no navigation back from
			// User.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.OneOfConditionValue", b =>
				{
					b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
						.WithMany()
						.HasForeignKey("UserID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("User");
				});

			// The foreign key is SolutionTypicalsId, but the principal is Typical. Its Products
			// collection lists these rows, and deleting the Typical deletes them.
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

			// In a one-to-one relationship either side could hold the key, so HasForeignKey names
			// CurtainWallEJ as the dependent that stores RequestId. Deleting the
			// ProfessionalServiceInfo deletes its curtain wall row.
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

			// A one-to-many relationship: a ProfessionalServiceInfo keeps these rows in Documents,
			// and deleting it deletes them.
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

			// The same one-to-one pattern, with RequestId held on JointEJ and the principal
			// navigation named JointObject.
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

			// The same one-to-one pattern for PenetrationEJ, exposed on the principal as
			// PenetrationObject.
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

			// With no IsRequired or OnDelete, this relationship is optional and gets EF Core's
			// default for optional relationships, ClientSetNull. Deleting a Project does not
			// delete its professional services; EF Core clears ProjectIdColumn only on services it
			// is tracking.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo", b =>
				{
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

			// The same one-to-one pattern for RevisionEJ, exposed on the principal as
			// RevisionObject.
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

			// Project is one of the few dependents whose User side has a named collection,
			// Projects. Deleting a user deletes their projects, but not the optional levels,
			// solutions or services attached to those projects.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
				{
					b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
						.WithMany("Projects")
						.HasForeignKey("UserID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("User");
				});

			// ParentLevel and Levels form the tree of levels. Both this link and the Project link
			// are optional, so deleting a parent level or project does not cascade to child levels
			// in the database.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProjectLevel", b =>
				{
					b.HasOne("VelvaVan.Standard.Models.App.Entities.ProjectLevel", "ParentLevel")
						.WithMany("Levels")
						.HasForeignKey("ParentLevelID");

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

			// The same one-to-one pattern for Question, exposed on the principal as
			// QuestionObject.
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

			// A required, cascading link to User with no navigation on the User side.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.SearchSuggestion", b =>
				{
					b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
						.WithMany()
						.HasForeignKey("UserID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("User");
				});

			// Both parents are optional and default to ClientSetNull, so deleting a Project or
			// ProjectLevel leaves its solutions in place.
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

			// This is the first cascading step below Solution. Deleting one Solution that has 2
			// Typicals, each with 3 InstanceClasses carrying a Validation, removes the Solution's
			// Instances, 2 Typicals, 6 InstanceClasses and 6 Validations, plus the Typicals'
			// Documents and Products.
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

			// Deleting a user deletes their settings; User.UserSettings lists them.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSettings", b =>
				{
					b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
						.WithMany("UserSettings")
						.HasForeignKey("UserID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("User");
				});

			// Deleting a user deletes their subscriptions; User.UserSubscribtion lists them.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.UserSubscribtion", b =>
				{
					b.HasOne("VelvaVan.Standard.Models.App.Entities.User", "User")
						.WithMany("UserSubscribtion")
						.HasForeignKey("UserID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("User");
				});

			// HasForeignKey names Validation as the side holding InstanceClassesId. Although
			// called InstanceClasses, the navigation refers to a single InstanceClass.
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

			// The remaining blocks only register principal-side navigations for the relationships
			// above; they add no columns, keys or constraints.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.InstanceClass", b =>
				{
					b.Navigation("Validation");
				});

			// Two of these navigations are collections (CommentsObjects, Documents). The other
			// five each hold at most one request entity, limited by the unique RequestId indexes.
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

			// All three collections come from optional relationships, so none of them is deleted
			// along with the Project.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Project", b =>
				{
					b.Navigation("Levels");

					b.Navigation("ProfessionalServices");

					b.Navigation("Solutions");
				});

			// Levels holds child levels of the same type, giving the self-referencing tree.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.ProjectLevel", b =>
				{
					b.Navigation("Levels");

					b.Navigation("Solutions");
				});

			// Both collections cascade from Solution, so deleting a Solution empties them in the
			// database.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Solution", b =>
				{
					b.Navigation("InstancesItems");

					b.Navigation("TypicalsItems");
				});

			// All three collections cascade from Typical.
			modelBuilder.Entity("VelvaVan.Standard.Models.App.Entities.Typical", b =>
				{
					b.Navigation("Documents");

					b.Navigation("Parameters");

					b.Navigation("Products");
				});

			// User has only these three named collections, yet every table with a required UserID
			// cascades from it. Deleting one user removes their rows in all those tables, while
			// WorkflowCountries is left untouched.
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
