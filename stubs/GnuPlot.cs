// Stand-in for the gnuplot wrapper AwokeKnowing.GnuplotCSharp: only the members GFM calls.
// It hands the work to the gnuplot program, started once and fed through its standard input.
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace AwokeKnowing.GnuplotCSharp
{
    public static class GnuPlot
    {
        private static Process gnuplot;
        private static StreamWriter input;

        private static StreamWriter Input()
        {
            if (gnuplot == null || gnuplot.HasExited)
            {
                ProcessStartInfo info = new ProcessStartInfo("gnuplot");
                info.UseShellExecute = false;
                info.RedirectStandardInput = true;
                gnuplot = Process.Start(info);
                input = gnuplot.StandardInput;
            }
            return input;
        }

        public static void Set(string options)
        {
            Input().WriteLine("set " + options);
            input.Flush();
        }

        public static void SPlot(double[] x, double[] y, double[] z, string options)
        {
            StreamWriter w = Input();
            w.WriteLine("splot '-' " + options);
            for (int i = 0; i < x.Length; i++)
            {
                w.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x[i], y[i], z[i]));
            }
            w.WriteLine("e");
            w.Flush();
        }
    }
}
