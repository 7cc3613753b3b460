// Stand-in for Rhino's RhinoCommon: the geometry base classes and the point object.
using System;
using System.Collections.Specialized;

namespace Rhino.Runtime
{
  public abstract partial class CommonObject : IDisposable
  {
    /// <summary>
    /// Always true here unless a subclass overrides it, so a Point counts as valid even with an
    /// unset location; in RhinoCommon the property checks the underlying geometry.
    /// </summary>
    public virtual bool IsValid => true;
    public bool Disposed { get; private set; }
    /// <summary>
    /// Only sets the flag; RhinoCommon's Dispose also frees the native object.
    /// </summary>
    public void Dispose() { Disposed = true; }
  }
}

namespace Rhino.Geometry
{
  public enum CurveOrientation { Undefined = 0, Clockwise = -1, CounterClockwise = 1 }
  public enum PointContainment { Unset = 0, Inside = 1, Outside = 2, Coincident = 3 }
  public enum ComponentIndexType { InvalidType = 0, BrepEdge = 2, BrepFace = 3 }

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
    public bool Translate(Vector3d translationVector) { return Transform(Geometry.Transform.Translation(translationVector)); }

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
  }

  public partial class Point : GeometryBase
  {
    public Point(Point3d location) { Location = location; }
    public Point3d Location { get; set; }
    public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Point;
    public override bool Transform(Transform xform) { Location = xform * Location; return true; }
    public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(Location, Location); }
  }
}
