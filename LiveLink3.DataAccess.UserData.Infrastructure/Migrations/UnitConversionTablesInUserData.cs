using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Metadata;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;

#nullable disable

namespace LiveLink3.DataAccess.UserData.Infrastructure.Migrations
{
    /// <summary>
    /// Adds unit-conversion reference data to the user-data SQLite database. Up creates
    /// UnitCategory, Unit and UnitConversion with hand-written SQL and fills them with fixed rows,
    /// Down drops them, and BuildTargetModel describes the whole UserDataDbContext model as it
    /// stands after Up. The attributes bind the migration to UserDataDbContext and give it the
    /// identifier that EF Core stores in its migrations history table. Renaming that identifier
    /// makes an already-migrated database treat this as a new, unapplied migration.
    /// </summary>
    [DbContext(typeof(UserDataDbContext))]
    [Migration("20260728000000_UnitConversionTablesInUserData")]
    public class UnitConversionTablesInUserData : Migration
    {
        /// <summary>
        /// Runs four Sql batches in a fixed order: schema first, then categories, units and
        /// conversions, so each INSERT finds the rows its foreign keys point at. Because the schema
        /// is raw SQL, EF Core does not generate it from the model below. A column changed here has
        /// to be matched by hand in BuildTargetModel, and the reverse, or the next model diff
        /// reports it as a pending change.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"-- UnitCategory: AUTOINCREMENT via explicit SQL because EF Core's Sqlite provider does not emit it.
CREATE TABLE ""UnitCategory"" (
    ""Id"" INTEGER NOT NULL CONSTRAINT ""PK_UnitCategory"" PRIMARY KEY AUTOINCREMENT,
    ""Name"" varchar NOT NULL,
    ""Convert"" INTEGER NOT NULL
);

-- Unit: plain rowid-alias PK, mirroring the shipped reference DDL (no AUTOINCREMENT there either).
CREATE TABLE ""Unit"" (
    ""Id"" INTEGER NOT NULL CONSTRAINT ""PK_Unit"" PRIMARY KEY,
    ""Name"" varchar NOT NULL,
    ""Abbreviation"" varchar NULL,
    ""Description"" varchar NULL,
    ""UnitCategoryId"" INTEGER NOT NULL,
    CONSTRAINT ""FK_Unit_UnitCategory_UnitCategoryId""
        FOREIGN KEY (""UnitCategoryId"") REFERENCES ""UnitCategory"" (""Id"")
);

CREATE TABLE ""UnitConversion"" (
    ""Id"" INTEGER NOT NULL CONSTRAINT ""PK_UnitConversion"" PRIMARY KEY,
    ""BaseUnitId"" INTEGER NOT NULL,
    ""TargetUnitId"" INTEGER NOT NULL,
    ""Formula"" varchar NULL,
    ""Multiplier"" float NOT NULL,
    ""Offset"" float NOT NULL,
    ""VisualFormula"" varchar NULL,
    CONSTRAINT ""FK_UnitConversion_Unit_BaseUnitId""
        FOREIGN KEY (""BaseUnitId"") REFERENCES ""Unit"" (""Id"") ON UPDATE RESTRICT ON DELETE CASCADE,
    CONSTRAINT ""FK_UnitConversion_Unit_TargetUnitId""
        FOREIGN KEY (""TargetUnitId"") REFERENCES ""Unit"" (""Id"") ON UPDATE RESTRICT ON DELETE CASCADE
);
CREATE INDEX ""IX_UnitConversion_BaseUnitId"" ON ""UnitConversion"" (""BaseUnitId"");
CREATE INDEX ""IX_UnitConversion_TargetUnitId"" ON ""UnitConversion"" (""TargetUnitId"");");

            // Seeds categories with explicit ids, which Unit.UnitCategoryId refers to below, so
            // these ids must stay as written; the skipped numbers (17, 20, 22, 24) are simply
            // unused. Convert is written as 0 or 1 and read as a bool by the model; only
            // 'Non-categorized' (1) and 'Numerated' (27) carry 0. Inserting explicit ids into an
            // AUTOINCREMENT table raises sqlite_sequence to the largest one, so the next category
            // added without an id gets 29.
            migrationBuilder.Sql(@"INSERT INTO ""UnitCategory"" (""Id"", ""Name"", ""Convert"") VALUES
    (1, 'Non-categorized', 0),
    (2, 'Temperature', 1),
    (3, 'Pressure', 1),
    (4, 'Speed', 1),
    (5, 'Rotational Speed', 1),
    (6, 'Frequency', 1),
    (7, 'Voltage', 1),
    (8, 'Current', 1),
    (9, 'Resistance', 1),
    (10, 'Mass', 1),
    (11, 'Volume', 1),
    (12, 'Length', 1),
    (13, 'Time', 1),
    (14, 'Torque', 1),
    (15, 'Mass Flow', 1),
    (16, 'Volume Flow', 1),
    (18, 'Energy', 1),
    (19, 'Air-Fuel Ratio', 1),
    (21, 'Fuel Economy', 1),
    (23, 'Concentration', 1),
    (25, 'Multiplier', 1),
    (26, 'Load', 1),
    (27, 'Numerated', 0),
    (28, 'Power', 1);");

            // Seeds units with explicit ids that UnitConversion refers to by number. Each row's
            // last value must name a category seeded above, e.g. 12 'PSI' goes to 3 'Pressure'.
            // Name has no unique constraint, so repeats such as 'kPa' at 73 (Pressure) and at 176
            // (Non-categorized) both insert and are told apart only by id. Abbreviation and
            // Description accept NULL, and row 176 stores an empty Description. Strings are
            // single-quoted, so an apostrophe inside a name would have to be doubled.
            migrationBuilder.Sql(@"INSERT INTO ""Unit"" (""Id"", ""Name"", ""Abbreviation"", ""Description"", ""UnitCategoryId"") VALUES
    (2, 'None', 'None', 'None', 1),
    (6, '%', '%', 'Percent', 1),
    (10, '°F (Fahrenheit)', '°F', 'Degrees Fahrenheit', 2),
    (12, 'PSI', 'PSI', 'Pound-force per square inch', 3),
    (16, 'temp', 'temp', 'Degrees Fahrenheit', 1),
    (17, '°C (Celsius)', '°C', 'Degrees Celsius', 2),
    (29, 'RPM', 'RPM', 'Revolutions per minute', 5),
    (33, 'volt', 'V', 'Volts', 1),
    (34, 'Hz', 'Hz', 'Hertz', 6),
    (35, 'M', 'M', 'Mass', 1),
    (41, 'rev/mile', 'rev/mile', 'Revolutions per mile', 1),
    (42, 'ft-lb', 'ft-lb', 'Foot pound-force (torque)', 14),
    (43, 'speed', 'speed', 'Speed Sensor', 1),
    (47, 'L', 'L', 'Liter', 11),
    (50, 'DC (duty cycle)', 'DC', 'Duty Cycle', 1),
    (52, 'num', 'Num', 'Number', 27),
    (56, 's (second)', 's', 'Seconds', 13),
    (57, 'time', 'Time', 'Time', 1),
    (59, 'MPa', 'MPa', 'Megapascal', 3),
    (66, 'count', 'count', 'Counts', 1),
    (69, 'Nm', 'Nm', 'Newton metre (torque)', 14),
    (71, 'SED (state encoded data)', 'SED', 'State Encoded Data', 27),
    (73, 'kPa', 'kPa', 'Kilopascal', 3),
    (74, 'MPH', 'MPH', 'Miles per hour', 4),
    (75, 'ms (millisecond)', 'ms', 'Milliseconds', 13),
    (77, 'amps', 'A', 'Ampere', 8),
    (79, 'degree', 'degree', 'Degrees', 1),
    (84, 'bar', 'bar', 'Bar (pressure)', 3),
    (86, 'FM*128 (fuel x 128)', 'FM*128', 'Fuel Multiplier*128', 1),
    (87, 'inHg', 'inHg', 'Inches of mercury', 3),
    (88, 'lb/min', 'lb/min', 'Pound per minute', 15),
    (90, 'km', 'Km', 'Kilometer', 12),
    (92, 'load*255', 'load*255', 'load x 255', 26),
    (94, 'min (minute)', 'min', 'Minute', 13),
    (97, 'lambda', 'lambda', 'Lambda', 19),
    (98, 'load', 'load', 'Load', 26),
    (99, 'g/s (gram per second)', 'g/s', 'Gram per second', 15),
    (100, 'bool', 'bool', 'Boolean', 27),
    (101, 'tick (clock tick)', 'tick', 'Clock Tick', 1),
    (104, 'position', 'position', 'Position', 27),
    (105, 'km/h', 'km/h', 'Kilometer per hour', 4),
    (108, 'ms (microsecond)', 'ms', 'Microsecond (1/1,000,000 second)', 13),
    (109, 'mV', 'mV', 'Millivolts (1/1,000 volt)', 7),
    (110, 'atmosphere', 'atm', 'Atmosphere', 3),
    (111, 'kg/cm2', 'kg/cm2', 'kilogram / square centimeter', 3),
    (112, 'Mbar', 'Mbar', 'Mbar', 3),
    (113, 'lb/h (pound per hour)', 'lb/h', 'Pounds per hour', 15),
    (114, 'mmHg', 'mmHg', 'Millimeter of mercury', 3),
    (115, 'AFR 14.07:1', 'AFR 14.07:1', 'Air Fuel Ratio (Lambda x 14.07)', 19),
    (116, 'AFR 14.35:1', 'AFR 14.35:1', 'Air Fuel Ratio (Lambda x 14.35)', 19),
    (117, 'AFR 14.64:1', 'AFR 14.64:1', 'Air Fuel Ratio (Lambda x 14.64)', 19),
    (118, 'mA', 'mA', 'Milliamperes', 8),
    (119, 'Pa', 'Pa', 'Pascal Pressure', 3),
    (120, 'L/h (liter per hour)', 'L/h', 'Liters per hour', 16),
    (121, 'ppm', 'ppm', 'Parts per million', 1),
    (122, 'gal/h (gallon per hour)', 'gal/h', 'Gallons per hour', 16),
    (123, 'mg/m3', 'mg/m3', 'Milligrams per cubic meter', 1),
    (124, 'mg (miligram)', 'mg', 'Milligrams', 10),
    (125, 'mile', 'mile', 'Miles', 12),
    (130, 'rev/s (rev per second)', 'rev/s', 'Revolutions per second', 5),
    (131, 'rev/h (rev per hour)', 'rev/h', 'Revolutions Per hour', 5),
    (132, '°K (Kelvin)', '°K', 'Degrees kelvin', 2),
    (133, 'gal (Gallon)', 'gal', 'Gallon', 11),
    (134, 'cm3', 'cm3', 'Cubic centimeter', 11),
    (135, 'in3', 'in3', 'Cubic inch', 11),
    (136, 'kHz', 'kHz', 'Kilohertz', 6),
    (137, 'lb/s (pound per second)', 'lb/s', 'Pounds per second', 15),
    (138, 'Gear', 'Gear', 'Gear', 27),
    (139, 'Kg/h', 'Kg/h', 'Kilogram per hour', 15),
    (140, 'Mg/stroke', 'Mg/stroke', 'Milligram per stroke', 1),
    (141, 'Hours', 'Hours', 'Hours', 13),
    (142, 'Mult', 'Mult', 'Multiplier', 1),
    (143, 'g (grams)', 'g', 'Grams', 10),
    (144, 'PRatio', 'PRatio', 'Perssure Ratio', 1),
    (145, '1/V', '1/V', '1/Volts', 1),
    (146, 'Ohms', 'Ohms', 'Ohms (Resistance)', 9),
    (147, 'Index', 'Index', 'Index', 27),
    (148, 'Mode', 'Mode', 'Mode', 27),
    (149, 'mm^2', 'mm^2', 'Millimeters Squared', 1),
    (150, 'g/s/mm^2', 'g/s/mm^2', 'Grams per Second per Millimeters Squared', 1),
    (151, 'Ratio', 'Ratio', 'Ratio', 1),
    (152, 'mg/charge/cyl', 'mg/charge/cyl', 'Milligrams per Charge per Cylinder', 1),
    (153, 'Cylinders', 'Cylinders', 'Cylinders', 1),
    (154, 'mm', 'mm', 'Millimeter', 12),
    (155, 'Cycles', 'Cycles', 'Cycles', 1),
    (156, 'ns', 'ns', 'Nanoseconds', 13),
    (157, 'V/s', 'V/s', 'Volts per Second', 1),
    (158, '1/kV', '1/kV', '1/Kilovolts', 1),
    (159, 'mg/charge', 'mg/charge', 'Milligrams per Charge', 1),
    (160, 'Mult*1000', 'Mult*1000', 'Multiplier*1000', 1),
    (161, 'kCounts', 'kCounts', 'kCounts', 1),
    (162, 'mg/s', 'mg/s', 'Milligrams per Second', 15),
    (163, 'BTU', 'BTU', 'British Thermal Unit (Traditional Unit of Energy)', 18),
    (164, 'mm^3*s', 'mm^3*s', 'Millimeters Cubed * Seconds', 1),
    (165, 'MPG', 'MPG', 'Miles per Gallon', 21),
    (166, 'Volts', 'Volts', 'Volts', 7),
    (167, 'rpm', 'rpm', 'rpm', 1),
    (168, 'degrees', 'degrees', 'degrees', 1),
    (169, 'g/l', 'g/l', 'g/l', 1),
    (170, 'km/hr', 'km/hr', 'km/hr', 1),
    (171, 'DegC', 'DegC', 'DegC', 1),
    (172, 'NM', 'NM', 'NM', 1),
    (173, 'kg/min', 'kg/min', 'kg/min', 15),
    (174, 'KRPM', 'KRPM', 'KRPM', 5),
    (175, 'in Hg', 'in Hg', 'in Hg', 1),
    (176, 'kPa', 'kPa', '', 1),
    (177, 'L/min', 'L/min', 'Liters per Minute', 16),
    (180, 'psid', 'psid', 'Differential Pressure', 3),
    (181, 'lb-in', 'lb-in', 'Pound-inch (Inch-pound)', 14),
    (182, 'kgf·m', 'kgf·m', 'Kilogram-force Meter', 14),
    (183, 'KW', 'KW', 'Kilowatt', 28),
    (184, 'hp', 'hp', 'Horsepower', 28),
    (185, 'W', 'W', 'Watt', 28),
    (186, 'GPM', 'GPM', 'Gallons per Minute', 16),
    (187, 'cm', 'cm', 'Centimeter', 12),
    (188, 'in', 'in', 'Inch', 12),
    (189, 'ft', 'ft', 'Foot', 12);");

            // Each row converts one direction only, from BaseUnitId to TargetUnitId; the reverse
            // is a separate row, e.g. 6 turns MPH into km/h with 1.609344 and 7 turns it back with
            // 0.621371. Multiplier and Offset agree with VisualFormula as x × Multiplier + Offset.
            // For row 1 (°F→°C), 212 × 0.5555556 − 17.7777786 ≈ 100. For row 76 (°F→K), 32 ×
            // 0.5555556 + 255.3722 ≈ 273.15. From row 113 on, Formula is NULL and the numbers
            // alone carry the conversion. Earlier multipliers show single-precision rounding, e.g.
            // 1.79999995231628 for 9/5.
            migrationBuilder.Sql(@"INSERT INTO ""UnitConversion"" (""Id"", ""BaseUnitId"", ""TargetUnitId"", ""Formula"", ""Multiplier"", ""Offset"", ""VisualFormula"") VALUES
    (1, 10, 17, '(5/9)*(x-32)', 0.555555582046509, -17.7777786254883, '(x - 32) × 5/9'),
    (2, 17, 10, '((9/5)*x)+32', 1.79999995231628, 32.0, 'x × 9/5 + 32'),
    (6, 74, 105, 'x*1.609344', 1.60934400558472, 0.0, 'x × 1.609344'),
    (7, 105, 74, 'x/1.609344', 0.621371209621429, 0.0, 'x ÷ 1.609344'),
    (8, 12, 73, 'x*6.894733', 6.89473295211792, 0.0, 'x × 6894.757293 ÷ 1000'),
    (9, 84, 12, 'x*14.503861', 14.5038614273071, 0.0, 'x × 100000 ÷ 6894.757293'),
    (10, 12, 84, 'x*0.0689471', 0.068947099149227, 0.0, 'x × 6894.757293 ÷ 100000'),
    (11, 84, 87, 'x*29.54', 29.5400009155273, 0.0, 'x × 100000 ÷ 3386.388640341'),
    (12, 84, 110, 'x*0.9872', 0.987200021743774, 0.0, 'x ÷ 1.01325'),
    (13, 84, 111, 'x*1.02', 1.01999998092651, 0.0, 'x ÷ 0.980665'),
    (14, 84, 112, 'x*1000', 1000.0, 0.0, 'x × 1000'),
    (15, 84, 114, 'x*750.2838', 750.283813476563, 0.0, 'x × 100000 ÷ 133.322387415'),
    (19, 42, 69, 'x*1.355817948', 1.35581791400909, 0.0, 'x × 1.355818'),
    (20, 69, 42, 'x/1.355817948', 0.737562119960785, 0.0, 'x ÷ 1.355818'),
    (21, 84, 73, 'x*100', 100.0, 0.0, 'x × 100'),
    (22, 12, 110, 'x*0.068046', 0.068046003580093, 0.0, 'x × 6894.757293 ÷ 101325'),
    (23, 12, 112, 'x*68.945', 68.9449996948242, 0.0, 'x × 6894.757293 ÷ 100'),
    (24, 12, 114, 'x*51.71475', 51.7147483825684, 0.0, 'x × 6894.757293 ÷ 133.322387415'),
    (25, 12, 111, 'x*0.070307', 0.07030700147152, 0.0, 'x × 6894.757293 ÷ 98066.5'),
    (26, 12, 87, 'x*2.036254', 2.03625392913818, 0.0, 'x × 6894.757293 ÷ 3386.388640341'),
    (27, 110, 84, 'x*1.01325', 1.01324999332428, 0.0, 'x × 1.01325'),
    (28, 110, 12, 'x*14.696', 14.6960000991821, 0.0, 'x × 101325 ÷ 6894.757293'),
    (29, 110, 112, 'x*1013.25', 1013.25, 0.0, 'x × 1013.25'),
    (30, 110, 114, 'x*760', 760.0, 0.0, 'x × 101325 ÷ 133.322387415'),
    (31, 110, 111, 'x*1.033228', 1.03322803974152, 0.0, 'x × 101325 ÷ 98066.5'),
    (32, 110, 87, 'x*29.9246899', 29.924690246582, 0.0, 'x × 101325 ÷ 3386.388640341'),
    (33, 110, 73, 'x*101.325', 101.324996948242, 0.0, 'x × 101.325'),
    (34, 112, 84, 'x/1000', 0.001, 0.0, 'x ÷ 1000'),
    (35, 112, 12, 'x*0.0145', 0.014499999582768, 0.0, 'x × 100 ÷ 6894.757293'),
    (36, 112, 110, 'x*0.0009869', 0.000986899947748, 0.0, 'x ÷ 1013.25'),
    (37, 112, 114, 'x*0.750062', 0.750061988830566, 0.0, 'x × 100 ÷ 133.322387415'),
    (38, 112, 111, 'x*0.00102', 0.001019999966957, 0.0, 'x ÷ 980.665'),
    (39, 112, 87, 'x*0.02953', 0.029529999941587, 0.0, 'x × 100 ÷ 3386.388640341'),
    (40, 112, 73, 'x*0.1', 0.100000001490116, 0.0, 'x ÷ 10'),
    (41, 114, 84, 'x*0.001333', 0.001333000021987, 0.0, 'x × 133.322387415 ÷ 100000'),
    (42, 114, 12, 'x*0.019337', 0.019337000325322, 0.0, 'x × 133.322387415 ÷ 6894.757293'),
    (43, 114, 110, 'x*0.001316', 0.001316000008956, 0.0, 'x × 133.322387415 ÷ 101325'),
    (44, 114, 112, 'x*1.333224', 1.33322405815125, 0.0, 'x × 133.322387415 ÷ 100'),
    (45, 114, 111, 'x*0.00136', 0.001359999994747, 0.0, 'x × 133.322387415 ÷ 98066.5'),
    (46, 114, 87, 'x*0.03937008', 0.039370078593493, 0.0, 'x ÷ 25.4'),
    (47, 114, 73, 'x*0.133322', 0.13332200050354, 0.0, 'x × 133.322387415 ÷ 1000'),
    (48, 111, 84, 'x*0.980665', 0.980665028095245, 0.0, 'x × 0.980665'),
    (49, 111, 12, 'x*14.22339', 14.2233896255493, 0.0, 'x × 98066.5 ÷ 6894.757293'),
    (50, 111, 110, 'x*0.967841', 0.967841029167175, 0.0, 'x × 98066.5 ÷ 101325'),
    (51, 111, 112, 'x*980.7', 980.700012207031, 0.0, 'x × 980.665'),
    (52, 111, 114, 'x*735.559', 735.559020996094, 0.0, 'x × 98066.5 ÷ 133.322387415'),
    (53, 111, 87, 'x*28.96', 28.9599990844727, 0.0, 'x × 98066.5 ÷ 3386.388640341'),
    (54, 111, 73, 'x*98.0665', 98.0664978027344, 0.0, 'x × 98.0665'),
    (55, 87, 84, 'x/29.54', 0.033852402120829, 0.0, 'x × 3386.388640341 ÷ 100000'),
    (56, 87, 12, 'x*0.49115', 0.491149991750717, 0.0, 'x × 3386.388640341 ÷ 6894.757293'),
    (57, 87, 110, 'x*0.03342', 0.033420000225306, 0.0, 'x × 3386.388640341 ÷ 101325'),
    (58, 87, 112, 'x*33.8639', 33.863899230957, 0.0, 'x × 3386.388640341 ÷ 100'),
    (59, 87, 114, 'x*25.4', 25.3999996185303, 0.0, 'x × 25.4'),
    (60, 87, 111, 'x*0.03453', 0.034529998898506, 0.0, 'x × 3386.388640341 ÷ 98066.5'),
    (61, 87, 73, '(x/10)*33.8639', 3.38638997077942, 0.0, 'x × 3386.388640341 ÷ 1000'),
    (62, 73, 84, 'x*0.01', 0.009999999776483, 0.0, 'x ÷ 100'),
    (63, 73, 12, 'x*0.145038', 0.145037993788719, 0.0, 'x × 1000 ÷ 6894.757293'),
    (64, 73, 110, 'x*0.009869', 0.009868999943137, 0.0, 'x ÷ 101.325'),
    (65, 73, 112, 'x*10', 10.0, 0.0, 'x × 10'),
    (66, 73, 114, 'x*7.500617', 7.50061702728272, 0.0, 'x × 1000 ÷ 133.322387415'),
    (67, 73, 111, 'x*0.010197', 0.010196999646723, 0.0, 'x ÷ 98.0665'),
    (68, 73, 87, 'x*0.295300', 0.295300006866455, 0.0, 'x × 1000 ÷ 3386.388640341'),
    (71, 97, 115, 'x*14.07', 14.0699996948242, 0.0, 'x × 14.07'),
    (72, 97, 116, 'x*14.35', 14.3500003814697, 0.0, 'x × 14.35'),
    (73, 97, 117, 'x*14.64', 14.6400003433228, 0.0, 'x × 14.64'),
    (74, 77, 118, 'x*1000', 1000.0, 0.0, 'x × 1000'),
    (75, 118, 77, 'x/1000', 0.001, 0.0, 'x ÷ 1000'),
    (76, 10, 132, '(x+459.67)*(5/9)', 0.555555582046509, 255.372192382813, '(x - 32) × 5/9 + 273.15'),
    (77, 132, 10, 'x*((9/5)-459.67)', 1.79999995231628, -459.670013427734, '(x - 273.15) × 9/5 + 32'),
    (78, 17, 132, 'x+273.15', 1.0, 273.149993896484, 'x + 273.15'),
    (79, 132, 17, 'x-273.15', 1.0, -273.149993896484, 'x - 273.15'),
    (80, 115, 97, 'x/14.07', 0.071073204278946, 0.0, 'x ÷ 14.07'),
    (81, 116, 97, 'x/14.35', 0.069686412811279, 0.0, 'x ÷ 14.35'),
    (82, 117, 97, 'x/14.64', 0.068306013941765, 0.0, 'x ÷ 14.64'),
    (83, 133, 134, 'x*3785.411784', 3785.41186523438, 0.0, 'x × 3.785411784 × 1000'),
    (84, 134, 133, 'x*0.00026417205199999997', 0.000264172063908, 0.0, 'x ÷ 1000 ÷ 3.785411784'),
    (85, 133, 135, 'x*231', 231.0, 0.0, 'x × 231'),
    (86, 135, 133, 'x*0.004329004322761638', 0.004329004324973, 0.0, 'x ÷ 231'),
    (87, 134, 135, 'x*0.0610237441', 0.061023745685816, 0.0, 'x ÷ 16.387064'),
    (88, 135, 134, 'x*16.38706399858543', 16.3870639801025, 0.0, 'x × 16.387064'),
    (89, 34, 136, 'x/1000', 0.001, 0.0, 'x ÷ 1000'),
    (90, 136, 34, 'x*1000', 1000.0, 0.0, 'x × 1000'),
    (91, 133, 47, 'x/0.264172052', 3.7854118347168, 0.0, 'x × 3.785411784'),
    (92, 47, 133, 'x*0.264172052', 0.264172047376633, 0.0, 'x ÷ 3.785411784'),
    (93, 47, 135, 'x*61.0237', 61.0237007141113, 0.0, 'x × 1000 ÷ 16.387064'),
    (94, 135, 47, 'x/61.0237', 0.016387075185776, 0.0, 'x × 16.387064 ÷ 1000'),
    (95, 75, 56, 'x/1000', 0.001, 0.0, 'x ÷ 1000'),
    (96, 56, 75, 'x*1000', 1000.0, 0.0, 'x × 1000'),
    (97, 108, 56, 'x/1000000', 1e-06, 0.0, 'x ÷ 1000 ÷ 1000'),
    (98, 56, 108, 'x*1000000', 1000000.0, 0.0, 'x × 1000 × 1000'),
    (99, 29, 131, 'x*59.9999999532', 60.0, 0.0, 'x × 60'),
    (100, 131, 29, 'x*0.0166666666797', 0.016666667535901, 0.0, 'x ÷ 60'),
    (101, 99, 88, 'x*0.13227735736926', 0.132277354598045, 0.0, 'x × 60 ÷ 453.59237'),
    (102, 88, 99, 'x*7.55987283', 7.5598726272583, 0.0, 'x × 453.59237 ÷ 60'),
    (103, 113, 99, 'x*0.125997881', 0.125997886061668, 0.0, 'x × 453.59237 ÷ 60 ÷ 60'),
    (104, 99, 113, 'x*7.93664141066', 7.93664121627808, 0.0, 'x × 60 × 60 ÷ 453.59237'),
    (105, 137, 99, 'x*453.59237', 453.592376708984, 0.0, 'x × 453.59237'),
    (106, 99, 137, 'x*0.002204623', 0.002204623073339, 0.0, 'x ÷ 453.59237'),
    (113, 47, 134, NULL, 1000.0, 0.0, 'x × 1000'),
    (114, 75, 108, NULL, 1000.0, 0.0, 'x × 1000'),
    (115, 88, 113, NULL, 60.0, 0.0, 'x × 60'),
    (116, 88, 137, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (117, 108, 75, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (119, 113, 88, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (120, 113, 137, NULL, 0.0002777777777777778, 0.0, 'x ÷ 60 ÷ 60'),
    (121, 115, 116, NULL, 1.0199004975124377, 0.0, 'x × 14.35 ÷ 14.07'),
    (122, 115, 117, NULL, 1.0405117270788913, 0.0, 'x × 14.64 ÷ 14.07'),
    (123, 116, 115, NULL, 0.9804878048780489, 0.0, 'x × 14.07 ÷ 14.35'),
    (124, 116, 117, NULL, 1.0202090592334496, 0.0, 'x × 14.64 ÷ 14.35'),
    (125, 117, 115, NULL, 0.9610655737704918, 0.0, 'x × 14.07 ÷ 14.64'),
    (126, 117, 116, NULL, 0.980191256830601, 0.0, 'x × 14.35 ÷ 14.64'),
    (128, 134, 47, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (129, 137, 88, NULL, 60.0, 0.0, 'x × 60'),
    (130, 137, 113, NULL, 3600.0, 0.0, 'x × 60 × 60'),
    (134, 125, 90, NULL, 1.609344, 0.0, 'x × 1.609344'),
    (135, 154, 90, NULL, 1e-06, 0.0, 'x ÷ 1000000'),
    (136, 124, 143, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (137, 139, 99, NULL, 0.2777777777777778, 0.0, 'x × 1000 ÷ 60 ÷ 60'),
    (138, 173, 99, NULL, 16.666666666666668, 0.0, 'x × 1000 ÷ 60'),
    (139, 162, 99, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (140, 59, 73, NULL, 1000.0, 0.0, 'x × 1000'),
    (141, 119, 73, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (142, 174, 29, NULL, 1000.0, 0.0, 'x × 1000'),
    (143, 130, 29, NULL, 60.0, 0.0, 'x × 60'),
    (144, 141, 56, NULL, 3600.0, 0.0, 'x × 60 × 60'),
    (145, 94, 56, NULL, 60.0, 0.0, 'x × 60'),
    (146, 156, 56, NULL, 1e-09, 0.0, 'x ÷ 1000 ÷ 1000 ÷ 1000'),
    (147, 122, 120, NULL, 3.785411784, 0.0, 'x × 3.785411784'),
    (148, 123, 169, NULL, 1e-06, 0.0, 'x ÷ 1000000'),
    (161, 92, 98, NULL, 0.00392156862745098, 0.0, 'x ÷ 255'),
    (162, 90, 125, NULL, 0.621371192237334, 0.0, 'x ÷ 1.609344'),
    (163, 90, 154, NULL, 1000000.0, 0.0, 'x × 1000000'),
    (164, 143, 124, NULL, 1000.0, 0.0, 'x × 1000'),
    (165, 99, 139, NULL, 3.5999999999999996, 0.0, 'x × 60 × 60 ÷ 1000'),
    (166, 99, 173, NULL, 0.06, 0.0, 'x × 60 ÷ 1000'),
    (167, 99, 162, NULL, 1000.0, 0.0, 'x × 1000'),
    (168, 73, 59, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (169, 73, 119, NULL, 1000.0, 0.0, 'x × 1000'),
    (170, 29, 174, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (171, 29, 130, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (172, 56, 141, NULL, 0.0002777777777777778, 0.0, 'x ÷ 60 ÷ 60'),
    (173, 56, 94, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (174, 56, 156, NULL, 999999999.9999999, 0.0, 'x × 1000 × 1000 × 1000'),
    (175, 120, 122, NULL, 0.26417205235814845, 0.0, 'x ÷ 3.785411784'),
    (176, 169, 123, NULL, 1000000.0, 0.0, 'x × 1000000'),
    (189, 98, 92, NULL, 255.0, 0.0, 'x × 255'),
    (191, 12, 59, NULL, 0.006894757293168361, 0.0, 'x × 6894.757293 ÷ 1000000'),
    (192, 12, 119, NULL, 6894.757293168361, 0.0, 'x × 6894.757293'),
    (203, 59, 12, NULL, 145.03773773020922, 0.0, 'x × 1000000 ÷ 6894.757293'),
    (204, 59, 84, NULL, 10.0, 0.0, 'x × 10'),
    (205, 59, 87, NULL, 295.2998330101009, 0.0, 'x × 1000000 ÷ 3386.388640341'),
    (206, 59, 110, NULL, 9.869232667160128, 0.0, 'x ÷ 0.101325'),
    (207, 59, 111, NULL, 10.197162129779283, 0.0, 'x ÷ 0.0980665'),
    (208, 59, 112, NULL, 10000.0, 0.0, 'x × 10000'),
    (209, 59, 114, NULL, 7500.615758456563, 0.0, 'x × 1000000 ÷ 133.322387415'),
    (210, 59, 119, NULL, 1000000.0, 0.0, 'x × 1000000'),
    (216, 75, 94, NULL, 1.6666666666666667e-05, 0.0, 'x ÷ 1000 ÷ 60'),
    (217, 75, 141, NULL, 2.7777777777777776e-07, 0.0, 'x ÷ 1000 ÷ 60 ÷ 60'),
    (218, 75, 156, NULL, 1000000.0, 0.0, 'x × 1000 × 1000'),
    (219, 84, 59, NULL, 0.1, 0.0, 'x ÷ 10'),
    (220, 84, 119, NULL, 100000.0, 0.0, 'x × 100000'),
    (223, 87, 59, NULL, 0.003386388640341, 0.0, 'x × 3386.388640341 ÷ 1000000'),
    (224, 87, 119, NULL, 3386.388640341, 0.0, 'x × 3386.388640341'),
    (226, 88, 139, NULL, 27.215542199999998, 0.0, 'x × 453.59237 × 60 ÷ 1000'),
    (227, 88, 162, NULL, 7559.872833333333, 0.0, 'x × 453.59237 × 1000 ÷ 60'),
    (228, 88, 173, NULL, 0.45359236999999997, 0.0, 'x × 453.59237 ÷ 1000'),
    (230, 94, 75, NULL, 60000.0, 0.0, 'x × 60 × 1000'),
    (231, 94, 108, NULL, 60000000.0, 0.0, 'x × 60 × 1000 × 1000'),
    (232, 94, 141, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (233, 94, 156, NULL, 60000000000.0, 0.0, 'x × 60 × 1000 × 1000 × 1000'),
    (235, 108, 94, NULL, 1.6666666666666667e-08, 0.0, 'x ÷ 1000 ÷ 1000 ÷ 60'),
    (236, 108, 141, NULL, 2.7777777777777777e-10, 0.0, 'x ÷ 1000 ÷ 1000 ÷ 60 ÷ 60'),
    (237, 108, 156, NULL, 1000.0, 0.0, 'x × 1000'),
    (238, 109, 166, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (239, 110, 59, NULL, 0.101325, 0.0, 'x × 0.101325'),
    (240, 110, 119, NULL, 101325.0, 0.0, 'x × 101325'),
    (243, 111, 59, NULL, 0.0980665, 0.0, 'x × 0.0980665'),
    (244, 111, 119, NULL, 98066.5, 0.0, 'x × 98066.5'),
    (247, 112, 59, NULL, 0.0001, 0.0, 'x ÷ 10000'),
    (248, 112, 119, NULL, 100.0, 0.0, 'x × 100'),
    (251, 113, 139, NULL, 0.45359236999999997, 0.0, 'x × 453.59237 ÷ 1000'),
    (252, 113, 162, NULL, 125.99788055555555, 0.0, 'x × 453.59237 × 1000 ÷ 60 ÷ 60'),
    (253, 113, 173, NULL, 0.0075598728333333325, 0.0, 'x × 453.59237 ÷ 60 ÷ 1000'),
    (254, 114, 59, NULL, 0.00013332238741500002, 0.0, 'x × 133.322387415 ÷ 1000000'),
    (255, 114, 119, NULL, 133.322387415, 0.0, 'x × 133.322387415'),
    (258, 119, 12, NULL, 0.00014503773773020924, 0.0, 'x ÷ 6894.757293'),
    (259, 119, 59, NULL, 1e-06, 0.0, 'x ÷ 1000000'),
    (260, 119, 84, NULL, 1e-05, 0.0, 'x ÷ 100000'),
    (261, 119, 87, NULL, 0.0002952998330101009, 0.0, 'x ÷ 3386.388640341'),
    (262, 119, 110, NULL, 9.869232667160129e-06, 0.0, 'x ÷ 101325'),
    (263, 119, 111, NULL, 1.0197162129779282e-05, 0.0, 'x ÷ 98066.5'),
    (264, 119, 112, NULL, 0.01, 0.0, 'x ÷ 100'),
    (265, 119, 114, NULL, 0.007500615758456563, 0.0, 'x ÷ 133.322387415'),
    (268, 125, 154, NULL, 1609344.0000000002, 0.0, 'x × 1.609344 × 1000000'),
    (269, 130, 131, NULL, 3600.0, 0.0, 'x × 60 × 60'),
    (271, 130, 174, NULL, 0.06, 0.0, 'x × 60 ÷ 1000'),
    (272, 131, 130, NULL, 0.0002777777777777778, 0.0, 'x ÷ 60 ÷ 60'),
    (274, 131, 174, NULL, 1.6666666666666667e-05, 0.0, 'x ÷ 60 ÷ 1000'),
    (276, 137, 139, NULL, 1632.932532, 0.0, 'x × 453.59237 × 60 × 60 ÷ 1000'),
    (277, 137, 162, NULL, 453592.37, 0.0, 'x × 453.59237 × 1000'),
    (278, 137, 173, NULL, 27.215542199999998, 0.0, 'x × 453.59237 × 60 ÷ 1000'),
    (279, 139, 88, NULL, 0.03674371036414627, 0.0, 'x × 1000 ÷ 60 ÷ 453.59237'),
    (280, 139, 113, NULL, 2.204622621848776, 0.0, 'x × 1000 ÷ 453.59237'),
    (281, 139, 137, NULL, 0.0006123951727357711, 0.0, 'x × 1000 ÷ 60 ÷ 60 ÷ 453.59237'),
    (282, 139, 162, NULL, 277.77777777777777, 0.0, 'x × 1000 × 1000 ÷ 60 ÷ 60'),
    (283, 139, 173, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (285, 141, 75, NULL, 3600000.0, 0.0, 'x × 60 × 60 × 1000'),
    (286, 141, 94, NULL, 60.0, 0.0, 'x × 60'),
    (287, 141, 108, NULL, 3600000000.0, 0.0, 'x × 60 × 60 × 1000 × 1000'),
    (288, 141, 156, NULL, 3600000000000.0, 0.0, 'x × 60 × 60 × 1000 × 1000 × 1000'),
    (289, 154, 125, NULL, 6.213711922373339e-07, 0.0, 'x ÷ 1000000 ÷ 1.609344'),
    (291, 156, 75, NULL, 1e-06, 0.0, 'x ÷ 1000 ÷ 1000'),
    (292, 156, 94, NULL, 1.6666666666666667e-11, 0.0, 'x ÷ 1000 ÷ 1000 ÷ 1000 ÷ 60'),
    (293, 156, 108, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (294, 156, 141, NULL, 2.7777777777777777e-13, 0.0, 'x ÷ 1000 ÷ 1000 ÷ 1000 ÷ 60 ÷ 60'),
    (296, 162, 88, NULL, 0.00013227735731092654, 0.0, 'x × 60 ÷ 1000 ÷ 453.59237'),
    (297, 162, 113, NULL, 0.007936641438655594, 0.0, 'x × 60 × 60 ÷ 1000 ÷ 453.59237'),
    (298, 162, 137, NULL, 2.204622621848776e-06, 0.0, 'x ÷ 1000 ÷ 453.59237'),
    (299, 162, 139, NULL, 0.0036, 0.0, 'x × 60 × 60 ÷ 1000 ÷ 1000'),
    (300, 162, 173, NULL, 5.9999999999999995e-05, 0.0, 'x × 60 ÷ 1000 ÷ 1000'),
    (302, 166, 109, NULL, 1000.0, 0.0, 'x × 1000'),
    (312, 173, 88, NULL, 2.204622621848776, 0.0, 'x × 1000 ÷ 453.59237'),
    (313, 173, 113, NULL, 132.27735731092656, 0.0, 'x × 1000 × 60 ÷ 453.59237'),
    (314, 173, 137, NULL, 0.03674371036414627, 0.0, 'x × 1000 ÷ 60 ÷ 453.59237'),
    (315, 173, 139, NULL, 60.0, 0.0, 'x × 60'),
    (316, 173, 162, NULL, 16666.666666666668, 0.0, 'x × 1000 × 1000 ÷ 60'),
    (317, 174, 130, NULL, 16.666666666666668, 0.0, 'x × 1000 ÷ 60'),
    (318, 174, 131, NULL, 60000.0, 0.0, 'x × 1000 × 60'),
    (319, 12, 180, NULL, 1.0, 0.0, 'x'),
    (320, 59, 180, NULL, 145.03773773020922, 0.0, 'x × 1000000 ÷ 6894.757293'),
    (321, 73, 180, NULL, 0.14503773773020923, 0.0, 'x × 1000 ÷ 6894.757293'),
    (322, 84, 180, NULL, 14.503773773020923, 0.0, 'x × 100000 ÷ 6894.757293'),
    (323, 87, 180, NULL, 0.4911541474703378, 0.0, 'x × 3386.388640341 ÷ 6894.757293'),
    (324, 110, 180, NULL, 14.69594877551345, 0.0, 'x × 101325 ÷ 6894.757293'),
    (325, 111, 180, NULL, 14.223343307119563, 0.0, 'x × 98066.5 ÷ 6894.757293'),
    (326, 112, 180, NULL, 0.014503773773020923, 0.0, 'x × 100 ÷ 6894.757293'),
    (327, 114, 180, NULL, 0.019336777459462117, 0.0, 'x × 133.322387415 ÷ 6894.757293'),
    (328, 119, 180, NULL, 0.00014503773773020924, 0.0, 'x ÷ 6894.757293'),
    (329, 180, 12, NULL, 1.0, 0.0, 'x'),
    (330, 180, 59, NULL, 0.006894757293168361, 0.0, 'x × 6894.757293 ÷ 1000000'),
    (331, 180, 73, NULL, 6.894757293168361, 0.0, 'x × 6894.757293 ÷ 1000'),
    (332, 180, 84, NULL, 0.0689475729316836, 0.0, 'x × 6894.757293 ÷ 100000'),
    (333, 180, 87, NULL, 2.0360206773177922, 0.0, 'x × 6894.757293 ÷ 3386.388640341'),
    (334, 180, 110, NULL, 0.06804596390987773, 0.0, 'x × 6894.757293 ÷ 101325'),
    (335, 180, 111, NULL, 0.07030695796391592, 0.0, 'x × 6894.757293 ÷ 98066.5'),
    (336, 180, 112, NULL, 68.94757293168361, 0.0, 'x × 6894.757293 ÷ 100'),
    (337, 180, 114, NULL, 51.71492520387192, 0.0, 'x × 6894.757293 ÷ 133.322387415'),
    (338, 180, 119, NULL, 6894.757293168361, 0.0, 'x × 6894.757293'),
    (339, 90, 187, NULL, 99999.99999999999, 0.0, 'x × 100000'),
    (340, 90, 188, NULL, 39370.07874015748, 0.0, 'x × 100000 ÷ 2.54'),
    (341, 90, 189, NULL, 3280.8398950131236, 0.0, 'x × 100000 ÷ 30.48'),
    (342, 125, 187, NULL, 160934.4, 0.0, 'x × 1.609344 × 100000'),
    (343, 125, 188, NULL, 63360.0, 0.0, 'x × 1.609344 × 100000 ÷ 2.54'),
    (344, 125, 189, NULL, 5280.0, 0.0, 'x × 5280'),
    (345, 154, 187, NULL, 0.09999999999999999, 0.0, 'x ÷ 10'),
    (346, 154, 188, NULL, 0.03937007874015748, 0.0, 'x ÷ 25.4'),
    (347, 154, 189, NULL, 0.0032808398950131233, 0.0, 'x ÷ 304.8'),
    (348, 187, 90, NULL, 1e-05, 0.0, 'x ÷ 100000'),
    (349, 187, 125, NULL, 6.21371192237334e-06, 0.0, 'x ÷ 100000 ÷ 1.609344'),
    (350, 187, 154, NULL, 10.0, 0.0, 'x × 10'),
    (351, 187, 188, NULL, 0.3937007874015748, 0.0, 'x ÷ 2.54'),
    (352, 187, 189, NULL, 0.03280839895013124, 0.0, 'x ÷ 30.48'),
    (353, 188, 90, NULL, 2.54e-05, 0.0, 'x × 2.54 ÷ 100000'),
    (354, 188, 125, NULL, 1.5782828282828283e-05, 0.0, 'x × 2.54 ÷ 100000 ÷ 1.609344'),
    (355, 188, 154, NULL, 25.400000000000002, 0.0, 'x × 25.4'),
    (356, 188, 187, NULL, 2.54, 0.0, 'x × 2.54'),
    (357, 188, 189, NULL, 0.08333333333333334, 0.0, 'x ÷ 12'),
    (358, 189, 90, NULL, 0.0003048, 0.0, 'x × 30.48 ÷ 100000'),
    (359, 189, 125, NULL, 0.00018939393939393937, 0.0, 'x ÷ 5280'),
    (360, 189, 154, NULL, 304.8, 0.0, 'x × 304.8'),
    (361, 189, 187, NULL, 30.479999999999997, 0.0, 'x × 30.48'),
    (362, 189, 188, NULL, 12.0, 0.0, 'x × 12'),
    (363, 42, 181, NULL, 12.0, 0.0, 'x × 12'),
    (364, 42, 182, NULL, 0.138254954376, 0.0, 'x × 1.355818 ÷ 9.80665'),
    (365, 69, 181, NULL, 8.850745791327185, 0.0, 'x × 12 ÷ 1.355818'),
    (366, 69, 182, NULL, 0.10197162129779283, 0.0, 'x ÷ 9.80665'),
    (367, 181, 42, NULL, 0.08333333333333333, 0.0, 'x ÷ 12'),
    (368, 181, 69, NULL, 0.1129848290276167, 0.0, 'x × 1.355818 ÷ 12'),
    (369, 181, 182, NULL, 0.011521246198, 0.0, 'x × 1.355818 ÷ 12 ÷ 9.80665'),
    (370, 182, 42, NULL, 7.233013851209894, 0.0, 'x × 9.80665 ÷ 1.355818'),
    (371, 182, 69, NULL, 9.80665, 0.0, 'x × 9.80665'),
    (372, 182, 181, NULL, 86.79616621451873, 0.0, 'x × 9.80665 × 12 ÷ 1.355818'),
    (373, 120, 177, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (374, 120, 186, NULL, 0.004402867539302474, 0.0, 'x ÷ 3.785411784 ÷ 60'),
    (375, 122, 177, NULL, 0.06309019639999999, 0.0, 'x × 3.785411784 ÷ 60'),
    (376, 122, 186, NULL, 0.016666666666666666, 0.0, 'x ÷ 60'),
    (377, 177, 120, NULL, 60.0, 0.0, 'x × 60'),
    (378, 177, 122, NULL, 15.850323141488905, 0.0, 'x × 60 ÷ 3.785411784'),
    (379, 177, 186, NULL, 0.2641720523581484, 0.0, 'x ÷ 3.785411784'),
    (380, 186, 120, NULL, 227.12470704, 0.0, 'x × 3.785411784 × 60'),
    (381, 186, 122, NULL, 60.0, 0.0, 'x × 60'),
    (382, 186, 177, NULL, 3.785411784, 0.0, 'x × 3.785411784'),
    (383, 183, 184, NULL, 1.341022089595028, 0.0, 'x × 1000 ÷ 745.6998716'),
    (384, 183, 185, NULL, 1000.0, 0.0, 'x × 1000'),
    (385, 184, 183, NULL, 0.7456998715822701, 0.0, 'x × 745.6998716 ÷ 1000'),
    (386, 184, 185, NULL, 745.6998715822701, 0.0, 'x × 745.6998716'),
    (387, 185, 183, NULL, 0.001, 0.0, 'x ÷ 1000'),
    (388, 185, 184, NULL, 0.001341022089595028, 0.0, 'x ÷ 745.6998716');");
        }

        /// <summary>
        /// Reverts Up by dropping the three tables. The seeded rows and any rows added since are
        /// lost with them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops tables in reverse foreign-key order: UnitConversion references Unit, and Unit
            // references UnitCategory. With enforcement on, dropping a parent that still has
            // referencing rows fails. Dropping a table also removes its indexes, so the two
            // UnitConversion indexes need no statement of their own.
            migrationBuilder.Sql(@"DROP TABLE ""UnitConversion"";
DROP TABLE ""Unit"";
DROP TABLE ""UnitCategory"";");
        }

        /// <summary>
        /// Describes the full UserDataDbContext model as it is after this migration, including
        /// entities from both the Domain.Entities and UserData.Domain.Entities namespaces. EF Core
        /// uses this model, not the live entity classes, as the schema state at this point in the
        /// migration history, so it has to agree with what Up creates. Entities are named by string
        /// rather than by type, so renaming a class does not alter this description.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.5");

            // CalcParameter has a generated int key and plain integer columns. No index, foreign
            // key or relationship is declared for it, so MathId, ParameterLookupId and the four
            // nullable MathDependents columns are stored values only.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.CalcParameter", b =>
            {
                // ValueGeneratedOnAdd lets EF Core leave Id out of the INSERT when it holds the
                // default 0 and read back the rowid SQLite assigns.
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

                // The schema argument is null because SQLite has no schemas; the same form is used
                // for every table below.
                b.ToTable("CalcParameter", (string)null);
            });

            // DmrParameter holds a generated key plus two required integers, ParameterLookupId and
            // StrategyId, with no relationships declared.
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

            // Nullable CLR types here (int?, long?, double?, decimal?) give columns that accept
            // NULL. Non-nullable ones such as UnitId, DataTypeId and DataSize are NOT NULL, and EF
            // Core writes 0 for them when an entity leaves them unset.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.Parameter", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                // Address is a long, so values beyond the 32-bit range fit; SQLite's INTEGER
                // stores up to 64 bits.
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

                // MinValue, MaxValue, Multiplier and Offset are optional doubles in REAL-affinity
                // columns. Unlike UnitConversion, a Parameter row may leave Multiplier and Offset
                // NULL.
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

                b.Property<decimal?>("Version")
                    .HasColumnType("varchar");

                b.HasKey("Id");

                b.ToTable("Parameter", (string)null);
            });

            // ParameterLookup pairs a required Name with a ParameterId. Name is typed TEXT rather
            // than the varchar used on most other string columns, though both give TEXT affinity.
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

            // Name, Name16 and Name8 are all required, so IsRequired makes them NOT NULL and an
            // insert with any of them null fails in the database. Description, CategoryId and
            // SubCategoryId are optional.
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

            // Unit mirrors the table created in Up: Name and UnitCategoryId are required, and
            // Abbreviation and Description are nullable.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.Unit", b =>
            {
                // Id has no ValueGeneratedOnAdd, unlike most keys here, so EF Core sends whatever
                // Id the caller set. This matches the explicit seed ids and the plain rowid key in
                // the SQL. A Unit added with Id 0 is inserted as 0.
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Abbreviation")
                    .HasColumnType("varchar");

                b.Property<string>("Description")
                    .HasColumnType("varchar");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("varchar");

                b.Property<int>("UnitCategoryId")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("Unit", (string)null);
            });

            // UnitCategory is the only one of the three unit tables whose key the database
            // generates, matching its AUTOINCREMENT column in Up.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.UnitCategory", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                // Convert is a bool in an INTEGER column, and EF Core writes true and false as 1
                // and 0, the same values the seed inserts.
                b.Property<bool>("Convert")
                    .HasColumnType("INTEGER");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("varchar");

                b.HasKey("Id");

                b.ToTable("UnitCategory", (string)null);
            });

            // Like Unit, UnitConversion takes a caller-supplied Id. Multiplier and Offset are
            // non-nullable doubles, so every row needs both; rows that only scale use Offset 0.
            modelBuilder.Entity("LiveLink3.DataAccess.Domain.Entities.UnitConversion", b =>
            {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<int>("BaseUnitId")
                    .HasColumnType("INTEGER");

                // Formula and VisualFormula are nullable text. The seed leaves Formula NULL on
                // most rows but sets VisualFormula on every one.
                b.Property<string>("Formula")
                    .HasColumnType("varchar");

                b.Property<double>("Multiplier")
                    .HasColumnType("float");

                b.Property<double>("Offset")
                    .HasColumnType("float");

                b.Property<int>("TargetUnitId")
                    .HasColumnType("INTEGER");

                b.Property<string>("VisualFormula")
                    .HasColumnType("varchar");

                b.HasKey("Id");

                // These two indexes correspond to IX_UnitConversion_BaseUnitId and
                // IX_UnitConversion_TargetUnitId in Up. They serve lookups from either end of a
                // conversion and the cascade deletes triggered from Unit.
                b.HasIndex("BaseUnitId");

                b.HasIndex("TargetUnitId");

                b.ToTable("UnitConversion", (string)null);
            });

            // AnalogSensorPreset has a generated key, required Multiplier and Offset doubles,
            // optional MinValue and MaxValue, and an optional UnitId with no declared
            // relationship.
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

                // NOCASE folds only ASCII letters. Comparisons and the unique index below
                // therefore treat 'Boost' and 'BOOST' as equal, but 'É' and 'é' as different.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .UseCollation("NOCASE");

                b.Property<double>("Offset")
                    .HasColumnType("float");

                b.Property<int?>("UnitId")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // Because Name uses NOCASE, this unique index rejects a second preset whose name
                // differs only in ASCII case.
                b.HasIndex("Name")
                    .IsUnique();

                b.ToTable("AnalogSensorPreset", (string)null);
            });

            // DefaultPidList keeps two kinds of row in one table. The check constraint below
            // decides which columns each kind fills, and IsSelected scopes the two filtered unique
            // indexes.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidList", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                // IsSelected and IsShipped are stored as 0 and 1, matching the '= 1' and '= 0'
                // tests in the index filters and the check constraint.
                b.Property<bool>("IsSelected")
                    .HasColumnType("INTEGER");

                b.Property<bool>("IsShipped")
                    .HasColumnType("INTEGER");

                // Kind is a plain integer, but the check constraint only admits 0 and 1, so any
                // other value fails on insert or update.
                b.Property<int>("Kind")
                    .HasColumnType("INTEGER");

                b.Property<int?>("ManufacturerId")
                    .HasColumnType("INTEGER");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .UseCollation("NOCASE");

                b.Property<string>("Strategy")
                    .HasColumnType("TEXT")
                    .UseCollation("NOCASE");

                b.HasKey("Id");

                // Among rows with IsSelected = 1 and a ManufacturerId, each ManufacturerId may
                // appear once. Selecting a second list for the same manufacturer fails unless the
                // first is deselected beforehand. Unselected rows fall outside the filter and may
                // repeat.
                b.HasIndex("ManufacturerId")
                    .IsUnique()
                    .HasFilter("\"ManufacturerId\" IS NOT NULL AND \"IsSelected\" = 1");

                // Name is unique across all lists, selected or not, and case-insensitive in ASCII
                // through NOCASE.
                b.HasIndex("Name")
                    .IsUnique();

                // Same rule as the manufacturer index, keyed on Strategy: at most one selected row
                // per Strategy value. The index uses the column's NOCASE collation, so 'abc' and
                // 'ABC' count as one key.
                b.HasIndex("Strategy")
                    .IsUnique()
                    .HasFilter("\"Strategy\" IS NOT NULL AND \"IsSelected\" = 1");

                b.ToTable("DefaultPidList", (string)null, t =>
                    {
                        // Exactly two row shapes pass. Kind 0 needs a ManufacturerId and no
                        // Strategy. Kind 1 needs a Strategy, no ManufacturerId and IsShipped 0.
                        // For example, Kind 1 with IsShipped 1 fails, as does Kind 0 with both
                        // ManufacturerId and Strategy set.
                        t.HasCheckConstraint("CK_DefaultPidList_Kind", "(\"Kind\" = 0 AND \"ManufacturerId\" IS NOT NULL AND \"Strategy\" IS NULL) OR\n(\"Kind\" = 1 AND \"Strategy\" IS NOT NULL AND \"ManufacturerId\" IS NULL AND \"IsShipped\" = 0)");
                    });
            });

            // DefaultPidListMember ties an entry holding a Name, a ParameterLookupId and an
            // optional UnitId to its owning DefaultPidList.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidListMember", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                b.Property<int>("DefaultPidListId")
                    .HasColumnType("INTEGER");

                // Member names have no uniqueness rule, so one list can hold the same name twice.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<int>("ParameterLookupId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UnitId")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // Indexes the owner key, which supports loading a list's members and the cascade
                // delete declared at the end of the model.
                b.HasIndex("DefaultPidListId");

                b.ToTable("DefaultPidListMember", (string)null);
            });

            // DefaultPidListSupersedeMarker stores a ManufacturerId with a creation time. It has
            // no relationship, index or uniqueness on ManufacturerId, so several markers for one
            // manufacturer can coexist.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidListSupersedeMarker", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                // EF Core's SQLite provider stores DateTime as TEXT, so ordering and comparison in
                // SQL happen on the stored string form.
                b.Property<DateTime>("CreatedUtc")
                    .HasColumnType("TEXT");

                b.Property<int>("ManufacturerId")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("DefaultPidListSupersedeMarker", (string)null);
            });

            // VerifiedParameter holds one row per combination of ParameterLookupId, Strategy and
            // ProcessorType, as the unique index below enforces.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.VerifiedParameter", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                b.Property<int>("ParameterLookupId")
                    .HasColumnType("INTEGER");

                // ProcessorType is a byte held in an INTEGER column, so values are limited to
                // 0–255 on the CLR side.
                b.Property<byte>("ProcessorType")
                    .HasColumnType("INTEGER");

                b.Property<string>("Strategy")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // A second row with the same ParameterLookupId, Strategy and ProcessorType fails.
                // Strategy has no NOCASE collation here, so values that differ only in case are
                // distinct.
                b.HasIndex("ParameterLookupId", "Strategy", "ProcessorType")
                    .IsUnique();

                b.ToTable("VerifiedParameter", (string)null);
            });

            // Relationships are declared in a second pass, after every entity is registered; this
            // model declares only this one.
            modelBuilder.Entity("LiveLink3.DataAccess.UserData.Domain.Entities.DefaultPidListMember", b =>
            {
                // Every member needs an owning DefaultPidList, and deleting a list deletes its
                // members through ON DELETE CASCADE. The null navigation and the empty WithMany
                // mean neither class exposes a navigation property for this link.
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
