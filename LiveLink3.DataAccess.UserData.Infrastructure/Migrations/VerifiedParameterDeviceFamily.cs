/*
 * Schema migration for the user-data database. Up adds a non-null DeviceFamily byte column to
 * VerifiedParameter and a non-unique index over Strategy and ProcessorType. Down removes both
 * again, so the table returns to its earlier shape.
 */
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LiveLink3.DataAccess.UserData.Infrastructure.Migrations
{
    /// <summary>
    /// Adds VerifiedParameter.DeviceFamily (0 on existing rows) and the (Strategy, ProcessorType)
    /// lookup index that VerifiedParameterMapping declares.
    /// </summary>
    [DbContext(typeof(UserDataDbContext))]
    [Migration("20260801000000_VerifiedParameterDeviceFamily")]
    public class VerifiedParameterDeviceFamily : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of 0 is what lets a non-null column be added to a table that already has
            // rows, since each existing row needs a value.
            migrationBuilder.AddColumn<byte>(
                name: "DeviceFamily",
                table: "VerifiedParameter",
                type: "INTEGER",
                nullable: false,
                defaultValue: (byte)0);

            migrationBuilder.CreateIndex(
                name: "IX_VerifiedParameter_Strategy_ProcessorType",
                table: "VerifiedParameter",
                columns: new[] { "Strategy", "ProcessorType" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes Up in reverse order, dropping the index before the column.
            migrationBuilder.DropIndex(
                name: "IX_VerifiedParameter_Strategy_ProcessorType",
                table: "VerifiedParameter");

            migrationBuilder.DropColumn(
                name: "DeviceFamily",
                table: "VerifiedParameter");
        }
    }
}
