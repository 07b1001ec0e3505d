// Stands in for the connection that the repository library's database object hands out: a
// DbConnection to one in-memory DataStore (open/closed state; commands are not served).
using System;
using System.Data;
using System.Data.Common;

namespace ASRepository
{
  public sealed class DataStoreConnection : DbConnection
  {
    readonly DataStore _store;
    ConnectionState _state = ConnectionState.Closed;

    public DataStoreConnection(DataStore store) { _store = store; }

    public DataStore Store { get { return _store; } }

    public override string ConnectionString { get; set; } = string.Empty;

    public override string Database { get { return _store.Tables.DataSetName; } }

    public override string DataSource { get { return _store.Tables.DataSetName; } }

    public override string ServerVersion { get { return "1.0"; } }

    public override ConnectionState State { get { return _state; } }

    public override void Open() { _state = ConnectionState.Open; }

    public override void Close() { _state = ConnectionState.Closed; }

    public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }

    protected override DbCommand CreateDbCommand() { throw new NotSupportedException(); }
  }
}
