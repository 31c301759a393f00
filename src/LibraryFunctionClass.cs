/*
 * Computes the gravitational effect of rectangular prisms at each station point. Each prism has a
 * corner (x0, y0, z0), extents (dx, dy, dz) and density rho. okabe_GFM sums a closed-form term
 * over the prism's eight corners using rijk, weights it by density, and adds every body into one
 * value per station.
 */
using System;


namespace PribeNex
{
    public class LibraryFunctionClass
    {

        public const double GRAV = 6.67384e-11;
        private double rijk(double ai, double bj, double ck)
        {
            // Euclidean distance from the station to one prism corner, given the three coordinate
            // offsets.
            return Math.Sqrt(ai * ai + bj * bj + ck * ck);
        }

        private double[] zeros(int n)
        {
            double[] res = new double[n];
            for (int i = 0; i < n; i++) { res[i] = 0.0; }
            return res;
        }

        public double[] okabe_GFM(DataTypeClass.Bodies[] body, DataTypeClass.XYZ[] station)
        {
            int nb = body.Length;
            int nn = station.Length;
            double[] grav = zeros(nn);
            double[] x = new double[2];
            double[] y = new double[2];
            double[] z = new double[2];
            double[] X = new double[2];
            double[] Y = new double[2];
            double[] Z = new double[2];
            for (int ii = 0; ii < nn; ii++)
            {
                for (int n = 0; n < nb; n++)
				{
					double U = 0.0;
					x[0] = body[n].x0; y[0] = body[n].y0; z[0] = body[n].z0; 
					// Index 0 holds the prism's starting corner and index 1 the opposite corner,
					// so j, k and m each pick one of the eight corners.
					x[1] = body[n].x0 + body[n].dx; y[1] = body[n].y0 + body[n].dy; z[1] = body[n].z0 + body[n].dz;

					for(int j = 0; j < 2; j++)
						for (int k = 0; k < 2; k++)
							for (int m = 0; m < 2; m++)
							{
								X[j] = station[ii].x - x[j];
								Y[k] = station[ii].y - y[k];
								Z[m] = station[ii].z - z[m];
								
								double r = rijk(X[j], Y[k], Z[m]);
								double D1 = (j == 0) ? -1: 1;
								double D2 = (k == 0) ? -1: 1;
								double D3 = (m == 0) ? -1: 1;
								double jkm = D1 * D2 * D3;
								// The corner sign D1*D2*D3 is +1 when an odd number of indices are
								// 1, e.g. j=1,k=0,m=0 gives 1*-1*-1 = +1, so the eight corners
								// alternate.
								U = U + jkm * (X[j] * Math.Log(Y[k] + r) + Y[k] * Math.Log(X[j] + r) + 2.0 * Z[m] * Math.Atan((X[j] + Y[k] + r) / Z[m]));
							}
					// Density scales the corner sum, so a body with rho 0 adds nothing to this
					// station.
					grav[ii] += body[n].rho * U;
				}
				// The factor -GRAV * 1e11 equals -6.67384, because 1e11 cancels the e-11 exponent
				// of G.
				grav[ii] *= -1.0 * GRAV * 1e11;
            }
            return grav;
        }
    }
}
