// Stand-in for Rhino's RhinoCommon: point lists and polylines (Rhino.Collections, Polyline).
using System;
using System.Collections;
using System.Collections.Generic;
using Rhino.Geometry;

namespace Rhino.Collections
{
  public partial class RhinoList<T> : IList<T>, IReadOnlyList<T>
  {
    protected List<T> items;
    public RhinoList() { items = new List<T>(); }
    public RhinoList(int initialCapacity) { items = new List<T>(initialCapacity); }
    public RhinoList(IEnumerable<T> collection) { items = new List<T>(collection); }
    public int Count { get { return items.Count; } set { if (value < items.Count) items.RemoveRange(value, items.Count - value); } }
    public int Capacity { get { return items.Capacity; } set { items.Capacity = value; } }
    public bool IsReadOnly => false;
    public T this[int index] { get { return items[index]; } set { items[index] = value; } }
    public T First => items.Count > 0 ? items[0] : default(T);
    public T Last => items.Count > 0 ? items[items.Count - 1] : default(T);
    public void Add(T item) { items.Add(item); }
    public void AddRange(IEnumerable<T> collection) { items.AddRange(collection); }
    public void Insert(int index, T item) { items.Insert(index, item); }
    public void InsertRange(int index, IEnumerable<T> collection) { items.InsertRange(index, collection); }
    public bool Remove(T item) { return items.Remove(item); }
    public void RemoveAt(int index) { items.RemoveAt(index); }
    public void RemoveRange(int index, int count) { items.RemoveRange(index, count); }
    public void Clear() { items.Clear(); }
    public bool Contains(T item) { return items.Contains(item); }
    public int IndexOf(T item) { return items.IndexOf(item); }
    public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
    public T[] ToArray() { return items.ToArray(); }
    public void Reverse() { items.Reverse(); }
    public void Sort() { items.Sort(); }
    public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
  }

  public partial class Point3dList : RhinoList<Point3d>
  {
    public Point3dList() { }
    public Point3dList(int initialCapacity) : base(initialCapacity) { }
    public Point3dList(IEnumerable<Point3d> collection) : base(collection) { }
    public Point3dList(params Point3d[] initialPoints) : base(initialPoints) { }
    public void Add(double x, double y, double z) { items.Add(new Point3d(x, y, z)); }
    public BoundingBox BoundingBox => new BoundingBox(items);
    public int ClosestIndex(Point3d testPoint)
    {
      int best = -1; double bd = double.MaxValue;
      for (int i = 0; i < items.Count; i++)
      {
        double d = items[i].DistanceToSquared(testPoint);
        if (d < bd) { bd = d; best = i; }
      }
      return best;
    }
    public void Transform(Transform xform) { for (int i = 0; i < items.Count; i++) items[i] = xform * items[i]; }
    public double[] X { get { var a = new double[items.Count]; for (int i = 0; i < a.Length; i++) a[i] = items[i].X; return a; } }
    public double[] Y { get { var a = new double[items.Count]; for (int i = 0; i < a.Length; i++) a[i] = items[i].Y; return a; } }
    public double[] Z { get { var a = new double[items.Count]; for (int i = 0; i < a.Length; i++) a[i] = items[i].Z; return a; } }
  }

  public partial class CurveList : RhinoList<Curve>
  {
    public CurveList() { }
    public CurveList(IEnumerable<Curve> collection) : base(collection) { }
    public void Add(Line line) { items.Add(new LineCurve(line)); }
    public void Add(Circle circle) { items.Add(new ArcCurve(circle)); }
    public void Add(Arc arc) { items.Add(new ArcCurve(arc)); }
    public void Add(Polyline polyline) { items.Add(new PolylineCurve(polyline)); }
  }
}

namespace Rhino.Geometry
{
  public partial class Polyline : Collections.Point3dList
  {
    public Polyline() { }
    public Polyline(int initialCapacity) : base(initialCapacity) { }
    public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

    public bool IsValid => Count >= 2;
    public bool IsClosed => Count >= 3 && this[0].DistanceTo(this[Count - 1]) <= RhinoMath.ZeroTolerance;
    public int SegmentCount => Math.Max(0, Count - 1);
    public double Length
    {
      get { double l = 0; for (int i = 1; i < Count; i++) l += this[i - 1].DistanceTo(this[i]); return l; }
    }
    public Point3d CenterPoint()
    {
      // length weighted centre of the segments
      double l = 0; Vector3d s = Vector3d.Zero;
      for (int i = 1; i < Count; i++)
      {
        double d = this[i - 1].DistanceTo(this[i]);
        s += ((Vector3d)this[i - 1] + (Vector3d)this[i]) * (0.5 * d);
        l += d;
      }
      return l > 0 ? (Point3d)(s / l) : (Count > 0 ? this[0] : Point3d.Unset);
    }
    public Line SegmentAt(int index) { return new Line(this[index], this[index + 1]); }
    public Line[] GetSegments()
    {
      var s = new Line[SegmentCount];
      for (int i = 0; i < s.Length; i++) s[i] = SegmentAt(i);
      return s;
    }
    public Point3d PointAt(double t)
    {
      if (Count == 0) return Point3d.Unset;
      if (t <= 0) return this[0];
      if (t >= Count - 1) return this[Count - 1];
      int i = (int)Math.Floor(t);
      return SegmentAt(i).PointAt(t - i);
    }
    public Vector3d TangentAt(double t)
    {
      int i = (int)Math.Floor(t);
      if (i >= SegmentCount) i = SegmentCount - 1;
      if (i < 0) i = 0;
      return SegmentAt(i).UnitTangent;
    }
    public double ClosestParameter(Point3d testPoint)
    {
      double best = 0, bd = double.MaxValue;
      for (int i = 0; i < SegmentCount; i++)
      {
        var seg = SegmentAt(i);
        double t = RhinoMath.Clamp(seg.ClosestParameter(testPoint), 0, 1);
        double d = seg.PointAt(t).DistanceToSquared(testPoint);
        if (d < bd) { bd = d; best = i + t; }
      }
      return best;
    }
    public Point3d ClosestPoint(Point3d testPoint) { return PointAt(ClosestParameter(testPoint)); }
    public Polyline Duplicate() { return new Polyline(this); }
    public int DeleteShortSegments(double tolerance)
    {
      int removed = 0;
      for (int i = Count - 1; i > 0; i--)
        if (this[i].DistanceTo(this[i - 1]) <= tolerance && Count > 2) { RemoveAt(i); removed++; }
      return removed;
    }
    public NurbsCurve ToNurbsCurve() { return new NurbsCurve(this); }
    public static Polyline CreateInscribedPolygon(Circle circle, int sideCount)
    {
      var p = new Polyline();
      for (int i = 0; i <= sideCount; i++) p.Add(circle.PointAt(2 * Math.PI * (i % sideCount) / sideCount));
      return p;
    }
  }
}
