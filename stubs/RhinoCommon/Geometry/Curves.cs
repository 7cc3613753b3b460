// Stand-in for Rhino's RhinoCommon: line, polyline and arc curves.
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
  public partial class LineCurve : Curve
  {
    /// <summary>
    /// Each curve keeps its geometry and its domain apart and samples itself for the base class: a
    /// line by its two ends, a polyline by its points at evenly spaced parameters, and an arc by at
    /// least four chords of at most two degrees.
    /// </summary>
    Line line;
    Interval domain;
    public LineCurve(Line line) { this.line = line; domain = new Interval(0, line.Length); }
    public LineCurve(Point3d from, Point3d to) : this(new Line(from, to)) { }
    public override Interval Domain { get { return domain; } set { domain = value; } }
    internal override void Sample(List<double> ts, List<Point3d> pts)
    {
      ts.Add(domain.T0); pts.Add(line.From);
      ts.Add(domain.T1); pts.Add(line.To);
    }
    public override Point3d PointAt(double t) { return line.PointAt(domain.NormalizedParameterAt(t)); }
    public override bool IsClosed => false;
    public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(new[] { line.From, line.To }); return true; }
    public override bool Transform(Transform xform) { line.Transform(xform); return true; }
    public override bool Reverse() { line.Flip(); domain = new Interval(-domain.T1, -domain.T0); return true; }
    public override double GetLength() { return line.Length; }
  }

  public partial class PolylineCurve : Curve
  {
    Polyline points;
    Interval domain;
    public PolylineCurve(IEnumerable<Point3d> points)
    {
      this.points = new Polyline(points);
      domain = new Interval(0, Math.Max(0, this.points.Count - 1));
    }
    public override Interval Domain { get { return domain; } set { domain = value; } }
    internal override void Sample(List<double> ts, List<Point3d> pts)
    {
      int n = points.Count;
      for (int i = 0; i < n; i++) { ts.Add(n > 1 ? domain.ParameterAt((double)i / (n - 1)) : domain.T0); pts.Add(points[i]); }
    }
    public override bool TryGetPolyline(out Polyline polyline) { polyline = points.Duplicate(); return true; }
    public override bool Transform(Transform xform) { points.Transform(xform); return true; }
    public override bool Reverse() { points.Reverse(); domain = new Interval(-domain.T1, -domain.T0); return true; }
    protected override void CopyFrom(GeometryBase source) { points = new Polyline(points); }
  }

  public partial class ArcCurve : Curve
  {
    Arc arc;
    Interval domain;
    bool isCircle;
    public ArcCurve(Arc arc) { this.arc = arc; domain = new Interval(0, Math.Abs(arc.Angle)); isCircle = arc.IsCircle; }
    public ArcCurve(Circle circle) : this(new Arc(circle, 2 * Math.PI)) { isCircle = true; }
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
    public override bool IsClosed => isCircle;
    public override double GetLength() { return arc.Length; }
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
  }
}
