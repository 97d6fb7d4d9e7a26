/*
 * Maps No to 0 and Yes to 1, so default(YesNo) is No.
 */
namespace RENTELIO.Base.Enums
{
    public enum YesNo
    {
        No = 0, 
        Yes = 1,
    } ;
}
