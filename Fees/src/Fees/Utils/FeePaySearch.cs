/*
 * Holds the criteria for an unpaid-fee search. SearchType selects one of six patent or trademark
 * modes named by the constants, and the four DateTime properties hold the bounds of two date
 * ranges. Callers set SearchType, branch on the is... checks, and format dates with getyyyyMMddBy.
 */
using System;

namespace Fees.Utils
{
    public class FeePaySearch
    {
        public static readonly String PatentAll = "Patentall";
        public static readonly String PatentRdcDate = "PatentRdcDate";
        public static readonly String PatentOnlineDueDate = "PatentOnlineDueDate";
        public static readonly String TradeMarkAll = "TradeMarkAll";
        public static readonly String TradeRdcDate = "TradeRdcDate";
        public static readonly String TradeOnlineDueDate = "TradeOnlineDueDate";

        public static readonly String QueryTypeRdcDate = "RdcDate";
        public static readonly String QueryTypeOnlineDueDate = "OnlineDueDate";

        /// <summary>
        /// Must be set before any is... check runs, because a null value makes the Equals call
        /// throw.
        /// </summary>
        public String SearchType { get; set; }
        public DateTime RdcDateStart { get; set; }
        public DateTime RdcDateEnd { get; set; }
        public DateTime OnlineDueDateStart { get; set; }
        public DateTime OnlineDueDateEnd { get; set; }

        /// <summary>
        /// Gives a four-digit year, then month and day zero-padded to two digits, with the time
        /// dropped; day 5 of month 3 ends in "0305".
        /// </summary>
        public String getyyyyMMddBy(DateTime datetime)
        {
            return datetime.ToString("yyyyMMdd");
        }

        public Boolean isPatentUnpaidAll()
        {
            // Equals here is an ordinal, case-sensitive match, so SearchType must carry exactly
            // the constant's text.
            return SearchType.Equals(PatentAll);
        }

        public Boolean isPatentUnpaidRdcDate()
        {
            return SearchType.Equals(PatentRdcDate);
        }

        public Boolean isPatentUnpaidOnlineDate()
        {
            return SearchType.Equals(PatentOnlineDueDate);
        }

        public Boolean isTradeMarkUnpaidAll()
        {
            return SearchType.Equals(TradeMarkAll);
        }

        public Boolean isTradeMarkUnpaidRdcDate()
        {
            return SearchType.Equals(TradeRdcDate);
        }

        public Boolean isTradeMarkUnpaidOnlineDate()
        {
            return SearchType.Equals(TradeOnlineDueDate);
        }
    }
}
