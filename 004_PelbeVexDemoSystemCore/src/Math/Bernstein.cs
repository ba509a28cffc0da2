/*
 * Evaluates the n Bernstein basis polynomials of degree n-1 at t. Slot i holds
 * (n-1)!/(i!(n-1-i)!)·t^i·(1-t)^(n-1-i).
 */
using System;

namespace PelbeVex.DemoSystem.Core.Math
{
	public class Bernstein
	{
		public static float[] BasisPolynomials(int n, float t)
		{
			float[] result = new float[n];
			float[,] u = new float[2,n];
			float t_to_i = t;
			float oneMinusT_power_j = 1.0f - t;

			u[0,0] = 1.0f;
			u[1,n-1] = 1.0f;

			float val = factorial(n-1);

			for(int i=1; i<n; ++i) {
				u[0,i] = t_to_i;
				u[1,n-1-i] = oneMinusT_power_j;

				// Row 0 holds t^j and row 1 holds (1-t)^(n-1-j). Once i reaches the middle, both
				// factors for slots i and n-1-i are filled. For n=3 and t=0.5 the result is 0.25,
				// 0.5, 0.25.
				if( i>(n/2 - 1)) {
					float v = factorial(i);
					float w = factorial(n-1-i);
					result[i] = val/(v*w) * u[0,i] * u[1,i];
					v = factorial(n-1-i);
					w = factorial(i);
					result[n-1-i] = val/(v*w) * u[0,n-1-i] * u[1,n-1-i];
				}

				t_to_i *= t;
				oneMinusT_power_j *= (1.0f-t);
			}

			return result;
		}

		private static int factorial(int n)
		{
			int m=1;
			for(int i=1; i<=n; i++) {
				m *= i;
			}
			return m;
		}

	}
}
