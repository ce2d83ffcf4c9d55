/*
 * The two kinds of default PID list, with explicit values 0 and 1.
 */
namespace LiveLink3.DataAccess.UserData.Domain.Entities;

public enum DefaultPidListKind
{
    Manufacturer = 0,
    Strategy = 1,
}
