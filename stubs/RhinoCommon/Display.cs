// Stand-in for Rhino's RhinoCommon: views, viewports and the display pipeline (nothing is drawn).
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.Display
{
  public partial class ViewTable : IEnumerable<RhinoView>
  {
    readonly RhinoDoc doc;
    readonly List<RhinoView> views = new List<RhinoView>();
    internal ViewTable(RhinoDoc doc)
    {
      this.doc = doc;
      foreach (var name in new[] { "Top", "Front", "Right", "Perspective" }) views.Add(new RhinoView(doc, name));
      ActiveView = views[0];
    }
    public RhinoView ActiveView { get; set; }
    /// <summary>Counts redraw requests; nothing is drawn.</summary>
    public int RedrawCount { get; private set; }
    public void Redraw() { RedrawCount++; }
    public IEnumerator<RhinoView> GetEnumerator() { return views.GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class ViewEventArgs : EventArgs { }

  public partial class RhinoView
  {
    internal RhinoView(RhinoDoc doc, string name)
    {
      Document = doc;
      MainViewport = new RhinoViewport(this, name);
    }
    public RhinoDoc Document { get; }
    public RhinoViewport MainViewport { get; }
    public RhinoViewport ActiveViewport => MainViewport;
    /// <summary>
    /// A fixed 800 by 600 rectangle at the origin, where Rhino gives the view window's actual
    /// screen position and size.
    /// </summary>
    public Rectangle ScreenRectangle => new Rectangle(0, 0, 800, 600);
    public void Redraw() { Document.Views.Redraw(); }
    /// <summary>
    /// Nothing in this stub raises Destroy, whereas Rhino raises it when a view is closed.
    /// </summary>
    public static event EventHandler<ViewEventArgs> Destroy;
  }

  public partial class RhinoViewport
  {
    Plane cplane = Plane.WorldXY;
    internal RhinoViewport(RhinoView parent, string name)
    {
      ParentView = parent; Name = name;
      if (name == "Front") cplane = new Plane(Point3d.Origin, Vector3d.XAxis, Vector3d.ZAxis);
      else if (name == "Right") cplane = new Plane(Point3d.Origin, Vector3d.YAxis, Vector3d.ZAxis);
    }
    public RhinoView ParentView { get; }
    public string Name { get; set; }
    public Plane ConstructionPlane() { return cplane; }
    public DisplayModeDescription DisplayMode { get; set; } = DisplayModeDescription.Wireframe;
  }

  public partial class DrawEventArgs : EventArgs
  {
    public DisplayPipeline Display { get; } = new DisplayPipeline();
    public RhinoViewport Viewport { get; internal set; }
  }

  /// <summary>The drawing calls of a view; a headless host draws nothing.</summary>
  public partial class DisplayPipeline
  {
    public void DrawBrepWires(Brep brep, Color color) { }
    public void DrawBrepShaded(Brep brep, DisplayMaterial material) { }
  }

  public partial class DisplayModeDescription
  {
    DisplayModeDescription(string name) { EnglishName = name; LocalName = name; }
    public string EnglishName { get; }
    public string LocalName { get; }
    public static DisplayModeDescription Wireframe { get; } = new DisplayModeDescription("Wireframe");
  }

  public partial class DisplayMaterial
  {
    public DisplayMaterial(Color diffuse) { Diffuse = diffuse; }
    public Color Diffuse { get; set; } = Color.White;
  }
}
