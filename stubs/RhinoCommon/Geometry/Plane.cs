// Stand-in for Rhino's RhinoCommon: planes and 4x4 transforms (real arithmetic).
using System;

namespace Rhino.Geometry
{
  public partial struct Plane : IEquatable<Plane>
  {
    Point3d origin;
    Vector3d xaxis, yaxis, zaxis;

    public Plane(Point3d origin, Vector3d normal)
    {
      this.origin = origin;
      zaxis = normal; zaxis.Unitize();
      xaxis = new Vector3d(); xaxis.PerpendicularTo(zaxis); xaxis.Unitize();
      yaxis = Vector3d.CrossProduct(zaxis, xaxis); yaxis.Unitize();
    }

    public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
    {
      this.origin = origin;
      xaxis = xDirection; xaxis.Unitize();
      // y is made perpendicular to x within the plane of both
      yaxis = yDirection - xaxis * (yDirection * xaxis); yaxis.Unitize();
      zaxis = Vector3d.CrossProduct(xaxis, yaxis); zaxis.Unitize();
    }

    public Plane(Plane other) { this = other; }

    public Point3d Origin { get { return origin; } set { origin = value; } }
    public Vector3d XAxis { get { return xaxis; } set { xaxis = value; } }
    public Vector3d YAxis { get { return yaxis; } set { yaxis = value; } }
    public Vector3d ZAxis { get { return zaxis; } set { zaxis = value; } }

    public static Plane WorldXY => new Plane { origin = Point3d.Origin, xaxis = Vector3d.XAxis, yaxis = Vector3d.YAxis, zaxis = Vector3d.ZAxis };
    public static Plane Unset => new Plane { origin = Point3d.Unset, xaxis = Vector3d.Unset, yaxis = Vector3d.Unset, zaxis = Vector3d.Unset };

    public bool IsValid => origin.IsValid && zaxis.IsValid && !zaxis.IsZero && Math.Abs(xaxis * yaxis) < 1e-9 && Math.Abs(zaxis.Length - 1) < 1e-9;

    public Point3d PointAt(double u, double v) { return origin + xaxis * u + yaxis * v; }
    public bool ClosestParameter(Point3d testPoint, out double s, out double t)
    {
      var d = testPoint - origin;
      s = d * xaxis; t = d * yaxis;
      return true;
    }
    public Point3d ClosestPoint(Point3d testPoint)
    {
      ClosestParameter(testPoint, out double s, out double t);
      return PointAt(s, t);
    }
    public double DistanceTo(Point3d testPoint) { return (testPoint - origin) * zaxis; }
    public bool Transform(Transform xform)
    {
      var o = xform * origin;
      var x = xform * (origin + xaxis) - o;
      var y = xform * (origin + yaxis) - o;
      this = new Plane(o, x, y);
      return IsValid;
    }
    public void Flip() { var t = xaxis; xaxis = yaxis; yaxis = t; zaxis = -zaxis; }
    /// <summary>
    /// Returns a bool here, whereas RhinoCommon returns a PlaneFitResult and fits a least-squares
    /// plane to the points in any order. The Newell sum used here depends on the points forming a
    /// polygon in order, and gives a tiny normal for collinear input.
    /// </summary>
    public static bool FitPlaneToPoints(System.Collections.Generic.IEnumerable<Point3d> points, out Plane plane)
    {
      plane = Unset;
      var list = new System.Collections.Generic.List<Point3d>(points);
      if (list.Count < 3) return false;
      // Newell's method gives the normal of a planar polygon
      Vector3d n = Vector3d.Zero;
      Point3d c = Point3d.Origin;
      for (int i = 0; i < list.Count; i++)
      {
        Point3d a = list[i], b = list[(i + 1) % list.Count];
        n += new Vector3d((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y));
        c += (Vector3d)a;
      }
      c /= list.Count;
      if (n.IsTiny()) return false;
      plane = new Plane(c, n);
      return true;
    }

    public static bool operator ==(Plane a, Plane b) { return a.origin == b.origin && a.xaxis == b.xaxis && a.yaxis == b.yaxis && a.zaxis == b.zaxis; }
    public static bool operator !=(Plane a, Plane b) { return !(a == b); }
    public bool Equals(Plane other) { return this == other; }
    public override bool Equals(object obj) { return obj is Plane p && this == p; }
    public override int GetHashCode() { return origin.GetHashCode() ^ zaxis.GetHashCode(); }
    public override string ToString() { return "Origin=" + origin + " XAxis=" + xaxis + ", YAxis=" + yaxis + ", ZAxis=" + zaxis; }
  }

  public partial struct Transform : IEquatable<Transform>
  {
    public double M00, M01, M02, M03, M10, M11, M12, M13, M20, M21, M22, M23, M30, M31, M32, M33;

    public Transform(double diagonalValue) : this()
    {
      M00 = M11 = M22 = diagonalValue; M33 = 1.0;
    }

    public static Transform Identity => new Transform(1.0);
    public static Transform Unset
    {
      get
      {
        var t = new Transform();
        for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) t[r, c] = RhinoMath.UnsetValue;
        return t;
      }
    }

    public double this[int row, int column]
    {
      get
      {
        switch (row * 4 + column)
        {
          case 0: return M00; case 1: return M01; case 2: return M02; case 3: return M03;
          case 4: return M10; case 5: return M11; case 6: return M12; case 7: return M13;
          case 8: return M20; case 9: return M21; case 10: return M22; case 11: return M23;
          case 12: return M30; case 13: return M31; case 14: return M32; case 15: return M33;
        }
        throw new IndexOutOfRangeException();
      }
      set
      {
        switch (row * 4 + column)
        {
          case 0: M00 = value; break; case 1: M01 = value; break; case 2: M02 = value; break; case 3: M03 = value; break;
          case 4: M10 = value; break; case 5: M11 = value; break; case 6: M12 = value; break; case 7: M13 = value; break;
          case 8: M20 = value; break; case 9: M21 = value; break; case 10: M22 = value; break; case 11: M23 = value; break;
          case 12: M30 = value; break; case 13: M31 = value; break; case 14: M32 = value; break; case 15: M33 = value; break;
          default: throw new IndexOutOfRangeException();
        }
      }
    }

    public static Transform Translation(Vector3d motion)
    {
      var t = Identity; t.M03 = motion.X; t.M13 = motion.Y; t.M23 = motion.Z;
      return t;
    }

    /// <summary>Rotation by angle (radians) around the axis through center (right-hand rule).</summary>
    public static Transform Rotation(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
    {
      return Rotation(Math.Sin(angleRadians), Math.Cos(angleRadians), rotationAxis, rotationCenter);
    }
    public static Transform Rotation(double sinAngle, double cosAngle, Vector3d rotationAxis, Point3d rotationCenter)
    {
      var a = rotationAxis; a.Unitize();
      double s = sinAngle, c = cosAngle, t = 1 - c;
      var r = Identity;
      r.M00 = t * a.X * a.X + c; r.M01 = t * a.X * a.Y - s * a.Z; r.M02 = t * a.X * a.Z + s * a.Y;
      r.M10 = t * a.X * a.Y + s * a.Z; r.M11 = t * a.Y * a.Y + c; r.M12 = t * a.Y * a.Z - s * a.X;
      r.M20 = t * a.X * a.Z - s * a.Y; r.M21 = t * a.Y * a.Z + s * a.X; r.M22 = t * a.Z * a.Z + c;
      var p = rotationCenter;
      r.M03 = p.X - (r.M00 * p.X + r.M01 * p.Y + r.M02 * p.Z);
      r.M13 = p.Y - (r.M10 * p.X + r.M11 * p.Y + r.M12 * p.Z);
      r.M23 = p.Z - (r.M20 * p.X + r.M21 * p.Y + r.M22 * p.Z);
      return r;
    }

    /// <summary>Maps plane0 onto plane1 (origin to origin, axes to axes).</summary>
    public static Transform PlaneToPlane(Plane plane0, Plane plane1)
    {
      return FromFrame(plane1) * ToFrame(plane0);
    }
    /// <summary>Coordinates change from plane0 to plane1 (ChangeBasis(WorldXY, p) gives world->plane coordinates).</summary>
    public static Transform ChangeBasis(Plane plane0, Plane plane1)
    {
      return ToFrame(plane1) * FromFrame(plane0);
    }

    // plane coordinates -> world
    static Transform FromFrame(Plane p)
    {
      var t = Identity;
      t.M00 = p.XAxis.X; t.M01 = p.YAxis.X; t.M02 = p.ZAxis.X; t.M03 = p.Origin.X;
      t.M10 = p.XAxis.Y; t.M11 = p.YAxis.Y; t.M12 = p.ZAxis.Y; t.M13 = p.Origin.Y;
      t.M20 = p.XAxis.Z; t.M21 = p.YAxis.Z; t.M22 = p.ZAxis.Z; t.M23 = p.Origin.Z;
      return t;
    }
    // world -> plane coordinates (the axes are orthonormal, so the inverse is the transpose)
    static Transform ToFrame(Plane p)
    {
      var t = Identity;
      t.M00 = p.XAxis.X; t.M01 = p.XAxis.Y; t.M02 = p.XAxis.Z;
      t.M10 = p.YAxis.X; t.M11 = p.YAxis.Y; t.M12 = p.YAxis.Z;
      t.M20 = p.ZAxis.X; t.M21 = p.ZAxis.Y; t.M22 = p.ZAxis.Z;
      var o = (Vector3d)p.Origin;
      t.M03 = -(p.XAxis * o); t.M13 = -(p.YAxis * o); t.M23 = -(p.ZAxis * o);
      return t;
    }

    public static Transform operator *(Transform a, Transform b)
    {
      var t = new Transform();
      for (int r = 0; r < 4; r++)
        for (int c = 0; c < 4; c++)
        {
          double s = 0;
          for (int k = 0; k < 4; k++) s += a[r, k] * b[k, c];
          t[r, c] = s;
        }
      return t;
    }
    public static Point3d operator *(Transform m, Point3d p)
    {
      double x = m.M00 * p.X + m.M01 * p.Y + m.M02 * p.Z + m.M03;
      double y = m.M10 * p.X + m.M11 * p.Y + m.M12 * p.Z + m.M13;
      double z = m.M20 * p.X + m.M21 * p.Y + m.M22 * p.Z + m.M23;
      double w = m.M30 * p.X + m.M31 * p.Y + m.M32 * p.Z + m.M33;
      if (w != 0 && w != 1) { x /= w; y /= w; z /= w; }
      return new Point3d(x, y, z);
    }
    public static Vector3d operator *(Transform m, Vector3d v)
    {
      return new Vector3d(m.M00 * v.X + m.M01 * v.Y + m.M02 * v.Z,
                          m.M10 * v.X + m.M11 * v.Y + m.M12 * v.Z,
                          m.M20 * v.X + m.M21 * v.Y + m.M22 * v.Z);
    }
    public static bool operator ==(Transform a, Transform b)
    {
      for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) if (a[r, c] != b[r, c]) return false;
      return true;
    }
    public static bool operator !=(Transform a, Transform b) { return !(a == b); }
    public bool Equals(Transform other) { return this == other; }
    public override bool Equals(object obj) { return obj is Transform t && this == t; }
    public override int GetHashCode() { return M00.GetHashCode() ^ M03.GetHashCode() ^ M13.GetHashCode() ^ M23.GetHashCode(); }
    public override string ToString()
    {
      return string.Format(System.Globalization.CultureInfo.InvariantCulture, "R0=({0},{1},{2},{3}), R1=({4},{5},{6},{7}), R2=({8},{9},{10},{11}), R3=({12},{13},{14},{15})",
        M00, M01, M02, M03, M10, M11, M12, M13, M20, M21, M22, M23, M30, M31, M32, M33);
    }
  }
}
