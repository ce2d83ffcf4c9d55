/*
 * Builds the user-data SQLite schema in one migration. Up creates three parameter tables with raw
 * SQL and seeds their autoincrement counters high, creates an analog sensor preset table and fills
 * it with fifteen rows, then builds a verified-parameter table with the migration builder API.
 * Down drops all five tables. BuildTargetModel describes the same schema as a model snapshot,
 * which EF Core compares against when it generates the next migration for this context. EF Core
 * cannot see inside raw SQL, so the snapshot and the SQL must be kept in step by hand.
 */
using System;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace LiveLink3.DataAccess.UserData.Infrastructure.Migrations
{
    /// <summary>
    /// Ties this migration to UserDataDbContext. EF Core sorts migration ids as strings, so the
    /// timestamp prefix of the id decides where this step runs among the other migrations for the
    /// context.
    /// </summary>
    [DbContext(typeof(UserDataDbContext))]
    [Migration("20260716063754_UserDataBaseline")]
    public class UserDataBaseline : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Column types are written as plain SQL, and SQLite applies its affinity rules to
            // them: varchar gives text affinity and float gives real affinity. No foreign keys are
            // declared here or in the next two tables, so the database does not check ids such as
            // PidTypeId or UnitId.
            migrationBuilder.Sql("CREATE TABLE \"Parameter\" (\r\n    \"Id\" INTEGER NOT NULL CONSTRAINT \"PK_Parameter\" PRIMARY KEY AUTOINCREMENT,\r\n    \"PidTypeId\" INTEGER NOT NULL,\r\n    \"DataTypeId\" INTEGER NOT NULL,\r\n    \"DataSize\" INTEGER NOT NULL,\r\n    \"UnitId\" INTEGER NOT NULL,\r\n    \"CommunicationLevelId\" INTEGER NOT NULL,\r\n    \"CommunicationTypeId\" INTEGER NOT NULL,\r\n    \"UserLevel\" INTEGER NOT NULL,\r\n    \"Formula\" varchar NULL,\r\n    \"Address\" INTEGER NULL,\r\n    \"Dimensions\" INTEGER NULL,\r\n    \"Rows\" INTEGER NULL,\r\n    \"Columns\" INTEGER NULL,\r\n    \"BinaryPoint\" INTEGER NULL,\r\n    \"SignificantBit\" INTEGER NULL,\r\n    \"Multiplier\" float NULL,\r\n    \"Offset\" float NULL,\r\n    \"BigEndian\" INTEGER NULL,\r\n    \"UserDefinedPid\" INTEGER NOT NULL,\r\n    \"Version\" varchar NULL,\r\n    \"MinValue\" float NULL,\r\n    \"MaxValue\" float NULL,\r\n    \"ManufacturerId\" INTEGER NOT NULL,\r\n    \"FuelTypeId\" INTEGER NOT NULL,\r\n    \"IsBit\" INTEGER NULL,\r\n    \"IsPacket\" INTEGER NULL,\r\n    \"PacketStartPos\" INTEGER NULL\r\n);");

            // ParameterId is a plain integer. The database does not check it against Parameter.Id.
            migrationBuilder.Sql("CREATE TABLE \"ParameterLookup\" (\r\n    \"Id\" INTEGER NOT NULL CONSTRAINT \"PK_ParameterLookup\" PRIMARY KEY AUTOINCREMENT,\r\n    \"ParameterId\" INTEGER NOT NULL,\r\n    \"Name\" TEXT NOT NULL\r\n);");

            // A calculation row points at a lookup row through ParameterLookupId and has four
            // nullable dependent slots. Like the other ids in these tables, none of them is
            // checked by the database.
            migrationBuilder.Sql("CREATE TABLE \"CalcParameter\" (\r\n    \"Id\" INTEGER NOT NULL CONSTRAINT \"PK_CalcParameter\" PRIMARY KEY AUTOINCREMENT,\r\n    \"ParameterLookupId\" INTEGER NOT NULL,\r\n    \"MathId\" INTEGER NOT NULL,\r\n    \"MathDependents1\" INTEGER NULL,\r\n    \"MathDependents2\" INTEGER NULL,\r\n    \"MathDependents3\" INTEGER NULL,\r\n    \"MathDependents4\" INTEGER NULL,\r\n    \"IntentId\" INTEGER NULL\r\n);");

            // Must run after the three CREATE TABLE statements, because SQLite makes
            // sqlite_sequence only once an AUTOINCREMENT table exists. Each table starts with no
            // sequence row, so plain inserts add one. With seq at 999999999, the first row
            // inserted without an explicit Id gets 1000000000. A row can still be inserted with an
            // explicit Id below that.
            migrationBuilder.Sql("INSERT INTO sqlite_sequence(name, seq) VALUES ('Parameter', 999999999);\r\nINSERT INTO sqlite_sequence(name, seq) VALUES ('ParameterLookup', 999999999);\r\nINSERT INTO sqlite_sequence(name, seq) VALUES ('CalcParameter', 999999999);");

            // The unique index uses the column's NOCASE collation, so inserting 'voltage' when
            // 'Voltage' exists fails with a constraint error. NOCASE folds only ASCII letters.
            migrationBuilder.Sql("CREATE TABLE \"AnalogSensorPreset\" (\r\n    \"Id\" INTEGER NOT NULL CONSTRAINT \"PK_AnalogSensorPreset\" PRIMARY KEY AUTOINCREMENT,\r\n    \"Name\" TEXT COLLATE NOCASE NOT NULL,\r\n    \"Multiplier\" float NOT NULL,\r\n    \"Offset\" float NOT NULL,\r\n    \"UnitId\" INTEGER NULL,\r\n    \"MinValue\" float NULL,\r\n    \"MaxValue\" float NULL\r\n);\r\nCREATE UNIQUE INDEX \"IX_AnalogSensorPreset_Name\" ON \"AnalogSensorPreset\" (\"Name\");");

            // The seed rows carry explicit Ids 1 to 15, and those inserts create the sequence row.
            // Because of that, the UPDATE must come after the INSERT, or it would match no row.
            // Setting seq to 99 makes the next generated Id 100, so generated rows never use Ids
            // 16 to 99.
            migrationBuilder.Sql("INSERT INTO \"AnalogSensorPreset\" (\"Id\", \"Name\", \"Multiplier\", \"Offset\", \"UnitId\", \"MinValue\", \"MaxValue\") VALUES\r\n    (1,  'Voltage',      1,      0,       NULL, NULL, NULL),\r\n    (2,  'LM1',          2,      10,      NULL, NULL, NULL),\r\n    (3,  'TE 2A0',       2,      9,       NULL, NULL, NULL),\r\n    (4,  'PLX',          2,      10,      NULL, NULL, NULL),\r\n    (5,  'LCI',          3,      7.35,    NULL, NULL, NULL),\r\n    (6,  'AEM',          2,      10,      NULL, NULL, NULL),\r\n    (7,  'AFM1000',      2,      8,       NULL, NULL, NULL),\r\n    (8,  'G100',         1.4,    9,       NULL, NULL, NULL),\r\n    (9,  'DynoJet WBC',  1.6,    10,      NULL, NULL, NULL),\r\n    (10, 'GM 1BAR MAP',  18.76,  10.345,  NULL, NULL, NULL),\r\n    (11, 'GM 2BAR MAP',  39.75,  9,       NULL, NULL, NULL),\r\n    (12, 'GM 3BAR MAP',  9.78,   -14.7,   NULL, NULL, NULL),\r\n    (13, 'EGT PLX',      368.2,  32,      NULL, NULL, NULL),\r\n    (14, 'SCT EGT',      368.2,  32,      NULL, NULL, NULL),\r\n    (15, 'NGK AFX',      1.4,    9,       NULL, NULL, NULL);\r\nUPDATE sqlite_sequence SET seq = 99 WHERE name = 'AnalogSensorPreset';");

            // Built with the builder API instead of SQL. The Sqlite:Autoincrement annotation makes
            // the Id AUTOINCREMENT. Its sequence is not seeded, so generated Ids start at 1.
            migrationBuilder.CreateTable(
                name: "VerifiedParameter",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ParameterLookupId = table.Column<int>(type: "INTEGER", nullable: false),
                    Strategy = table.Column<string>(type: "TEXT", nullable: false),
                    ProcessorType = table.Column<byte>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key on Id is the table's only constraint apart from the unique index
                    // added next.
                    table.PrimaryKey("PK_VerifiedParameter", x => x.Id);
                });

            // Each combination of lookup, strategy and processor type may appear once, and a
            // duplicate insert fails. Strategy uses SQLite's default binary collation, so unlike
            // the preset Name it is compared case-sensitively.
            migrationBuilder.CreateIndex(
                name: "IX_VerifiedParameter_ParameterLookupId_Strategy_ProcessorType",
                table: "VerifiedParameter",
                columns: new[] { "ParameterLookupId", "Strategy", "ProcessorType" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // There are no foreign keys between these tables, so the order of the drops does not
            // matter. Dropping a table also drops its indexes and its sqlite_sequence row, so
            // running Up again starts the counters over.
            migrationBuilder.DropTable(
                name: "AnalogSensorPreset");

            migrationBuilder.DropTable(
                name: "CalcParameter");

            migrationBuilder.DropTable(
                name: "Parameter");

            migrationBuilder.DropTable(
                name: "ParameterLookup");

            migrationBuilder.DropTable(
                name: "VerifiedParameter");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // An annotation on the snapshot only. It does not change the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.5");

            // Entity types are named by string, so the snapshot does not depend on the CLR
            // classes. The first three come from the shared domain namespace and the last two from
            // the user-data namespace.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.CalcParameter", b =>
                {
                    // ValueGeneratedOnAdd tells EF Core that SQLite assigns the Id on insert.
                    // Under the sequence seeded in Up, the first generated Id is 1000000000.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("IntentId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("MathDependents1")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("MathDependents2")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("MathDependents3")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("MathDependents4")
                        .HasColumnType("INTEGER");

                    b.Property<int>("MathId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ParameterLookupId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // SQLite has no schemas, so the schema argument is null.
                    b.ToTable("CalcParameter", (string)null);
                });

            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.Parameter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Address is a long in the model. SQLite INTEGER holds 64-bit values, so it
                    // fits the column created in Up.
                    b.Property<long?>("Address")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("BigEndian")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("BinaryPoint")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("Columns")
                        .HasColumnType("INTEGER");

                    b.Property<int>("CommunicationLevelId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("CommunicationTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DataSize")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DataTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("Dimensions")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Formula")
                        .HasColumnType("varchar");

                    b.Property<int>("FuelTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("IsBit")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("IsPacket")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ManufacturerId")
                        .HasColumnType("INTEGER");

                    b.Property<double?>("MaxValue")
                        .HasColumnType("float");

                    b.Property<double?>("MinValue")
                        .HasColumnType("float");

                    b.Property<double?>("Multiplier")
                        .HasColumnType("float");

                    b.Property<double?>("Offset")
                        .HasColumnType("float");

                    b.Property<int?>("PacketStartPos")
                        .HasColumnType("INTEGER");

                    b.Property<int>("PidTypeId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("Rows")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("SignificantBit")
                        .HasColumnType("INTEGER");

                    b.Property<int>("UnitId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("UserDefinedPid")
                        .HasColumnType("INTEGER");

                    b.Property<int>("UserLevel")
                        .HasColumnType("INTEGER");

                    // The property is a nullable decimal but the column is varchar. The SQLite
                    // provider stores decimals as text, which matches this column.
                    b.Property<decimal?>("Version")
                        .HasColumnType("varchar");

                    b.HasKey("Id");

                    b.ToTable("Parameter", (string)null);
                });

            // Name is required here, matching the NOT NULL column in the raw SQL.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.ParameterLookup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("ParameterId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("ParameterLookup", (string)null);
                });

            // Describes the table created by raw SQL in Up. The collation and unique index below
            // must match that SQL, or EF Core's view of the database would differ from the real
            // table.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.AnalogSensorPreset", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<double?>("MaxValue")
                        .HasColumnType("float");

                    b.Property<double?>("MinValue")
                        .HasColumnType("float");

                    b.Property<double>("Multiplier")
                        .HasColumnType("float");

                    // Carries the same NOCASE collation as the SQL column, so a later migration
                    // does not try to change the column.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .UseCollation("NOCASE");

                    b.Property<double>("Offset")
                        .HasColumnType("float");

                    b.Property<int?>("UnitId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Mirrors the IX_AnalogSensorPreset_Name index created in the raw SQL.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("AnalogSensorPreset", (string)null);
                });

            // Matches the table built with the builder API in Up, so EF Core produced both from
            // the same definition.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.VerifiedParameter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("ParameterLookupId")
                        .HasColumnType("INTEGER");

                    // Stored as a single byte value in an INTEGER column, so valid values run from
                    // 0 to 255.
                    b.Property<byte>("ProcessorType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Strategy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Column order matches the composite index in Up. The index name is not given
                    // here because EF Core derives the same default name.
                    b.HasIndex("ParameterLookupId", "Strategy", "ProcessorType")
                        .IsUnique();

                    b.ToTable("VerifiedParameter", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
