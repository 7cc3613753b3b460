// Stand-in for Rhino's RhinoCommon: curves. Every curve answers through its sample polyline (exact for
// lines and polylines, NURBS curves are held as their control polygon, arcs are exact where it matters).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public abstract partial class Curve : GeometryBase
  {
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Curve;

    /// <summary>The curve as points with their curve parameters (increasing).</summary>
    internal abstract void Sample(List<double> ts, List<Point3d> pts);

    public abstract Interval Domain { get; set; }
    public virtual int Degree => 1;
    public int Dimension => 3;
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
    public Point3d PointAtNormalizedLength(double length)
    {
      return NormalizedLengthParameter(length, out double t) ? PointAt(t) : Point3d.Unset;
    }
    public Point3d PointAtLength(double length) { return LengthParameter(length, out double t) ? PointAt(t) : Point3d.Unset; }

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
    public Vector3d TangentAtStart => TangentAt(Domain.T0);
    public Vector3d TangentAtEnd => TangentAt(Domain.T1);
    public virtual Vector3d CurvatureAt(double t) { return Vector3d.Zero; }
    public bool FrameAt(double t, out Plane plane)
    {
      var tan = TangentAt(t);
      var n = Vector3d.CrossProduct(TryGetPlane(out Plane cp) ? cp.ZAxis : Vector3d.ZAxis, tan);
      plane = new Plane(PointAt(t), tan, n);
      return plane.IsValid;
    }
    public bool PerpendicularFrameAt(double t, out Plane plane)
    {
      plane = new Plane(PointAt(t), TangentAt(t));
      return plane.IsValid;
    }

    public virtual bool IsClosed
    {
      get
      {
        var pl = SamplePolyline();
        return pl.Count >= 3 && pl[0].DistanceTo(pl[pl.Count - 1]) <= RhinoMath.ZeroTolerance;
      }
    }
    public bool IsClosable(double tolerance) { var pl = SamplePolyline(); return pl.Count >= 3 && pl[0].DistanceTo(pl[pl.Count - 1]) <= tolerance; }
    public bool IsPlanar() { return IsPlanar(RhinoMath.ZeroTolerance); }
    public bool IsPlanar(double tolerance) { return TryGetPlane(out Plane p, tolerance); }
    public bool IsInPlane(Plane testPlane) { return IsInPlane(testPlane, RhinoMath.ZeroTolerance); }
    public bool IsInPlane(Plane testPlane, double tolerance)
    {
      foreach (var p in SamplePolyline()) if (Math.Abs(testPlane.DistanceTo(p)) > tolerance) return false;
      return true;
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

    public virtual bool IsLinear() { return IsLinear(RhinoMath.ZeroTolerance); }
    public virtual bool IsLinear(double tolerance)
    {
      var pl = SamplePolyline();
      var l = new Line(pl[0], pl[pl.Count - 1]);
      if (!l.IsValid) return false;
      foreach (var p in pl) if (l.DistanceTo(p, true) > Math.Max(tolerance, 1e-9)) return false;
      return true;
    }
    public virtual bool IsPolyline() { return false; }
    public bool IsCircle() { return TryGetCircle(out Circle c); }
    public virtual bool TryGetPolyline(out Polyline polyline) { polyline = null; return false; }
    public virtual bool TryGetArc(out Arc arc) { arc = Arc.Unset; return false; }
    public bool TryGetArc(out Arc arc, double tolerance) { return TryGetArc(out arc); }
    public bool TryGetArc(Plane plane, out Arc arc, double tolerance) { return TryGetArc(out arc); }
    public virtual bool TryGetCircle(out Circle circle) { circle = Circle.Unset; return false; }
    public bool TryGetCircle(out Circle circle, double tolerance) { return TryGetCircle(out circle); }

    public virtual double GetLength() { return SamplePolyline().Length; }
    public double GetLength(double fractionalTolerance) { return GetLength(); }
    public double GetLength(Interval subdomain)
    {
      var d = Duplicate() as Curve;
      var t = d.Trim(subdomain);
      return t == null ? 0 : t.GetLength();
    }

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
    public double[] DivideByLength(double segmentLength, bool includeEnds, bool reverse) { return DivideByLength(segmentLength, includeEnds, out Point3d[] pts); }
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
    public Point3d[] DivideEquidistant(double distance)
    {
      DivideByLength(distance, true, out Point3d[] pts);
      return pts;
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
    public bool ClosestPoint(Point3d testPoint, out double t, double maximumDistance)
    {
      ClosestPoint(testPoint, out t);
      return maximumDistance <= 0 || PointAt(t).DistanceTo(testPoint) <= maximumDistance;
    }

    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(SamplePolyline()); }

    public virtual Curve DuplicateCurve() { return (Curve)Duplicate(); }
    /// <summary>The pieces between kinks: polyline segments as lines, the segments of a poly-curve, else the curve.</summary>
    public virtual Curve[] DuplicateSegments()
    {
      if (TryGetPolyline(out Polyline pl)) return pl.GetSegments().Where(l => l.Length > 0).Select(l => (Curve)new LineCurve(l)).ToArray();
      return new[] { DuplicateCurve() };
    }
    public virtual NurbsCurve ToNurbsCurve() { return new NurbsCurve(SamplePolyline()); }
    public NurbsCurve ToNurbsCurve(Interval subdomain) { var c = Trim(subdomain); return c?.ToNurbsCurve(); }
    public PolylineCurve ToPolyline(double tolerance, double angleTolerance, double minimumLength, double maximumLength)
    {
      return new PolylineCurve(SamplePolyline());
    }
    public PolylineCurve ToPolyline(int mainSegmentCount, int subSegmentCount, double maxAngleRadians, double maxChordLengthRatio,
      double maxAspectRatio, double tolerance, double minEdgeLength, double maxEdgeLength, bool keepStartPoint)
    {
      return new PolylineCurve(SamplePolyline());
    }
    public abstract bool Reverse();

    /// <summary>The part between the two parameters (for closed curves t0 > t1 wraps over the seam).</summary>
    public virtual Curve Trim(double t0, double t1)
    {
      var ts = new List<double>(); var pts = new List<Point3d>();
      Sample(ts, pts);
      var outp = new Polyline();
      if (t0 > t1 && IsClosed)
      {
        var a = Trim(t0, Domain.T1); var b = Trim(Domain.T0, t1);
        if (a == null) return b;
        if (b == null) return a;
        var pa = a.SamplePolyline(); var pb = b.SamplePolyline();
        pa.RemoveAt(pa.Count - 1); pa.AddRange(pb);
        return new PolylineCurve(pa);
      }
      if (t0 > t1) { var x = t0; t0 = t1; t1 = x; }
      if (t1 - t0 <= 0) return null;
      outp.Add(PointAt(t0));
      for (int i = 0; i < ts.Count; i++) if (ts[i] > t0 && ts[i] < t1) outp.Add(pts[i]);
      outp.Add(PointAt(t1));
      return new PolylineCurve(outp);
    }
    public Curve Trim(Interval domain) { return Trim(domain.T0, domain.T1); }
    public Curve Trim(CurveEnd side, double length)
    {
      double len = GetLength();
      if (length >= len) return null;
      LengthParameter(side == CurveEnd.End ? len - length : length, out double t);
      return side == CurveEnd.Start ? Trim(t, Domain.T1) : side == CurveEnd.End ? Trim(Domain.T0, t) : null;
    }
    public Curve[] Split(double t)
    {
      if (!Domain.IncludesParameter(t, true)) return null;
      return new[] { Trim(Domain.T0, t), Trim(t, Domain.T1) };
    }
    public Curve[] Split(IEnumerable<double> t)
    {
      var list = t.Where(x => Domain.IncludesParameter(x, true)).OrderBy(x => x).ToList();
      var parts = new List<Curve>();
      double a = Domain.T0;
      foreach (var x in list) { parts.Add(Trim(a, x)); a = x; }
      parts.Add(Trim(a, Domain.T1));
      return parts.ToArray();
    }
    public Curve Extend(CurveEnd side, double length, CurveExtensionStyle style)
    {
      var pl = SamplePolyline();
      if (side == CurveEnd.Start || side == CurveEnd.Both) pl.Insert(0, pl[0] - TangentAtStart * length);
      if (side == CurveEnd.End || side == CurveEnd.Both) pl.Add(pl[pl.Count - 1] + TangentAtEnd * length);
      return new PolylineCurve(pl);
    }
    /// <summary>Moves the start of a closed curve to the parameter t (polyline curves).</summary>
    public virtual bool ChangeClosedCurveSeam(double t) { return false; }

    /// <summary>Orientation of a closed curve seen from up (positive: counter-clockwise).</summary>
    public CurveOrientation ClosedCurveOrientation() { return ClosedCurveOrientation(Vector3d.ZAxis); }
    public CurveOrientation ClosedCurveOrientation(Vector3d upDirection)
    {
      if (!IsClosed) return CurveOrientation.Undefined;
      double a = SignedArea(SamplePolyline(), new Plane(Point3d.Origin, upDirection));
      return a > 0 ? CurveOrientation.CounterClockwise : a < 0 ? CurveOrientation.Clockwise : CurveOrientation.Undefined;
    }
    public CurveOrientation ClosedCurveOrientation(Plane plane) { return ClosedCurveOrientation(plane.ZAxis); }
    public CurveOrientation ClosedCurveOrientation(Transform xform)
    {
      var c = (Curve)Duplicate(); c.Transform(xform);
      return c.ClosedCurveOrientation();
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

    public PointContainment Contains(Point3d testPoint) { return Contains(testPoint, Plane.WorldXY, RhinoMath.SqrtEpsilon); }
    public PointContainment Contains(Point3d testPoint, Plane plane) { return Contains(testPoint, plane, RhinoMath.SqrtEpsilon); }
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

    public Curve[] Offset(Plane plane, double distance, double tolerance, CurveOffsetCornerStyle cornerStyle)
    {
      var c = OffsetInPlane(plane, distance, cornerStyle);
      return c == null ? null : new[] { c };
    }
    public Curve[] Offset(Point3d directionPoint, Vector3d normal, double distance, double tolerance, CurveOffsetCornerStyle cornerStyle)
    {
      ClosestPoint(directionPoint, out double t);
      var side = Vector3d.CrossProduct(TangentAt(t), normal);
      double sign = (directionPoint - PointAt(t)) * side >= 0 ? 1 : -1;
      var plane = new Plane(PointAtStart, normal);
      return Offset(plane, sign * distance, tolerance, cornerStyle);
    }
    public Curve[] Offset(Point3d directionPoint, Vector3d normal, double distance, double tolerance, double angleTolerance, bool loose,
      CurveOffsetCornerStyle cornerStyle, CurveOffsetEndStyle endStyle)
    {
      return Offset(directionPoint, normal, distance, tolerance, cornerStyle);
    }

    /// <summary>
    /// Offsets the sample polyline in the plane: positive distances go to the right of the direction of
    /// travel seen from the plane's normal (outside of a counter-clockwise curve). Corners are mitred
    /// (Sharp, None, Smooth) or rounded (Round) or cut (Chamfer).
    /// </summary>
    internal virtual Curve OffsetInPlane(Plane plane, double distance, CurveOffsetCornerStyle style)
    {
      var src = SamplePolyline();
      src.DeleteShortSegments(1e-12);
      if (src.Count < 2) return null;
      bool closed = IsClosed;
      var z = plane.ZAxis;
      // the points projected into the plane keep their height along the normal
      var segs = new List<Line>();
      for (int i = 1; i < src.Count; i++)
      {
        var a = src[i - 1]; var b = src[i];
        var d = b - a; d -= z * (d * z);
        if (d.IsTiny(1e-12)) continue;
        d.Unitize();
        var side = Vector3d.CrossProduct(d, z) * distance;
        segs.Add(new Line(a + side, b + side));
      }
      if (segs.Count == 0) return null;
      var outp = new Polyline();
      // corner k joins segment k-1 and segment k; a closed curve keeps its seam at its start
      int n = segs.Count;
      if (!closed) outp.Add(segs[0].From);
      for (int k = closed ? 0 : 1; k < n; k++)
        AddCorner(outp, segs[(k + n - 1) % n], segs[k], src[k], z, distance, style);
      if (closed) outp.Add(outp[0]);
      else outp.Add(segs[n - 1].To);
      return new PolylineCurve(outp);
    }

    static void AddCorner(Polyline outp, Line s0, Line s1, Point3d corner, Vector3d z, double distance, CurveOffsetCornerStyle style)
    {
      var d0 = s0.UnitTangent; var d1 = s1.UnitTangent;
      double cross = Vector3d.CrossProduct(d0, d1) * z;
      if (Math.Abs(cross) < 1e-9 && d0 * d1 > 0) { outp.Add(s0.To); return; }
      // the corner is convex (outside of the turn) when the offset goes away from the turn
      bool outside = cross * distance > 0;
      if (outside && style == CurveOffsetCornerStyle.Round)
      {
        var v0 = s0.To - corner; var v1 = s1.From - corner;
        double ang = Vector3d.VectorAngle(v0, v1);
        int n = Math.Max(2, (int)Math.Ceiling(ang / (Math.PI / 32)));
        var axis = Vector3d.CrossProduct(v0, v1);
        for (int k = 0; k <= n; k++) outp.Add(corner + Geometry.Transform.Rotation(ang * k / n, axis, Point3d.Origin) * v0);
        return;
      }
      if (outside && style == CurveOffsetCornerStyle.Chamfer) { outp.Add(s0.To); outp.Add(s1.From); return; }
      // the two offset lines meet at their intersection in the plane
      var p0 = s0.From; var r = s1.From - p0;
      double denom = Vector3d.CrossProduct(d0, d1) * z;
      double u = (Vector3d.CrossProduct(r, d1) * z) / denom;
      outp.Add(p0 + d0 * u);
    }

    public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves) { return JoinCurves(inputCurves, RhinoMath.SqrtEpsilon * 10, false); }
    public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance) { return JoinCurves(inputCurves, joinTolerance, false); }
    /// <summary>Chains curves whose ends meet within the tolerance into polyline curves.</summary>
    public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance, bool preserveDirection)
    {
      var open = inputCurves.Where(c => c != null).Select(c => c.SamplePolyline()).ToList();
      var result = new List<Curve>();
      double tol = Math.Max(joinTolerance, 1e-9);
      while (open.Count > 0)
      {
        var chain = open[0]; open.RemoveAt(0);
        bool grown = true;
        while (grown && !(chain.Count > 2 && chain[0].DistanceTo(chain[chain.Count - 1]) <= tol))
        {
          grown = false;
          for (int i = 0; i < open.Count; i++)
          {
            var c = open[i];
            Point3d cs = c[0], ce = c[c.Count - 1], s = chain[0], e = chain[chain.Count - 1];
            if (e.DistanceTo(cs) <= tol) { chain.AddRange(c.Skip(1)); }
            else if (!preserveDirection && e.DistanceTo(ce) <= tol) { c.Reverse(); chain.AddRange(c.Skip(1)); }
            else if (s.DistanceTo(ce) <= tol) { c.RemoveAt(c.Count - 1); chain.InsertRange(0, c); }
            else if (!preserveDirection && s.DistanceTo(cs) <= tol) { c.Reverse(); c.RemoveAt(c.Count - 1); chain.InsertRange(0, c); }
            else continue;
            open.RemoveAt(i);
            grown = true;
            break;
          }
        }
        if (chain.Count > 2 && chain[0].DistanceTo(chain[chain.Count - 1]) <= tol) chain[chain.Count - 1] = chain[0];
        result.Add(new PolylineCurve(chain));
      }
      return result.ToArray();
    }

    public static NurbsCurve CreateControlPointCurve(IEnumerable<Point3d> points, int degree)
    {
      var pl = new Polyline(points);
      if (pl.Count < 2) return null;
      return new NurbsCurve(pl) { degree = Math.Max(1, Math.Min(degree, pl.Count - 1)) };
    }
    public static NurbsCurve CreateControlPointCurve(IEnumerable<Point3d> points) { return CreateControlPointCurve(points, 3); }
    public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree) { return CreateControlPointCurve(points, degree); }
    public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree, CurveKnotStyle knots) { return CreateControlPointCurve(points, degree); }
    public static Curve ProjectToPlane(Curve curve, Plane plane)
    {
      var c = curve.DuplicateCurve();
      c.Transform(Geometry.Transform.PlanarProjection(plane));
      return c;
    }
  }

  public enum CurveOffsetEndStyle { None = 0, Flat = 1, Round = 2 }
}
