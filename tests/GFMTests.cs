/*
 * Drives GFMForm through its buttons and private tables. Helpers build string tables shaped like
 * the Load handlers' output and merge them into the form's private DataTables by reflection. Tests
 * then click buttons and read back grids, counts and responses. The physics test compares two
 * cubes' computed responses with point-mass sums within 1%. The library tests cover empty body
 * lists, a station level with a body's top face, and unparsable cells.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PribeNex;
using Xunit;

public class GFMTests
{
    /// <summary>
    /// Gravitational constant in SI units, used only by the point-mass reference.
    /// </summary>
    const double G = 6.67384e-11;

    // A table as the Load handlers build it: No first, then the file's fields as strings.
    static DataTable Table(string[] columns, params string[][] rows)
    {
        DataTable dt = new DataTable();
        foreach (string c in columns) dt.Columns.Add(c, typeof(string));
        // Row numbers start at 1 and fill the No column, so each row's fields shift right by one;
        // a 7-field body row fills all 8 BodyColumns.
        int j = 1;
        foreach (string[] r in rows)
        {
            object[] row = new object[r.Length + 1];
            row[0] = (j++).ToString();
            r.CopyTo(row, 1);
            dt.Rows.Add(row);
        }
        return dt;
    }

    // Merges rows into the form's private table, as the Load handlers do.
    static DataTable Fill(GFMForm form, string name, string[] columns, params string[][] rows)
    {
        // A misspelled field name makes GetField return null and fails here with
        // NullReferenceException.
        DataTable table = (DataTable)typeof(GFMForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        // Merging keeps the form's own table instance, so the test and later clicks share the same
        // object.
        table.Merge(Table(columns, rows));
        return table;
    }

    static readonly string[] BodyColumns = { "No", "X 0", "Y 0", "Z 0", "dx", "dy", "dz", "Density (gr/cc)" };
    static readonly string[] StationColumns = { "No", "X", "Y", "Z", "response (uGal)" };

    // A button clicks only on a shown form, as a user sees it.
    static GFMForm Open()
    {
        GFMForm form = new GFMForm();
        form.Show();
        return form;
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // Searches child controls recursively and takes the first match; an unknown name throws
        // IndexOutOfRangeException.
        return (T)form.Controls.Find(name, true)[0];
    }

    // 100 m cube of 1 g/cc (1e9 kg) centred at (cx, 0, 300): point-mass response in uGal.
    static double PointMass(double cx, double sx)
    {
        // The cube spans z 250 to 350, so its centre is at depth 300; with sx = cx this gives r =
        // 300.
        double r = Math.Sqrt((sx - cx) * (sx - cx) + 300 * 300);
        // Vertical pull in m/s^2 times 1e8 gives uGal; at r = 300 this is 0.0667384 / 90000 * 1e8,
        // about 74.15 uGal.
        return G * 1e9 * 300 / (r * r * r) * 1e8;
    }

    [Fact]
    public void StartShowsBothGridsWithHeadersAndZeroCounts()
    {
        // The form is never shown, so these checks see only the state the constructor leaves.
        using (GFMForm form = new GFMForm())
        {
            Assert.Equal("Gravity Forward Modeling (GFM)", form.Text);
            DataGridView bodies = Find<DataGridView>(form, "bodydataGridView");
            DataGridView stations = Find<DataGridView>(form, "ResponsedataGridView");
            Assert.Equal(BodyColumns, ((DataTable)bodies.DataSource).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(StationColumns, ((DataTable)stations.DataSource).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("0", Find<TextBox>(form, "nBodiestextBox").Text);
            Assert.Equal("0", Find<TextBox>(form, "nStationstextBox").Text);
        }
    }

    [Fact]
    public void CalculateWritesEachStationsSummedResponse()
    {
        using (GFMForm form = Open())
        {
            // Two 100 m cubes of 1 g/cc centred at x = 0 and x = 500, both 300 m deep.
            Fill(form, "BodiesDataTable", BodyColumns,
                new[] { "-50", "-50", "250", "100", "100", "100", "1" },
                new[] { "450", "-50", "250", "100", "100", "100", "1" });
            DataTable stations = Fill(form, "StationsDataTable", StationColumns,
                new[] { "0", "0", "0" }, new[] { "250", "0", "0" }, new[] { "1500", "0", "0" });

            Find<Button>(form, "Calculatebutton").PerformClick();

            double[] xs = { 0, 250, 1500 };
            for (int i = 0; i < xs.Length; i++)
            {
                DataRow row = stations.Rows[i];
                // Calculate must leave the station coordinates as they were and write only the
                // response column.
                Assert.Equal(new object[] { xs[i].ToString(), "0", "0" }, row.ItemArray.Skip(1).Take(3));
                // The shown response may differ from this point-mass sum by 1% either way.
                double expected = PointMass(0, xs[i]) + PointMass(500, xs[i]);
                double shown = double.Parse((string)row[4], NumberStyles.Number);
                Assert.InRange(shown, expected * 0.99, expected * 1.01);
            }
        }
    }

    [Fact]
    public void ClearEmptiesTablesAndCounts()
    {
        using (GFMForm form = Open())
        {
            DataTable bodies = Fill(form, "BodiesDataTable", BodyColumns, new[] { "0", "0", "10", "1", "1", "1", "1" });
            DataTable stations = Fill(form, "StationsDataTable", StationColumns, new[] { "0", "0", "0" });

            Find<Button>(form, "ClearBodybutton").PerformClick();
            Find<Button>(form, "ClearStationsbutton").PerformClick();

            // The same table instances must be emptied rather than replaced.
            Assert.Equal(0, bodies.Rows.Count);
            Assert.Equal(0, stations.Rows.Count);
            Assert.Equal("0", Find<TextBox>(form, "nBodiestextBox").Text);
            Assert.Equal("0", Find<TextBox>(form, "nStationstextBox").Text);
        }
    }

    [Fact]
    public void VisualizeBeforeCalculateShowsMessage()
    {
        using (GFMForm form = Open())
        {
            Fill(form, "BodiesDataTable", BodyColumns, new[] { "0", "0", "10", "1", "1", "1", "1" });
            Fill(form, "StationsDataTable", StationColumns, new[] { "0", "0", "0" });

            // Accepts the options dialog, then closes the message that follows it.
            var seen = new System.Collections.Generic.List<string>();
            // A Forms Timer ticks on the UI thread inside each modal dialog's message loop, so it
            // can see and close them.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Copied to a list first because closing a form changes OpenForms while it is
                // enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                {
                    seen.Add(f.Text);
                    // Setting DialogResult on a modal form ends its ShowDialog with that result.
                    f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            Find<Button>(form, "buttonVisualize").PerformClick();
            timer.Stop();

            // The options dialog comes first, then an Error message because no responses have been
            // calculated yet.
            Assert.Equal(new[] { "Visualization Options", "Error" }, seen);
        }
    }

    [Fact]
    public void ExitClosesWithCancel()
    {
        GFMForm form = Open();
        // On the main form the button named buttonCancel is the one that exits.
        Find<Button>(form, "buttonCancel").PerformClick();
        Assert.Equal(DialogResult.Cancel, form.DialogResult);
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ForwardModelRules()
    {
        LibraryFunctionClass lib = new LibraryFunctionClass();
        // The second station is the default value, all coordinates zero.
        DataTypeClass.XYZ[] stations = { new DataTypeClass.XYZ { x = -30, y = 0, z = 100 }, new DataTypeClass.XYZ() };
        // With no bodies each station's response is zero, one value per station.
        Assert.Equal(new double[] { 0, 0 }, lib.okabe_GFM(new DataTypeClass.Bodies[0], stations));

        DataTypeClass.Bodies[] body = { new DataTypeClass.Bodies { x0 = 0, y0 = -10, z0 = 100, dx = 20, dy = 20, dz = 20, rho = 1 } };
        // The first station sits at z = 100, level with the body's top face, and the result must
        // still be a finite number.
        double level = lib.okabe_GFM(body, stations)[0];
        Assert.False(double.IsNaN(level) || double.IsInfinity(level));

        using (GFMForm form = new GFMForm())
        {
            DataTable station = Table(StationColumns, new[] { "0", "0", "0" });
            DataTable bodies = Table(BodyColumns, new[] { "0", "0", "", "1", "1", "1", "1" });
            // An empty corner cell must raise FormatException rather than be read as zero.
            Assert.Throws<FormatException>(() => form.Process(bodies, station));
            bodies.Rows[0][3] = "abc";
            Assert.Throws<FormatException>(() => form.Process(bodies, station));
        }
    }
}
