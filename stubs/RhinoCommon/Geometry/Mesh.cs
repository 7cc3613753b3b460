// Stand-in for Rhino's RhinoCommon: meshes (vertices, normals, faces) and meshing of breps into real triangles/quads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public enum MeshType { Render = 1 }

  public partial class MeshingParameters
  {
    public MeshingParameters() { }
    public static MeshingParameters Default => new MeshingParameters();
    public static MeshingParameters FastRenderMesh => new MeshingParameters { GridAngle = Math.PI / 9, GridAmplification = 1 };
    public static MeshingParameters QualityRenderMesh => new MeshingParameters { GridAngle = Math.PI / 36, GridMinCount = 16, RefineGrid = true };
    public static MeshingParameters DocumentCurrentSetting(RhinoDoc doc) { return doc?.GetCurrentMeshingParameters() ?? Default; }
    /// <summary>
    /// Tolerance, GridAmplification, RefineGrid, SimplePlanes and JaggedSeams are stored but never
    /// read by this stub's meshing, which reads only MaximumEdgeLength, GridAngle and GridMinCount;
    /// RhinoCommon's mesher uses these settings.
    /// </summary>
    public double Tolerance { get; set; }
    public double MaximumEdgeLength { get; set; }
    public double GridAngle { get; set; } = Math.PI / 9;
    public double GridAmplification { get; set; } = 1;
    public int GridMinCount { get; set; }
    public bool RefineGrid { get; set; } = true;
    public bool SimplePlanes { get; set; }
    public bool JaggedSeams { get; set; }
  }

  public partial struct MeshFace : IEquatable<MeshFace>
  {
    public MeshFace(int a, int b, int c) { A = a; B = b; C = c; D = c; }
    public MeshFace(int a, int b, int c, int d) { A = a; B = b; C = c; D = d; }
    public int A { get; set; }
    public int B { get; set; }
    public int C { get; set; }
    public int D { get; set; }
    public bool IsQuad => C != D;
    public bool IsValid() { return A >= 0 && B >= 0 && C >= 0 && D >= 0 && A != B && B != C && A != C; }
    public bool IsValid(int vertexCount) { return IsValid() && A < vertexCount && B < vertexCount && C < vertexCount && D < vertexCount; }
    public bool Equals(MeshFace other) { return A == other.A && B == other.B && C == other.C && D == other.D; }
    public override bool Equals(object obj) { return obj is MeshFace f && Equals(f); }
    public override int GetHashCode() { return A ^ (B << 8) ^ (C << 16) ^ (D << 24); }
  }

  public partial class MeshVertexList : IEnumerable<Point3f>
  {
    internal readonly List<Point3d> items = new List<Point3d>();
    public int Count { get { return items.Count; } set { while (items.Count > value) items.RemoveAt(items.Count - 1); while (items.Count < value) items.Add(Point3d.Origin); } }
    public Point3f this[int index] { get { return (Point3f)items[index]; } set { items[index] = value; } }
    public int Add(Point3d vertex) { items.Add(vertex); return items.Count - 1; }
    public IEnumerator<Point3f> GetEnumerator() { return items.Select(p => (Point3f)p).GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class MeshVertexNormalList : IEnumerable<Vector3f>
  {
    readonly Mesh mesh;
    internal readonly List<Vector3f> items = new List<Vector3f>();
    internal MeshVertexNormalList(Mesh mesh) { this.mesh = mesh; }
    public int Count { get { return items.Count; } set { while (items.Count > value) items.RemoveAt(items.Count - 1); while (items.Count < value) items.Add(Vector3f.Zero); } }
    public Vector3f this[int index] { get { return items[index]; } set { items[index] = value; } }
    public int Add(Vector3d normal) { items.Add((Vector3f)normal); return items.Count - 1; }
    /// <summary>Each vertex normal is the area weighted mean of its faces' normals.</summary>
    public bool ComputeNormals()
    {
      var sum = new Vector3d[mesh.Vertices.Count];
      foreach (var f in mesh.Faces)
      {
        var n = mesh.FaceNormalRaw(f);
        foreach (var i in f.IsQuad ? new[] { f.A, f.B, f.C, f.D } : new[] { f.A, f.B, f.C }) sum[i] += n;
      }
      items.Clear();
      foreach (var s in sum) { var v = s; v.Unitize(); items.Add((Vector3f)v); }
      return mesh.Faces.Count > 0;
    }
    public IEnumerator<Vector3f> GetEnumerator() { return items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class MeshFaceNormalList : IEnumerable<Vector3f>
  {
    readonly Mesh mesh;
    internal readonly List<Vector3f> items = new List<Vector3f>();
    internal MeshFaceNormalList(Mesh mesh) { this.mesh = mesh; }
    public int Count => items.Count;
    public bool ComputeFaceNormals()
    {
      items.Clear();
      foreach (var f in mesh.Faces) { var n = mesh.FaceNormalRaw(f); n.Unitize(); items.Add((Vector3f)n); }
      return true;
    }
    public IEnumerator<Vector3f> GetEnumerator() { return items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class MeshFaceList : IEnumerable<MeshFace>
  {
    readonly Mesh mesh;
    internal readonly List<MeshFace> items = new List<MeshFace>();
    internal MeshFaceList(Mesh mesh) { this.mesh = mesh; }
    public int Count { get { return items.Count; } set { while (items.Count > value) items.RemoveAt(items.Count - 1); } }
    public MeshFace this[int index] { get { return items[index]; } set { items[index] = value; } }
    public int AddFace(int vertex1, int vertex2, int vertex3) { items.Add(new MeshFace(vertex1, vertex2, vertex3)); return items.Count - 1; }
    public int AddFace(int vertex1, int vertex2, int vertex3, int vertex4) { items.Add(new MeshFace(vertex1, vertex2, vertex3, vertex4)); return items.Count - 1; }
    public IEnumerator<MeshFace> GetEnumerator() { return items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class Mesh : GeometryBase
  {
    MeshVertexList vertices = new MeshVertexList();
    MeshVertexNormalList normals;
    MeshFaceNormalList faceNormals;
    MeshFaceList faces;
    public Mesh() { normals = new MeshVertexNormalList(this); faceNormals = new MeshFaceNormalList(this); faces = new MeshFaceList(this); }
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Mesh;
    public MeshVertexList Vertices => vertices;
    public MeshVertexNormalList Normals => normals;
    public MeshFaceNormalList FaceNormals => faceNormals;
    public MeshFaceList Faces => faces;
    public override bool IsValid => vertices.Count > 0 && faces.Count > 0 && faces.All(f => f.IsValid(vertices.Count));
    protected override void CopyFrom(GeometryBase source)
    {
      var src = (Mesh)source;
      vertices = new MeshVertexList(); vertices.items.AddRange(src.vertices.items);
      normals = new MeshVertexNormalList(this); normals.items.AddRange(src.normals.items);
      faceNormals = new MeshFaceNormalList(this); faceNormals.items.AddRange(src.faceNormals.items);
      faces = new MeshFaceList(this); faces.items.AddRange(src.faces.items);
    }

    internal Vector3d FaceNormalRaw(MeshFace f)
    {
      var v = vertices.items;
      // for quads the cross product of the diagonals
      return f.IsQuad ? Vector3d.CrossProduct(v[f.C] - v[f.A], v[f.D] - v[f.B]) * 0.5 : Vector3d.CrossProduct(v[f.B] - v[f.A], v[f.C] - v[f.A]) * 0.5;
    }

    /// <summary>
    /// This stub recomputes the vertex and face normals from the moved vertices, which replaces
    /// normals taken from a surface by face-averaged ones; RhinoCommon transforms the stored
    /// normals instead.
    /// </summary>
    public override bool Transform(Transform xform)
    {
      for (int i = 0; i < vertices.Count; i++) vertices.items[i] = xform * vertices.items[i];
      if (normals.Count > 0) normals.ComputeNormals();
      if (faceNormals.Count > 0) faceNormals.ComputeFaceNormals();
      return true;
    }
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(vertices.items); }

    /// <summary>One mesh a face: quads over the face's parameter grid, triangles for trimmed planar faces.</summary>
    public static Mesh[] CreateFromBrep(Brep brep, MeshingParameters meshingParameters)
    {
      if (brep == null) return null;
      var mp = meshingParameters ?? MeshingParameters.Default;
      return brep.Faces.Select(f => MeshFace(f, mp)).Where(m => m != null).ToArray();
    }

    static Mesh MeshFace(BrepFace f, MeshingParameters mp)
    {
      Mesh m;
      if (f.loop != null)
      {
        // This stub meshes a face with a loop only when the face is planar, and otherwise drops it
        // from the result, so the array can be shorter than brep.Faces; RhinoCommon also meshes
        // curved faces.
        if (!f.TryGetPlane(out Plane pl)) return null;
        m = Triangulate(f.loop.SamplePolyline(), pl);
      }
      else
      {
        var s = f.UnderlyingSurface();
        m = Grid(s, GridParameters(s, 0, mp), GridParameters(s, 1, mp), f.OrientationIsReversed);
      }
      if (m != null) m.FaceNormals.ComputeFaceNormals();
      return m;
    }

    // parameters along one direction: the sample points of a profile, the angle steps of a revolution,
    // or (plane surfaces) as many as MaximumEdgeLength asks
    static double[] GridParameters(Surface s, int dir, MeshingParameters mp)
    {
      var d = s.Domain(dir);
      if (s is RevSurface rs && dir == 1 || s is Extrusion && dir == 0)
      {
        var c = s is RevSurface r ? r.Curve : s.IsoCurve(0, s.Domain(1).T0);
        var ts = new List<double>(); c.Sample(ts, new List<Point3d>());
        return ts.ToArray();
      }
      int n;
      if (s is PlaneSurface || s is Extrusion)
        n = mp.MaximumEdgeLength > 0 ? Math.Max(1, (int)Math.Ceiling(Math.Abs(d.Length) / mp.MaximumEdgeLength)) : 1;
      else if (s is RevSurface)
        n = Math.Max(Math.Max(4, mp.GridMinCount), (int)Math.Ceiling(Math.Abs(d.Length) / (mp.GridAngle > 0 ? mp.GridAngle : Math.PI / 9)));
      else
        n = Math.Max(16, mp.GridMinCount);
      return Enumerable.Range(0, n + 1).Select(i => d.ParameterAt((double)i / n)).ToArray();
    }

    static Mesh Grid(Surface s, double[] us, double[] vs, bool reversed)
    {
      var m = new Mesh();
      int nu = us.Length, nv = vs.Length;
      for (int i = 0; i < nu; i++)
        for (int j = 0; j < nv; j++)
        {
          m.Vertices.Add(s.PointAt(us[i], vs[j]));
          var n = s.NormalAt(us[i], vs[j]);
          m.Normals.Add(reversed ? -n : n);
        }
      for (int i = 0; i + 1 < nu; i++)
        for (int j = 0; j + 1 < nv; j++)
        {
          int a = i * nv + j, b = (i + 1) * nv + j, c = (i + 1) * nv + j + 1, d = i * nv + j + 1;
          var p = m.Vertices.items;
          // corners that meet (at a pole) turn the quad into a triangle
          var idx = new List<int> { a, b, c, d };
          for (int k = idx.Count - 1; k >= 0 && idx.Count > 3; k--)
            if (p[idx[k]].DistanceTo(p[idx[(k + 1) % idx.Count]]) < 1e-12) idx.RemoveAt(k);
          if (idx.Count < 3 || p[idx[0]].DistanceTo(p[idx[1]]) < 1e-12 || p[idx[1]].DistanceTo(p[idx[2]]) < 1e-12) continue;
          if (reversed) idx.Reverse();
          if (idx.Count == 4) m.Faces.AddFace(idx[0], idx[1], idx[2], idx[3]); else m.Faces.AddFace(idx[0], idx[1], idx[2]);
        }
      return m;
    }

    /// <summary>Ear clipping of a closed planar polygon (counter-clockwise around the plane's normal).</summary>
    static Mesh Triangulate(Polyline loop, Plane plane)
    {
      var pts = new List<Point3d>(loop);
      if (pts.Count > 1 && pts[0].DistanceTo(pts[pts.Count - 1]) < 1e-12) pts.RemoveAt(pts.Count - 1);
      if (pts.Count < 3) return null;
      var m = new Mesh();
      foreach (var p in pts) { m.Vertices.Add(p); m.Normals.Add(plane.ZAxis); }
      var uv = pts.Select(p => { plane.ClosestParameter(p, out double s, out double t); return new Point2d(s, t); }).ToList();
      var idx = Enumerable.Range(0, pts.Count).ToList();
      if (Curve.SignedArea(pts, plane) < 0) idx.Reverse();
      int guard = 0;
      while (idx.Count > 3 && guard++ < 10000)
      {
        bool clipped = false;
        for (int k = 0; k < idx.Count; k++)
        {
          int i0 = idx[(k + idx.Count - 1) % idx.Count], i1 = idx[k], i2 = idx[(k + 1) % idx.Count];
          Point2d a = uv[i0], b = uv[i1], c = uv[i2];
          double cross = (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
          if (cross <= 1e-14) continue;
          bool inside = false;
          foreach (int j in idx)
            if (j != i0 && j != i1 && j != i2 && InTriangle(uv[j], a, b, c)) { inside = true; break; }
          if (inside) continue;
          m.Faces.AddFace(i0, i1, i2);
          idx.RemoveAt(k);
          clipped = true;
          break;
        }
        if (!clipped) break;
      }
      if (idx.Count == 3) m.Faces.AddFace(idx[0], idx[1], idx[2]);
      return m;
    }
    static bool InTriangle(Point2d p, Point2d a, Point2d b, Point2d c)
    {
      double d1 = (p.X - b.X) * (a.Y - b.Y) - (a.X - b.X) * (p.Y - b.Y);
      double d2 = (p.X - c.X) * (b.Y - c.Y) - (b.X - c.X) * (p.Y - c.Y);
      double d3 = (p.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (p.Y - a.Y);
      bool neg = d1 < 0 || d2 < 0 || d3 < 0, pos = d1 > 0 || d2 > 0 || d3 > 0;
      return !(neg && pos);
    }
  }
}
