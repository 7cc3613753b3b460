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

    Guid Add(RhinoObject o)
    {
      o.RuntimeSerialNumber = ++serial;
      if (o.Attributes.LayerIndex < 0 || o.Attributes.LayerIndex >= doc.Layers.Count) o.Attributes.LayerIndex = doc.Layers.CurrentLayerIndex;
      objects.Add(o);
      return o.Id;
    }
    ObjectAttributes Attr(ObjectAttributes a) { return a == null ? doc.CreateDefaultAttributes() : a.Duplicate(); }

    public Guid AddCurve(Curve curve, ObjectAttributes attributes)
    {
      if (curve == null || !curve.IsValid) return Guid.Empty;
      return Add(new CurveObject(doc, curve.DuplicateCurve(), Attr(attributes)));
    }
    public Guid AddLine(Line line) { return AddLine(line, null); }
    public Guid AddLine(Line line, ObjectAttributes attributes) { return line.IsValid ? AddCurve(new LineCurve(line), attributes) : Guid.Empty; }
    public Guid AddLine(Point3d from, Point3d to) { return AddLine(new Line(from, to)); }
    public Guid AddPolyline(IEnumerable<Point3d> points) { return AddPolyline(points, null); }
    public Guid AddPolyline(IEnumerable<Point3d> points, ObjectAttributes attributes)
    {
      var pl = new Polyline(points);
      return pl.Count < 2 ? Guid.Empty : AddCurve(new PolylineCurve(pl), attributes);
    }
    public Guid AddCircle(Circle circle) { return AddCircle(circle, null); }
    public Guid AddCircle(Circle circle, ObjectAttributes attributes) { return circle.IsValid ? AddCurve(new ArcCurve(circle), attributes) : Guid.Empty; }
    public Guid AddPoint(Point3d point) { return AddPoint(point, null); }
    public Guid AddPoint(Point3d point, ObjectAttributes attributes) { return Add(new PointObject(doc, new Point(point), Attr(attributes))); }
    public Guid AddBrep(Brep brep) { return AddBrep(brep, null); }
    public Guid AddBrep(Brep brep, ObjectAttributes attributes)
    {
      if (brep == null || brep.Faces.Count == 0) return Guid.Empty;
      return Add(new BrepObject(doc, brep.DuplicateBrep(), Attr(attributes)));
    }

    public RhinoObject Find(Guid objectId) { return objects.Find(o => o.Id == objectId && !o.IsDeleted); }
    public RhinoObject FindId(Guid id) { return Find(id); }
    public RhinoObject[] FindByLayer(Layer layer) { return layer == null ? null : FindByLayerIndex(layer.Index); }
    RhinoObject[] FindByLayerIndex(int index) { return objects.Where(o => !o.IsDeleted && o.Attributes.LayerIndex == index).ToArray(); }
    public RhinoObject[] FindByGroup(int groupIndex) { return objects.Where(o => !o.IsDeleted && o.Attributes.GetGroupList()?.Contains(groupIndex) == true).ToArray(); }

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
    public int UnselectAll() { return UnselectAll(false); }
    /// <summary>
    /// ignorePersistentSelections is ignored, and every selected object is cleared, though Select
    /// here always reports a persistent selection.
    /// </summary>
    public int UnselectAll(bool ignorePersistentSelections)
    {
      int n = 0;
      foreach (var o in objects) if (o.selected) { o.selected = false; n++; }
      return n;
    }

    public bool Delete(RhinoObject obj, bool quiet)
    {
      if (obj == null || obj.IsDeleted || obj.Document != doc) return false;
      obj.IsDeleted = true; obj.selected = false;
      return true;
    }
    public bool Purge(RhinoObject rhinoObject)
    {
      if (rhinoObject == null) return false;
      rhinoObject.IsDeleted = true;
      return objects.Remove(rhinoObject);
    }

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
    public int Count => layers.Count;
    public Layer this[int index] => layers[index];
    public int CurrentLayerIndex { get; private set; }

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

    public Layer FindId(Guid layerId) { return layerId == Guid.Empty ? null : layers.FirstOrDefault(l => !l.IsDeleted && l.Id == layerId); }
    public Layer FindIndex(int index) { return index >= 0 && index < layers.Count && !layers[index].IsDeleted ? layers[index] : null; }

    public IEnumerator<Layer> GetEnumerator() { return layers.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class GroupTable : IEnumerable<Group>
  {
    readonly RhinoDoc doc;
    readonly List<Group> groups = new List<Group>();
    internal GroupTable(RhinoDoc doc) { this.doc = doc; }
    public int Count => groups.Count;

    public int Add() { return Add(null, null); }
    public int Add(string groupName) { return Add(groupName, null); }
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
    public string GroupName(int groupIndex) { return groupIndex >= 0 && groupIndex < groups.Count ? groups[groupIndex].Name : null; }
    public Group FindName(string groupName)
    {
      return groups.FirstOrDefault(g => !g.IsDeleted && string.Equals(g.Name, groupName, StringComparison.OrdinalIgnoreCase));
    }
    public RhinoObject[] GroupMembers(int groupIndex) { return doc.Objects.FindByGroup(groupIndex); }
    public IEnumerator<Group> GetEnumerator() { return groups.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }
}
