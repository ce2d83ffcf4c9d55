/*
 * Adds five user-data tables: DmrParameter, ParameterName, the DefaultPidList lists, their
 * DefaultPidListMember rows, and DefaultPidListSupersedeMarker. Up creates the tables, then sets
 * the AUTOINCREMENT counters of four of them so generated ids begin at
 * UserDataConstants.UserIdNamespaceStart, then builds the indexes. Down drops all five, with
 * members before lists.
 */
using System;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LiveLink3.DataAccess.UserData.Infrastructure.Migrations
{
    /// <summary>
    /// Creates the DmrParameter and ParameterName copies and the default PID list tables that
    /// 20260727000000_ShippedDefaultPidListsFordAndCummins writes to.
    /// </summary>
    [DbContext(typeof(UserDataDbContext))]
    [Migration("20260720000000_DefaultPidListTables")]
    public class DefaultPidListTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every table here uses Sqlite:Autoincrement. SQLite therefore records each table's
            // highest id in sqlite_sequence and never reuses a deleted id, and it creates
            // sqlite_sequence itself when such a table is made.
            migrationBuilder.CreateTable(
                name: "DmrParameter",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ParameterLookupId = table.Column<int>(type: "INTEGER", nullable: false),
                    StrategyId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DmrParameter", x => x.Id);
                });

            // Name, Name16 and Name8 are NOT NULL with no default, so every insert must supply all
            // three; the entity's empty-string defaults satisfy this.
            migrationBuilder.CreateTable(
                name: "ParameterName",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "varchar", nullable: false),
                    Name16 = table.Column<string>(type: "varchar", nullable: false),
                    Name8 = table.Column<string>(type: "varchar", nullable: false),
                    Description = table.Column<string>(type: "varchar", nullable: true),
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    SubCategoryId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ParameterName", x => x.Id);
                });

            // Strategy and Name use NOCASE, which folds only ASCII letters, so the unique indexes
            // on them treat "Abc" and "ABC" as equal.
            migrationBuilder.CreateTable(
                name: "DefaultPidList",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Kind = table.Column<int>(type: "INTEGER", nullable: false),
                    ManufacturerId = table.Column<int>(type: "INTEGER", nullable: true),
                    Strategy = table.Column<string>(type: "TEXT", nullable: true, collation: "NOCASE"),
                    IsShipped = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false, collation: "NOCASE"),
                    IsSelected = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DefaultPidList", x => x.Id);
                    // Kind 0 with ManufacturerId 3 and a NULL Strategy passes. Kind 1 with a
                    // Strategy and IsShipped 1 fails, so a shipped list can only be Kind 0. Kind 2
                    // fails whatever the other columns hold. IsShipped is not checked for Kind 0.
                    table.CheckConstraint("CK_DefaultPidList_Kind", "(\"Kind\" = 0 AND \"ManufacturerId\" IS NOT NULL AND \"Strategy\" IS NULL) OR\r\n(\"Kind\" = 1 AND \"Strategy\" IS NOT NULL AND \"ManufacturerId\" IS NULL AND \"IsShipped\" = 0)");
                });

            // This table is left out of the counter loop below, so its generated ids start from 1
            // rather than in the user id range.
            migrationBuilder.CreateTable(
                name: "DefaultPidListSupersedeMarker",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ManufacturerId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedUtc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DefaultPidListSupersedeMarker", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "DefaultPidListMember",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DefaultPidListId = table.Column<int>(type: "INTEGER", nullable: false),
                    ParameterLookupId = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DefaultPidListMember", x => x.Id);
                    // With foreign keys enforced, deleting a DefaultPidList row deletes its
                    // members, and a member whose DefaultPidListId matches no list is rejected.
                    table.ForeignKey(
                        name: "FK_DefaultPidListMember_DefaultPidList_DefaultPidListId",
                        column: x => x.DefaultPidListId,
                        principalTable: "DefaultPidList",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // User-added rows start at UserDataConstants.UserIdNamespaceStart, as in the tables the
            // baseline made, so they never take an id that a shipped or reference row holds.
            foreach (var table in new[] { "DmrParameter", "ParameterName", "DefaultPidList", "DefaultPidListMember" })
            {
                // AUTOINCREMENT hands out max(seq, highest Id) + 1, so storing
                // UserIdNamespaceStart − 1 makes the first generated id UserIdNamespaceStart. If
                // that were 1000, seq would be 999 and the first row would get 1000. A row
                // inserted with a higher explicit id still moves the counter up.
                migrationBuilder.InsertData(
                    table: "sqlite_sequence",
                    columns: new[] { "name", "seq" },
                    columnTypes: new[] { "TEXT", "INTEGER" },
                    values: new object[] { table, UserDataConstants.UserIdNamespaceStart - 1 });
            }

            // SQLite checks this index row by row. Moving the selection to another list of the
            // same manufacturer must therefore clear the old IsSelected before setting the new
            // one; unselected lists are unlimited.
            migrationBuilder.CreateIndex(
                name: "IX_DefaultPidList_ManufacturerId",
                table: "DefaultPidList",
                column: "ManufacturerId",
                unique: true,
                filter: "\"ManufacturerId\" IS NOT NULL AND \"IsSelected\" = 1");

            // Unique over every list, selected or not, so a second list with the same name in any
            // ASCII letter case is rejected.
            migrationBuilder.CreateIndex(
                name: "IX_DefaultPidList_Name",
                table: "DefaultPidList",
                column: "Name",
                unique: true);

            // The same rule for Strategy, which under the check constraint only Kind 1 rows carry.
            migrationBuilder.CreateIndex(
                name: "IX_DefaultPidList_Strategy",
                table: "DefaultPidList",
                column: "Strategy",
                unique: true,
                filter: "\"Strategy\" IS NOT NULL AND \"IsSelected\" = 1");

            // Plain index for finding a list's members and for the cascade delete.
            migrationBuilder.CreateIndex(
                name: "IX_DefaultPidListMember_DefaultPidListId",
                table: "DefaultPidListMember",
                column: "DefaultPidListId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Members go first, before the lists they point to.
            migrationBuilder.DropTable(
                name: "DefaultPidListMember");

            migrationBuilder.DropTable(
                name: "DefaultPidListSupersedeMarker");

            migrationBuilder.DropTable(
                name: "DefaultPidList");

            migrationBuilder.DropTable(
                name: "ParameterName");

            migrationBuilder.DropTable(
                name: "DmrParameter");
        }
    }
}
