// Stand-in for Rhino's RhinoCommon: the document's object, layer and group tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino.Geometry;
using Point = Rhino.Geometry.Point;

namespace Rhino.DocObjects.Tables
{
  public partial class ObjectTable : IEnumerable<RhinoObject>
  {
    readonly RhinoDoc doc;
    readonly List<RhinoObject> objects = new List<RhinoObject>();
    uint serial;
    internal ObjectTable(RhinoDoc doc) { this.doc = doc; }

    public int Count => objects.Count(o => !o.IsDeleted);
    public RhinoDoc Document => doc;

    Guid Add(RhinoObject o)
    {
      o.RuntimeSerialNumber = ++serial;
      if (o.Attributes.LayerIndex < 0 || o.Attributes.LayerIndex >= doc.Layers.Count) o.Attributes.LayerIndex = doc.Layers.CurrentLayerIndex;
      objects.Add(o);
      return o.Id;
    }
    ObjectAttributes Attr(ObjectAttributes a) { return a == null ? doc.CreateDefaultAttributes() : a.Duplicate(); }

    public Guid Add(GeometryBase geometry) { return Add(geometry, null); }
    public Guid Add(GeometryBase geometry, ObjectAttributes attributes)
    {
      switch (geometry)
      {
        case Curve c: return AddCurve(c, attributes);
        case Brep b: return AddBrep(b, attributes);
        case Extrusion e: return AddExtrusion(e, attributes);
        case Surface s: return AddSurface(s, attributes);
        case Mesh m: return AddMesh(m, attributes);
        case Point p: return Add(new PointObject(doc, (Point)p.Duplicate(), Attr(attributes)));
      }
      return Guid.Empty;
    }
    public Guid AddCurve(Curve curve) { return AddCurve(curve, null); }
    public Guid AddCurve(Curve curve, ObjectAttributes attributes)
    {
      if (curve == null || !curve.IsValid) return Guid.Empty;
      return Add(new CurveObject(doc, curve.DuplicateCurve(), Attr(attributes)));
    }
    public Guid AddLine(Line line) { return AddLine(line, null); }
    public Guid AddLine(Line line, ObjectAttributes attributes) { return line.IsValid ? AddCurve(new LineCurve(line), attributes) : Guid.Empty; }
    public Guid AddLine(Point3d from, Point3d to) { return AddLine(new Line(from, to)); }
    public Guid AddLine(Point3d from, Point3d to, ObjectAttributes attributes) { return AddLine(new Line(from, to), attributes); }
    public Guid AddPolyline(IEnumerable<Point3d> points) { return AddPolyline(points, null); }
    public Guid AddPolyline(IEnumerable<Point3d> points, ObjectAttributes attributes)
    {
      var pl = new Polyline(points);
      return pl.Count < 2 ? Guid.Empty : AddCurve(new PolylineCurve(pl), attributes);
    }
    public Guid AddCircle(Circle circle) { return AddCircle(circle, null); }
    public Guid AddCircle(Circle circle, ObjectAttributes attributes) { return circle.IsValid ? AddCurve(new ArcCurve(circle), attributes) : Guid.Empty; }
    public Guid AddArc(Arc arc) { return AddArc(arc, null); }
    public Guid AddArc(Arc arc, ObjectAttributes attributes) { return arc.IsValid ? AddCurve(new ArcCurve(arc), attributes) : Guid.Empty; }
    public Guid AddPoint(Point3d point) { return AddPoint(point, null); }
    public Guid AddPoint(Point3d point, ObjectAttributes attributes) { return Add(new PointObject(doc, new Point(point), Attr(attributes))); }
    public Guid AddPoint(double x, double y, double z) { return AddPoint(new Point3d(x, y, z)); }
    public Guid AddPoints(IEnumerable<Point3d> points) { return AddPoints(points, null); }
    public Guid AddPoints(IEnumerable<Point3d> points, ObjectAttributes attributes)
    {
      var ids = points.Select(p => AddPoint(p, attributes)).ToList();
      return ids.Count > 0 ? ids[ids.Count - 1] : Guid.Empty;
    }
    public Guid AddBrep(Brep brep) { return AddBrep(brep, null); }
    public Guid AddBrep(Brep brep, ObjectAttributes attributes)
    {
      if (brep == null || brep.Faces.Count == 0) return Guid.Empty;
      return Add(new BrepObject(doc, brep.DuplicateBrep(), Attr(attributes)));
    }
    public Guid AddSurface(Surface surface) { return AddSurface(surface, null); }
    public Guid AddSurface(Surface surface, ObjectAttributes attributes) { return surface == null ? Guid.Empty : AddBrep(surface.ToBrep(), attributes); }
    public Guid AddExtrusion(Extrusion extrusion) { return AddExtrusion(extrusion, null); }
    public Guid AddExtrusion(Extrusion extrusion, ObjectAttributes attributes)
    {
      return extrusion == null ? Guid.Empty : Add(new ExtrusionObject(doc, (Extrusion)extrusion.Duplicate(), Attr(attributes)));
    }
    public Guid AddMesh(Mesh mesh) { return AddMesh(mesh, null); }
    public Guid AddMesh(Mesh mesh, ObjectAttributes attributes)
    {
      return mesh == null || mesh.Vertices.Count == 0 ? Guid.Empty : Add(new MeshObject(doc, mesh.DuplicateMesh(), Attr(attributes)));
    }

    public RhinoObject Find(Guid objectId) { return objects.Find(o => o.Id == objectId && !o.IsDeleted); }
    public RhinoObject Find(uint runtimeSerialNumber) { return objects.Find(o => o.RuntimeSerialNumber == runtimeSerialNumber && !o.IsDeleted); }
    public RhinoObject FindId(Guid id) { return Find(id); }
    public RhinoObject[] FindByLayer(Layer layer) { return layer == null ? null : FindByLayerIndex(layer.Index); }
    public RhinoObject[] FindByLayer(string layerName) { return FindByLayer(doc.Layers.FindName(layerName)); }
    RhinoObject[] FindByLayerIndex(int index) { return objects.Where(o => !o.IsDeleted && o.Attributes.LayerIndex == index).ToArray(); }
    public RhinoObject[] FindByGroup(int groupIndex) { return objects.Where(o => !o.IsDeleted && o.Attributes.GetGroupList()?.Contains(groupIndex) == true).ToArray(); }
    public RhinoObject[] FindByObjectType(ObjectType filter) { return objects.Where(o => !o.IsDeleted && (o.ObjectType & filter) != 0).ToArray(); }
    public RhinoObject[] FindByUserString(string key, string value, bool caseSensitive)
    {
      var cmp = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      return objects.Where(o => !o.IsDeleted && string.Equals(o.Attributes.GetUserString(key), value, cmp)).ToArray();
    }

    public IEnumerable<RhinoObject> GetObjectList(ObjectType typeFilter) { return FindByObjectType(typeFilter); }
    public IEnumerable<RhinoObject> GetObjectList(ObjectEnumeratorSettings settings)
    {
      return objects.Where(o =>
        (settings.DeletedObjects || !o.IsDeleted)
        && (settings.HiddenObjects || !o.IsHidden)
        && (settings.LockedObjects || !o.IsLocked)
        && (settings.NormalObjects || !o.IsNormal)
        && (o.ObjectType & settings.ObjectTypeFilter) != 0
        && (!settings.SelectedObjectsFilter || o.selected)
        && (!settings.VisibleFilter || o.Visible)
        && (settings.LayerIndexFilter < 0 || o.Attributes.LayerIndex == settings.LayerIndexFilter)
        && (settings.NameFilter == null || o.Attributes.Name == settings.NameFilter)).ToList();
    }
    public IEnumerable<RhinoObject> GetSelectedObjects(bool includeLights, bool includeGrips) { return objects.Where(o => !o.IsDeleted && o.selected).ToList(); }
    public IEnumerable<RhinoObject> AllObjectsSince(uint runtimeSerialNumber) { return objects.Where(o => !o.IsDeleted && o.RuntimeSerialNumber > runtimeSerialNumber).ToList(); }
    public uint NextRuntimeSerialNumber => serial + 1;

    public bool Select(Guid objectId) { return Select(objectId, true); }
    public bool Select(Guid objectId, bool select)
    {
      var o = Find(objectId);
      return o != null && (select ? o.Select(true) != 0 : o.Select(false) == 0);
    }
    public bool Select(Guid objectId, bool select, bool syncHighlight) { return Select(objectId, select); }
    public bool Select(ObjRef objref) { return Select(objref.ObjectId, true); }
    public bool Select(ObjRef objref, bool select) { return Select(objref.ObjectId, select); }
    public int Select(IEnumerable<Guid> objectIds) { return objectIds.Count(id => Select(id, true)); }
    public int Select(IEnumerable<ObjRef> objRefs) { return objRefs.Count(r => Select(r.ObjectId, true)); }
    public bool Unselect(Guid objectId) { return Select(objectId, false); }
    public int UnselectAll() { return UnselectAll(false); }
    public int UnselectAll(bool ignorePersistentSelections)
    {
      int n = 0;
      foreach (var o in objects) if (o.selected) { o.selected = false; n++; }
      return n;
    }

    public bool Delete(Guid objectId, bool quiet) { return Delete(Find(objectId), quiet); }
    public bool Delete(ObjRef objref, bool quiet) { return Delete(objref?.Object(), quiet); }
    public bool Delete(RhinoObject obj, bool quiet)
    {
      if (obj == null || obj.IsDeleted || obj.Document != doc) return false;
      obj.IsDeleted = true; obj.selected = false;
      return true;
    }
    public int Delete(IEnumerable<Guid> objectIds, bool quiet) { return objectIds.ToList().Count(id => Delete(id, quiet)); }
    public bool Purge(RhinoObject rhinoObject)
    {
      if (rhinoObject == null) return false;
      rhinoObject.IsDeleted = true;
      return objects.Remove(rhinoObject);
    }
    public bool Purge(uint runtimeSerialNumber) { return Purge(objects.Find(o => o.RuntimeSerialNumber == runtimeSerialNumber)); }

    public bool Replace(Guid objectId, GeometryBase geometry)
    {
      var o = Find(objectId);
      if (o == null || geometry == null) return false;
      o.Geometry = geometry.Duplicate();
      return true;
    }
    public bool Replace(Guid objectId, Curve curve) { return Replace(objectId, (GeometryBase)curve); }
    public bool Replace(Guid objectId, Brep brep) { return Replace(objectId, (GeometryBase)brep); }
    public bool Replace(Guid objectId, Mesh mesh) { return Replace(objectId, (GeometryBase)mesh); }
    public bool Replace(Guid objectId, Point3d point) { return Replace(objectId, new Point(point)); }
    public bool Replace(ObjRef objref, Curve curve) { return Replace(objref.ObjectId, (GeometryBase)curve); }
    public bool ModifyAttributes(Guid objectId, ObjectAttributes newAttributes, bool quiet)
    {
      var o = Find(objectId);
      if (o == null || newAttributes == null) return false;
      o.Attributes = newAttributes.Duplicate();
      o.Attributes.ObjectId = o.Id;
      return true;
    }
    public bool ModifyAttributes(RhinoObject obj, ObjectAttributes newAttributes, bool quiet) { return obj != null && ModifyAttributes(obj.Id, newAttributes, quiet); }
    public bool ModifyAttributes(ObjRef objref, ObjectAttributes newAttributes, bool quiet) { return ModifyAttributes(objref.ObjectId, newAttributes, quiet); }
    public Guid Transform(Guid objectId, Transform xform, bool deleteOriginal)
    {
      var o = Find(objectId);
      if (o == null) return Guid.Empty;
      var g = o.Geometry.Duplicate();
      g.Transform(xform);
      if (deleteOriginal) { o.Geometry = g; return o.Id; }
      return Add(g, o.Attributes);
    }
    public Guid Transform(RhinoObject obj, Transform xform, bool deleteOriginal) { return obj == null ? Guid.Empty : Transform(obj.Id, xform, deleteOriginal); }
    public Guid Duplicate(Guid objectId) { return Transform(objectId, Geometry.Transform.Identity, false); }
    public bool Hide(Guid objectId, bool ignoreLayerMode) { var o = Find(objectId); if (o == null) return false; o.Attributes.Mode = ObjectMode.Hidden; o.selected = false; return true; }
    public bool Show(Guid objectId, bool ignoreLayerMode) { var o = Find(objectId); if (o == null) return false; o.Attributes.Mode = ObjectMode.Normal; return true; }

    public IEnumerator<RhinoObject> GetEnumerator() { return objects.Where(o => !o.IsDeleted).ToList().GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class LayerTable : IEnumerable<Layer>
  {
    readonly RhinoDoc doc;
    readonly List<Layer> layers = new List<Layer>();
    internal LayerTable(RhinoDoc doc)
    {
      this.doc = doc;
      Add("Default", Color.Black);
    }
    public RhinoDoc Document => doc;
    public int Count => layers.Count;
    public int ActiveCount => layers.Count(l => !l.IsDeleted);
    public Layer this[int index] => layers[index];
    public int CurrentLayerIndex { get; private set; }
    public bool SetCurrentLayerIndex(int layerIndex, bool quiet)
    {
      if (layerIndex < 0 || layerIndex >= layers.Count || layers[layerIndex].IsDeleted) return false;
      CurrentLayerIndex = layerIndex;
      return true;
    }

    public int Add(Layer layer)
    {
      if (layer == null || string.IsNullOrEmpty(layer.Name)) return -1;
      // sibling layers have unique names
      if (layers.Any(l => !l.IsDeleted && l.ParentLayerId == layer.ParentLayerId && string.Equals(l.Name, layer.Name, StringComparison.OrdinalIgnoreCase))) return -1;
      var copy = new Layer { Name = layer.Name, ParentLayerId = layer.ParentLayerId };
      copy.CopyAttributesFrom(layer);
      copy.IsExpanded = layer.IsExpanded;
      copy.doc = doc;
      copy.Index = layers.Count;
      layers.Add(copy);
      return copy.Index;
    }
    public int Add(string layerName, Color layerColor) { return Add(new Layer { Name = layerName, Color = layerColor }); }
    public int AddPath(string layerPath) { return AddPath(layerPath, Color.Black); }
    public int AddPath(string layerPath, Color layerColor)
    {
      int index = -1;
      Guid parent = Guid.Empty;
      string path = null;
      foreach (var name in layerPath.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries))
      {
        path = path == null ? name : path + "::" + name;
        index = FindByFullPath(path, -1);
        if (index < 0) index = Add(new Layer { Name = name, Color = layerColor, ParentLayerId = parent });
        parent = layers[index].Id;
      }
      return index;
    }

    public Layer FindName(string layerName)
    {
      return layers.FirstOrDefault(l => !l.IsDeleted && string.Equals(l.Name, layerName, StringComparison.OrdinalIgnoreCase));
    }
    public Layer FindName(string layerName, int startIndex)
    {
      return layers.Skip(Math.Max(0, startIndex)).FirstOrDefault(l => !l.IsDeleted && string.Equals(l.Name, layerName, StringComparison.OrdinalIgnoreCase));
    }
    public int Find(string layerName, bool ignoreDeletedLayers) { return FindName(layerName)?.Index ?? -1; }
    public int Find(Guid layerId, bool ignoreDeletedLayers) { return FindId(layerId)?.Index ?? -1; }
    public int Find(Guid parentId, string layerName, int notFoundReturnValue)
    {
      return layers.FirstOrDefault(l => !l.IsDeleted && l.ParentLayerId == parentId && string.Equals(l.Name, layerName, StringComparison.OrdinalIgnoreCase))?.Index ?? notFoundReturnValue;
    }
    public Layer FindId(Guid layerId) { return layerId == Guid.Empty ? null : layers.FirstOrDefault(l => !l.IsDeleted && l.Id == layerId); }
    public Layer FindIndex(int index) { return index >= 0 && index < layers.Count && !layers[index].IsDeleted ? layers[index] : null; }
    public int FindByFullPath(string layerPath, int notFoundReturnValue)
    {
      return layers.FirstOrDefault(l => !l.IsDeleted && string.Equals(l.FullPath, layerPath, StringComparison.OrdinalIgnoreCase))?.Index ?? notFoundReturnValue;
    }

    public bool Modify(Layer newSettings, int layerIndex, bool quiet)
    {
      if (newSettings == null || layerIndex < 0 || layerIndex >= layers.Count) return false;
      var l = layers[layerIndex];
      if (!ReferenceEquals(l, newSettings))
      {
        l.Name = newSettings.Name; l.ParentLayerId = newSettings.ParentLayerId; l.CopyAttributesFrom(newSettings);
      }
      return true;
    }
    public bool Modify(Layer newSettings, Guid layerId, bool quiet) { var l = FindId(layerId); return l != null && Modify(newSettings, l.Index, quiet); }
    /// <summary>Deletes the layer, its sub-layers and their objects (not the current layer).</summary>
    public bool Delete(int layerIndex, bool quiet)
    {
      if (layerIndex < 0 || layerIndex >= layers.Count || layerIndex == CurrentLayerIndex) return false;
      var l = layers[layerIndex];
      if (l.IsDeleted) return false;
      foreach (var child in l.GetChildren() ?? new Layer[0]) Delete(child.Index, quiet);
      foreach (var o in doc.Objects.FindByLayer(l)) doc.Objects.Delete(o, true);
      l.IsDeleted = true;
      return true;
    }
    public bool Delete(Layer layer, bool quiet) { return layer != null && Delete(layer.Index, quiet); }
    public bool Purge(int layerIndex, bool quiet)
    {
      if (layerIndex < 0 || layerIndex >= layers.Count) return false;
      foreach (var o in doc.Objects.FindByLayer(layers[layerIndex])) doc.Objects.Purge(o);
      return Delete(layerIndex, quiet) || layers[layerIndex].IsDeleted;
    }
    public IEnumerator<Layer> GetEnumerator() { return layers.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class GroupTable : IEnumerable<Group>
  {
    readonly RhinoDoc doc;
    readonly List<Group> groups = new List<Group>();
    internal GroupTable(RhinoDoc doc) { this.doc = doc; }
    public RhinoDoc Document => doc;
    public int Count => groups.Count;
    public int ActiveCount => groups.Count(g => !g.IsDeleted);
    public Group this[int index] => groups[index];

    public int Add() { return Add(null, null); }
    public int Add(string groupName) { return Add(groupName, null); }
    public int Add(IEnumerable<Guid> objectIds) { return Add(null, objectIds); }
    /// <summary>A new group; -1 when the name is taken. Without a name the group is named "Group01", ...</summary>
    public int Add(string groupName, IEnumerable<Guid> objectIds)
    {
      if (groupName != null && FindName(groupName) != null) return -1;
      if (string.IsNullOrEmpty(groupName))
      {
        int k = groups.Count + 1;
        while (FindName("Group" + k.ToString("00")) != null) k++;
        groupName = "Group" + k.ToString("00");
      }
      var g = new Group(groups.Count, groupName);
      groups.Add(g);
      if (objectIds != null) foreach (var id in objectIds) AddToGroup(g.Index, id);
      return g.Index;
    }
    public bool AddToGroup(int groupIndex, Guid objectId)
    {
      var o = doc.Objects.Find(objectId);
      if (o == null || groupIndex < 0 || groupIndex >= groups.Count || groups[groupIndex].IsDeleted) return false;
      o.Attributes.AddToGroup(groupIndex);
      return true;
    }
    public bool AddToGroup(int groupIndex, IEnumerable<Guid> objectIds) { return objectIds.ToList().All(id => AddToGroup(groupIndex, id)); }
    public string GroupName(int groupIndex) { return groupIndex >= 0 && groupIndex < groups.Count ? groups[groupIndex].Name : null; }
    public Group FindName(string groupName)
    {
      return groups.FirstOrDefault(g => !g.IsDeleted && string.Equals(g.Name, groupName, StringComparison.OrdinalIgnoreCase));
    }
    public int Find(string groupName) { return FindName(groupName)?.Index ?? -1; }
    public Group FindIndex(int groupIndex) { return groupIndex >= 0 && groupIndex < groups.Count ? groups[groupIndex] : null; }
    public RhinoObject[] GroupMembers(int groupIndex) { return doc.Objects.FindByGroup(groupIndex); }
    public bool ChangeGroupName(int groupIndex, string newName)
    {
      if (groupIndex < 0 || groupIndex >= groups.Count || FindName(newName) != null) return false;
      groups[groupIndex].Name = newName;
      return true;
    }
    public bool Delete(int groupIndex)
    {
      if (groupIndex < 0 || groupIndex >= groups.Count || groups[groupIndex].IsDeleted) return false;
      foreach (var o in GroupMembers(groupIndex)) o.Attributes.RemoveFromGroup(groupIndex);
      groups[groupIndex].IsDeleted = true;
      return true;
    }
    public IEnumerator<Group> GetEnumerator() { return groups.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }
}
