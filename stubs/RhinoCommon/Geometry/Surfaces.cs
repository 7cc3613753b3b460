// Stand-in for Rhino's RhinoCommon: surfaces (plane, revolution, extrusion, point grid) and cylinders.
using System;
using System.Collections.Generic;
using System.Linq;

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
    public bool FrameAt(double u, double v, out Plane frame)
    {
      var du = Domain(0);
      double h = Math.Max(Math.Abs(du.Length) * 1e-6, 1e-9);
      var su = PointAt(Math.Min(du.Max, u + h), v) - PointAt(Math.Max(du.Min, u - h), v);
      var n = NormalAt(u, v);
      frame = new Plane(PointAt(u, v), su, Vector3d.CrossProduct(n, su));
      return frame.IsValid;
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
    public bool IsPlanar() { return IsPlanar(RhinoMath.ZeroTolerance); }
    public virtual bool IsPlanar(double tolerance) { return TryGetPlane(out Plane p, tolerance); }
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
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(SampleGrid(16, 16)); }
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
    public virtual NurbsSurface ToNurbsSurface() { return NurbsSurface.CreateFromSurfaceGrid(this, 16, 16); }
    public Surface Reverse(int direction)
    {
      var s = (Surface)Duplicate();
      return new ReversedSurface(s, direction);
    }
    public Surface Transpose() { return new ReversedSurface((Surface)Duplicate(), -1); }
    public Surface Rebuild(int uDegree, int vDegree, int uPointCount, int vPointCount)
    {
      return NurbsSurface.CreateFromSurfaceGrid(this, Math.Max(1, uPointCount - 1), Math.Max(1, vPointCount - 1));
    }
    internal virtual bool SetDomainCore(int direction, Interval domain) { return false; }
  }

  /// <summary>A surface seen with one direction reversed (0, 1) or its directions swapped (-1).</summary>
  internal partial class ReversedSurface : Surface
  {
    Surface s; readonly int dir;
    internal ReversedSurface(Surface s, int dir) { this.s = s; this.dir = dir; }
    public override Interval Domain(int direction)
    {
      if (dir < 0) return s.Domain(1 - direction);
      var d = s.Domain(direction);
      return direction == dir ? new Interval(-d.T1, -d.T0) : d;
    }
    public override Point3d PointAt(double u, double v)
    {
      if (dir < 0) return s.PointAt(v, u);
      return dir == 0 ? s.PointAt(-u, v) : s.PointAt(u, -v);
    }
    public override bool Transform(Transform xform) { return s.Transform(xform); }
    protected override void CopyFrom(GeometryBase source) { s = (Surface)s.Duplicate(); }
  }

  public partial class PlaneSurface : Surface
  {
    Plane plane;
    Interval x, y;
    public PlaneSurface(Plane plane, Interval xExtents, Interval yExtents) { this.plane = plane; x = xExtents; y = yExtents; }
    public static PlaneSurface CreateThroughBox(Plane plane, BoundingBox box)
    {
      var corners = box.GetCorners();
      double x0 = double.MaxValue, x1 = double.MinValue, y0 = double.MaxValue, y1 = double.MinValue;
      foreach (var c in corners)
      {
        plane.ClosestParameter(c, out double s, out double t);
        x0 = Math.Min(x0, s); x1 = Math.Max(x1, s); y0 = Math.Min(y0, t); y1 = Math.Max(y1, t);
      }
      return new PlaneSurface(plane, new Interval(x0, x1), new Interval(y0, y1));
    }
    public Plane Plane => plane;
    public override Interval Domain(int direction) { return direction == 0 ? x : y; }
    internal override bool SetDomainCore(int direction, Interval domain)
    {
      // the plane's origin moves so the same points keep their place
      var old = Domain(direction);
      double scale = old.Length == 0 ? 1 : domain.Length / old.Length;
      if (scale != 1) return false;
      var shift = (direction == 0 ? plane.XAxis : plane.YAxis) * (old.T0 - domain.T0);
      plane.Origin += shift;
      if (direction == 0) x = domain; else y = domain;
      return true;
    }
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
    public static RevSurface Create(Line revoluteLine, Line axisOfRevolution, double startAngleRadians, double endAngleRadians)
    {
      return Create(new LineCurve(revoluteLine), axisOfRevolution, startAngleRadians, endAngleRadians);
    }
    public static RevSurface Create(Polyline revolutePolyline, Line axisOfRevolution) { return Create(new PolylineCurve(revolutePolyline), axisOfRevolution); }
    public Curve Curve => curve;
    public Line Axis => axis;
    public Interval Angle => angle;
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

  /// <summary>A point grid surface (bilinear between the points), the stand-in for NURBS surfaces.</summary>
  public partial class NurbsSurface : Surface
  {
    internal Point3d[,] grid;
    Interval du = new Interval(0, 1), dv = new Interval(0, 1);
    internal NurbsSurface(Point3d[,] grid) { this.grid = grid; }
    public int OrderU { get; private set; } = 2;
    public int OrderV { get; private set; } = 2;
    public int Degree(int direction) { return (direction == 0 ? OrderU : OrderV) - 1; }
    public NurbsSurfacePointList Points => new NurbsSurfacePointList(this);
    public static NurbsSurface CreateFromPoints(IEnumerable<Point3d> points, int uCount, int vCount, int uDegree, int vDegree)
    {
      var list = points.ToList();
      if (uCount < 2 || vCount < 2 || list.Count != uCount * vCount) return null;
      var g = new Point3d[uCount, vCount];
      for (int i = 0; i < uCount; i++) for (int j = 0; j < vCount; j++) g[i, j] = list[i * vCount + j];
      return new NurbsSurface(g) { OrderU = uDegree + 1, OrderV = vDegree + 1 };
    }
    public static NurbsSurface CreateThroughPoints(IEnumerable<Point3d> points, int uCount, int vCount, int uDegree, int vDegree, bool uClosed, bool vClosed)
    {
      return CreateFromPoints(points, uCount, vCount, uDegree, vDegree);
    }
    public static NurbsSurface CreateFromCorners(Point3d corner1, Point3d corner2, Point3d corner3, Point3d corner4)
    {
      return new NurbsSurface(new[,] { { corner1, corner4 }, { corner2, corner3 } });
    }
    internal static NurbsSurface CreateFromSurfaceGrid(Surface s, int nu, int nv)
    {
      var g = new Point3d[nu + 1, nv + 1];
      var a = s.Domain(0); var b = s.Domain(1);
      for (int i = 0; i <= nu; i++) for (int j = 0; j <= nv; j++) g[i, j] = s.PointAt(a.ParameterAt((double)i / nu), b.ParameterAt((double)j / nv));
      return new NurbsSurface(g) { du = a, dv = b };
    }
    public override Interval Domain(int direction) { return direction == 0 ? du : dv; }
    internal override bool SetDomainCore(int direction, Interval domain) { if (direction == 0) du = domain; else dv = domain; return true; }
    public override Point3d PointAt(double u, double v)
    {
      int nu = grid.GetLength(0) - 1, nv = grid.GetLength(1) - 1;
      double fu = RhinoMath.Clamp(du.NormalizedParameterAt(u), 0, 1) * nu, fv = RhinoMath.Clamp(dv.NormalizedParameterAt(v), 0, 1) * nv;
      int i = Math.Min((int)Math.Floor(fu), nu - 1), j = Math.Min((int)Math.Floor(fv), nv - 1);
      double a = fu - i, b = fv - j;
      var p0 = grid[i, j] + (grid[i + 1, j] - grid[i, j]) * a;
      var p1 = grid[i, j + 1] + (grid[i + 1, j + 1] - grid[i, j + 1]) * a;
      return p0 + (p1 - p0) * b;
    }
    public override bool Transform(Transform xform)
    {
      for (int i = 0; i < grid.GetLength(0); i++) for (int j = 0; j < grid.GetLength(1); j++) grid[i, j] = xform * grid[i, j];
      return true;
    }
    public override NurbsSurface ToNurbsSurface() { return (NurbsSurface)Duplicate(); }
    protected override void CopyFrom(GeometryBase source) { grid = (Point3d[,])grid.Clone(); }
  }

  public partial class NurbsSurfacePointList
  {
    readonly NurbsSurface owner;
    internal NurbsSurfacePointList(NurbsSurface owner) { this.owner = owner; }
    public int CountU => owner.grid.GetLength(0);
    public int CountV => owner.grid.GetLength(1);
    public int Count => CountU * CountV;
    public bool SetPoint(int u, int v, Point3d point) { owner.grid[u, v] = point; return true; }
    public bool GetPoint(int u, int v, out Point3d point) { point = owner.grid[u, v]; return true; }
  }

  /// <summary>A planar profile moved along a straight path (u along the profile, v along the path).</summary>
  public partial class Extrusion : Surface
  {
    Curve profile;
    Vector3d path;
    bool capped;
    Extrusion(Curve profile, Vector3d path, bool cap) { this.profile = profile; this.path = path; capped = cap && profile.IsClosed; }
    public Extrusion() { profile = new PolylineCurve(); }
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Extrusion;
    public static Extrusion Create(Curve planarCurve, double height, bool cap)
    {
      if (planarCurve == null || !planarCurve.TryGetPlane(out Plane pl)) return null;
      return new Extrusion(planarCurve.DuplicateCurve(), pl.ZAxis * height, cap);
    }
    public static Extrusion CreateBoxExtrusion(Box box, bool cap)
    {
      var c = box.GetCorners();
      var rect = new PolylineCurve(new[] { c[0], c[1], c[2], c[3], c[0] });
      return new Extrusion(rect, c[4] - c[0], cap);
    }
    public static Extrusion CreateCylinderExtrusion(Cylinder cylinder, bool capBottom, bool capTop)
    {
      var circle = new ArcCurve(cylinder.CircleAt(cylinder.Height1));
      return new Extrusion(circle, cylinder.Axis * (cylinder.Height2 - cylinder.Height1), capBottom && capTop);
    }
    public Vector3d PathTangent { get { var v = path; v.Unitize(); return v; } }
    public bool IsSolid => capped;
    public override Interval Domain(int direction) { return direction == 0 ? profile.Domain : new Interval(0, path.Length); }
    public override Point3d PointAt(double u, double v) { var d = PathTangent; return profile.PointAt(u) + d * v; }
    public override bool Transform(Transform xform) { var s = profile.PointAtStart; profile.Transform(xform); path = xform * (s + path) - xform * s; return true; }
    public override Brep ToBrep() { return ToBrep(true); }
    /// <summary>One face per straight piece of the profile (kinks split the side), plus the caps.</summary>
    public Brep ToBrep(bool splitKinkyFaces)
    {
      var brep = new Brep();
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
    public Cylinder(Circle baseCircle) { basecircle = baseCircle; h1 = 0; h2 = 0; }
    public Cylinder(Circle baseCircle, double height) { basecircle = baseCircle; h1 = 0; h2 = height; }
    public static Cylinder Unset => new Cylinder(Circle.Unset);
    public double Radius { get { return basecircle.Radius; } set { basecircle.Radius = value; } }
    public double Height1 { get { return h1; } set { h1 = value; } }
    public double Height2 { get { return h2; } set { h2 = value; } }
    public Point3d Center => basecircle.Center;
    public Vector3d Axis => basecircle.Normal;
    public bool IsValid => basecircle.IsValid;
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
    public NurbsSurface ToNurbsSurface() { return ToRevSurface().ToNurbsSurface(); }
  }
}
