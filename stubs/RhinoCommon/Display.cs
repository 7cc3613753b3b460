// Stand-in for Rhino's RhinoCommon: views, viewports and display conduits (nothing is drawn).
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
    public RhinoDoc Document => doc;
    public RhinoView ActiveView { get; set; }
    public int Count => views.Count;
    /// <summary>Counts redraw requests; nothing is drawn.</summary>
    public int RedrawCount { get; private set; }
    public void Redraw() { RedrawCount++; }
    public bool RedrawEnabled { get; set; } = true;
    public RhinoView Find(string mainViewportName, bool compareCaptions) { return views.Find(v => string.Equals(v.MainViewport.Name, mainViewportName, StringComparison.OrdinalIgnoreCase)); }
    public IEnumerator<RhinoView> GetEnumerator() { return views.GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class ViewEventArgs : EventArgs
  {
    internal ViewEventArgs(RhinoView view) { View = view; }
    public RhinoView View { get; }
  }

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
    public Rectangle ClientRectangle => new Rectangle(0, 0, 800, 600);
    public Rectangle ScreenRectangle => new Rectangle(0, 0, 800, 600);
    public Size Size => ClientRectangle.Size;
    public void Redraw() { Document.Views.Redraw(); }
    public IntPtr Handle => IntPtr.Zero;
    public static event EventHandler<ViewEventArgs> Create;
    public static event EventHandler<ViewEventArgs> Destroy;
    internal static void RaiseDestroy(RhinoView v) { RhinoApp.Raise(Destroy, new ViewEventArgs(v)); }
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
    public Guid Id { get; } = Guid.NewGuid();
    public Plane ConstructionPlane() { return cplane; }
    public DisplayModeDescription DisplayMode { get; set; } = DisplayModeDescription.Wireframe;
    public void SetConstructionPlane(Plane plane) { cplane = plane; }
    public void SetConstructionPlane(DocObjects.ConstructionPlane cplane) { this.cplane = cplane.Plane; }
    public bool IsPerspectiveProjection => Name == "Perspective";
    public Vector3d CameraDirection => Name == "Perspective" ? new Vector3d(-1, 1, -1) : -cplane.ZAxis;
    public Rectangle Bounds => new Rectangle(0, 0, 800, 600);
    public Size Size => Bounds.Size;
  }

  /// <summary>Draws in the views: nothing is drawn here; conduits are kept enabled or not.</summary>
  public abstract partial class DisplayConduit
  {
    public bool Enabled { get; set; }
    protected virtual void CalculateBoundingBox(CalculateBoundingBoxEventArgs e) { }
    protected virtual void CalculateBoundingBoxZoomExtents(CalculateBoundingBoxEventArgs e) { }
    protected virtual void PreDrawObjects(DrawEventArgs e) { }
    protected virtual void PostDrawObjects(DrawEventArgs e) { }
    protected virtual void DrawForeground(DrawEventArgs e) { }
    protected virtual void DrawOverlay(DrawEventArgs e) { }
  }

  public partial class DrawEventArgs : EventArgs
  {
    public DisplayPipeline Display { get; } = new DisplayPipeline();
    public RhinoViewport Viewport { get; internal set; }
    public RhinoDoc RhinoDoc => RhinoDoc.ActiveDoc;
  }

  public partial class CalculateBoundingBoxEventArgs : DrawEventArgs
  {
    public BoundingBox BoundingBox { get; private set; } = BoundingBox.Empty;
  }

  /// <summary>The drawing calls of a view; a headless host draws nothing.</summary>
  public partial class DisplayPipeline
  {
    public void DrawLine(Line line, Color color) { }
    public void DrawLine(Line line, Color color, int thickness) { }
    public void DrawLine(Point3d from, Point3d to, Color color) { }
    public void DrawLine(Point3d from, Point3d to, Color color, int thickness) { }
    public void DrawLines(IEnumerable<Line> lines, Color color) { }
    public void DrawLines(IEnumerable<Line> lines, Color color, int thickness) { }
    public void DrawPolyline(IEnumerable<Point3d> polyline, Color color) { }
    public void DrawPolyline(IEnumerable<Point3d> polyline, Color color, int thickness) { }
    public void DrawCurve(Curve curve, Color color) { }
    public void DrawCurve(Curve curve, Color color, int thickness) { }
    public void DrawCircle(Circle circle, Color color) { }
    public void DrawCircle(Circle circle, Color color, int thickness) { }
    public void DrawPoint(Point3d point, Color color) { }
    public void DrawPoint(Point3d point, PointStyle style, int radius, Color color) { }
    public void DrawBrepWires(Brep brep, Color color) { }
    public void DrawBrepWires(Brep brep, Color color, int wireDensity) { }
    public void DrawBrepShaded(Brep brep, DisplayMaterial material) { }
    public void DrawBox(Box box, Color color) { }
    public void DrawBox(BoundingBox box, Color color) { }
  }

  public partial class DisplayModeDescription
  {
    DisplayModeDescription(string name) { EnglishName = name; LocalName = name; }
    public string EnglishName { get; }
    public string LocalName { get; }
    public Guid Id { get; } = Guid.NewGuid();
    public static DisplayModeDescription Wireframe { get; } = new DisplayModeDescription("Wireframe");
    public static DisplayModeDescription Shaded { get; } = new DisplayModeDescription("Shaded");
    public static DisplayModeDescription Rendered { get; } = new DisplayModeDescription("Rendered");
    public static DisplayModeDescription[] GetDisplayModes() { return new[] { Wireframe, Shaded, Rendered }; }
    public static DisplayModeDescription FindByName(string englishName)
    {
      return Array.Find(GetDisplayModes(), d => d.EnglishName.Equals(englishName, StringComparison.OrdinalIgnoreCase));
    }
  }

  public enum PointStyle { Simple = 0, ControlPoint = 1, ActivePoint = 2, RoundSimple = 3, RoundControlPoint = 4, RoundActivePoint = 5, X = 6, Circle = 7 }

  public partial class DisplayMaterial
  {
    public DisplayMaterial() { }
    public DisplayMaterial(Color diffuse) { Diffuse = diffuse; }
    public DisplayMaterial(Color diffuse, double transparency) { Diffuse = diffuse; Transparency = transparency; }
    public Color Diffuse { get; set; } = Color.White;
    public double Transparency { get; set; }
  }
}

namespace Rhino.DocObjects
{
  public partial class ConstructionPlane
  {
    public Plane Plane { get; set; } = Plane.WorldXY;
    public string Name { get; set; }
  }
}
