// Stand-in for Rhino's RhinoCommon: line, polyline, arc and NURBS curves (NURBS held as their control polygon).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public partial class LineCurve : Curve
  {
    Line line;
    Interval domain;
    public LineCurve(Line line) { this.line = line; domain = new Interval(0, line.Length); }
    public LineCurve(Point3d from, Point3d to) : this(new Line(from, to)) { }
    public LineCurve(Line line, double t0, double t1) { this.line = line; domain = new Interval(t0, t1); }
    public LineCurve(LineCurve other) { line = other.line; domain = other.domain; }
    public Line Line { get { return line; } set { line = value; } }
    public override Interval Domain { get { return domain; } set { domain = value; } }
    internal override void Sample(List<double> ts, List<Point3d> pts)
    {
      ts.Add(domain.T0); pts.Add(line.From);
      ts.Add(domain.T1); pts.Add(line.To);
    }
    public override Point3d PointAt(double t) { return line.PointAt(domain.NormalizedParameterAt(t)); }
    public override bool IsClosed => false;
    public override bool IsPolyline() { return true; }
    public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(new[] { line.From, line.To }); return true; }
    public override bool Transform(Transform xform) { line.Transform(xform); return true; }
    public override bool Reverse() { line.Flip(); domain = new Interval(-domain.T1, -domain.T0); return true; }
    public override double GetLength() { return line.Length; }
  }

  public partial class PolylineCurve : Curve
  {
    Polyline points;
    Interval domain;
    public PolylineCurve() { points = new Polyline(); domain = new Interval(0, 0); }
    public PolylineCurve(IEnumerable<Point3d> points)
    {
      this.points = new Polyline(points);
      domain = new Interval(0, Math.Max(0, this.points.Count - 1));
    }
    public PolylineCurve(PolylineCurve other) { points = new Polyline(other.points); domain = other.domain; }
    public Point3d Point(int index) { return points[index]; }
    public void SetPoint(int index, Point3d point) { points[index] = point; }
    public Polyline ToPolyline() { return points.Duplicate(); }
    public override Interval Domain { get { return domain; } set { domain = value; } }
    internal override void Sample(List<double> ts, List<Point3d> pts)
    {
      int n = points.Count;
      for (int i = 0; i < n; i++) { ts.Add(n > 1 ? domain.ParameterAt((double)i / (n - 1)) : domain.T0); pts.Add(points[i]); }
    }
    public override bool IsPolyline() { return true; }
    public override bool TryGetPolyline(out Polyline polyline) { polyline = points.Duplicate(); return true; }
    public override bool Transform(Transform xform) { points.Transform(xform); return true; }
    public override bool Reverse() { points.Reverse(); domain = new Interval(-domain.T1, -domain.T0); return true; }
    public override bool ChangeClosedCurveSeam(double t)
    {
      if (!IsClosed) return false;
      var a = Trim(t, domain.T1).SamplePolyline(); var b = Trim(domain.T0, t).SamplePolyline();
      a.RemoveAt(a.Count - 1); a.AddRange(b);
      a.DeleteShortSegments(1e-12);
      points = a;
      domain = new Interval(0, points.Count - 1);
      return true;
    }
    protected override void CopyFrom(GeometryBase source) { points = new Polyline(points); }
  }

  public partial class ArcCurve : Curve
  {
    Arc arc;
    Interval domain;
    bool isCircle;
    public ArcCurve(Arc arc) { this.arc = arc; domain = new Interval(0, Math.Abs(arc.Angle)); isCircle = arc.IsCircle; }
    public ArcCurve(Arc arc, double t0, double t1) : this(arc) { domain = new Interval(t0, t1); }
    public ArcCurve(Circle circle) : this(new Arc(circle, 2 * Math.PI)) { isCircle = true; }
    public ArcCurve(Circle circle, double t0, double t1) : this(circle) { domain = new Interval(t0, t1); }
    public ArcCurve(ArcCurve other) { arc = other.arc; domain = other.domain; isCircle = other.isCircle; }
    public Arc Arc => arc;
    public double Radius => arc.Radius;
    public double AngleDegrees => arc.AngleDegrees;
    public override int Degree => 2;
    public override Interval Domain { get { return domain; } set { domain = value; } }
    double Angle(double t) { return arc.AngleDomain.ParameterAt(domain.NormalizedParameterAt(t)); }
    internal override void Sample(List<double> ts, List<Point3d> pts)
    {
      // chords of at most 2 degrees: close enough for lengths and nearest points
      int n = Math.Max(4, (int)Math.Ceiling(Math.Abs(arc.Angle) / (Math.PI / 90)));
      for (int i = 0; i <= n; i++)
      {
        double t = domain.ParameterAt((double)i / n);
        ts.Add(t); pts.Add(i == n && isCircle ? arc.StartPoint : arc.PointAt(Angle(t)));
      }
    }
    internal override double ArcParameter(double t0, double t1, double fraction) { return t0 + (t1 - t0) * fraction; }
    public override Point3d PointAt(double t) { return arc.PointAt(Angle(t)); }
    public override Vector3d TangentAt(double t)
    {
      var v = arc.TangentAt(Angle(t));
      return domain.IsDecreasing ? -v : v;
    }
    public override Vector3d CurvatureAt(double t) { var v = arc.Center - PointAt(t); v.Unitize(); return v / arc.Radius; }
    public override bool IsClosed => isCircle;
    public override double GetLength() { return arc.Length; }
    public override bool TryGetArc(out Arc arc) { arc = this.arc; return true; }
    public override bool TryGetCircle(out Circle circle)
    {
      circle = isCircle ? new Circle(arc.Plane, arc.Radius) : Circle.Unset;
      return isCircle;
    }
    public override bool TryGetPlane(out Plane plane, double tolerance) { plane = arc.Plane; return true; }
    public override bool ClosestPoint(Point3d testPoint, out double t)
    {
      double a = arc.ClosestParameter(testPoint);
      t = domain.ParameterAt(arc.AngleDomain.NormalizedParameterAt(a));
      return true;
    }
    public override bool Transform(Transform xform) { return arc.Transform(xform); }
    public override bool Reverse() { arc.Reverse(); domain = new Interval(-domain.T1, -domain.T0); return true; }
    public override Curve Trim(double t0, double t1)
    {
      if (isCircle && t0 > t1) return base.Trim(t0, t1);
      if (t0 > t1) { var x = t0; t0 = t1; t1 = x; }
      var a = arc;
      a.AngleDomain = new Interval(Angle(t0), Angle(t1));
      return new ArcCurve(a, t0, t1) { isCircle = false };
    }
    internal override Curve OffsetInPlane(Plane plane, double distance, CurveOffsetCornerStyle style)
    {
      if (arc.Plane.ZAxis.IsParallelTo(plane.ZAxis) == 0) return base.OffsetInPlane(plane, distance, style);
      // right of a counter-clockwise arc (seen from the plane's normal) is outside
      bool ccw = arc.Plane.ZAxis * plane.ZAxis > 0;
      double r = arc.Radius + (ccw ? distance : -distance);
      if (r <= 0) return null;
      var a = arc; a.Radius = r;
      return new ArcCurve(a, domain.T0, domain.T1) { isCircle = isCircle };
    }
  }

  public partial struct ControlPoint
  {
    public ControlPoint(Point3d pt) { Location = pt; Weight = 1.0; }
    public ControlPoint(Point3d pt, double weight) { Location = pt; Weight = weight; }
    public ControlPoint(double x, double y, double z) : this(new Point3d(x, y, z)) { }
    public Point3d Location { get; set; }
    public double Weight { get; set; }
    public double X => Location.X;
    public double Y => Location.Y;
    public double Z => Location.Z;
  }

  public partial class NurbsCurvePointList : IEnumerable<ControlPoint>
  {
    readonly NurbsCurve owner;
    internal NurbsCurvePointList(NurbsCurve owner) { this.owner = owner; }
    public int Count => owner.cv.Count;
    public ControlPoint this[int index]
    {
      get { return new ControlPoint(owner.cv[index]); }
      set { owner.cv[index] = value.Location; }
    }
    public bool SetPoint(int index, Point3d point) { owner.cv[index] = point; return true; }
    public bool SetPoint(int index, double x, double y, double z) { return SetPoint(index, new Point3d(x, y, z)); }
    public bool SetPoint(int index, Point3d point, double weight) { return SetPoint(index, point); }
    public bool GetPoint(int index, out Point3d point) { point = owner.cv[index]; return true; }
    public IEnumerator<ControlPoint> GetEnumerator() { return owner.cv.Select(p => new ControlPoint(p)).GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class NurbsCurveKnotList : IEnumerable<double>
  {
    readonly NurbsCurve owner;
    internal NurbsCurveKnotList(NurbsCurve owner) { this.owner = owner; }
    // clamped uniform knots over the domain, as many as points + degree - 1
    List<double> Knots()
    {
      int n = owner.cv.Count, d = owner.degree;
      var k = new List<double>();
      int spans = Math.Max(1, n - d);
      for (int i = 0; i < d - 1; i++) k.Add(owner.domain.T0);
      for (int i = 0; i <= spans; i++) k.Add(owner.domain.ParameterAt((double)i / spans));
      for (int i = 0; i < d - 1; i++) k.Add(owner.domain.T1);
      return k;
    }
    public int Count => Knots().Count;
    public double this[int index] => Knots()[index];
    public IEnumerator<double> GetEnumerator() { return Knots().GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class NurbsCurve : Curve
  {
    internal Polyline cv;
    internal Interval domain;
    internal int degree = 1;
    public NurbsCurve(int degree, int pointCount)
    {
      cv = new Polyline();
      for (int i = 0; i < pointCount; i++) cv.Add(Point3d.Origin);
      this.degree = degree;
      domain = new Interval(0, Math.Max(1, pointCount - 1));
    }
    public NurbsCurve(int dimension, bool rational, int order, int pointCount) : this(order - 1, pointCount) { }
    public NurbsCurve(NurbsCurve other) { cv = new Polyline(other.cv); domain = other.domain; degree = other.degree; }
    internal NurbsCurve(Polyline points) { cv = new Polyline(points); domain = new Interval(0, Math.Max(1, cv.Count - 1)); }
    public static NurbsCurve Create(bool periodic, int degree, IEnumerable<Point3d> points)
    {
      var pl = new Polyline(points);
      if (periodic && pl.Count > 2 && pl[0] != pl[pl.Count - 1]) pl.Add(pl[0]);
      return pl.Count < 2 ? null : new NurbsCurve(pl) { degree = Math.Max(1, Math.Min(degree, pl.Count - 1)) };
    }
    public NurbsCurvePointList Points => new NurbsCurvePointList(this);
    public NurbsCurveKnotList Knots => new NurbsCurveKnotList(this);
    public override int Degree => degree;
    public int Order => degree + 1;
    public override Interval Domain { get { return domain; } set { domain = value; } }
    internal override void Sample(List<double> ts, List<Point3d> pts)
    {
      int n = cv.Count;
      for (int i = 0; i < n; i++) { ts.Add(n > 1 ? domain.ParameterAt((double)i / (n - 1)) : domain.T0); pts.Add(cv[i]); }
    }
    public override bool IsPolyline() { return degree == 1; }
    public override bool TryGetPolyline(out Polyline polyline)
    {
      polyline = degree == 1 ? cv.Duplicate() : null;
      return degree == 1;
    }
    public override bool Transform(Transform xform) { cv.Transform(xform); return true; }
    public override bool Reverse() { cv.Reverse(); domain = new Interval(-domain.T1, -domain.T0); return true; }
    public override NurbsCurve ToNurbsCurve() { return new NurbsCurve(this); }
    protected override void CopyFrom(GeometryBase source) { cv = new Polyline(cv); }
  }

  /// <summary>Curves joined end to end.</summary>
  public partial class PolyCurve : Curve
  {
    List<Curve> segments = new List<Curve>();
    public PolyCurve() { }
    public int SegmentCount => segments.Count;
    public override Curve[] DuplicateSegments() { return segments.SelectMany(c => c.DuplicateSegments()).ToArray(); }
    public bool Append(Curve curve) { segments.Add(curve.DuplicateCurve()); return true; }
    public bool Append(Line line) { return Append(new LineCurve(line)); }
    public bool Append(Arc arc) { return Append(new ArcCurve(arc)); }
    public override Interval Domain
    {
      get { return new Interval(0, segments.Count); }
      set { }
    }
    internal override void Sample(List<double> ts, List<Point3d> pts)
    {
      for (int i = 0; i < segments.Count; i++)
      {
        var sts = new List<double>(); var sp = new List<Point3d>();
        segments[i].Sample(sts, sp);
        var d = segments[i].Domain;
        for (int k = i == 0 ? 0 : 1; k < sp.Count; k++) { ts.Add(i + d.NormalizedParameterAt(sts[k])); pts.Add(sp[k]); }
      }
      if (segments.Count == 0) { ts.Add(0); pts.Add(Point3d.Unset); }
    }
    public override bool Transform(Transform xform) { foreach (var c in segments) c.Transform(xform); return true; }
    public override bool Reverse()
    {
      segments.Reverse();
      foreach (var c in segments) c.Reverse();
      return true;
    }
    protected override void CopyFrom(GeometryBase source) { segments = segments.Select(c => c.DuplicateCurve()).ToList(); }
  }
}
