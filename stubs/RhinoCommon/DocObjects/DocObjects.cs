// Stand-in for Rhino's RhinoCommon: document objects, their attributes, layers, groups and object references.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using Rhino.Geometry;
using Point = Rhino.Geometry.Point;

namespace Rhino.DocObjects
{
  [Flags]
  public enum ObjectType : uint
  {
    /// <summary>
    /// Only some of RhinoCommon's ObjectType flags are declared here, so types such as lights,
    /// annotations, hatches and grips have no value.
    /// </summary>
    None = 0, Point = 1, Curve = 4, Surface = 8, Brep = 0x10, Mesh = 0x20, InstanceDefinition = 0x800,
    InstanceReference = 0x1000, PolysrfFilter = 0x200000, EdgeFilter = 0x400000, Extrusion = 0x40000000,
    AnyObject = 0xFFFFFFFF
  }

  public enum ObjectColorSource { ColorFromLayer = 0, ColorFromObject = 1 }
  public enum ObjectMode { Normal = 0, Hidden = 1, Locked = 2 }

  public partial class ObjectAttributes
  {
    NameValueCollection userStrings = new NameValueCollection();
    List<int> groups = new List<int>();

    public ObjectAttributes() { }
    public ObjectAttributes Duplicate()
    {
      var a = (ObjectAttributes)MemberwiseClone();
      a.userStrings = new NameValueCollection(userStrings);
      a.groups = new List<int>(groups);
      return a;
    }
    public Guid ObjectId { get; internal set; }
    public string Name { get; set; }
    public int LayerIndex { get; set; }
    public Color ObjectColor { get; set; } = Color.Black;
    public ObjectColorSource ColorSource { get; set; }
    public ObjectMode Mode { get; set; }
    public bool Visible { get; set; } = true;

    public bool SetUserString(string key, string value)
    {
      if (string.IsNullOrEmpty(key)) return false;
      if (value == null) userStrings.Remove(key); else userStrings[key] = value;
      return true;
    }
    public string GetUserString(string key) { return userStrings[key]; }

    public int[] GetGroupList() { return groups.Count == 0 ? null : groups.ToArray(); }
    public void AddToGroup(int groupIndex) { if (groupIndex >= 0 && !groups.Contains(groupIndex)) groups.Add(groupIndex); }
  }

  public partial class RhinoObject
  {
    internal RhinoObject(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes)
    {
      Document = doc;
      Geometry = geometry;
      Attributes = attributes ?? new ObjectAttributes();
      Id = Guid.NewGuid();
      Attributes.ObjectId = Id;
    }
    public RhinoDoc Document { get; }
    public Guid Id { get; internal set; }
    public uint RuntimeSerialNumber { get; internal set; }
    public GeometryBase Geometry { get; internal set; }
    public ObjectAttributes Attributes { get; set; }
    public string Name { get { return Attributes.Name; } set { Attributes.Name = value; } }
    public ObjectType ObjectType => Geometry.ObjectType;
    public bool IsDeleted { get; internal set; }
    public bool IsHidden => Attributes.Mode == ObjectMode.Hidden;
    public bool IsLocked => Attributes.Mode == ObjectMode.Locked;
    public bool IsNormal => Attributes.Mode == ObjectMode.Normal;
    public bool Visible => Attributes.Visible && !IsHidden;
    internal bool selected;
    public bool IsSelectable() { return IsNormal && !IsDeleted; }
    public int Select(bool on) { return Select(on, true); }
    /// <summary>
    /// syncHighlight is ignored, and a successful selection always returns 2, which RhinoCommon
    /// uses for a persistent selection, never the 1 it gives for an ordinary one. Deselecting
    /// returns 0 and always succeeds, whatever the object's mode.
    /// </summary>
    public int Select(bool on, bool syncHighlight)
    {
      if (on && !IsSelectable()) return 0;
      selected = on;
      return on ? 2 : 0;
    }

    /// <summary>The render/analysis meshes of a surface object (made by CreateMeshes, or on demand).</summary>
    public Mesh[] GetMeshes(MeshType meshType)
    {
      // meshType is ignored, so render, analysis and other mesh kinds all give the same meshes,
      // unlike RhinoCommon, which keeps each kind apart.
      if (Geometry is Mesh m) return new[] { m };
      return meshes ?? MakeMeshes(Document?.MeshingParameters ?? MeshingParameters.Default);
    }
    Mesh[] meshes;
    MeshingParameters meshingParameters;
    Mesh[] MakeMeshes(MeshingParameters mp)
    {
      Brep b = Geometry as Brep ?? (Geometry as Extrusion)?.ToBrep() ?? (Geometry as Surface)?.ToBrep();
      return b == null ? new Mesh[0] : Mesh.CreateFromBrep(b, mp);
    }
    /// <summary>The number of meshes made for the object (none until CreateMeshes; a mesh object is its own).</summary>
    public int MeshCount(MeshType meshType, MeshingParameters parameters)
    {
      // Both arguments are ignored here; RhinoCommon counts the meshes of the requested kind.
      if (Geometry is Mesh) return 1;
      return meshes?.Length ?? 0;
    }
    public int CreateMeshes(MeshType meshType, MeshingParameters parameters, bool ignoreCustomParameters)
    {
      // meshType and ignoreCustomParameters are ignored, and one set of meshes is kept for every
      // kind.
      meshingParameters = parameters ?? MeshingParameters.Default;
      meshes = MakeMeshes(meshingParameters);
      return meshes.Length;
    }
    public override string ToString() { return ObjectType + " " + Id; }
  }

  public partial class CurveObject : RhinoObject
  {
    internal CurveObject(RhinoDoc doc, Curve c, ObjectAttributes a) : base(doc, c, a) { }
  }
  public partial class BrepObject : RhinoObject
  {
    internal BrepObject(RhinoDoc doc, GeometryBase b, ObjectAttributes a) : base(doc, b, a) { }
  }
  public partial class PointObject : RhinoObject
  {
    internal PointObject(RhinoDoc doc, Point p, ObjectAttributes a) : base(doc, p, a) { }
  }
  /// <summary>A block insert: the definition's objects placed by a transform.</summary>
  public partial class InstanceObject : RhinoObject
  {
    internal InstanceObject(RhinoDoc doc, GeometryBase g, ObjectAttributes a, InstanceDefinition definition, Transform xform) : base(doc, g, a)
    {
      InstanceDefinition = definition; InstanceXform = xform;
    }
    public InstanceDefinition InstanceDefinition { get; }
    public Transform InstanceXform { get; }
  }

  public partial class InstanceDefinition
  {
    readonly RhinoObject[] objects;
    internal InstanceDefinition(RhinoObject[] objects) { this.objects = objects; }
    public RhinoObject[] GetObjects() { return (RhinoObject[])objects.Clone(); }
  }

  /// <summary>A reference to a document object, or to one face/edge of it (sub-object).</summary>
  public partial class ObjRef : IDisposable
  {
    readonly RhinoObject obj;
    readonly ComponentIndex component;
    public ObjRef(RhinoObject rhinoObject) : this(rhinoObject, ComponentIndex.Unset) { }
    internal ObjRef(RhinoObject rhinoObject, ComponentIndex ci) { obj = rhinoObject; component = ci; }
    public Guid ObjectId => obj?.Id ?? Guid.Empty;
    public ComponentIndex GeometryComponentIndex => component;
    public RhinoObject Object() { return obj; }
    public GeometryBase Geometry()
    {
      if (obj == null) return null;
      if (component.ComponentIndexType == ComponentIndexType.BrepFace) return Face();
      if (component.ComponentIndexType == ComponentIndexType.BrepEdge) return Edge();
      return obj.Geometry;
    }
    public Curve Curve()
    {
      if (component.ComponentIndexType == ComponentIndexType.BrepEdge) return Edge();
      return obj?.Geometry as Curve;
    }
    public Brep Brep()
    {
      var g = obj?.Geometry;
      return g as Brep ?? (g as Extrusion)?.ToBrep() ?? (g as Surface)?.ToBrep();
    }
    public BrepFace Face()
    {
      var b = Brep();
      if (b == null) return null;
      if (component.ComponentIndexType == ComponentIndexType.BrepFace) return b.Faces[component.Index];
      return b.Faces.Count == 1 ? b.Faces[0] : null;
    }
    public BrepEdge Edge()
    {
      var b = Brep();
      return b != null && component.ComponentIndexType == ComponentIndexType.BrepEdge ? b.Edges[component.Index] : null;
    }
    public Surface Surface()
    {
      if (obj?.Geometry is Surface s && !(obj.Geometry is Extrusion)) return s;
      return Face();
    }
    public Mesh Mesh() { return obj?.Geometry as Mesh; }
    public Point Point() { return obj?.Geometry as Point; }
    /// <summary>
    /// An empty body in this stub, unlike RhinoCommon, where Dispose releases the reference's
    /// native data.
    /// </summary>
    public void Dispose() { }
  }

  public partial class Layer
  {
    public Layer() { }
    internal RhinoDoc doc;
    public int Index { get; internal set; } = -1;
    public Guid Id { get; internal set; } = Guid.NewGuid();
    public string Name { get; set; }
    public string FullPath
    {
      get
      {
        var parent = doc?.Layers.FindId(ParentLayerId);
        return parent == null ? Name : parent.FullPath + "::" + Name;
      }
    }
    public Guid ParentLayerId { get; set; }
    public Color Color { get; set; } = Color.Black;
    public Color PlotColor { get; set; } = Color.Black;
    public double PlotWeight { get; set; }
    public bool IsVisible { get; set; } = true;
    public bool IsLocked { get; set; }
    public bool IsExpanded { get; set; } = true;
    public bool IsDeleted { get; internal set; }
    public int LinetypeIndex { get; set; } = -1;
    public void CopyAttributesFrom(Layer otherLayer)
    {
      Color = otherLayer.Color; PlotColor = otherLayer.PlotColor; PlotWeight = otherLayer.PlotWeight;
      IsVisible = otherLayer.IsVisible; IsLocked = otherLayer.IsLocked; LinetypeIndex = otherLayer.LinetypeIndex;
    }
    public override string ToString() { return FullPath; }
  }

  public partial class Group
  {
    internal Group(int index, string name) { Index = index; Name = name; }
    public int Index { get; }
    public string Name { get; internal set; }
    public bool IsDeleted { get; internal set; }
  }

  public partial class ObjectEnumeratorSettings
  {
    public bool NormalObjects { get; set; } = true;
    public bool LockedObjects { get; set; } = true;
    public bool HiddenObjects { get; set; }
    public bool DeletedObjects { get; set; }
    public bool SelectedObjectsFilter { get; set; }
    public bool VisibleFilter { get; set; }
    public ObjectType ObjectTypeFilter { get; set; } = ObjectType.AnyObject;
    public int LayerIndexFilter { get; set; } = -1;
    public string NameFilter { get; set; }
  }
}
