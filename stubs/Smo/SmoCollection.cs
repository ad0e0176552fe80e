// Stands in for the SMO collection classes (TableCollection, ColumnCollection, ...): a list
// loaded on first use, read by position or by name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.Smo
{
  public abstract class NamedObject
  {
    public string Name { get; internal set; }

    public override string ToString()
    {
      return Name;
    }
  }

  public class SmoCollection<T> : IEnumerable<T> where T : NamedObject
  {
    private readonly Func<List<T>> load;
    private List<T> items;

    internal SmoCollection(Func<List<T>> load)
    {
      this.load = load;
    }

    private List<T> Items
    {
      get { return items ?? (items = load()); }
    }

    public int Count
    {
      get { return Items.Count; }
    }

    public T this[int index]
    {
      get { return Items[index]; }
    }

    /// <summary>
    /// The item of that name, or null when there is none.
    /// </summary>
    public T this[string name]
    {
      get { return Items.Find(i => i.Name == name); }
    }

    public IEnumerator<T> GetEnumerator()
    {
      return Items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
