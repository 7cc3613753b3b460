using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace madCAMLib
{
    //----------------------------------------------------
    // Settings of the 2D profiling (Profiling2DDLG.GetSettings)
    //----------------------------------------------------
    public class SettingParameters
    {
        public double stocktoleave;
        public double top;
        public double bottom;
        public double offset;
        public double stepdown;
        public double stepover;
        public double skin;
        public double through;
        public double clearance;
        public double leadradius;
        public double ramplength;
        public double sideramplength;
        public double raiseradius;
        public double minradius;
        public double maxcurveheight;
        public int direction;       // 0 climb, 1 conventional
        public int curveside;       // 0 left/outside, 1 right/inside
        public bool oncurve;
        public int radiuscomp;
        public bool pitch;
    }

    //----------------------------------------------------
    // Offsets of polylines in their XY plane and the levels of a 2D toolpath
    //----------------------------------------------------
    public class McOffsetTools
    {
        public static SettingParameters settings = new SettingParameters();

        /// <summary>
        /// Twice the signed area of the polyline seen from above; positive when counterclockwise.
        /// </summary>
        public static double Area(List<Point3d> pnts)
        {
            double a = 0;
            for (int i = 0; i < pnts.Count; i++)
            {
                Point3d p = pnts[i];
                Point3d q = pnts[(i + 1) % pnts.Count];
                a += p.X * q.Y - q.X * p.Y;
            }
            return (a);
        }

        /// <summary>
        /// The polyline moved sideways by dist, to the left of its direction when positive; corners
        /// are mitred. null when the offset folds over itself (an inside offset wider than the
        /// shape). A closed polyline ends on its start.
        /// </summary>
        public static List<Point3d> Offset(List<Point3d> pnts, bool closed, double dist)
        {
            List<Point3d> p = new List<Point3d>();
            foreach (Point3d q in pnts)
            {
                if (p.Count == 0 || p[p.Count - 1].DistanceTo(q) > 1e-9) p.Add(q);
            }
            if (closed && p.Count > 1 && p[0].DistanceTo(p[p.Count - 1]) < 1e-9) p.RemoveAt(p.Count - 1);
            int n = p.Count;
            if (n < 2 || (closed && n < 3)) return (null);
            Vector3d[] nrm = new Vector3d[closed ? n : n - 1];     // left normal of edge i (p[i] to p[i+1])
            for (int i = 0; i < nrm.Length; i++)
            {
                Vector3d e = new Vector3d(p[(i + 1) % n].X - p[i].X, p[(i + 1) % n].Y - p[i].Y, 0);
                double l = e.Length;
                nrm[i] = l > 0 ? new Vector3d(-e.Y / l, e.X / l, 0) : new Vector3d(0, 0, 0);
            }
            List<Point3d> r = new List<Point3d>();
            for (int i = 0; i < n; i++)
            {
                Vector3d n1, n2;
                if (closed)
                {
                    n1 = nrm[(i + n - 1) % n];
                    n2 = nrm[i];
                }
                else
                {
                    n1 = nrm[i > 0 ? i - 1 : 0];
                    n2 = nrm[i < n - 1 ? i : n - 2];
                }
                double c = 1 + (n1.X * n2.X + n1.Y * n2.Y);
                Vector3d m = c > 1e-6 ? (n1 + n2) / c : n1;
                r.Add(new Point3d(p[i].X + dist * m.X, p[i].Y + dist * m.Y, p[i].Z));
            }
            // an edge that turned round means the offset went past the opposite side
            for (int i = 0; i < nrm.Length; i++)
            {
                Point3d a = r[i], b = r[(i + 1) % n];
                double dot = (b.X - a.X) * (p[(i + 1) % n].X - p[i].X) + (b.Y - a.Y) * (p[(i + 1) % n].Y - p[i].Y);
                if (dot <= 0) return (null);
            }
            if (closed)
            {
                if (Area(r) * Area(p) <= 0) return (null);
                r.Add(r[0]);
            }
            return (r);
        }

        /// <summary>
        /// The cutting levels from the material top down to the bottom less the break-through, a
        /// step down apart, with a skin cut above the last level.
        /// </summary>
        public static List<double> Levels(SettingParameters s)
        {
            List<double> levels = new List<double>();
            double bottom = s.bottom - s.through;
            double last = s.skin > 0 ? bottom + s.skin : bottom;
            if (s.stepdown > 0)
            {
                for (double z = s.top - s.stepdown; z > last + 1e-9; z -= s.stepdown) levels.Add(z);
            }
            if (s.skin > 0 && last < s.top) levels.Add(last);
            levels.Add(bottom);
            return (levels);
        }
    }
}
