/*
 * Template ids run from 1 to 8 with no zero member, so a default-initialized value names no
 * template.
 */
namespace RENTELIO.Base.Enums;

public static class DocumentEnums
{
    public enum Template
    {
        SwedishReRegistration = 1,
        ExistingItc = 2,
        SwedishPlayerAbroad = 3,
        CertificateOfInsurance = 4,
        InternationalCompetitionLicense = 5,
        NationalGamesCompetitionLicense = 6,
        InternationalTransfer = 7,
        GjensidigeInfo = 8
    }
}
