// Stand-in for Rhino's RhinoCommon: lines, bounding boxes, circles and arcs (real arithmetic).
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
  public partial struct Line : IEquatable<Line>
  {
    Point3d from, to;
    public Line(Point3d from, Point3d to) { this.from = from; this.to = to; }
    public Line(double x0, double y0, double z0, double x1, double y1, double z1) : this(new Point3d(x0, y0, z0), new Point3d(x1, y1, z1)) { }
    public Point3d From { get { return from; } set { from = value; } }
    public Point3d To { get { return to; } set { to = value; } }
    public bool IsValid => from.IsValid && to.IsValid && from != to;
    public double Length { get { return from.DistanceTo(to); } set { var d = UnitTangent; to = from + d * value; } }
    public Vector3d Direction => to - from;
    public Vector3d UnitTangent { get { var d = to - from; d.Unitize(); return d; } }
    public Point3d PointAt(double t) { return from + (to - from) * t; }
    public double ClosestParameter(Point3d testPoint)
    {
      var d = to - from;
      double l2 = d.SquareLength;
      return l2 <= 0 ? 0 : ((testPoint - from) * d) / l2;
    }
    public Point3d ClosestPoint(Point3d testPoint, bool limitToFiniteSegment)
    {
      double t = ClosestParameter(testPoint);
      if (limitToFiniteSegment) t = t < 0 ? 0 : t > 1 ? 1 : t;
      return PointAt(t);
    }
    public double DistanceTo(Point3d testPoint, bool limitToFiniteSegment) { return testPoint.DistanceTo(ClosestPoint(testPoint, limitToFiniteSegment)); }
    public void Flip() { var t = from; from = to; to = t; }
    public bool Transform(Transform xform) { from = xform * from; to = xform * to; return true; }
    public static bool operator ==(Line a, Line b) { return a.from == b.from && a.to == b.to; }
    public static bool operator !=(Line a, Line b) { return !(a == b); }
    public bool Equals(Line other) { return this == other; }
    public override bool Equals(object obj) { return obj is Line l && this == l; }
    public override int GetHashCode() { return from.GetHashCode() ^ to.GetHashCode(); }
    public override string ToString() { return from + "," + to; }
  }

  public partial struct BoundingBox
  {
    Point3d min, max;
    public BoundingBox(Point3d min, Point3d max) { this.min = min; this.max = max; }
    public BoundingBox(IEnumerable<Point3d> points) : this(points, Geometry.Transform.Identity) { }
    public BoundingBox(IEnumerable<Point3d> points, Transform xform)
    {
      min = Point3d.Unset; max = Point3d.Unset;
      bool first = true;
      foreach (var q in points)
      {
        var p = xform * q;
        if (first) { min = p; max = p; first = false; continue; }
        min = new Point3d(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y), Math.Min(min.Z, p.Z));
        max = new Point3d(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y), Math.Max(max.Z, p.Z));
      }
      if (first) this = Empty;
    }
    public static BoundingBox Empty => new BoundingBox(new Point3d(1, 0, 0), new Point3d(-1, 0, 0));
    public Point3d Min { get { return min; } set { min = value; } }
    public Point3d Max { get { return max; } set { max = value; } }
    public bool IsValid => min.IsValid && max.IsValid && min.X <= max.X && min.Y <= max.Y && min.Z <= max.Z;
    public Point3d Center => new Point3d(0.5 * (min.X + max.X), 0.5 * (min.Y + max.Y), 0.5 * (min.Z + max.Z));
    public Point3d[] GetCorners()
    {
      return new[] {
        new Point3d(min.X, min.Y, min.Z), new Point3d(max.X, min.Y, min.Z), new Point3d(max.X, max.Y, min.Z), new Point3d(min.X, max.Y, min.Z),
        new Point3d(min.X, min.Y, max.Z), new Point3d(max.X, min.Y, max.Z), new Point3d(max.X, max.Y, max.Z), new Point3d(min.X, max.Y, max.Z) };
    }
    public void Union(Point3d point)
    {
      if (!IsValid) { min = max = point; return; }
      min = new Point3d(Math.Min(min.X, point.X), Math.Min(min.Y, point.Y), Math.Min(min.Z, point.Z));
      max = new Point3d(Math.Max(max.X, point.X), Math.Max(max.Y, point.Y), Math.Max(max.Z, point.Z));
    }
    public void Union(BoundingBox other)
    {
      if (!other.IsValid) return;
      if (!IsValid) { this = other; return; }
      Union(other.min); Union(other.max);
    }
    public override string ToString() { return min + " - " + max; }
  }

  public partial struct Circle
  {
    Plane plane;
    double radius;
    public Circle(Plane plane, double radius) { this.plane = plane; this.radius = radius; }
    public Circle(Point3d center, double radius) : this(new Plane(center, Vector3d.ZAxis) { XAxis = Vector3d.XAxis, YAxis = Vector3d.YAxis }, radius) { }
    public static Circle Unset => new Circle(Plane.Unset, RhinoMath.UnsetValue);
    public Plane Plane { get { return plane; } set { plane = value; } }
    public double Radius { get { return radius; } set { radius = value; } }
    public Point3d Center { get { return plane.Origin; } set { plane.Origin = value; } }
    public Vector3d Normal => plane.ZAxis;
    public bool IsValid => plane.IsValid && RhinoMath.IsValidDouble(radius) && radius > 0;
    public Point3d PointAt(double t) { return plane.PointAt(radius * Math.Cos(t), radius * Math.Sin(t)); }
    public Vector3d TangentAt(double t) { var v = plane.XAxis * -Math.Sin(t) + plane.YAxis * Math.Cos(t); v.Unitize(); return v; }
    public bool ClosestParameter(Point3d testPoint, out double t)
    {
      plane.ClosestParameter(testPoint, out double u, out double v);
      t = Math.Atan2(v, u);
      if (t < 0) t += 2 * Math.PI;
      return true;
    }
    public bool Transform(Transform xform)
    {
      var p = PointAt(0);
      if (!plane.Transform(xform)) return false;
      radius = plane.Origin.DistanceTo(xform * p);
      return true;
    }
  }

  public partial struct Arc
  {
    Plane plane;
    double radius;
    Interval angles;
    public Arc(Circle circle, double angleRadians) : this(circle, new Interval(0, angleRadians)) { }
    public Arc(Circle circle, Interval angleIntervalRadians) { plane = circle.Plane; radius = circle.Radius; angles = angleIntervalRadians; }
    public Plane Plane { get { return plane; } set { plane = value; } }
    public double Radius { get { return radius; } set { radius = value; } }
    public Interval AngleDomain { get { return angles; } set { angles = value; } }
    public double Angle { get { return angles.Length; } set { angles.T1 = angles.T0 + value; } }
    public double Length => Math.Abs(Angle * radius);
    public bool IsCircle => Math.Abs(Math.Abs(Angle) - 2 * Math.PI) < 1e-12;
    public Point3d StartPoint => PointAt(angles.T0);
    public Point3d EndPoint => PointAt(angles.T1);
    public Point3d PointAt(double t) { return plane.PointAt(radius * Math.Cos(t), radius * Math.Sin(t)); }
    public Vector3d TangentAt(double t) { return new Circle(plane, radius).TangentAt(t); }
    public double ClosestParameter(Point3d testPoint)
    {
      new Circle(plane, radius).ClosestParameter(testPoint, out double t);
      while (t < angles.Min) t += 2 * Math.PI;
      if (t > angles.Max)
      {
        // outside the sweep: the nearer end
        double d0 = testPoint.DistanceTo(PointAt(angles.Min)), d1 = testPoint.DistanceTo(PointAt(angles.Max));
        t = d0 <= d1 ? angles.Min : angles.Max;
      }
      return t;
    }
    public bool Transform(Transform xform)
    {
      var c = new Circle(plane, radius);
      if (!c.Transform(xform)) return false;
      plane = c.Plane; radius = c.Radius;
      return true;
    }
    public void Reverse()
    {
      // the same points, traversed from the end to the start
      var end = EndPoint;
      plane = new Plane(plane.Origin, end - plane.Origin, -TangentAt(angles.T1) * 1.0);
      // The reversed arc always gets the domain [0, |Angle|] on a rebuilt plane, whereas
      // RhinoCommon maps the domain [a,b] to [-b,-a].
      angles = new Interval(0, Math.Abs(Angle));
    }
  }
}
