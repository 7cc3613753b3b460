// Stand-in for Rhino's RhinoCommon: the geometry base classes and the point object.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Rhino.Runtime
{
  public abstract partial class CommonObject : IDisposable
  {
    public virtual bool IsValid => true;
    public bool Disposed { get; private set; }
    public void Dispose() { Disposed = true; }
  }
}

namespace Rhino.Geometry
{
  public enum CurveOffsetCornerStyle { None = 0, Sharp = 1, Round = 2, Smooth = 3, Chamfer = 4 }
  public enum CurveOrientation { Undefined = 0, Clockwise = -1, CounterClockwise = 1 }
  public enum PointContainment { Unset = 0, Inside = 1, Outside = 2, Coincident = 3 }
  public enum CurveEnd { None = 0, Start = 1, End = 2, Both = 3 }
  public enum CurveExtensionStyle { Line = 0, Arc = 1, Smooth = 2 }
  public enum CurveKnotStyle { Uniform = 0, Chord = 1, ChordSquareRoot = 2 }
  public enum ComponentIndexType { InvalidType = 0, BrepVertex = 1, BrepEdge = 2, BrepFace = 3, BrepTrim = 4, BrepLoop = 5, MeshVertex = 11, MeshTopologyVertex = 12, MeshTopologyEdge = 13, MeshFace = 14, PolycurveSegment = 31, NoType = 0x0FFFFFFF }

  public partial struct ComponentIndex
  {
    public ComponentIndex(ComponentIndexType type, int index) { ComponentIndexType = type; Index = index; }
    public ComponentIndexType ComponentIndexType { get; }
    public int Index { get; }
    public static ComponentIndex Unset => new ComponentIndex(ComponentIndexType.InvalidType, -1);
  }

  public abstract partial class GeometryBase : Runtime.CommonObject
  {
    NameValueCollection userStrings = new NameValueCollection();

    public abstract DocObjects.ObjectType ObjectType { get; }
    public abstract bool Transform(Transform xform);
    public abstract BoundingBox GetBoundingBox(bool accurate);
    public BoundingBox GetBoundingBox(Transform xform)
    {
      var d = Duplicate(); d.Transform(xform);
      return d.GetBoundingBox(true);
    }
    public BoundingBox GetBoundingBox(Plane plane)
    {
      return GetBoundingBox(Geometry.Transform.ChangeBasis(Plane.WorldXY, plane));
    }
    public BoundingBox GetBoundingBox(Plane plane, out Box worldBox)
    {
      var bb = GetBoundingBox(plane);
      worldBox = new Box(plane, bb);
      return bb;
    }
    public bool Translate(Vector3d translationVector) { return Transform(Geometry.Transform.Translation(translationVector)); }
    public bool Translate(double x, double y, double z) { return Translate(new Vector3d(x, y, z)); }
    public bool Rotate(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter) { return Transform(Geometry.Transform.Rotation(angleRadians, rotationAxis, rotationCenter)); }
    public bool Scale(double scaleFactor) { return Transform(Geometry.Transform.Scale(Point3d.Origin, scaleFactor)); }

    /// <summary>A deep copy (subclasses copy what they hold).</summary>
    public virtual GeometryBase Duplicate()
    {
      var g = (GeometryBase)MemberwiseClone();
      g.userStrings = new NameValueCollection(userStrings);
      g.CopyFrom(this);
      return g;
    }
    /// <summary>Called on a memberwise clone to make its own copies of what the original holds by reference.</summary>
    protected virtual void CopyFrom(GeometryBase source) { }

    public bool SetUserString(string key, string value)
    {
      if (value == null) userStrings.Remove(key); else userStrings[key] = value;
      return true;
    }
    public string GetUserString(string key) { return userStrings[key]; }
    public NameValueCollection GetUserStrings() { return new NameValueCollection(userStrings); }
    public int UserStringCount => userStrings.Count;
    public bool DeleteUserString(string key) { userStrings.Remove(key); return true; }
    public ComponentIndex ComponentIndex() { return Geometry.ComponentIndex.Unset; }
  }

  public partial class Point : GeometryBase
  {
    public Point(Point3d location) { Location = location; }
    public Point3d Location { get; set; }
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Point;
    public override bool Transform(Transform xform) { Location = xform * Location; return true; }
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(Location, Location); }
  }

  public partial class PointCloud : GeometryBase
  {
    List<Point3d> points = new List<Point3d>();
    public PointCloud() { }
    public PointCloud(IEnumerable<Point3d> points) { this.points.AddRange(points); }
    public int Count => points.Count;
    public void Add(Point3d point) { points.Add(point); }
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.PointSet;
    public override bool Transform(Transform xform) { for (int i = 0; i < points.Count; i++) points[i] = xform * points[i]; return true; }
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(points); }
    protected override void CopyFrom(GeometryBase source) { points = new List<Point3d>(points); }
  }
}
