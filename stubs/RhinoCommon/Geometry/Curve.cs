// Stand-in for Rhino's RhinoCommon: curves. Every curve answers through its sample polyline (exact for
// lines and polylines, arcs are exact where it matters).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public abstract partial class Curve : GeometryBase
  {
    /// <summary>
    /// Every query answers from the point list a subclass gives through Sample, with straight lines
    /// between the samples. A query is exact only where the curve runs straight between samples, or
    /// where a subclass overrides it, as ArcCurve does for points, tangents, length and nearest
    /// points.
    /// </summary>
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Curve;

    /// <summary>The curve as points with their curve parameters (increasing).</summary>
    internal abstract void Sample(List<double> ts, List<Point3d> pts);

    public abstract Interval Domain { get; set; }
    // a curve whose points all coincide is no curve
    public override bool IsValid => Domain.IsValid && Domain.Length != 0 && GetLength() > RhinoMath.ZeroTolerance;

    internal Polyline SamplePolyline()
    {
      var ts = new List<double>(); var pts = new List<Point3d>();
      Sample(ts, pts);
      return new Polyline(pts);
    }

    public virtual Point3d PointAt(double t)
    {
      var ts = new List<double>(); var pts = new List<Point3d>();
      Sample(ts, pts);
      if (t <= ts[0]) return pts[0];
      for (int i = 1; i < ts.Count; i++)
        if (t <= ts[i])
        {
          double f = ts[i] == ts[i - 1] ? 0 : (t - ts[i - 1]) / (ts[i] - ts[i - 1]);
          return pts[i - 1] + (pts[i] - pts[i - 1]) * f;
        }
      return pts[pts.Count - 1];
    }
    public Point3d PointAtStart => PointAt(Domain.T0);
    public Point3d PointAtEnd => PointAt(Domain.T1);

    public virtual Vector3d TangentAt(double t)
    {
      var ts = new List<double>(); var pts = new List<Point3d>();
      Sample(ts, pts);
      int i = 1;
      while (i < ts.Count - 1 && t > ts[i]) i++;
      var v = pts[i] - pts[i - 1];
      // a zero length segment takes the direction of the next one
      for (int k = i + 1; v.IsTiny() && k < pts.Count; k++) v = pts[k] - pts[k - 1];
      v.Unitize();
      return v;
    }

    public virtual bool IsClosed
    {
      get
      {
        var pl = SamplePolyline();
        return pl.Count >= 3 && pl[0].DistanceTo(pl[pl.Count - 1]) <= RhinoMath.ZeroTolerance;
      }
    }
    public bool TryGetPlane(out Plane plane) { return TryGetPlane(out plane, RhinoMath.ZeroTolerance); }
    public virtual bool TryGetPlane(out Plane plane, double tolerance)
    {
      var pl = SamplePolyline();
      if (!Plane.FitPlaneToPoints(pl, out plane))
      {
        // a straight curve lies in the plane that holds its direction and the world Z (or X)
        var d = pl[pl.Count - 1] - pl[0];
        var up = Math.Abs(d.Z) < 0.9 * d.Length ? Vector3d.ZAxis : Vector3d.XAxis;
        var n = Vector3d.CrossProduct(d, Vector3d.CrossProduct(up, d));
        if (d.IsTiny() || n.IsTiny()) return false;
        plane = new Plane(pl[0], n);
        if (Math.Abs(d.Z) < 1e-12 && Math.Abs(up.Z) == 1) plane = new Plane(pl[0], Vector3d.ZAxis);
        return true;
      }
      plane.Origin = pl[0];
      foreach (var p in pl) if (Math.Abs(plane.DistanceTo(p)) > Math.Max(tolerance, 1e-9)) { plane = Plane.Unset; return false; }
      if (plane.ZAxis.IsParallelTo(Vector3d.ZAxis) != 0)
        plane = new Plane(pl[0], plane.ZAxis.Z > 0 ? Vector3d.ZAxis : -Vector3d.ZAxis);
      return true;
    }

    /// <summary>
    /// Only curves that override this, here lines and polylines, give a polyline. RhinoCommon's
    /// also succeeds for other curves made only of straight segments.
    /// </summary>
    public virtual bool TryGetPolyline(out Polyline polyline) { polyline = null; return false; }
    /// <summary>
    /// Only a full ArcCurve gives a circle. RhinoCommon's test looks at the curve's shape within a
    /// tolerance, so a circle of another curve type is found too.
    /// </summary>
    public virtual bool TryGetCircle(out Circle circle) { circle = Circle.Unset; return false; }

    public virtual double GetLength() { return SamplePolyline().Length; }

    /// <summary>The parameter at the given arc length from the start.</summary>
    public bool LengthParameter(double segmentLength, out double t)
    {
      var ts = new List<double>(); var pts = new List<Point3d>();
      Sample(ts, pts);
      t = ts[0];
      if (segmentLength < 0) return false;
      double acc = 0;
      for (int i = 1; i < pts.Count; i++)
      {
        double l = pts[i].DistanceTo(pts[i - 1]);
        if (acc + l >= segmentLength)
        {
          double f = l > 0 ? (segmentLength - acc) / l : 0;
          t = ArcParameter(ts[i - 1], ts[i], f);
          return true;
        }
        acc += l;
      }
      t = ts[ts.Count - 1];
      return segmentLength <= acc + RhinoMath.SqrtEpsilon;
    }
    // exact arcs map length linearly to the angle; the sample segments are chords of equal length
    internal virtual double ArcParameter(double t0, double t1, double fraction) { return t0 + (t1 - t0) * fraction; }
    public bool NormalizedLengthParameter(double s, out double t) { return LengthParameter(s * GetLength(), out t); }

    public double[] DivideByCount(int segmentCount, bool includeEnds) { return DivideByCount(segmentCount, includeEnds, out Point3d[] pts); }
    public double[] DivideByCount(int segmentCount, bool includeEnds, out Point3d[] points)
    {
      points = null;
      if (segmentCount < 1) return null;
      double len = GetLength();
      var ts = new List<double>();
      bool closed = IsClosed;
      int first = includeEnds ? 0 : 1;
      int last = closed ? segmentCount - 1 : (includeEnds ? segmentCount : segmentCount - 1);
      for (int i = first; i <= last; i++)
      {
        LengthParameter(len * i / segmentCount, out double t);
        if (i == segmentCount) t = Domain.T1;
        ts.Add(t);
      }
      points = ts.Select(PointAt).ToArray();
      return ts.ToArray();
    }
    public double[] DivideByLength(double segmentLength, bool includeEnds) { return DivideByLength(segmentLength, includeEnds, out Point3d[] pts); }
    public double[] DivideByLength(double segmentLength, bool includeEnds, out Point3d[] points)
    {
      points = null;
      if (segmentLength <= 0) return null;
      double len = GetLength();
      if (len < segmentLength) return null;
      var ts = new List<double>();
      int n = (int)Math.Floor(len / segmentLength + 1e-9);
      for (int i = includeEnds ? 0 : 1; i <= n; i++)
      {
        double s = i * segmentLength;
        if (i == n && IsClosed && Math.Abs(s - len) < 1e-9) break;
        LengthParameter(Math.Min(s, len), out double t);
        ts.Add(t);
      }
      points = ts.Select(PointAt).ToArray();
      return ts.ToArray();
    }

    public virtual bool ClosestPoint(Point3d testPoint, out double t)
    {
      var ts = new List<double>(); var pts = new List<Point3d>();
      Sample(ts, pts);
      t = ts[0];
      double bd = double.MaxValue;
      if (pts.Count == 1) return true;
      for (int i = 1; i < pts.Count; i++)
      {
        var seg = new Line(pts[i - 1], pts[i]);
        double f = seg.Length > 0 ? RhinoMath.Clamp(seg.ClosestParameter(testPoint), 0, 1) : 0;
        double d = seg.PointAt(f).DistanceToSquared(testPoint);
        if (d < bd) { bd = d; t = ArcParameter(ts[i - 1], ts[i], f); }
      }
      return true;
    }

    /// <summary>
    /// accurate is ignored: the box is that of the sample points, so an arc's box can fall short of
    /// its bulge between chords. RhinoCommon's accurate box holds the whole curve.
    /// </summary>
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(SamplePolyline()); }

    public virtual Curve DuplicateCurve() { return (Curve)Duplicate(); }
    /// <summary>The pieces between kinks: polyline segments as lines, the segments of a poly-curve, else the curve.</summary>
    public virtual Curve[] DuplicateSegments()
    {
      if (TryGetPolyline(out Polyline pl)) return pl.GetSegments().Where(l => l.Length > 0).Select(l => (Curve)new LineCurve(l)).ToArray();
      return new[] { DuplicateCurve() };
    }
    public abstract bool Reverse();

    public CurveOrientation ClosedCurveOrientation(Vector3d upDirection)
    {
      if (!IsClosed) return CurveOrientation.Undefined;
      double a = SignedArea(SamplePolyline(), new Plane(Point3d.Origin, upDirection));
      return a > 0 ? CurveOrientation.CounterClockwise : a < 0 ? CurveOrientation.Clockwise : CurveOrientation.Undefined;
    }
    internal static double SignedArea(IList<Point3d> pts, Plane plane)
    {
      double a = 0;
      for (int i = 0; i < pts.Count; i++)
      {
        plane.ClosestParameter(pts[i], out double x0, out double y0);
        plane.ClosestParameter(pts[(i + 1) % pts.Count], out double x1, out double y1);
        a += x0 * y1 - x1 * y0;
      }
      return 0.5 * a;
    }

    public PointContainment Contains(Point3d testPoint, Plane plane, double tolerance)
    {
      if (!IsClosed) return PointContainment.Unset;
      var pl = SamplePolyline();
      plane.ClosestParameter(testPoint, out double px, out double py);
      bool inside = false;
      for (int i = 0, j = pl.Count - 1; i < pl.Count; j = i++)
      {
        plane.ClosestParameter(pl[i], out double xi, out double yi);
        plane.ClosestParameter(pl[j], out double xj, out double yj);
        // on the boundary
        var seg = new Line(new Point3d(xi, yi, 0), new Point3d(xj, yj, 0));
        if (seg.DistanceTo(new Point3d(px, py, 0), true) <= tolerance) return PointContainment.Coincident;
        if ((yi > py) != (yj > py) && px < (xj - xi) * (py - yi) / (yj - yi) + xi) inside = !inside;
      }
      return inside ? PointContainment.Inside : PointContainment.Outside;
    }
  }
}
