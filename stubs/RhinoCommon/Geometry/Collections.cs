// Stand-in for Rhino's RhinoCommon: point lists and polylines (Rhino.Collections, Polyline).
using System;
using System.Collections;
using System.Collections.Generic;
using Rhino.Geometry;

namespace Rhino.Collections
{
  public partial class RhinoList<T> : IList<T>, IReadOnlyList<T>
  {
    /// <summary>
    /// Lists and polylines wrap a List&lt;T&gt;, and a polyline's segments and length come from its
    /// consecutive points.
    /// </summary>
    protected List<T> items;
    public RhinoList() { items = new List<T>(); }
    public RhinoList(IEnumerable<T> collection) { items = new List<T>(collection); }
    public int Count { get { return items.Count; } set { if (value < items.Count) items.RemoveRange(value, items.Count - value); } }
    public bool IsReadOnly => false;
    public T this[int index] { get { return items[index]; } set { items[index] = value; } }
    public void Add(T item) { items.Add(item); }
    public void Insert(int index, T item) { items.Insert(index, item); }
    public bool Remove(T item) { return items.Remove(item); }
    public void RemoveAt(int index) { items.RemoveAt(index); }
    public void Clear() { items.Clear(); }
    public bool Contains(T item) { return items.Contains(item); }
    public int IndexOf(T item) { return items.IndexOf(item); }
    public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
    public void Reverse() { items.Reverse(); }
    public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
  }

  public partial class Point3dList : RhinoList<Point3d>
  {
    public Point3dList() { }
    public Point3dList(IEnumerable<Point3d> collection) : base(collection) { }
    public void Add(double x, double y, double z) { items.Add(new Point3d(x, y, z)); }
    public BoundingBox BoundingBox => new BoundingBox(items);
    public void Transform(Transform xform) { for (int i = 0; i < items.Count; i++) items[i] = xform * items[i]; }
  }
}

namespace Rhino.Geometry
{
  public partial class Polyline : Collections.Point3dList
  {
    public Polyline() { }
    public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

    public int SegmentCount => Math.Max(0, Count - 1);
    public double Length
    {
      get { double l = 0; for (int i = 1; i < Count; i++) l += this[i - 1].DistanceTo(this[i]); return l; }
    }
    public Line SegmentAt(int index) { return new Line(this[index], this[index + 1]); }
    public Line[] GetSegments()
    {
      var s = new Line[SegmentCount];
      for (int i = 0; i < s.Length; i++) s[i] = SegmentAt(i);
      return s;
    }
    public Polyline Duplicate() { return new Polyline(this); }
  }
}
