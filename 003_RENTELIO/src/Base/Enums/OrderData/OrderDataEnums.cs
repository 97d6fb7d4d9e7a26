/*
 * Numbers bank transfer file states in steps of ten, with Accepted at 34 between Send and
 * Completed, so the values rise in the order listed.
 */
namespace RENTELIO.Base.Enums.OrderData
{
    public static class OrderDataEnums
    {
        public enum BankTransferFileStatus
        {
            Init = 10,
            Created = 20,
            Send = 30,
            Accepted = 34,
            Completed = 40,
            Posted = 50
        }
    }

   
}
