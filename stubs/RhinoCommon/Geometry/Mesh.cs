// Stand-in for Rhino's RhinoCommon: meshes (vertices, normals, faces) and meshing of breps into real triangles/quads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public enum MeshType { Default = 0, Render = 1, Analysis = 2, Preview = 3, Any = 4 }

  public partial class MeshingParameters
  {
    public MeshingParameters() { }
    public MeshingParameters(double density) { RelativeTolerance = density; }
    public MeshingParameters(double density, double minimumEdgeLength) { RelativeTolerance = density; MinimumEdgeLength = minimumEdgeLength; }
    public static MeshingParameters Default => new MeshingParameters();
    public static MeshingParameters FastRenderMesh => new MeshingParameters { GridAngle = Math.PI / 9, GridAmplification = 1 };
    public static MeshingParameters QualityRenderMesh => new MeshingParameters { GridAngle = Math.PI / 36, GridMinCount = 16, RefineGrid = true };
    public static MeshingParameters Smooth => QualityRenderMesh;
    public static MeshingParameters DocumentCurrentSetting(RhinoDoc doc) { return doc?.GetCurrentMeshingParameters() ?? Default; }
    public MeshingParameters Duplicate() { return (MeshingParameters)MemberwiseClone(); }
    public double Tolerance { get; set; }
    public double RelativeTolerance { get; set; }
    public double MinimumEdgeLength { get; set; } = 0.0001;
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
    public int this[int index] => index == 0 ? A : index == 1 ? B : index == 2 ? C : D;
    public bool IsTriangle => C == D;
    public bool IsQuad => C != D;
    public bool IsValid() { return A >= 0 && B >= 0 && C >= 0 && D >= 0 && A != B && B != C && A != C; }
    public bool IsValid(int vertexCount) { return IsValid() && A < vertexCount && B < vertexCount && C < vertexCount && D < vertexCount; }
    public MeshFace Flip() { return IsTriangle ? new MeshFace(A, C, B) : new MeshFace(A, D, C, B); }
    public bool Equals(MeshFace other) { return A == other.A && B == other.B && C == other.C && D == other.D; }
    public override bool Equals(object obj) { return obj is MeshFace f && Equals(f); }
    public override int GetHashCode() { return A ^ (B << 8) ^ (C << 16) ^ (D << 24); }
  }

  public partial class MeshVertexList : IEnumerable<Point3f>
  {
    internal readonly List<Point3d> items = new List<Point3d>();
    public int Count { get { return items.Count; } set { while (items.Count > value) items.RemoveAt(items.Count - 1); while (items.Count < value) items.Add(Point3d.Origin); } }
    public Point3f this[int index] { get { return (Point3f)items[index]; } set { items[index] = value; } }
    public int Add(double x, double y, double z) { items.Add(new Point3d(x, y, z)); return items.Count - 1; }
    public int Add(float x, float y, float z) { return Add((double)x, y, z); }
    public int Add(Point3d vertex) { items.Add(vertex); return items.Count - 1; }
    public int Add(Point3f vertex) { items.Add(vertex); return items.Count - 1; }
    public void AddVertices(IEnumerable<Point3d> vertices) { items.AddRange(vertices); }
    public void AddVertices(IEnumerable<Point3f> vertices) { foreach (var v in vertices) items.Add(v); }
    public bool SetVertex(int index, Point3d vertex) { items[index] = vertex; return true; }
    public bool SetVertex(int index, double x, double y, double z) { items[index] = new Point3d(x, y, z); return true; }
    public void Clear() { items.Clear(); }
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
    public int Add(Vector3f normal) { items.Add(normal); return items.Count - 1; }
    public int Add(Vector3d normal) { items.Add((Vector3f)normal); return items.Count - 1; }
    public int Add(double x, double y, double z) { return Add(new Vector3d(x, y, z)); }
    public void Clear() { items.Clear(); }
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
    public Vector3f this[int index] { get { return items[index]; } set { items[index] = value; } }
    public void Clear() { items.Clear(); }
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
    public int AddFace(MeshFace face) { items.Add(face); return items.Count - 1; }
    public bool SetFace(int index, MeshFace face) { items[index] = face; return true; }
    public bool SetFace(int index, int a, int b, int c) { items[index] = new MeshFace(a, b, c); return true; }
    public bool SetFace(int index, int a, int b, int c, int d) { items[index] = new MeshFace(a, b, c, d); return true; }
    public bool GetFaceVertices(int faceIndex, out Point3f a, out Point3f b, out Point3f c, out Point3f d)
    {
      var f = items[faceIndex];
      a = mesh.Vertices[f.A]; b = mesh.Vertices[f.B]; c = mesh.Vertices[f.C]; d = mesh.Vertices[f.D];
      return true;
    }
    public Point3d GetFaceCenter(int faceIndex)
    {
      var f = items[faceIndex];
      var idx = f.IsQuad ? new[] { f.A, f.B, f.C, f.D } : new[] { f.A, f.B, f.C };
      var s = Vector3d.Zero;
      foreach (var i in idx) s += (Vector3d)mesh.Vertices.items[i];
      return (Point3d)(s / idx.Length);
    }
    /// <summary>Splits every quad along its shorter diagonal.</summary>
    public bool ConvertQuadsToTriangles()
    {
      var v = mesh.Vertices.items;
      var list = new List<MeshFace>();
      foreach (var f in items)
      {
        if (f.IsTriangle) { list.Add(f); continue; }
        if (v[f.A].DistanceTo(v[f.C]) <= v[f.B].DistanceTo(v[f.D])) { list.Add(new MeshFace(f.A, f.B, f.C)); list.Add(new MeshFace(f.A, f.C, f.D)); }
        else { list.Add(new MeshFace(f.A, f.B, f.D)); list.Add(new MeshFace(f.B, f.C, f.D)); }
      }
      bool changed = list.Count != items.Count;
      items.Clear(); items.AddRange(list);
      if (mesh.FaceNormals.Count > 0) mesh.FaceNormals.ComputeFaceNormals();
      return changed;
    }
    public int[] ToIntArray(bool asTriangles)
    {
      var r = new List<int>();
      foreach (var f in items)
      {
        if (!asTriangles) { r.AddRange(new[] { f.A, f.B, f.C, f.D }); continue; }
        r.AddRange(new[] { f.A, f.B, f.C });
        if (f.IsQuad) r.AddRange(new[] { f.A, f.C, f.D });
      }
      return r.ToArray();
    }
    public void Clear() { items.Clear(); }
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
    public Mesh DuplicateMesh() { return (Mesh)Duplicate(); }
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

    public void Append(Mesh other)
    {
      if (other == null) return;
      int offset = vertices.Count;
      vertices.items.AddRange(other.vertices.items);
      bool keepNormals = normals.Count == offset && other.normals.Count == other.vertices.Count;
      if (keepNormals) normals.items.AddRange(other.normals.items); else normals.Clear();
      foreach (var f in other.faces) faces.AddFace(new MeshFace(f.A + offset, f.B + offset, f.C + offset, f.D + offset));
      faceNormals.Clear();
    }
    public void Append(IEnumerable<Mesh> meshes) { foreach (var m in meshes) Append(m); }
    public bool Compact()
    {
      var used = new bool[vertices.Count];
      foreach (var f in faces) { used[f.A] = used[f.B] = used[f.C] = used[f.D] = true; }
      var map = new int[vertices.Count];
      var nv = new List<Point3d>(); var nn = new List<Vector3f>();
      for (int i = 0; i < used.Length; i++)
      {
        map[i] = -1;
        if (!used[i]) continue;
        map[i] = nv.Count; nv.Add(vertices.items[i]);
        if (normals.Count == vertices.Count) nn.Add(normals.items[i]);
      }
      vertices.items.Clear(); vertices.items.AddRange(nv);
      normals.items.Clear(); normals.items.AddRange(nn);
      var nf = faces.items.Where(f => f.IsValid()).Select(f => new MeshFace(map[f.A], map[f.B], map[f.C], map[f.D])).ToList();
      faces.items.Clear(); faces.items.AddRange(nf);
      return true;
    }
    public void Flip(bool vertexNormals, bool faceNormals, bool faceOrientation)
    {
      if (faceOrientation) for (int i = 0; i < faces.Count; i++) faces.items[i] = faces.items[i].Flip();
      if (vertexNormals) for (int i = 0; i < normals.Count; i++) normals.items[i] = -normals.items[i];
      if (faceNormals) for (int i = 0; i < this.faceNormals.Count; i++) this.faceNormals.items[i] = -this.faceNormals.items[i];
    }
    public override bool Transform(Transform xform)
    {
      for (int i = 0; i < vertices.Count; i++) vertices.items[i] = xform * vertices.items[i];
      if (normals.Count > 0) normals.ComputeNormals();
      if (faceNormals.Count > 0) faceNormals.ComputeFaceNormals();
      return true;
    }
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(vertices.items); }
    public double Area()
    {
      return faces.Sum(f => FaceNormalRaw(f).Length);
    }
    /// <summary>Closed when every edge is shared by exactly two faces.</summary>
    public bool IsClosed
    {
      get
      {
        if (faces.Count == 0) return false;
        var count = new Dictionary<(int, int), int>();
        foreach (var t in Triangles())
          foreach (var (a, b) in new[] { (t.Item1, t.Item2), (t.Item2, t.Item3), (t.Item3, t.Item1) })
          {
            var k = a < b ? (a, b) : (b, a);
            count[k] = count.TryGetValue(k, out int c) ? c + 1 : 1;
          }
        // a quad's inner diagonal is counted twice too, so it does not open the mesh
        return count.Values.All(c => c == 2);
      }
    }
    IEnumerable<(int, int, int)> Triangles()
    {
      foreach (var f in faces)
      {
        yield return (f.A, f.B, f.C);
        if (f.IsQuad) yield return (f.A, f.C, f.D);
      }
    }

    public Point3d ClosestPoint(Point3d testPoint)
    {
      ClosestMeshPoint(testPoint, 0, out Point3d p, out int fi);
      return p;
    }
    public int ClosestPoint(Point3d testPoint, out Point3d pointOnMesh, double maximumDistance)
    {
      return ClosestMeshPoint(testPoint, maximumDistance, out pointOnMesh, out int fi) ? fi : -1;
    }
    bool ClosestMeshPoint(Point3d p, double maximumDistance, out Point3d best, out int faceIndex)
    {
      best = Point3d.Unset; faceIndex = -1;
      double bd = double.MaxValue;
      var v = vertices.items;
      for (int i = 0; i < faces.Count; i++)
      {
        var f = faces[i];
        foreach (var t in f.IsQuad ? new[] { (f.A, f.B, f.C), (f.A, f.C, f.D) } : new[] { (f.A, f.B, f.C) })
        {
          var q = ClosestOnTriangle(p, v[t.Item1], v[t.Item2], v[t.Item3]);
          double d = q.DistanceTo(p);
          if (d < bd) { bd = d; best = q; faceIndex = i; }
        }
      }
      return faceIndex >= 0 && (maximumDistance <= 0 || bd <= maximumDistance);
    }
    internal static Point3d ClosestOnTriangle(Point3d p, Point3d a, Point3d b, Point3d c)
    {
      // regions of the triangle (vertex, edge, inside) by barycentric tests
      var ab = b - a; var ac = c - a; var ap = p - a;
      double d1 = ab * ap, d2 = ac * ap;
      if (d1 <= 0 && d2 <= 0) return a;
      var bp = p - b; double d3 = ab * bp, d4 = ac * bp;
      if (d3 >= 0 && d4 <= d3) return b;
      double vc = d1 * d4 - d3 * d2;
      if (vc <= 0 && d1 >= 0 && d3 <= 0) return a + ab * (d1 / (d1 - d3));
      var cp = p - c; double d5 = ab * cp, d6 = ac * cp;
      if (d6 >= 0 && d5 <= d6) return c;
      double vb = d5 * d2 - d1 * d6;
      if (vb <= 0 && d2 >= 0 && d6 <= 0) return a + ac * (d2 / (d2 - d6));
      double va = d3 * d6 - d5 * d4;
      if (va <= 0 && (d4 - d3) >= 0 && (d5 - d6) >= 0) return b + (c - b) * ((d4 - d3) / ((d4 - d3) + (d5 - d6)));
      double denom = 1.0 / (va + vb + vc);
      return a + ab * (vb * denom) + ac * (vc * denom);
    }
    /// <summary>Inside a closed mesh: a ray in +X crosses it an odd number of times.</summary>
    public bool IsPointInside(Point3d point, double tolerance, bool strictlyIn)
    {
      if (ClosestPoint(point).DistanceTo(point) <= tolerance) return !strictlyIn;
      var dir = new Vector3d(1, 0.000123, 0.000457);
      int hits = 0;
      var v = vertices.items;
      foreach (var t in Triangles())
        if (RayTriangle(point, dir, v[t.Item1], v[t.Item2], v[t.Item3], out double s) && s > 0) hits++;
      return hits % 2 == 1;
    }
    internal static bool RayTriangle(Point3d o, Vector3d d, Point3d a, Point3d b, Point3d c, out double t)
    {
      t = 0;
      var e1 = b - a; var e2 = c - a;
      var pv = Vector3d.CrossProduct(d, e2);
      double det = e1 * pv;
      if (Math.Abs(det) < 1e-15) return false;
      var tv = o - a;
      double u = (tv * pv) / det;
      if (u < 0 || u > 1) return false;
      var qv = Vector3d.CrossProduct(tv, e1);
      double w = (d * qv) / det;
      if (w < 0 || u + w > 1) return false;
      t = (e2 * qv) / det;
      return true;
    }

    public static Mesh CreateFromBox(BoundingBox box, int xCount, int yCount, int zCount) { return CreateFromBox(new Box(box), xCount, yCount, zCount); }
    public static Mesh CreateFromBox(Box box, int xCount, int yCount, int zCount)
    {
      var m = new Mesh();
      var mp = new MeshingParameters();
      foreach (var f in Brep.CreateFromBox(box).Faces) m.Append(MeshFace(f, mp));
      m.Normals.ComputeNormals();
      return m;
    }
    public static Mesh CreateFromPlane(Plane plane, Interval xInterval, Interval yInterval, int xCount, int yCount)
    {
      var s = new PlaneSurface(plane, xInterval, yInterval);
      return Grid(s, Enumerable.Range(0, xCount + 1).Select(i => xInterval.ParameterAt((double)i / xCount)).ToArray(),
                     Enumerable.Range(0, yCount + 1).Select(i => yInterval.ParameterAt((double)i / yCount)).ToArray(), false);
    }
    public static Mesh CreateFromClosedPolyline(Polyline polyline)
    {
      if (polyline == null || !polyline.IsClosed || !Plane.FitPlaneToPoints(polyline, out Plane pl)) return null;
      if (Curve.SignedArea(polyline, pl) < 0) pl.Flip();
      return Triangulate(polyline, pl);
    }
    public static Mesh[] CreateFromBrep(Brep brep) { return CreateFromBrep(brep, MeshingParameters.Default); }
    /// <summary>One mesh a face: quads over the face's parameter grid, triangles for trimmed planar faces.</summary>
    public static Mesh[] CreateFromBrep(Brep brep, MeshingParameters meshingParameters)
    {
      if (brep == null) return null;
      var mp = meshingParameters ?? MeshingParameters.Default;
      return brep.Faces.Select(f => MeshFace(f, mp)).Where(m => m != null).ToArray();
    }
    public static Mesh CreateFromSurface(Surface surface, MeshingParameters meshingParameters)
    {
      return CreateFromBrep(Brep.CreateFromSurface(surface), meshingParameters)?.FirstOrDefault();
    }

    static Mesh MeshFace(BrepFace f, MeshingParameters mp)
    {
      Mesh m;
      if (f.loop != null)
      {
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
