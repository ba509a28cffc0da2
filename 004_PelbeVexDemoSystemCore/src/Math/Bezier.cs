/*
 * Evaluates points on a Bézier curve defined by the array handed to the constructor. The class
 * keeps that array reference, so later edits to the array show through. There are three evaluation
 * paths: power-basis coefficients, explicit cubic Bernstein weights, and weights from
 * Bernstein.BasisPolynomials. Each returns Point.Empty when there are fewer than four points.
 */
using System;
using System.Drawing;

namespace PelbeVex.DemoSystem.Core.Math
{
    public class Bezier
    {
        private Point[] points;

        public Bezier(Point[] points)
        {
            this.points = points;
        }

        public Point GetPointOnCubicBezierOld(float t)
        {
            float ax, bx, cx;
            float ay, by, cy;
            float tSquared, tCubed;
            Point result = Point.Empty;

            /* calculate the polynomial coefficients */
            if (points.Length >= 4)
            {
                // Power form is P(t) = a·t³ + b·t² + c·t + P0. For X values 0, 10, 20, 30: c = 30,
                // b = 30 - 30 = 0 and a = 30 - 0 - 30 - 0 = 0. So t = 0.5 gives 15.
                cx = (float)(3.0 * (points[1].X - points[0].X));
                bx = (float)(3.0 * (points[2].X - points[1].X) - cx);
                ax = points[3].X - points[0].X - cx - bx;

                cy = (float)(3.0 * (points[1].Y - points[0].Y));
                by = (float)(3.0 * (points[2].Y - points[1].Y) - cy);
                ay = points[3].Y - points[0].Y - cy - by;

                /* calculate the curve point at parameter value t */
                tSquared = t * t;
                tCubed = tSquared * t;

                // The cast truncates toward zero rather than rounding.
                result.X = (int)(ax * tCubed + bx * tSquared + cx * t + points[0].X);
                result.Y = (int)(ay * tCubed + by * tSquared + cy * t + points[0].Y);
            }

            return result;
        }

        public Point GetPointOnCubicBezierSimple(float t)
        {
            Point p = Point.Empty;
            if (points.Length >= 4)
            {
                float c;
                float invT = 1 - t;

                // Weights are (1-t)³, 3t(1-t)², 3t²(1-t) and t³. Each weighted term is cast to int
                // on its own before it is added.
                c = invT * invT * invT;
                p.X = (int)(c * points[0].X);
                p.Y = (int)(c * points[0].Y);

                c = 3.0f * t * invT * invT;
                p.X += (int)(c * points[1].X);
                p.Y += (int)(c * points[1].Y);

                c = 3.0f * t * t * invT;
                p.X += (int)(c * points[2].X);
                p.Y += (int)(c * points[2].Y);

                c = t * t * t;
                p.X += (int)(c * points[3].X);
                p.Y += (int)(c * points[3].Y);
            }

            return p;
        }

        public Point GetPointOnCubicBezier(float t) 
        {
 
            Point p = Point.Empty;
            if (points.Length >= 4)
            {
                // The weights come from Bernstein.BasisPolynomials, given the full point count and
                // t. The loop indexes points by the basis length, so that length must not exceed
                // points.Length.
                float[] basis = Bernstein.BasisPolynomials(points.Length, t);
                float x=0, y=0;
                for (int i = 0; i < basis.Length; ++i) 
                {
                    x += points[i].X * basis[i];
                    y += points[i].Y * basis[i];
                }

                // Uses banker's rounding: 2.5 becomes 2 and 3.5 becomes 4.
                p.X = (int)System.Math.Round(x, 0, MidpointRounding.ToEven);
                p.Y = (int)System.Math.Round(y, 0, MidpointRounding.ToEven);

                return p;
            }

            return p;
        }
    }
}
