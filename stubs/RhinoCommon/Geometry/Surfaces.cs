// Stand-in for Rhino's RhinoCommon: surfaces (plane, revolution, extrusion) and cylinders.
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{

  public abstract partial class Surface : GeometryBase
  {
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Surface;
    public abstract Interval Domain(int direction);
    public abstract Point3d PointAt(double u, double v);

    /// <summary>The normal Su x Sv (by differences over a small step).</summary>
    public virtual Vector3d NormalAt(double u, double v)
    {
      var du = Domain(0); var dv = Domain(1);
      double hu = Math.Max(Math.Abs(du.Length) * 1e-6, 1e-9), hv = Math.Max(Math.Abs(dv.Length) * 1e-6, 1e-9);
      double u0 = Math.Max(du.Min, u - hu), u1 = Math.Min(du.Max, u + hu);
      double v0 = Math.Max(dv.Min, v - hv), v1 = Math.Min(dv.Max, v + hv);
      var su = PointAt(u1, v) - PointAt(u0, v);
      var sv = PointAt(u, v1) - PointAt(u, v0);
      var n = Vector3d.CrossProduct(su, sv);
      if (n.IsTiny(1e-20))
      {
        // at a pole: step into the surface
        double vm = dv.Mid;
        n = Vector3d.CrossProduct(PointAt(u1, v + (vm - v) * 1e-3) - PointAt(u0, v + (vm - v) * 1e-3), sv);
      }
      n.Unitize();
      return n;
    }
    public virtual bool IsClosed(int direction)
    {
      var d = Domain(direction); var o = Domain(1 - direction);
      for (int i = 0; i <= 4; i++)
      {
        double s = o.ParameterAt(i / 4.0);
        var a = direction == 0 ? PointAt(d.T0, s) : PointAt(s, d.T0);
        var b = direction == 0 ? PointAt(d.T1, s) : PointAt(s, d.T1);
        if (a.DistanceTo(b) > RhinoMath.SqrtEpsilon) return false;
      }
      return true;
    }
    public bool TryGetPlane(out Plane plane) { return TryGetPlane(out plane, RhinoMath.ZeroTolerance); }
    public virtual bool TryGetPlane(out Plane plane, double tolerance)
    {
      var grid = SampleGrid(8, 8);
      plane = new Plane(PointAt(Domain(0).Mid, Domain(1).Mid), NormalAt(Domain(0).Mid, Domain(1).Mid));
      foreach (var p in grid) if (Math.Abs(plane.DistanceTo(p)) > Math.Max(tolerance, 1e-9)) { plane = Plane.Unset; return false; }
      return true;
    }
    internal List<Point3d> SampleGrid(int nu, int nv)
    {
      var pts = new List<Point3d>();
      var du = Domain(0); var dv = Domain(1);
      for (int i = 0; i <= nu; i++) for (int j = 0; j <= nv; j++) pts.Add(PointAt(du.ParameterAt((double)i / nu), dv.ParameterAt((double)j / nv)));
      return pts;
    }
    /// <summary>Nearest point: a grid search, then a shrinking pattern search in the parameters.</summary>
    public virtual bool ClosestPoint(Point3d testPoint, out double u, out double v)
    {
      var du = Domain(0); var dv = Domain(1);
      const int n = 24;
      u = du.Mid; v = dv.Mid;
      double best = double.MaxValue;
      for (int i = 0; i <= n; i++)
        for (int j = 0; j <= n; j++)
        {
          double a = du.ParameterAt((double)i / n), b = dv.ParameterAt((double)j / n);
          double d = PointAt(a, b).DistanceToSquared(testPoint);
          if (d < best) { best = d; u = a; v = b; }
        }
      double su = du.Length / n, sv = dv.Length / n;
      for (int it = 0; it < 60 && (Math.Abs(su) > 1e-12 || Math.Abs(sv) > 1e-12); it++)
      {
        bool moved = false;
        foreach (var (a, b) in new[] { (u + su, v), (u - su, v), (u, v + sv), (u, v - sv) })
        {
          double ca = RhinoMath.Clamp(a, du.T0, du.T1), cb = RhinoMath.Clamp(b, dv.T0, dv.T1);
          double d = PointAt(ca, cb).DistanceToSquared(testPoint);
          if (d < best) { best = d; u = ca; v = cb; moved = true; }
        }
        if (!moved) { su *= 0.5; sv *= 0.5; }
      }
      return true;
    }
    /// <summary>
    /// The accurate flag is ignored in this stub: the box always encloses a 17 by 17 grid of
    /// sampled points, so parts of a curved surface between samples can fall outside it, whereas
    /// RhinoCommon gives a tight box when accurate is true.
    /// </summary>
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(SampleGrid(16, 16)); }
    /// <summary>
    /// In this stub the iso curve is a polyline through 33 evenly spaced parameters, so on a curved
    /// surface it only approximates the iso curve, while RhinoCommon extracts the exact iso curve
    /// of the surface.
    /// </summary>
    public virtual Curve IsoCurve(int direction, double constantParameter)
    {
      // direction 0: the curve runs along u at v = constant
      var d = Domain(direction == 0 ? 0 : 1);
      var pts = new Polyline();
      for (int i = 0; i <= 32; i++)
      {
        double t = d.ParameterAt(i / 32.0);
        pts.Add(direction == 0 ? PointAt(t, constantParameter) : PointAt(constantParameter, t));
      }
      return new PolylineCurve(pts);
    }
    /// <summary>The four sides of the parameter rectangle (south, east, north, west).</summary>
    internal virtual Curve[] BoundaryCurves()
    {
      var du = Domain(0); var dv = Domain(1);
      var south = IsoCurve(0, dv.T0); var east = IsoCurve(1, du.T1);
      var north = IsoCurve(0, dv.T1); north.Reverse();
      var west = IsoCurve(1, du.T0); west.Reverse();
      return new[] { south, east, north, west };
    }
    public virtual Brep ToBrep() { return Brep.CreateFromSurface(this); }
  }

  public partial class PlaneSurface : Surface
  {
    Plane plane;
    Interval x, y;
    public PlaneSurface(Plane plane, Interval xExtents, Interval yExtents) { this.plane = plane; x = xExtents; y = yExtents; }
    public override Interval Domain(int direction) { return direction == 0 ? x : y; }
    public override Point3d PointAt(double u, double v) { return plane.PointAt(u, v); }
    public override Vector3d NormalAt(double u, double v) { return plane.ZAxis; }
    public override bool ClosestPoint(Point3d testPoint, out double u, out double v)
    {
      plane.ClosestParameter(testPoint, out u, out v);
      u = RhinoMath.Clamp(u, x.T0, x.T1); v = RhinoMath.Clamp(v, y.T0, y.T1);
      return true;
    }
    public override bool TryGetPlane(out Plane plane, double tolerance) { plane = this.plane; return true; }
    public override bool IsClosed(int direction) { return false; }
    public override Curve IsoCurve(int direction, double constantParameter)
    {
      return direction == 0 ? new LineCurve(PointAt(x.T0, constantParameter), PointAt(x.T1, constantParameter))
                            : new LineCurve(PointAt(constantParameter, y.T0), PointAt(constantParameter, y.T1));
    }
    public override BoundingBox GetBoundingBox(bool accurate)
    {
      return new BoundingBox(new[] { PointAt(x.T0, y.T0), PointAt(x.T1, y.T0), PointAt(x.T1, y.T1), PointAt(x.T0, y.T1) });
    }
    public override bool Transform(Transform xform)
    {
      // rigid and uniform transforms keep a plane surface
      var o = xform * plane.Origin;
      var ex = xform * plane.PointAt(1, 0) - o;
      var ey = xform * plane.PointAt(0, 1) - o;
      double sx = ex.Length, sy = ey.Length;
      plane = new Plane(o, ex, ey);
      x = new Interval(x.T0 * sx, x.T1 * sx); y = new Interval(y.T0 * sy, y.T1 * sy);
      return true;
    }
  }

  /// <summary>A profile curve turned around an axis: u is the angle, v the curve parameter.</summary>
  public partial class RevSurface : Surface
  {
    Curve curve;
    Line axis;
    Interval angle;
    RevSurface(Curve curve, Line axis, Interval angle) { this.curve = curve; this.axis = axis; this.angle = angle; }
    public static RevSurface Create(Curve revoluteCurve, Line axisOfRevolution) { return Create(revoluteCurve, axisOfRevolution, 0, 2 * Math.PI); }
    public static RevSurface Create(Curve revoluteCurve, Line axisOfRevolution, double startAngleRadians, double endAngleRadians)
    {
      if (revoluteCurve == null || !axisOfRevolution.IsValid) return null;
      return new RevSurface(revoluteCurve.DuplicateCurve(), axisOfRevolution, new Interval(startAngleRadians, endAngleRadians));
    }
    public static RevSurface Create(Line revoluteLine, Line axisOfRevolution) { return Create(new LineCurve(revoluteLine), axisOfRevolution); }
    public Curve Curve => curve;
    public override Interval Domain(int direction) { return direction == 0 ? angle : curve.Domain; }
    public override Point3d PointAt(double u, double v)
    {
      return Geometry.Transform.Rotation(u, axis.Direction, axis.From) * curve.PointAt(v);
    }
    public override bool ClosestPoint(Point3d testPoint, out double u, out double v)
    {
      // the angle of the point around the axis, then the nearest point of the profile turned there
      var dir = axis.UnitTangent;
      var p0 = curve.PointAtStart; var r0 = p0 - axis.ClosestPoint(p0, false);
      var rp = testPoint - axis.ClosestPoint(testPoint, false);
      if (r0.IsTiny() || rp.IsTiny()) return base.ClosestPoint(testPoint, out u, out v);
      var pl = new Plane(axis.From, r0, Vector3d.CrossProduct(dir, r0));
      double a = Vector3d.VectorAngle(r0, rp, pl);
      if (!angle.IncludesParameter(a)) return base.ClosestPoint(testPoint, out u, out v);
      u = a;
      var back = Geometry.Transform.Rotation(-a, dir, axis.From) * testPoint;
      curve.ClosestPoint(back, out v);
      return true;
    }
    public override bool IsClosed(int direction) { return direction == 0 ? Math.Abs(angle.Length - 2 * Math.PI) < 1e-12 : curve.IsClosed; }
    internal override Curve[] BoundaryCurves()
    {
      // circles at the profile's ends (left out where the end lies on the axis); the seam is the profile
      var list = new List<Curve>();
      foreach (var p in new[] { curve.PointAtStart, curve.PointAtEnd })
      {
        var c = axis.ClosestPoint(p, false);
        double r = c.DistanceTo(p);
        if (r < 1e-9) continue;
        var pl = new Plane(c, p - c, Vector3d.CrossProduct(axis.UnitTangent, p - c));
        list.Add(new ArcCurve(new Arc(new Circle(pl, r), angle)));
      }
      list.Add(curve.DuplicateCurve());
      // a full turn meets itself along the profile: the seam bounds the face on both sides
      if (IsClosed(0)) list.Add(curve.DuplicateCurve());
      return list.ToArray();
    }
    public override bool Transform(Transform xform) { curve.Transform(xform); axis.Transform(xform); return true; }
    protected override void CopyFrom(GeometryBase source) { curve = curve.DuplicateCurve(); }
  }

  /// <summary>A planar profile moved along a straight path (u along the profile, v along the path).</summary>
  public partial class Extrusion : Surface
  {
    Curve profile;
    Vector3d path;
    bool capped;
    Extrusion(Curve profile, Vector3d path, bool cap) { this.profile = profile; this.path = path; capped = cap && profile.IsClosed; }
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Extrusion;
    public Vector3d PathTangent { get { var v = path; v.Unitize(); return v; } }
    public override Interval Domain(int direction) { return direction == 0 ? profile.Domain : new Interval(0, path.Length); }
    public override Point3d PointAt(double u, double v) { var d = PathTangent; return profile.PointAt(u) + d * v; }
    public override bool Transform(Transform xform) { var s = profile.PointAtStart; profile.Transform(xform); path = xform * (s + path) - xform * s; return true; }
    public override Brep ToBrep() { return ToBrep(true); }
    /// <summary>One face per straight piece of the profile (kinks split the side), plus the caps.</summary>
    public Brep ToBrep(bool splitKinkyFaces)
    {
      var brep = new Brep();
      // The splitKinkyFaces argument is ignored here: a profile that yields a polyline is always
      // split into one plane face per segment, and any other profile becomes a single face
      // whatever its kinks, whereas in RhinoCommon the flag decides whether side faces are split
      // at kinks.
      if (profile.TryGetPolyline(out Polyline pl))
      {
        for (int i = 1; i < pl.Count; i++)
        {
          var a = pl[i - 1]; var b = pl[i];
          if (a.DistanceTo(b) < 1e-12) continue;
          brep.AddFace(new PlaneSurface(new Plane(a, b - a, path), new Interval(0, a.DistanceTo(b)), new Interval(0, path.Length)), null);
        }
      }
      else brep.AddFace(new Extrusion(profile.DuplicateCurve(), path, false), null);
      if (capped)
      {
        var bottom = profile.DuplicateCurve(); var top = profile.DuplicateCurve(); top.Translate(path);
        // caps face outwards: the bottom against the path
        if (bottom.ClosedCurveOrientation(path) == CurveOrientation.CounterClockwise) bottom.Reverse(); else top.Reverse();
        brep.AddPlanarFace(bottom);
        brep.AddPlanarFace(top);
      }
      brep.BuildEdges();
      return brep;
    }
    protected override void CopyFrom(GeometryBase source) { profile = profile.DuplicateCurve(); }
  }

  public partial struct Cylinder
  {
    Circle basecircle;
    double h1, h2;
    public Cylinder(Circle baseCircle, double height) { basecircle = baseCircle; h1 = 0; h2 = height; }
    public Point3d Center => basecircle.Center;
    public Vector3d Axis => basecircle.Normal;
    public Circle CircleAt(double linearParameter) { var c = basecircle; c.Center = basecircle.Center + Axis * linearParameter; return c; }
    public Line LineAt(double angularParameter) { var p = basecircle.PointAt(angularParameter); return new Line(p + Axis * h1, p + Axis * h2); }
    public RevSurface ToRevSurface()
    {
      var ax = new Line(Center, Center + Axis);
      return RevSurface.Create(LineAt(0), ax);
    }
    public Brep ToBrep(bool capBottom, bool capTop)
    {
      var brep = Brep.CreateFromSurface(ToRevSurface());
      if (capBottom) { var c = new ArcCurve(CircleAt(h1)); c.Reverse(); brep.AddPlanarFace(c); }
      if (capTop) brep.AddPlanarFace(new ArcCurve(CircleAt(h2)));
      brep.BuildEdges();
      return brep;
    }
  }
}
