namespace Obvolin.PersonalNumber;
using System.ComponentModel;

public enum Gender
{
    /// <summary>
    /// F is zero, so default(Gender) reads as F; unknown gender uses null instead.
    /// </summary>
    F = 0,
    M = 1
}

/// <summary>
/// DateOnly is zero, so an unset Status reads as date only.
/// </summary>
public enum Status
{
    /// <summary>
    /// Only birthdate is known
    /// </summary>
    [Description("Endast datum")]
    DateOnly = 0,
    /// <summary>
    /// input is filled but incorrect
    /// </summary>
    [Description("Felaktigt")]
    Error = 20,
    /// <summary>
    /// Person not registered in national person registry
    /// </summary>
    [Description("Temporärt")]
    Temporary = 30,
    /// <summary>
    /// Degree of confidence concerning the birth data and gender that is lower than when in the following categories
    /// </summary>
    [Description("Samordning")]
    Coordinated = 40,
    /// <summary>
    /// Normal fully verified personal number
    /// </summary>
    [Description("Normalt")]
    Normal = 50
}
