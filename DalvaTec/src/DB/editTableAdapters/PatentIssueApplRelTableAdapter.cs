/*
 * Declares an internal class with no members inside the table adapters namespace.
 */
namespace DalvaTec.DB.editTableAdapters {
    using System.Data.SqlClient;
    
    
    internal class PatentIssueApplRelTableAdapter {
    }
}
