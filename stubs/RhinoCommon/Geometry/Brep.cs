// Stand-in for Rhino's RhinoCommon: boundary representations (faces over surfaces, planar trimmed faces, shared edges).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public partial class Brep : GeometryBase
  {
    /// <summary>
    /// Boundary representations are kept as a list of faces, each a surface with an optional outer
    /// loop. Edges are not stored topology as in RhinoCommon: BuildEdges rebuilds them from the
    /// faces' boundary curves, matching shared boundaries by shape, and the creating, copying and
    /// transforming methods call it. Vertices are rebuilt from edge ends on each access.
    /// </summary>
    internal List<BrepFace> faces = new List<BrepFace>();
    internal List<BrepEdge> edges = new List<BrepEdge>();
    public Brep() { }
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Brep;
    public BrepFaceList Faces => new BrepFaceList(this);
    public BrepEdgeList Edges => new BrepEdgeList(this);
    public BrepSurfaceList Surfaces => new BrepSurfaceList(this);
    public BrepVertexList Vertices => new BrepVertexList(this);
    /// <summary>
    /// Any brep with a face counts as valid here, unlike RhinoCommon, where IsValid checks the
    /// geometry and topology in full.
    /// </summary>
    public override bool IsValid => faces.Count > 0;
    public bool IsSolid => edges.Count > 0 && edges.All(e => e.faceIndices.Count == 2);

    internal BrepFace AddFace(Surface surface, Curve outerLoop)
    {
      var f = new BrepFace(this, faces.Count, surface, outerLoop);
      faces.Add(f);
      return f;
    }
    /// <summary>A planar face bounded by a closed planar curve (its normal follows the curve's turning direction).</summary>
    internal BrepFace AddPlanarFace(Curve loop)
    {
      if (loop == null || !loop.IsClosed || !loop.TryGetPlane(out Plane pl)) return null;
      if (loop.ClosedCurveOrientation(pl.ZAxis) == CurveOrientation.Clockwise) pl.Flip();
      var bb = loop.GetBoundingBox(pl);
      return AddFace(new PlaneSurface(pl, new Interval(bb.Min.X, bb.Max.X), new Interval(bb.Min.Y, bb.Max.Y)), loop.DuplicateCurve());
    }

    /// <summary>Edges from the faces' boundaries; a boundary two faces share is one edge.</summary>
    internal void BuildEdges()
    {
      edges.Clear();
      foreach (var f in faces)
        foreach (var c in f.BoundaryCurves())
        {
          if (c.GetLength() < 1e-9) continue;
          var match = edges.FirstOrDefault(e => SameCurve(e.curve, c));
          if (match != null) { match.faceIndices.Add(f.FaceIndex); continue; }
          var edge = new BrepEdge(this, edges.Count, c);
          edge.faceIndices.Add(f.FaceIndex);
          edges.Add(edge);
        }
    }
    static bool SameCurve(Curve a, Curve b)
    {
      const double tol = 1e-6;
      var pa = a.SamplePolyline(); var pb = b.SamplePolyline();
      Point3d am = a.PointAt(a.Domain.Mid);
      bool ends = (pa[0].DistanceTo(pb[0]) < tol && pa[pa.Count - 1].DistanceTo(pb[pb.Count - 1]) < tol)
               || (pa[0].DistanceTo(pb[pb.Count - 1]) < tol && pa[pa.Count - 1].DistanceTo(pb[0]) < tol);
      if (!ends) return false;
      b.ClosestPoint(am, out double t);
      return b.PointAt(t).DistanceTo(am) < 1e-4 && Math.Abs(a.GetLength() - b.GetLength()) < 1e-4;
    }

    public static Brep CreateFromBox(BoundingBox box) { return CreateFromBox(box.GetCorners()); }
    /// <summary>Six planar faces from the eight corners (bottom 0-3, top 4-7, counter-clockwise from below); normals point out.</summary>
    public static Brep CreateFromBox(IEnumerable<Point3d> corners)
    {
      var c = corners.ToArray();
      if (c.Length != 8) return null;
      var brep = new Brep();
      int[][] quads = { new[] { 0, 3, 1 }, new[] { 4, 5, 7 }, new[] { 0, 1, 4 }, new[] { 3, 7, 2 }, new[] { 0, 4, 3 }, new[] { 1, 2, 5 } };
      foreach (var q in quads)
      {
        Point3d o = c[q[0]], u = c[q[1]], v = c[q[2]];
        double lu = o.DistanceTo(u), lv = o.DistanceTo(v);
        if (lu < 1e-12 || lv < 1e-12) return null;
        brep.AddFace(new PlaneSurface(new Plane(o, u - o, v - o), new Interval(0, lu), new Interval(0, lv)), null);
      }
      brep.BuildEdges();
      return brep;
    }
    public static Brep CreateFromSurface(Surface surface)
    {
      if (surface == null) return null;
      if (surface is BrepFace bf) return bf.DuplicateFace(false);
      var brep = new Brep();
      brep.AddFace((Surface)surface.Duplicate(), null);
      brep.BuildEdges();
      return brep;
    }

    public Brep DuplicateBrep() { return (Brep)Duplicate(); }
    protected override void CopyFrom(GeometryBase source)
    {
      var src = (Brep)source;
      faces = new List<BrepFace>();
      edges = new List<BrepEdge>();
      foreach (var f in src.faces) AddFace((Surface)f.UnderlyingSurface().Duplicate(), f.loop?.DuplicateCurve()).reversed = f.reversed;
      BuildEdges();
    }
    public override bool Transform(Transform xform)
    {
      foreach (var f in faces) { f.UnderlyingSurface().Transform(xform); f.loop?.Transform(xform); }
      BuildEdges();
      // True is returned whatever the surfaces' and loops' own Transform calls return, while
      // RhinoCommon reports a failed transform with false.
      return true;
    }
    public override BoundingBox GetBoundingBox(bool accurate)
    {
      var bb = BoundingBox.Empty;
      foreach (var f in faces) bb.Union(f.GetBoundingBox(accurate));
      return bb;
    }
  }

  public partial class BrepFace : Surface
  {
    Surface surface;
    internal Curve loop;
    internal bool reversed;
    internal BrepFace(Brep brep, int index, Surface surface, Curve loop) { Brep = brep; FaceIndex = index; this.surface = surface; this.loop = loop; }
    public Brep Brep { get; }
    public int FaceIndex { get; }
    public bool OrientationIsReversed { get { return reversed; } set { reversed = value; } }
    public Surface UnderlyingSurface() { return surface; }
    public override Interval Domain(int direction) { return surface.Domain(direction); }
    public override Point3d PointAt(double u, double v) { return surface.PointAt(u, v); }
    public override Vector3d NormalAt(double u, double v) { var n = surface.NormalAt(u, v); return reversed ? -n : n; }
    /// <summary>
    /// The trim loop is honoured here: a point outside it goes to the nearest point of the loop.
    /// RhinoCommon's face ClosestPoint works on the untrimmed surface.
    /// </summary>
    public override bool ClosestPoint(Point3d testPoint, out double u, out double v)
    {
      if (loop != null && surface.TryGetPlane(out Plane pl) && loop.Contains(testPoint, pl, 1e-9) == PointContainment.Outside)
      {
        // outside the trimmed face: the nearest point of its boundary
        loop.ClosestPoint(testPoint, out double t);
        return surface.ClosestPoint(loop.PointAt(t), out u, out v);
      }
      return surface.ClosestPoint(testPoint, out u, out v);
    }
    public override bool TryGetPlane(out Plane plane, double tolerance)
    {
      if (!surface.TryGetPlane(out plane, tolerance)) return false;
      if (reversed) plane.Flip();
      return true;
    }
    public override bool IsClosed(int direction) { return surface.IsClosed(direction); }
    internal override Curve[] BoundaryCurves()
    {
      if (loop == null) return surface.BoundaryCurves();
      // a polyline loop gives one edge a side
      if (loop.TryGetPolyline(out Polyline pl)) return pl.GetSegments().Where(l => l.Length > 1e-12).Select(l => (Curve)new LineCurve(l)).ToArray();
      return new[] { loop.DuplicateCurve() };
    }
    public override BoundingBox GetBoundingBox(bool accurate) { return loop != null ? loop.GetBoundingBox(true) : surface.GetBoundingBox(accurate); }
    /// <summary>
    /// duplicateMeshes is ignored, since these faces hold no render meshes; RhinoCommon copies the
    /// face's meshes when it is true.
    /// </summary>
    public Brep DuplicateFace(bool duplicateMeshes)
    {
      var b = new Brep();
      b.AddFace((Surface)surface.Duplicate(), loop?.DuplicateCurve()).reversed = reversed;
      b.BuildEdges();
      return b;
    }
    public override Brep ToBrep() { return DuplicateFace(false); }
    public override bool Transform(Transform xform) { return false; }
    public override GeometryBase Duplicate()
    {
      // a face copied alone is its surface
      return surface.Duplicate();
    }
  }

  public partial class BrepEdge : Curve
  {
    internal Curve curve;
    internal List<int> faceIndices = new List<int>();
    internal BrepEdge(Brep brep, int index, Curve curve) { Brep = brep; EdgeIndex = index; this.curve = curve; }
    public Brep Brep { get; }
    public int EdgeIndex { get; }
    public int[] AdjacentFaces() { return faceIndices.ToArray(); }
    public override Interval Domain { get { return curve.Domain; } set { curve.Domain = value; } }
    internal override void Sample(List<double> ts, List<Point3d> pts) { curve.Sample(ts, pts); }
    public override Point3d PointAt(double t) { return curve.PointAt(t); }
    public override Vector3d TangentAt(double t) { return curve.TangentAt(t); }
    public override bool IsClosed => curve.IsClosed;
    public override double GetLength() { return curve.GetLength(); }
    public override bool ClosestPoint(Point3d testPoint, out double t) { return curve.ClosestPoint(testPoint, out t); }
    public override bool TryGetPolyline(out Polyline polyline) { return curve.TryGetPolyline(out polyline); }
    public override bool TryGetCircle(out Circle circle) { return curve.TryGetCircle(out circle); }
    public override Curve DuplicateCurve() { return curve.DuplicateCurve(); }
    public override GeometryBase Duplicate() { return curve.DuplicateCurve(); }
    public override bool Transform(Transform xform) { return false; }
    public override bool Reverse() { return false; }
  }

  public partial class BrepFaceList : IEnumerable<BrepFace>
  {
    readonly Brep brep;
    internal BrepFaceList(Brep brep) { this.brep = brep; }
    public int Count => brep.faces.Count;
    public BrepFace this[int index] => brep.faces[index];
    public IEnumerator<BrepFace> GetEnumerator() { return brep.faces.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class BrepEdgeList : IEnumerable<BrepEdge>
  {
    readonly Brep brep;
    internal BrepEdgeList(Brep brep) { this.brep = brep; }
    public int Count => brep.edges.Count;
    public BrepEdge this[int index] => brep.edges[index];
    public IEnumerator<BrepEdge> GetEnumerator() { return brep.edges.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class BrepSurfaceList : IEnumerable<Surface>
  {
    readonly Brep brep;
    internal BrepSurfaceList(Brep brep) { this.brep = brep; }
    public IEnumerator<Surface> GetEnumerator() { return brep.faces.Select(f => f.UnderlyingSurface()).GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class BrepVertex : Point
  {
    internal BrepVertex(int index, Point3d location) : base(location) { VertexIndex = index; }
    public int VertexIndex { get; }
  }

  public partial class BrepVertexList : IEnumerable<BrepVertex>
  {
    readonly List<BrepVertex> vertices = new List<BrepVertex>();
    internal BrepVertexList(Brep brep)
    {
      foreach (var e in brep.edges)
        foreach (var p in new[] { e.PointAtStart, e.PointAtEnd })
          if (!vertices.Any(v => v.Location.DistanceTo(p) < 1e-6)) vertices.Add(new BrepVertex(vertices.Count, p));
    }
    public int Count => vertices.Count;
    public IEnumerator<BrepVertex> GetEnumerator() { return vertices.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }
}
