namespace DalvaTec.DB.editTableAdapters {
    
    public partial class BoxUpdateTableAdapter {
        
        // Lets the updater write through the connection it has opened on the install folder's edit.mdb.
        public void SetOleDbConnection(global::System.Data.Common.DbConnection conn) {
            this.Connection = (conn as global::System.Data.OleDb.OleDbConnection) ?? new global::System.Data.OleDb.OleDbConnection(conn.ConnectionString);
        }
    }
}
