/*
 * Defines a get-only contract for a personal number: its birthdate, Status, a Gender that may be
 * null, the original input, validity flags and three formatted strings.
 */
using System;

namespace Obvolin.PersonalNumber
{
    public interface ISwedishPersonalNumber
    {
        DateTime Birthdate { get; }
        Status Status { get; }
        Gender? Gender { get; }
        string OriginalInput { get; }
        bool IsValid { get; }
        bool IsInvalid { get; }
        bool IsError { get; }
        bool IsDateOnly { get; }
        string NormalDisplay { get; }
        string LongDisplay { get; }
        string StoreFormat { get; }
    }
}
