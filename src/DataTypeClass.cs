namespace PribeNex
{
    public class DataTypeClass
    {
        /// <summary>
        /// One rectangular body: corner (x0, y0, z0), sides dx, dy, dz and density rho in g/cc.
        /// </summary>
        public struct Bodies
        {
            public double x0, y0, z0, dx, dy, dz, rho;
        }

        /// <summary>
        /// One station position.
        /// </summary>
        public struct XYZ
        {
            public double x, y, z;
        }
    }
}
