// Stand-in for Rhino's RhinoCommon: lines, bounding boxes, boxes, circles and arcs (real arithmetic).
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
  public partial struct Line : IEquatable<Line>
  {
    Point3d from, to;
    public Line(Point3d from, Point3d to) { this.from = from; this.to = to; }
    public Line(double x0, double y0, double z0, double x1, double y1, double z1) : this(new Point3d(x0, y0, z0), new Point3d(x1, y1, z1)) { }
    public Line(Point3d start, Vector3d span) : this(start, start + span) { }
    public Line(Point3d start, Vector3d direction, double length)
    {
      var d = direction; d.Unitize();
      from = start; to = start + d * length;
    }
    public Point3d From { get { return from; } set { from = value; } }
    public Point3d To { get { return to; } set { to = value; } }
    public static Line Unset => new Line(Point3d.Unset, Point3d.Unset);
    public bool IsValid => from.IsValid && to.IsValid && from != to;
    public double Length { get { return from.DistanceTo(to); } set { var d = UnitTangent; to = from + d * value; } }
    public Vector3d Direction => to - from;
    public Vector3d UnitTangent { get { var d = to - from; d.Unitize(); return d; } }
    public BoundingBox BoundingBox => new BoundingBox(new[] { from, to });
    public Point3d PointAt(double t) { return from + (to - from) * t; }
    public Point3d PointAtLength(double distance) { return from + UnitTangent * distance; }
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
    public bool Extend(double distanceFrom, double distanceTo)
    {
      var d = UnitTangent;
      from -= d * distanceFrom; to += d * distanceTo;
      return true;
    }
    public NurbsCurve ToNurbsCurve() { return new NurbsCurve(new Polyline(new[] { from, to })); }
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
    public BoundingBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ) : this(new Point3d(minX, minY, minZ), new Point3d(maxX, maxY, maxZ)) { }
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
    public static BoundingBox Unset => new BoundingBox(Point3d.Unset, Point3d.Unset);
    public Point3d Min { get { return min; } set { min = value; } }
    public Point3d Max { get { return max; } set { max = value; } }
    public bool IsValid => min.IsValid && max.IsValid && min.X <= max.X && min.Y <= max.Y && min.Z <= max.Z;
    public Point3d Center => new Point3d(0.5 * (min.X + max.X), 0.5 * (min.Y + max.Y), 0.5 * (min.Z + max.Z));
    public Vector3d Diagonal => max - min;
    public double Volume => IsValid ? (max.X - min.X) * (max.Y - min.Y) * (max.Z - min.Z) : 0;
    public double Area
    {
      get { var d = Diagonal; return IsValid ? 2 * (d.X * d.Y + d.Y * d.Z + d.Z * d.X) : 0; }
    }
    public Point3d[] GetCorners()
    {
      return new[] {
        new Point3d(min.X, min.Y, min.Z), new Point3d(max.X, min.Y, min.Z), new Point3d(max.X, max.Y, min.Z), new Point3d(min.X, max.Y, min.Z),
        new Point3d(min.X, min.Y, max.Z), new Point3d(max.X, min.Y, max.Z), new Point3d(max.X, max.Y, max.Z), new Point3d(min.X, max.Y, max.Z) };
    }
    public Line[] GetEdges()
    {
      var c = GetCorners();
      return new[] {
        new Line(c[0], c[1]), new Line(c[1], c[2]), new Line(c[2], c[3]), new Line(c[3], c[0]),
        new Line(c[4], c[5]), new Line(c[5], c[6]), new Line(c[6], c[7]), new Line(c[7], c[4]),
        new Line(c[0], c[4]), new Line(c[1], c[5]), new Line(c[2], c[6]), new Line(c[3], c[7]) };
    }
    public Point3d Corner(bool minX, bool minY, bool minZ) { return new Point3d(minX ? min.X : max.X, minY ? min.Y : max.Y, minZ ? min.Z : max.Z); }
    public Point3d PointAt(double tx, double ty, double tz)
    {
      return new Point3d(min.X + tx * (max.X - min.X), min.Y + ty * (max.Y - min.Y), min.Z + tz * (max.Z - min.Z));
    }
    public Point3d ClosestPoint(Point3d point)
    {
      return new Point3d(RhinoMath.Clamp(point.X, min.X, max.X), RhinoMath.Clamp(point.Y, min.Y, max.Y), RhinoMath.Clamp(point.Z, min.Z, max.Z));
    }
    public bool Contains(Point3d point) { return Contains(point, false); }
    public bool Contains(Point3d point, bool strict)
    {
      if (!IsValid) return false;
      return strict
        ? point.X > min.X && point.X < max.X && point.Y > min.Y && point.Y < max.Y && point.Z > min.Z && point.Z < max.Z
        : point.X >= min.X && point.X <= max.X && point.Y >= min.Y && point.Y <= max.Y && point.Z >= min.Z && point.Z <= max.Z;
    }
    public bool Contains(BoundingBox box) { return Contains(box.min) && Contains(box.max); }
    public void Inflate(double amount) { Inflate(amount, amount, amount); }
    public void Inflate(double xAmount, double yAmount, double zAmount)
    {
      if (!IsValid) return;
      min = new Point3d(min.X - xAmount, min.Y - yAmount, min.Z - zAmount);
      max = new Point3d(max.X + xAmount, max.Y + yAmount, max.Z + zAmount);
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
    public static BoundingBox Union(BoundingBox a, BoundingBox b) { a.Union(b); return a; }
    public static BoundingBox Intersection(BoundingBox a, BoundingBox b)
    {
      var r = new BoundingBox(new Point3d(Math.Max(a.min.X, b.min.X), Math.Max(a.min.Y, b.min.Y), Math.Max(a.min.Z, b.min.Z)),
                              new Point3d(Math.Min(a.max.X, b.max.X), Math.Min(a.max.Y, b.max.Y), Math.Min(a.max.Z, b.max.Z)));
      return r.IsValid ? r : Empty;
    }
    public bool Transform(Transform xform) { this = new BoundingBox(GetCorners(), xform); return IsValid; }
    public Brep ToBrep() { return Brep.CreateFromBox(this); }
    public override string ToString() { return min + " - " + max; }
  }

  public partial struct Box
  {
    Plane plane;
    Interval x, y, z;
    public Box(Plane basePlane, Interval xSize, Interval ySize, Interval zSize) { plane = basePlane; x = xSize; y = ySize; z = zSize; }
    public Box(BoundingBox bbox) : this(Plane.WorldXY, new Interval(bbox.Min.X, bbox.Max.X), new Interval(bbox.Min.Y, bbox.Max.Y), new Interval(bbox.Min.Z, bbox.Max.Z)) { }
    public Box(Plane basePlane, BoundingBox boundingbox)
      : this(basePlane, new Interval(boundingbox.Min.X, boundingbox.Max.X), new Interval(boundingbox.Min.Y, boundingbox.Max.Y), new Interval(boundingbox.Min.Z, boundingbox.Max.Z)) { }
    public Box(Plane basePlane, IEnumerable<Point3d> points)
    {
      plane = basePlane;
      var local = new List<Point3d>();
      foreach (var p in points) { basePlane.RemapToPlaneSpace(p, out var q); local.Add(q); }
      var bb = new BoundingBox(local);
      x = new Interval(bb.Min.X, bb.Max.X); y = new Interval(bb.Min.Y, bb.Max.Y); z = new Interval(bb.Min.Z, bb.Max.Z);
    }
    public static Box Empty => new Box(Plane.WorldXY, new Interval(0, 0), new Interval(0, 0), new Interval(0, 0));
    public static Box Unset => new Box(Plane.Unset, Interval.Unset, Interval.Unset, Interval.Unset);
    public Plane Plane { get { return plane; } set { plane = value; } }
    public Interval X { get { return x; } set { x = value; } }
    public Interval Y { get { return y; } set { y = value; } }
    public Interval Z { get { return z; } set { z = value; } }
    public bool IsValid => plane.IsValid && x.IsValid && y.IsValid && z.IsValid && x.Length != 0 && y.Length != 0 && z.Length != 0;
    public Point3d Center => plane.PointAt(x.Mid, y.Mid, z.Mid);
    public double Volume => Math.Abs(x.Length * y.Length * z.Length);
    public double Area => 2 * Math.Abs(x.Length * y.Length + y.Length * z.Length + z.Length * x.Length);
    public BoundingBox BoundingBox => new BoundingBox(GetCorners());
    public Point3d PointAt(double tx, double ty, double tz) { return plane.PointAt(x.ParameterAt(tx), y.ParameterAt(ty), z.ParameterAt(tz)); }
    public Point3d[] GetCorners()
    {
      return new[] {
        plane.PointAt(x.T0, y.T0, z.T0), plane.PointAt(x.T1, y.T0, z.T0), plane.PointAt(x.T1, y.T1, z.T0), plane.PointAt(x.T0, y.T1, z.T0),
        plane.PointAt(x.T0, y.T0, z.T1), plane.PointAt(x.T1, y.T0, z.T1), plane.PointAt(x.T1, y.T1, z.T1), plane.PointAt(x.T0, y.T1, z.T1) };
    }
    public Point3d ClosestPoint(Point3d point)
    {
      plane.RemapToPlaneSpace(point, out var q);
      return plane.PointAt(RhinoMath.Clamp(q.X, x.Min, x.Max), RhinoMath.Clamp(q.Y, y.Min, y.Max), RhinoMath.Clamp(q.Z, z.Min, z.Max));
    }
    public bool Contains(Point3d point) { return Contains(point, false); }
    public bool Contains(Point3d point, bool strict)
    {
      plane.RemapToPlaneSpace(point, out var q);
      return strict ? q.X > x.Min && q.X < x.Max && q.Y > y.Min && q.Y < y.Max && q.Z > z.Min && q.Z < z.Max
                    : q.X >= x.Min && q.X <= x.Max && q.Y >= y.Min && q.Y <= y.Max && q.Z >= z.Min && q.Z <= z.Max;
    }
    public void Inflate(double amount) { Inflate(amount, amount, amount); }
    public void Inflate(double xAmount, double yAmount, double zAmount)
    {
      x = new Interval(x.Min - xAmount, x.Max + xAmount); y = new Interval(y.Min - yAmount, y.Max + yAmount); z = new Interval(z.Min - zAmount, z.Max + zAmount);
    }
    public bool Transform(Transform xform)
    {
      // keeps a box only for rigid motions: the plane moves, the sizes stay
      var p = plane;
      if (!p.Transform(xform)) return false;
      plane = p;
      return true;
    }
    public Brep ToBrep() { return Brep.CreateFromBox(this); }
  }

  public partial struct Circle
  {
    Plane plane;
    double radius;
    public Circle(double radius) : this(Plane.WorldXY, radius) { }
    public Circle(Plane plane, double radius) { this.plane = plane; this.radius = radius; }
    public Circle(Point3d center, double radius) : this(new Plane(center, Vector3d.ZAxis) { XAxis = Vector3d.XAxis, YAxis = Vector3d.YAxis }, radius) { }
    public Circle(Plane plane, Point3d center, double radius) : this(plane, radius) { this.plane.Origin = center; }
    public Circle(Point3d point1, Point3d point2, Point3d point3)
    {
      // circumcircle of the three points
      var a = point1 - point3; var b = point2 - point3;
      var axb = Vector3d.CrossProduct(a, b);
      double d = 2 * axb.SquareLength;
      if (d < 1e-24) { this = Unset; return; }
      var c = point3 + Vector3d.CrossProduct(b * a.SquareLength - a * b.SquareLength, axb) / d;
      plane = new Plane(c, point1 - c, point2 - c);
      radius = c.DistanceTo(point1);
    }
    public static Circle Unset => new Circle(Plane.Unset, RhinoMath.UnsetValue);
    public Plane Plane { get { return plane; } set { plane = value; } }
    public double Radius { get { return radius; } set { radius = value; } }
    public double Diameter { get { return 2 * radius; } set { radius = value / 2; } }
    public Point3d Center { get { return plane.Origin; } set { plane.Origin = value; } }
    public Vector3d Normal => plane.ZAxis;
    public bool IsValid => plane.IsValid && RhinoMath.IsValidDouble(radius) && radius > 0;
    public BoundingBox BoundingBox
    {
      get
      {
        var pts = new List<Point3d>();
        for (int i = 0; i < 360; i++) pts.Add(PointAt(i * Math.PI / 180));
        return new BoundingBox(pts);
      }
    }
    public Point3d PointAt(double t) { return plane.PointAt(radius * Math.Cos(t), radius * Math.Sin(t)); }
    public Vector3d TangentAt(double t) { var v = plane.XAxis * -Math.Sin(t) + plane.YAxis * Math.Cos(t); v.Unitize(); return v; }
    public bool ClosestParameter(Point3d testPoint, out double t)
    {
      plane.ClosestParameter(testPoint, out double u, out double v);
      t = Math.Atan2(v, u);
      if (t < 0) t += 2 * Math.PI;
      return true;
    }
    public Point3d ClosestPoint(Point3d testPoint) { ClosestParameter(testPoint, out double t); return PointAt(t); }
    public bool Transform(Transform xform)
    {
      var p = PointAt(0);
      if (!plane.Transform(xform)) return false;
      radius = plane.Origin.DistanceTo(xform * p);
      return true;
    }
    public void Reverse() { plane.YAxis = -plane.YAxis; plane.ZAxis = -plane.ZAxis; }
    public NurbsCurve ToNurbsCurve() { return new ArcCurve(this).ToNurbsCurve(); }
    public static bool TryFitCircleToPoints(IEnumerable<Point3d> points, out Circle circle)
    {
      var l = new List<Point3d>(points);
      circle = Unset;
      if (l.Count < 3) return false;
      circle = new Circle(l[0], l[l.Count / 3], l[(2 * l.Count) / 3]);
      return circle.IsValid;
    }
  }

  public partial struct Arc
  {
    Plane plane;
    double radius;
    Interval angles;
    public Arc(Circle circle, double angleRadians) : this(circle, new Interval(0, angleRadians)) { }
    public Arc(Circle circle, Interval angleIntervalRadians) { plane = circle.Plane; radius = circle.Radius; angles = angleIntervalRadians; }
    public Arc(Plane plane, double radius, double angleRadians) : this(new Circle(plane, radius), angleRadians) { }
    public Arc(Plane plane, Point3d center, double radius, double angleRadians) : this(new Circle(plane, center, radius), angleRadians) { }
    public Arc(Point3d center, double radius, double angleRadians) : this(new Circle(center, radius), angleRadians) { }
    public Arc(Point3d startPoint, Point3d pointOnInterior, Point3d endPoint)
    {
      var c = new Circle(startPoint, pointOnInterior, endPoint);
      plane = c.Plane; radius = c.Radius;
      // the circle's x axis points at the start; sweep through the interior point to the end
      var pl = new Plane(c.Center, startPoint - c.Center, pointOnInterior - c.Center);
      plane = pl;
      c.Plane = pl;
      c.ClosestParameter(endPoint, out double te);
      angles = new Interval(0, te <= 1e-12 ? 2 * Math.PI : te);
    }
    public Arc(Point3d pointA, Vector3d tangentA, Point3d pointB)
    {
      var chord = pointB - pointA;
      var n = Vector3d.CrossProduct(tangentA, chord);
      var toCenter = Vector3d.CrossProduct(n, tangentA); toCenter.Unitize();
      double r = chord.SquareLength / (2 * (chord * toCenter));
      var center = pointA + toCenter * r;
      radius = Math.Abs(r);
      plane = new Plane(center, pointA - center, tangentA);
      var c = new Circle(plane, radius);
      c.ClosestParameter(pointB, out double te);
      angles = new Interval(0, te);
    }
    public static Arc Unset => new Arc(Circle.Unset, Interval.Unset);
    public Plane Plane { get { return plane; } set { plane = value; } }
    public double Radius { get { return radius; } set { radius = value; } }
    public double Diameter => 2 * radius;
    public Point3d Center { get { return plane.Origin; } set { plane.Origin = value; } }
    public Interval AngleDomain { get { return angles; } set { angles = value; } }
    public double StartAngle { get { return angles.T0; } set { angles.T0 = value; } }
    public double EndAngle { get { return angles.T1; } set { angles.T1 = value; } }
    public double Angle { get { return angles.Length; } set { angles.T1 = angles.T0 + value; } }
    public double AngleDegrees => RhinoMath.ToDegrees(Angle);
    public double Length => Math.Abs(Angle * radius);
    public bool IsValid => plane.IsValid && radius > 0 && angles.IsValid && angles.Length != 0;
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
    public Point3d ClosestPoint(Point3d testPoint) { return PointAt(ClosestParameter(testPoint)); }
    public BoundingBox BoundingBox()
    {
      var pts = new List<Point3d>();
      for (int i = 0; i <= 128; i++) pts.Add(PointAt(angles.ParameterAt(i / 128.0)));
      return new BoundingBox(pts);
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
      angles = new Interval(0, Math.Abs(Angle));
    }
    public NurbsCurve ToNurbsCurve() { return new ArcCurve(this).ToNurbsCurve(); }
  }
}
