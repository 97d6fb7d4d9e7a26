/*
 * Order source ids 1 to 3; value 0 has no member.
 */
namespace RENTELIO.Base.Enums;

public enum OrderSource
    {
        RENTELIOAdm = 1,
        RENTELIOTkh = 2,
        RENTELIOCup = 3
    }
