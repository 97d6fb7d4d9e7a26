/*
 * Holds creation and last-change times, each with the int id of who made it.
 */
using System;

namespace RENTELIO.Types.Base
{
    public class ChangeInfo
    {
        public DateTime CreatedAt { get; set; }
        public int CreatedBy { get; set; }
        public DateTime ChangedAt { get; set; }
        public int ChangedBy { get; set; }
    }
}
