/*
 * Seeds five shipped default PID lists and their members into the user-data database, and removes
 * them again on rollback. Up runs in a fixed order. First it renames any non-shipped list that
 * already holds one of the five names, because DefaultPidList.Name has a unique index. Then it
 * inserts the five headers with fixed ids, and then each list's members in its own statement;
 * every member's DefaultPidListId points at a header from the earlier step. Down deletes members
 * before headers, by the same five ids. BuildTargetModel issues no SQL: it records the whole model
 * as it stands after this migration, and EF Core compares the next scaffolded migration against
 * it.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;

#nullable disable

namespace LiveLink3.DataAccess.UserData.Infrastructure.Migrations
{
    /// <summary>
    /// Ships the default PID lists for five vehicles: <c>11+ 5.0L Coyote</c>, <c>11+ 6.7L Powerstroke</c>
    /// and <c>11+ Ecoboost</c> (<c>Ford</c>), and <c>13-18 Cummins</c> and <c>19-21 Cummins</c> (<c>Cummins</c>).
    /// </summary>
    /// <remarks>
    /// Hand-written <c>Sql</c>. The numeric <c>DefaultPidList</c> / <c>DefaultPidListMember</c> keys are fixed
    /// here rather than auto-assigned. The <c>ParameterLookupId</c> / <c>UnitId</c> references are fixed data.
    /// Nothing here creates or alters the schema.
    /// </remarks>
    [DbContext(typeof(UserDataDbContext))]
    [Migration("20260727000000_ShippedDefaultPidListsFordAndCummins")]
    public class ShippedDefaultPidListsFordAndCummins : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Some non-shipped rows (IsShipped = 0) may already hold one of the five names shipped here.
            // Each such row is renamed to the first free "<name> (User)" or "<name> (User N)", with N up to 1000.
            // This frees the exact names for the shipped rows inserted below. Shipped rows are never touched.
            // A row for which no free name is found gets NULL. Where no row holds a name, nothing changes.
            migrationBuilder.Sql(
                """
                -- 11+ 5.0L Coyote
                UPDATE "DefaultPidList"
                SET "Name" = (
                    WITH RECURSIVE seq(n) AS (
                        SELECT 1 UNION ALL SELECT n + 1 FROM seq WHERE n < 1000
                    )
                    SELECT CASE WHEN seq.n = 1
                                THEN "DefaultPidList"."Name" || ' (User)'
                                ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                           END
                    FROM seq
                    WHERE NOT EXISTS (
                        SELECT 1 FROM "DefaultPidList" o
                        WHERE o."Name" = CASE WHEN seq.n = 1
                                              THEN "DefaultPidList"."Name" || ' (User)'
                                              ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                                         END
                    )
                    ORDER BY seq.n
                    LIMIT 1
                )
                WHERE "IsShipped" = 0 AND "Name" = '11+ 5.0L Coyote';

                -- 11+ 6.7L Powerstroke
                UPDATE "DefaultPidList"
                SET "Name" = (
                    WITH RECURSIVE seq(n) AS (
                        SELECT 1 UNION ALL SELECT n + 1 FROM seq WHERE n < 1000
                    )
                    SELECT CASE WHEN seq.n = 1
                                THEN "DefaultPidList"."Name" || ' (User)'
                                ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                           END
                    FROM seq
                    WHERE NOT EXISTS (
                        SELECT 1 FROM "DefaultPidList" o
                        WHERE o."Name" = CASE WHEN seq.n = 1
                                              THEN "DefaultPidList"."Name" || ' (User)'
                                              ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                                         END
                    )
                    ORDER BY seq.n
                    LIMIT 1
                )
                WHERE "IsShipped" = 0 AND "Name" = '11+ 6.7L Powerstroke';

                -- 11+ Ecoboost
                UPDATE "DefaultPidList"
                SET "Name" = (
                    WITH RECURSIVE seq(n) AS (
                        SELECT 1 UNION ALL SELECT n + 1 FROM seq WHERE n < 1000
                    )
                    SELECT CASE WHEN seq.n = 1
                                THEN "DefaultPidList"."Name" || ' (User)'
                                ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                           END
                    FROM seq
                    WHERE NOT EXISTS (
                        SELECT 1 FROM "DefaultPidList" o
                        WHERE o."Name" = CASE WHEN seq.n = 1
                                              THEN "DefaultPidList"."Name" || ' (User)'
                                              ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                                         END
                    )
                    ORDER BY seq.n
                    LIMIT 1
                )
                WHERE "IsShipped" = 0 AND "Name" = '11+ Ecoboost';

                -- 13-18 Cummins
                UPDATE "DefaultPidList"
                SET "Name" = (
                    WITH RECURSIVE seq(n) AS (
                        SELECT 1 UNION ALL SELECT n + 1 FROM seq WHERE n < 1000
                    )
                    SELECT CASE WHEN seq.n = 1
                                THEN "DefaultPidList"."Name" || ' (User)'
                                ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                           END
                    FROM seq
                    WHERE NOT EXISTS (
                        SELECT 1 FROM "DefaultPidList" o
                        WHERE o."Name" = CASE WHEN seq.n = 1
                                              THEN "DefaultPidList"."Name" || ' (User)'
                                              ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                                         END
                    )
                    ORDER BY seq.n
                    LIMIT 1
                )
                WHERE "IsShipped" = 0 AND "Name" = '13-18 Cummins';

                -- 19-21 Cummins
                UPDATE "DefaultPidList"
                SET "Name" = (
                    WITH RECURSIVE seq(n) AS (
                        SELECT 1 UNION ALL SELECT n + 1 FROM seq WHERE n < 1000
                    )
                    SELECT CASE WHEN seq.n = 1
                                THEN "DefaultPidList"."Name" || ' (User)'
                                ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                           END
                    FROM seq
                    WHERE NOT EXISTS (
                        SELECT 1 FROM "DefaultPidList" o
                        WHERE o."Name" = CASE WHEN seq.n = 1
                                              THEN "DefaultPidList"."Name" || ' (User)'
                                              ELSE "DefaultPidList"."Name" || ' (User ' || seq.n || ')'
                                         END
                    )
                    ORDER BY seq.n
                    LIMIT 1
                )
                WHERE "IsShipped" = 0 AND "Name" = '19-21 Cummins';
                """);

            // The list headers. Kind 0 is a manufacturer list, with a ManufacturerId and no Strategy.
            // The ids are 11+ 5.0L Coyote → 1, 11+ 6.7L Powerstroke → 2, 11+ Ecoboost → 3,
            // 13-18 Cummins → 11 and 19-21 Cummins → 12.
            migrationBuilder.Sql("""
                INSERT INTO "DefaultPidList" ("Id","Kind","ManufacturerId","Strategy","IsShipped","Name","IsSelected") VALUES
                    (1, 0, 0, NULL, 1, '11+ 5.0L Coyote', 0),
                    (2, 0, 0, NULL, 1, '11+ 6.7L Powerstroke', 0),
                    (3, 0, 0, NULL, 1, '11+ Ecoboost', 0),
                    (11, 0, 2, NULL, 1, '13-18 Cummins', 0),
                    (12, 0, 2, NULL, 1, '19-21 Cummins', 0);
                """);

            // The member rows of the five lists, linked to their header by DefaultPidListId.
            // A member without a unit has a NULL UnitId.
            migrationBuilder.Sql("""
                -- 11+ 5.0L Coyote (header 1): 33 members, 8 with a NULL unit.
                INSERT INTO "DefaultPidListMember" ("Id","DefaultPidListId","ParameterLookupId","UnitId","Name") VALUES
                    (1001, 1, 522, NULL, 'variable valve timing intake ba'),
                    (1002, 1, 523, NULL, 'variable valve timing exhaust b'),
                    (1003, 1, 525, 6, 'accel pedal position relative'),
                    (1004, 1, 528, 34, 'maf Frequency'),
                    (1005, 1, 547, 10, 'engine coolant temp F'),
                    (1006, 1, 552, 71, 'torque source'),
                    (1007, 1, 566, NULL, 'knock Sensor'),
                    (1008, 1, 693, NULL, 'throttle angle Actual'),
                    (1009, 1, 1946, 74, 'vehicle speed mph'),
                    (1010, 1, 2708, 71, 'gear commanded'),
                    (1011, 1, 2710, NULL, 'torque converter slip'),
                    (1012, 1, 2713, 73, 'line pressure kPa'),
                    (1013, 1, 2714, 29, 'output shaft spd'),
                    (1014, 1, 2718, 73, 'solenoid a pressure kPa'),
                    (1015, 1, 2719, 29, 'torque converter desired slip'),
                    (1016, 1, 2720, 73, 'solenoid b pressure kPa'),
                    (1017, 1, 2721, 73, 'solenoid c pressure kPa'),
                    (1018, 1, 2722, 73, 'solenoid d pressure kPa'),
                    (1019, 1, 2724, 73, 'tcc solenoid pressure kPa'),
                    (1020, 1, 2765, 6, 'short term fuel trim bank 1'),
                    (1021, 1, 2767, NULL, 'long term fuel trim bank 1'),
                    (1022, 1, 2768, 6, 'short term fuel trim bank 2'),
                    (1023, 1, 2770, NULL, 'long term fuel trim bank 2'),
                    (1024, 1, 2771, 73, 'manifold absolute pressure kPA'),
                    (1025, 1, 2772, 29, 'rpm'),
                    (1026, 1, 2773, NULL, 'spark advance'),
                    (1027, 1, 2776, 88, 'maf flow rate lb per min'),
                    (1028, 1, 2390342, 12, 'Fuel Rail Pressure Actual PSI'),
                    (1029, 1, 2797, 97, 'measured afr bank 1'),
                    (1030, 1, 2798, 97, 'measured afr bank 2'),
                    (1031, 1, 2799, 17, 'cat temp bank 1 sensor 1'),
                    (1032, 1, 2800, 17, 'cat temp bank 2 sensor 1'),
                    (1033, 1, 2803, 98, 'load');
                """);
            // Member ids come in a block of a thousand per list, here 2001 to 2013. Each list has
            // its own INSERT, and a multi-row INSERT is one statement, so if any row hits a taken
            // Id, none of this list's rows go in. A ParameterLookupId may repeat across lists: 525
            // appears here and in the first list. The model has no unique index on a member's list
            // and lookup pair.
            migrationBuilder.Sql("""
                -- 11+ 6.7L Powerstroke (header 2): 13 members, 0 with a NULL unit.
                INSERT INTO "DefaultPidListMember" ("Id","DefaultPidListId","ParameterLookupId","UnitId","Name") VALUES
                    (2001, 2, 525, 6, 'accel pedal position relative'),
                    (2002, 2, 547, 10, 'engine coolant temp F'),
                    (2003, 2, 558, 6, 'fuel volume control valve'),
                    (2004, 2, 1946, 74, 'vehicle speed mph'),
                    (2005, 2, 2700, 69, 'torque nm'),
                    (2006, 2, 2708, 71, 'gear commanded'),
                    (2007, 2, 2772, 29, 'rpm'),
                    (2008, 2, 2776, 88, 'maf flow rate lb per min'),
                    (2009, 2, 2803, 98, 'load'),
                    (2010, 2, 2814, 17, 'engine oil temperature'),
                    (2011, 2, 2817, 6, 'requested torque output of the '),
                    (2012, 2, 2818, 6, 'calculated torque ouput of the '),
                    (2013, 2, 2822, 73, 'manifold absolute pressure');
                """);
            // Members 3001 to 3034 all carry DefaultPidListId 3, which must match the header
            // inserted two statements earlier. Many names here repeat the first list's names word
            // for word. That is allowed because DefaultPidListMember.Name has no index of its own.
            migrationBuilder.Sql("""
                -- 11+ Ecoboost (header 3): 34 members, 8 with a NULL unit.
                INSERT INTO "DefaultPidListMember" ("Id","DefaultPidListId","ParameterLookupId","UnitId","Name") VALUES
                    (3001, 3, 522, NULL, 'variable valve timing intake ba'),
                    (3002, 3, 523, NULL, 'variable valve timing exhaust b'),
                    (3003, 3, 525, 6, 'accel pedal position relative'),
                    (3004, 3, 529, 73, 'tip prs boost kpa'),
                    (3005, 3, 547, 10, 'engine coolant temp F'),
                    (3006, 3, 552, 71, 'torque source'),
                    (3007, 3, 566, NULL, 'knock Sensor'),
                    (3008, 3, 580, 73, 'tip prs boost kpa dsd'),
                    (3009, 3, 693, NULL, 'throttle angle Actual'),
                    (3010, 3, 1946, 74, 'vehicle speed mph'),
                    (3011, 3, 2708, 71, 'gear commanded'),
                    (3012, 3, 2710, NULL, 'torque converter slip'),
                    (3013, 3, 2713, 73, 'line pressure kPa'),
                    (3014, 3, 2715, 10, 'trans fluid temp f'),
                    (3015, 3, 2718, 73, 'solenoid a pressure kPa'),
                    (3016, 3, 2719, 29, 'torque converter desired slip'),
                    (3017, 3, 2720, 73, 'solenoid b pressure kPa'),
                    (3018, 3, 2721, 73, 'solenoid c pressure kPa'),
                    (3019, 3, 2722, 73, 'solenoid d pressure kPa'),
                    (3020, 3, 2724, 73, 'tcc solenoid pressure kPa'),
                    (3021, 3, 2765, 6, 'short term fuel trim bank 1'),
                    (3022, 3, 2767, NULL, 'long term fuel trim bank 1'),
                    (3023, 3, 2768, 6, 'short term fuel trim bank 2'),
                    (3024, 3, 2770, NULL, 'long term fuel trim bank 2'),
                    (3025, 3, 744549, 12, 'Boost in PSI'),
                    (3026, 3, 2771, 73, 'manifold absolute pressure kPA'),
                    (3027, 3, 2772, 29, 'rpm'),
                    (3028, 3, 2773, NULL, 'spark advance'),
                    (3029, 3, 2390342, 12, 'Fuel Rail Pressure Actual PSI'),
                    (3030, 3, 2797, 97, 'measured afr bank 1'),
                    (3031, 3, 2798, 97, 'measured afr bank 2'),
                    (3032, 3, 2799, 17, 'cat temp bank 1 sensor 1'),
                    (3033, 3, 2800, 17, 'cat temp bank 2 sensor 1'),
                    (3034, 3, 2803, 98, 'load');
                """);
            // The id blocks follow the order in which the lists are inserted, not the header ids.
            // Header 11 is the fourth list, so its members take the 4xxx block. Member ids need to
            // be unique but not consecutive.
            migrationBuilder.Sql("""
                -- 13-18 Cummins (header 11): 21 members, 9 with a NULL unit.
                INSERT INTO "DefaultPidListMember" ("Id","DefaultPidListId","ParameterLookupId","UnitId","Name") VALUES
                    (4001, 11, 890369, NULL, 'DPF Operating State'),
                    (4002, 11, 970461, 105, 'CANC VEHICLE SPEED'),
                    (4003, 11, 890378, 90, 'Vehicle Odometer'),
                    (4004, 11, 920373, NULL, 'Coolant Temperature'),
                    (4005, 11, 920375, 73, 'Boost Pressure'),
                    (4006, 11, 920377, NULL, 'Intake Manifold Temperature'),
                    (4007, 11, 920378, NULL, 'BATTERY VOLTAGE'),
                    (4008, 11, 970516, 84, 'FUEL RAIL PRESSURE (FRP)'),
                    (4009, 11, 970517, 84, 'FUEL RAIL PRESSURE COMMANDED'),
                    (4010, 11, 920382, NULL, 'Engine Torque Mode'),
                    (4011, 11, 970487, 69, 'CURRENT TORQUE OUTPUT'),
                    (4012, 11, 920393, NULL, 'Mass Air Flow'),
                    (4013, 11, 920398, 6, 'VGT Actuator Position (% Closed'),
                    (4014, 11, 970576, 6, 'VGT ACTUATOR POSITION COMMANDED'),
                    (4015, 11, 970593, 73, 'EXHAUST PRESSURE'),
                    (4017, 11, 920327, 166, 'Pedal Position Sensor'),
                    (4018, 11, 920334, NULL, 'Present Gear'),
                    (4019, 11, 920337, 12, 'Line Pressure'),
                    (4020, 11, 920340, 10, 'Oil Temperature'),
                    (4021, 11, 920356, NULL, 'Engine Speed'),
                    (4022, 11, 920357, NULL, 'Turbine Speed');
                """);
            // Several lookups, such as 890369 and 890378, also appear in the 13-18 list. Each list
            // still gets its own rows in the 5xxx block, so Down's delete of one header's members
            // never touches another list's rows.
            migrationBuilder.Sql("""
                -- 19-21 Cummins (header 12): 21 members, 12 with a NULL unit.
                INSERT INTO "DefaultPidListMember" ("Id","DefaultPidListId","ParameterLookupId","UnitId","Name") VALUES
                    (5001, 12, 890369, NULL, 'DPF Operating State'),
                    (5002, 12, 920372, NULL, 'Vehicle Speed'),
                    (5003, 12, 890378, 90, 'Vehicle Odometer'),
                    (5004, 12, 920373, NULL, 'Coolant Temperature'),
                    (5005, 12, 920375, 73, 'Boost Pressure'),
                    (5006, 12, 920377, NULL, 'Intake Manifold Temperature'),
                    (5007, 12, 920378, NULL, 'Battery Voltage'),
                    (5008, 12, 920379, 84, 'Fuel Rail Pressure'),
                    (5009, 12, 920380, 84, 'Fuel Rail Pressure Commanded'),
                    (5010, 12, 920382, NULL, 'Engine Torque Mode'),
                    (5011, 12, 970487, NULL, 'Current Torque Output'),
                    (5012, 12, 920393, NULL, 'Mass Air Flow'),
                    (5013, 12, 920398, 6, 'VGT Actuator Position (% Closed'),
                    (5014, 12, 970576, 6, 'VGT Actuator Position Commanded'),
                    (5015, 12, 920402, NULL, 'Exhaust Pressure 2'),
                    (5017, 12, 920327, 166, 'Pedal Position Sensor'),
                    (5018, 12, 920334, NULL, 'Present Gear'),
                    (5019, 12, 920337, 12, 'Line Pressure'),
                    (5020, 12, 920340, 10, 'Oil Temperature'),
                    (5021, 12, 920356, NULL, 'Engine Speed'),
                    (5022, 12, 920357, NULL, 'Turbine Speed');
                """);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes only this migration's rows, matched by exact id and IsShipped = 1.
            // All other lists and user rows are left intact.
            migrationBuilder.Sql("""
                DELETE FROM "DefaultPidListMember" WHERE "DefaultPidListId" IN (
                    SELECT "Id" FROM "DefaultPidList"
                    WHERE "Id" IN (1, 2, 3, 11, 12) AND "IsShipped" = 1);
                DELETE FROM "DefaultPidList" WHERE "Id" IN (1, 2, 3, 11, 12) AND "IsShipped" = 1;
                """);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // This annotation records the tooling version that produced the snapshot. It has no
            // effect on any table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.5");

            // Entity types from both the LiveLink3.DataAccess.Domain namespace and the UserData
            // namespace appear in this model, so the same context maps them all. This migration's
            // SQL writes to none of the non-UserData tables.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.CalcParameter", b =>
                {
                    // With ValueGeneratedOnAdd, the database assigns the key when an insert leaves
                    // Id out. The same pattern repeats on every entity below.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("IntentId")
                        .HasColumnType("INTEGER");

                    // There are four separate nullable dependency columns, MathDependents1 to
                    // MathDependents4. Any of them can be NULL on its own; nothing here requires
                    // them to be filled in order.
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

                    // Only a plain integer column is declared. The model defines no relationship
                    // from CalcParameter to ParameterLookup, so nothing at the database level
                    // checks the value.
                    b.Property<int>("ParameterLookupId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The null schema argument maps the entity to the default schema under the
                    // given table name.
                    b.ToTable("CalcParameter", (string)null);
                });

            // DmrParameter declares only its key, with no indexes. A ParameterLookupId and
            // StrategyId pair may therefore appear more than once.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.DmrParameter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("ParameterLookupId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("StrategyId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("DmrParameter", (string)null);
                });

            // Parameter has a key but no indexes or relationships. Nullable columns are optional,
            // while CommunicationLevelId, DataTypeId, ManufacturerId, UnitId and the other
            // non-nullable ints must always hold a value.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.Parameter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Address is a long. An INTEGER column in SQLite stores up to eight bytes, so
                    // a full 64-bit address fits without loss.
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

                    // Formula is the only free-text column on Parameter and may be NULL. By SQLite
                    // affinity rules a type name containing CHAR gets TEXT affinity.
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

                    // The four double columns MaxValue, MinValue, Multiplier and Offset all use
                    // the type name float. It contains FLOA, so it gets REAL affinity and stores
                    // the eight-byte IEEE value that a double holds.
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

                    // UnitId is required on Parameter. DefaultPidListMember.UnitId, by contrast,
                    // is nullable, which is why Up can insert members with a NULL unit.
                    b.Property<int>("UnitId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("UserDefinedPid")
                        .HasColumnType("INTEGER");

                    b.Property<int>("UserLevel")
                        .HasColumnType("INTEGER");

                    // This decimal maps to a varchar column. Under SQLite affinity rules that
                    // column has TEXT affinity, so the decimal is stored as text and converted
                    // back to decimal when read.
                    b.Property<decimal?>("Version")
                        .HasColumnType("varchar");

                    b.HasKey("Id");

                    b.ToTable("Parameter", (string)null);
                });

            // ParameterLookup holds the ids that DefaultPidListMember.ParameterLookupId and
            // VerifiedParameter.ParameterLookupId store. The model declares no foreign key from
            // either table to it.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.ParameterLookup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Name is required and has no collation set, so SQLite compares it
                    // case-sensitively (BINARY). That differs from DefaultPidList.Name below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("ParameterId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("ParameterLookup", (string)null);
                });

            // ParameterName has nullable CategoryId and SubCategoryId with no relationships
            // declared, and no index on any of its name columns.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.ParameterName", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CategoryId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Description")
                        .HasColumnType("varchar");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("varchar");

                    // Name16 and Name8 are required alongside Name, so every ParameterName row
                    // must supply all three non-null values.
                    b.Property<string>("Name16")
                        .IsRequired()
                        .HasColumnType("varchar");

                    b.Property<string>("Name8")
                        .IsRequired()
                        .HasColumnType("varchar");

                    b.Property<int?>("SubCategoryId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("ParameterName", (string)null);
                });

            // AnalogSensorPreset is a user-data entity that this migration does not write.
            // Multiplier and Offset are required doubles, while MinValue, MaxValue and UnitId may
            // be NULL.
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

                    // NOCASE makes every comparison on Name ignore ASCII case, including the
                    // checks behind the unique index at 544.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .UseCollation("NOCASE");

                    b.Property<double>("Offset")
                        .HasColumnType("float");

                    b.Property<int?>("UnitId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Together with NOCASE, this index treats 'Boost' and 'BOOST' as the same
                    // name, so inserting the second one fails.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("AnalogSensorPreset", (string)null);
                });

            // DefaultPidList is the header table that Up fills. Both the rename step and the
            // header insert depend on the Name index, the filtered indexes and the check
            // constraint below.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidList", b =>
                {
                    // Up supplies ids 1, 2, 3, 11 and 12 explicitly, so generation is bypassed and
                    // each value is used as given. If a row already holds one of these ids, the
                    // header insert fails on the primary key.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Both bools are stored as INTEGER 0 or 1, matching the literals in Up.
                    // Shipped headers go in with IsSelected 0, which keeps them outside the
                    // filters at 579 and 586.
                    b.Property<bool>("IsSelected")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsShipped")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Kind")
                        .HasColumnType("INTEGER");

                    // ManufacturerId is nullable in the model. Whether it may be NULL for a given
                    // row is decided by the Kind rule in the check constraint at 592.
                    b.Property<int?>("ManufacturerId")
                        .HasColumnType("INTEGER");

                    // Because Name uses NOCASE, the comparisons in Up's rename step ignore case. A
                    // user row named '11+ ecoboost' is renamed too, and it keeps its own spelling
                    // before ' (User)', because the new name is built from the row's current Name.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .UseCollation("NOCASE");

                    // Strategy is NULL for every header Up inserts. Kind 1 rows must have a
                    // Strategy, and NOCASE makes the unique check on it ignore case.
                    b.Property<string>("Strategy")
                        .HasColumnType("TEXT")
                        .UseCollation("NOCASE");

                    b.HasKey("Id");

                    // At most one selected list may exist per manufacturer. For example, headers
                    // 1, 2 and 3 share ManufacturerId 0 but have IsSelected 0, so the filter skips
                    // them and they do not clash. Setting IsSelected to 1 on two of them would
                    // make the second update fail.
                    b.HasIndex("ManufacturerId")
                        .IsUnique()
                        .HasFilter("\"ManufacturerId\" IS NOT NULL AND \"IsSelected\" = 1");

                    // This index has no filter, so it covers shipped and non-shipped rows and
                    // ignores IsSelected. Inserting a name that any row already holds fails, which
                    // is what makes Up's rename step a precondition for the header insert.
                    b.HasIndex("Name")
                        .IsUnique();

                    // This gives the same one-selected-list rule as 579, keyed on Strategy instead
                    // of manufacturer. Rows with a NULL Strategy, which includes every shipped
                    // header, fall outside the filter.
                    b.HasIndex("Strategy")
                        .IsUnique()
                        .HasFilter("\"Strategy\" IS NOT NULL AND \"IsSelected\" = 1");

                    // The table-builder overload of ToTable is used here so the check constraint
                    // can be attached to the DefaultPidList table.
                    b.ToTable("DefaultPidList", null, t =>
                        {
                            // Trace a header such as (11, Kind 0, ManufacturerId 2, Strategy NULL,
                            // IsShipped 1): it meets the first branch. A Kind 1 row needs
                            // IsShipped 0, so a shipped list can only be Kind 0. A row with any
                            // other Kind value fails both branches.
                            t.HasCheckConstraint("CK_DefaultPidList_Kind", "(\"Kind\" = 0 AND \"ManufacturerId\" IS NOT NULL AND \"Strategy\" IS NULL) OR\n(\"Kind\" = 1 AND \"Strategy\" IS NOT NULL AND \"ManufacturerId\" IS NULL AND \"IsShipped\" = 0)");
                        });
                });

            // Each member row stores its own Name beside a ParameterLookupId and an optional
            // UnitId. The name is held as data on the row and is not looked up from the
            // ParameterLookup table.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidListMember", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // This column is required. Every member must name a header, and the
                    // relationship at 665 ties the column to DefaultPidList.Id.
                    b.Property<int>("DefaultPidListId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The model declares no relationship for ParameterLookupId, so the values Up
                    // inserts are stored as given without a database-level check against
                    // ParameterLookup.
                    b.Property<int>("ParameterLookupId")
                        .HasColumnType("INTEGER");

                    // UnitId is nullable, so members without a unit store NULL, as many of Up's
                    // rows do.
                    b.Property<int?>("UnitId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index is not unique, so a list can hold any number of members. It can
                    // serve lookups by list, such as the subquery-driven delete in Down.
                    b.HasIndex("DefaultPidListId");

                    b.ToTable("DefaultPidListMember", (string)null);
                });

            // DefaultPidListSupersedeMarker has no index beyond its key, so several markers may
            // share a ManufacturerId. Up inserts no rows here.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidListSupersedeMarker", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The DateTime is stored in a TEXT column, and the provider converts it to and
                    // from text on every read and write.
                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT");

                    b.Property<int>("ManufacturerId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("DefaultPidListSupersedeMarker", (string)null);
                });

            // VerifiedParameter is a user-data entity that this migration does not write. Its only
            // constraint beyond the key is the unique triple at 657.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.VerifiedParameter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("ParameterLookupId")
                        .HasColumnType("INTEGER");

                    // The byte value is stored in an INTEGER column, so values from 0 to 255 fit
                    // directly.
                    b.Property<byte>("ProcessorType")
                        .HasColumnType("INTEGER");

                    // Strategy here is required and has no collation set. Unlike
                    // DefaultPidList.Strategy, case matters, so the index at 657 treats 'ABC' and
                    // 'abc' as different strategies.
                    b.Property<string>("Strategy")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // A lookup may be verified for many strategy and processor pairs, but each
                    // ParameterLookupId, Strategy and ProcessorType triple may appear only once. A
                    // second identical triple fails.
                    b.HasIndex("ParameterLookupId", "Strategy", "ProcessorType")
                        .IsUnique();

                    b.ToTable("VerifiedParameter", (string)null);
                });

            // A second Entity block for DefaultPidListMember adds its relationship. EF Core merges
            // it with the property and index setup declared earlier for the same type.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidListMember", b =>
                {
                    // This is the only relationship in the model, and neither side has a
                    // navigation property. With IsRequired, every member must reference a header.
                    // With Cascade, deleting a DefaultPidList row also deletes its members.
                    b.HasOne("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidList", null)
                        .WithMany()
                        .HasForeignKey("DefaultPidListId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
