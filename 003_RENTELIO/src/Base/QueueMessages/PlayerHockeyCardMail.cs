/*
 * Queue message carrying a birthdate as a string, first and last name, club id, mobile number and
 * email, with no validation here.
 */
using Obvolin.Base;

namespace RENTELIO.Base.QueueMessages
{
    public class PlayerHockeyCardMail : QueueMessageBase
    {
        public string Birthdate { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public int ClubId { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
    }
}
