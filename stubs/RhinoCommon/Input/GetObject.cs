// Stand-in for Rhino's RhinoCommon: object picking, answered from the selection made beforehand or from object ids.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.Input.Custom
{
  /// <summary>
  /// Picks document objects. Objects selected before the prompt are taken at once when pre-selection is
  /// allowed; otherwise the answer line gives them: object ids (separated by spaces or commas, "id:face" for
  /// one face of a polysurface, "id:eN" one edge), "Enter" for the objects selected now, or an option.
  /// </summary>
  public partial class GetObject : GetBaseClass
  {
    List<ObjRef> picked = new List<ObjRef>();
    bool preSelect = true;
    public ObjectType GeometryFilter { get; set; } = ObjectType.AnyObject;
    public GeometryAttributeFilter GeometryAttributeFilter { get; set; } = GeometryAttributeFilter.AcceptAllAttributes;
    public bool SubObjectSelect { get; set; } = true;
    public bool GroupSelect { get; set; }
    public bool ObjectsWerePreselected { get; private set; }
    /// <summary>
    /// The second argument is ignored in this stub: unacceptable preselected objects are always
    /// dropped by Accept, and the remainder is kept if enough remain, whereas RhinoCommon uses this
    /// flag to choose how unacceptable preselected objects are handled.
    /// </summary>
    public void EnablePreSelect(bool enable, bool ignoreUnacceptablePreselectedObjects) { preSelect = enable; }
    GetObjectGeometryFilter customFilter;
    public virtual bool CustomGeometryFilter(RhinoObject rhObject, GeometryBase geometry, ComponentIndex componentIndex)
    {
      return customFilter == null || customFilter(rhObject, geometry, componentIndex);
    }

    public int ObjectCount => picked.Count;
    public ObjRef Object(int index) { return picked[index]; }
    public ObjRef[] Objects() { return picked.ToArray(); }

    public GetResult Get() { return GetMultiple(1, 1); }
    /// <summary>maximumNumber 0 takes any number.</summary>
    public GetResult GetMultiple(int minimumNumber, int maximumNumber)
    {
      picked.Clear();
      ObjectsWerePreselected = false;
      var doc = RhinoDoc.ActiveDoc;
      if (preSelect)
      {
        var pre = Accept(doc.Objects.GetSelectedObjects(false, false).Select(o => new ObjRef(o)), maximumNumber);
        if (pre.Count >= Math.Max(1, minimumNumber))
        {
          picked = pre;
          ObjectsWerePreselected = true;
          RhinoApp.WriteLine(prompt + ": " + picked.Count + " preselected object(s)");
          return result = GetResult.Object;
        }
      }
      while (true)
      {
        var a = NextAnswer();
        if (a != null && (a == "" || a.Equals("Enter", StringComparison.OrdinalIgnoreCase)))
        {
          var sel = Accept(doc.Objects.GetSelectedObjects(false, false).Select(o => new ObjRef(o)), maximumNumber);
          if (sel.Count >= Math.Max(1, minimumNumber)) { picked = sel; return result = GetResult.Object; }
        }
        var r = Common(a);
        if (r != GetResult.NoResult) return r;
        var refs = new List<ObjRef>();
        bool ok = true;
        foreach (var tok in a.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
          var parts = tok.Split(':');
          if (!Guid.TryParse(parts[0], out Guid id) || doc.Objects.Find(id) == null) { ok = false; break; }
          var o = doc.Objects.Find(id);
          if (parts.Length > 1 && int.TryParse(parts[1], out int fi)) refs.Add(new ObjRef(o, new ComponentIndex(ComponentIndexType.BrepFace, fi)));
          else if (parts.Length > 1 && parts[1].StartsWith("e") && int.TryParse(parts[1].Substring(1), out int ei)) refs.Add(new ObjRef(o, new ComponentIndex(ComponentIndexType.BrepEdge, ei)));
          else refs.Add(new ObjRef(o));
        }
        if (ok && refs.Count > 0)
        {
          var acc = Accept(refs, maximumNumber);
          if (acc.Count >= Math.Max(1, minimumNumber))
          {
            picked = acc;
            foreach (var p in picked) p.Object().Select(true);
            return result = GetResult.Object;
          }
          RhinoApp.WriteLine("The object(s) do not fit this selection.");
          continue;
        }
        if (acceptNumber && TryNumber(a, out number)) return result = GetResult.Number;
        if (acceptString) { stringResult = a; return result = GetResult.String; }
        RhinoApp.WriteLine("Object id expected: " + a);
      }
    }

    /// <summary>The references that pass the filters; a polysurface gives its faces where only surfaces are asked for.</summary>
    List<ObjRef> Accept(IEnumerable<ObjRef> refs, int maximumNumber)
    {
      var list = new List<ObjRef>();
      foreach (var r in refs)
      {
        var o = r.Object();
        if (o == null || o.IsDeleted) continue;
        foreach (var x in Expand(r))
        {
          if (!AttributesPass(x)) continue;
          if (!CustomGeometryFilter(o, x.Geometry(), x.GeometryComponentIndex)) continue;
          list.Add(x);
        }
      }
      if (maximumNumber > 0 && list.Count > maximumNumber) list = list.Take(maximumNumber).ToList();
      return list;
    }

    IEnumerable<ObjRef> Expand(ObjRef r)
    {
      var o = r.Object();
      var f = GeometryFilter;
      var type = o.ObjectType;
      if (r.GeometryComponentIndex.ComponentIndexType == ComponentIndexType.BrepFace)
      {
        if ((f & (ObjectType.Surface | ObjectType.Brep)) != 0) yield return r;
        yield break;
      }
      if (r.GeometryComponentIndex.ComponentIndexType == ComponentIndexType.BrepEdge)
      {
        if ((f & ObjectType.EdgeFilter) != 0 && r.Edge() != null) yield return r;
        yield break;
      }
      if (f == ObjectType.AnyObject || f == ObjectType.None) { yield return r; yield break; }
      if (type == ObjectType.Brep || type == ObjectType.Extrusion)
      {
        var b = r.Brep();
        int faces = b?.Faces.Count ?? 0;
        if ((f & (ObjectType.Brep | ObjectType.PolysrfFilter | ObjectType.Extrusion)) != 0 || (faces == 1 && (f & ObjectType.Surface) != 0))
        { yield return r; yield break; }
        if ((f & ObjectType.Surface) != 0 && SubObjectSelect)
          for (int i = 0; i < faces; i++) yield return new ObjRef(o, new ComponentIndex(ComponentIndexType.BrepFace, i));
        // edges asked for: a polysurface gives its edges
        if ((f & ObjectType.EdgeFilter) != 0 && (f & ObjectType.Surface) == 0)
          for (int i = 0; i < (b?.Edges.Count ?? 0); i++) yield return new ObjRef(o, new ComponentIndex(ComponentIndexType.BrepEdge, i));
        yield break;
      }
      if ((type & f) != 0) yield return r;
    }

    bool AttributesPass(ObjRef r)
    {
      var a = GeometryAttributeFilter;
      if (a == GeometryAttributeFilter.AcceptAllAttributes) return true;
      if (r.Object().Geometry is Curve c)
      {
        bool closed = c.IsClosed;
        bool wantClosed = (a & GeometryAttributeFilter.ClosedCurve) != 0, wantOpen = (a & GeometryAttributeFilter.OpenCurve) != 0;
        if (wantClosed || wantOpen) return closed ? wantClosed : wantOpen;
      }
      if (r.Object().Geometry is Brep b)
      {
        bool closed = b.IsSolid;
        bool wantClosed = (a & GeometryAttributeFilter.ClosedPolysrf) != 0, wantOpen = (a & GeometryAttributeFilter.OpenPolysrf) != 0;
        if (wantClosed || wantOpen) return closed ? wantClosed : wantOpen;
      }
      return true;
    }
  }
}
