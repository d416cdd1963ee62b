using System;
using System.Collections;
using System.Collections.Generic;
using CbfsInterop;

namespace callback.TorbeLor
{
  /// <summary>
  ///   The connections the NFS component holds, keyed by connection id.
  /// </summary>
  /// <remarks>
  ///   A live view: every read goes to the component, so the map follows connections as they come and go.
  /// </remarks>
  public class NFSConnectionMap : IEnumerable<KeyValuePair<string, NFSConnection>>
  {
    private ConnectionDictionary map;

    internal NFSConnectionMap(ConnectionDictionary map) {
      this.map = map;
    }

    /// <summary>The number of connections.</summary>
    public int Count {
      get { return Call(() => map.Count); }
    }

    /// <summary>The ids of the connections.</summary>
    public ICollection<string> Keys {
      get {
        return Call(() => {
          List<string> keys = new List<string>();
          foreach (object key in map.Keys) keys.Add((string)key);
          return keys;
        });
      }
    }

    /// <summary>The connection with the given id.</summary>
    public NFSConnection this[string connectionId] {
      get { return Call(() => new NFSConnection(connectionId, (ConnectionRecord)map[connectionId])); }
    }

    public IEnumerator<KeyValuePair<string, NFSConnection>> GetEnumerator() {
      foreach (string key in Keys) yield return new KeyValuePair<string, NFSConnection>(key, this[key]);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    internal static T Call<T>(Func<T> read) {
      try {
        return read();
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    internal static void Call(Action write) {
      try {
        write();
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }
  }

  /// <summary>
  ///   One connection of the NFS component. Its fields are read and written live on the component.
  /// </summary>
  public class NFSConnection
  {
    private ConnectionRecord record;
    private string connectionId;

    internal NFSConnection(string connectionId, ConnectionRecord record) {
      this.connectionId = connectionId;
      this.record = record;
    }

    /// <summary>The id of the connection (its key in the map).</summary>
    public string ConnectionId {
      get { return connectionId; }
    }

    public string Name {
      get { return NFSConnectionMap.Call(() => record.GetName()); }
      set { NFSConnectionMap.Call(() => record.SetName(value)); }
    }

    public long Size {
      get { return NFSConnectionMap.Call(() => record.GetSize()); }
      set { NFSConnectionMap.Call(() => record.SetSize(value)); }
    }

    public bool IsEnabled {
      get { return NFSConnectionMap.Call(() => record.GetIsEnabled()); }
      set { NFSConnectionMap.Call(() => record.SetIsEnabled(value)); }
    }

    public string Address {
      get { return NFSConnectionMap.Call(() => record.GetAddress()); }
      set { NFSConnectionMap.Call(() => record.SetAddress(value)); }
    }

    public int Port {
      get { return NFSConnectionMap.Call(() => record.GetPort()); }
      set { NFSConnectionMap.Call(() => record.SetPort(value)); }
    }

    public string UserName {
      get { return NFSConnectionMap.Call(() => record.GetUserName()); }
      set { NFSConnectionMap.Call(() => record.SetUserName(value)); }
    }

    public int Timeout {
      get { return NFSConnectionMap.Call(() => record.GetTimeout()); }
      set { NFSConnectionMap.Call(() => record.SetTimeout(value)); }
    }

    public int RetryCount {
      get { return NFSConnectionMap.Call(() => record.GetRetryCount()); }
      set { NFSConnectionMap.Call(() => record.SetRetryCount(value)); }
    }
  }
}
