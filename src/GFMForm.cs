/*
 * Runs a window that loads gravity body and station tables from tab-separated .dat files, computes
 * a response for each station and plots it. The load handlers parse a file into a fresh table,
 * bind it to a grid, then merge it into one of two form-level tables that persist across loads,
 * while Clear empties a table and shows headers only. Calculate hands both persistent tables to
 * Process, which parses their cells into body and station arrays for
 * LibraryFunctionClass.okabe_GFM, and writes the returned values back as the fifth station column.
 * Visualize reads station X, Y and that column and draws them with GnuPlot, so it needs Calculate
 * first or a station file whose fifth field is numeric.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AwokeKnowing.GnuplotCSharp;

namespace PribeNex
{
    /// <summary>
    /// Form holding the two persistent tables; each handler reads or rewrites them and then rebinds
    /// a grid, and since both grids are read-only with no user add or delete, those tables change
    /// only through the load, clear and calculate handlers.
    /// </summary>
    public class GFMForm : Form
    {
        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private Panel panel3;
        private Button buttonCancel;
        private Button buttonVisualize;
        private Panel panel1;
        private GroupBox groupBox1;
        private Button ClearBodybutton;
        private Label label1;
        private SplitContainer splitContainer1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private DataGridView bodydataGridView;
        private Button Calculatebutton;
        private GroupBox groupBox4;
        private Button LoadStationsbutton;
        private Button ClearStationsbutton;
        private TextBox nStationstextBox;
        private Label label2;
        private Button LoadBodybutton;
        private TextBox nBodiestextBox;
        private TextBox AddressBodytextBox;
        private Label label3;
        private Label label4;
        private TextBox AddressStationstextBox;
        private DataGridView ResponsedataGridView;
        private Label label6;
        private TextBox YMaxtextBox;
        private TextBox YMintextBox;
        private TextBox XMaxtextBox;
        private TextBox XMintextBox;
        private Label label5;
        /// <summary>
        /// Body rows accumulated over every load since the last Clear; it starts with no columns
        /// and gets its eight string columns from the first Merge, so binding it before then would
        /// leave the index-based column styling nothing to address.
        /// </summary>
        DataTable BodiesDataTable = new DataTable();
        /// <summary>
        /// Station rows accumulated the same way as the body table; Calculate also replaces all its
        /// rows with renumbered copies that carry the computed responses.
        /// </summary>
        DataTable StationsDataTable = new DataTable();

        public GFMForm()
        {
            // Controls must exist before the two empty-table loaders write text boxes and grid
            // columns, so this call has to come first.
            InitializeComponent();
            LoadEmptyTableBody();
            LoadEmptyTableStations();
        }

        /// <summary>
        /// Shows the body grid with headers and no rows: it reports the persistent table's row
        /// count (0 at startup or after Clear) and binds a separate column-only table, because the
        /// persistent table may still have no columns. Styling must follow the DataSource
        /// assignment, since the grid generates its columns when bound.
        /// </summary>
        private void LoadEmptyTableBody()
        {
            // count rows
            nBodiestextBox.Text = BodiesDataTable.Rows.Count.ToString();

            // clear the address textbox
            AddressBodytextBox.Text = "";

            // Empty body
            DataTable EmptyTable = new DataTable();

            // Add Columns
            EmptyTable.Columns.Add("No", typeof(string));
            // This column order must match the load handler and Process, which read X 0 through
            // density as cells 1 to 7.
            EmptyTable.Columns.Add("X 0", typeof(string));
            EmptyTable.Columns.Add("Y 0", typeof(string));
            EmptyTable.Columns.Add("Z 0", typeof(string));
            EmptyTable.Columns.Add("dx", typeof(string));
            EmptyTable.Columns.Add("dy", typeof(string));
            EmptyTable.Columns.Add("dz", typeof(string));
            EmptyTable.Columns.Add("Density (gr/cc)", typeof(string));

            // show the table in dataset
            bodydataGridView.DataSource = EmptyTable;
            // Widths and alignment are set by position, so adding or reordering a column above
            // shifts every index used here.
            bodydataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            bodydataGridView.Columns[1].Width = 75;
            bodydataGridView.Columns[2].Width = 75;
            bodydataGridView.Columns[3].Width = 75;
            bodydataGridView.Columns[4].Width = 50;
            bodydataGridView.Columns[5].Width = 50;
            bodydataGridView.Columns[6].Width = 50;
            bodydataGridView.Columns[7].Width = 120;

            // aligning the columns
            bodydataGridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            bodydataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            bodydataGridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            bodydataGridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            bodydataGridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            bodydataGridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            bodydataGridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            bodydataGridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Same as the body version for the five station columns; the fifth, the response, has no
        /// rows to show yet.
        /// </summary>
        private void LoadEmptyTableStations()
        {
            // count rows
            nStationstextBox.Text = StationsDataTable.Rows.Count.ToString();

            // clear the address textbox
            AddressStationstextBox.Text = "";

            // Empty stations
            DataTable EmptyTable = new DataTable();

            // Add Columns
            EmptyTable.Columns.Add("No", typeof(string));
            // Process reads X, Y and Z from cells 1 to 3 and Visualize reads the response from
            // cell 4, so this order is relied on elsewhere.
            EmptyTable.Columns.Add("X", typeof(string));
            EmptyTable.Columns.Add("Y", typeof(string));
            EmptyTable.Columns.Add("Z", typeof(string));
            EmptyTable.Columns.Add("response (uGal)", typeof(string));

            // show the table in dataset
            ResponsedataGridView.DataSource = EmptyTable;
            ResponsedataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            ResponsedataGridView.Columns[1].Width = 75;
            ResponsedataGridView.Columns[2].Width = 75;
            ResponsedataGridView.Columns[3].Width = 75;
            ResponsedataGridView.Columns[4].Width = 120;

            // aligning the columns
            ResponsedataGridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ResponsedataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ResponsedataGridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ResponsedataGridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ResponsedataGridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Closes the form; a caller that opened it with ShowDialog receives Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Appends one .dat file to the body table. The first line is taken as a header and
        /// skipped; each later line is split on tabs and prefixed with a counter that restarts at 1
        /// for every file, so two loads of three rows give No values 1,2,3,1,2,3. Rows are built in
        /// a temporary table and merged into BodiesDataTable only after the whole file is read, so
        /// a failing line leaves the persistent table unchanged.
        /// </summary>
        private void LoadBodybutton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled while the dialog and parsing run so a second click cannot start another
                // load; the finally block re-enables it on every path, including errors.
                LoadBodybutton.Enabled = false;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = false;
                dlg.Filter = "dat-file (*.dat) | *.dat";
                dlg.ShowDialog();
                // The dialog's return value is not checked; a dialog closed without a choice
                // leaves FileName empty, so only the rebind after this block runs.
                if (dlg.FileName != "")
                {
                    string inputAddress = dlg.FileName;
                    AddressBodytextBox.Text = inputAddress;
                    // Load input .dat file and show the contents (if available).
                    DataTable dt_Model = new DataTable();

                    // Add Columns
                    dt_Model.Columns.Add("No", typeof(string));
                    dt_Model.Columns.Add("X 0", typeof(string));
                    dt_Model.Columns.Add("Y 0", typeof(string));
                    dt_Model.Columns.Add("Z 0", typeof(string));
                    dt_Model.Columns.Add("dx", typeof(string));
                    dt_Model.Columns.Add("dy", typeof(string));
                    dt_Model.Columns.Add("dz", typeof(string));
                    dt_Model.Columns.Add("Density (gr/cc)", typeof(string));

                    // show the table in dataset
                    bodydataGridView.DataSource = dt_Model;
                    bodydataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    bodydataGridView.Columns[1].Width = 75;
                    bodydataGridView.Columns[2].Width = 75;
                    bodydataGridView.Columns[3].Width = 75;
                    bodydataGridView.Columns[4].Width = 50;
                    bodydataGridView.Columns[5].Width = 50;
                    bodydataGridView.Columns[6].Width = 50;
                    bodydataGridView.Columns[7].Width = 120;

                    // aligning the columns
                    bodydataGridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    bodydataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    bodydataGridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    bodydataGridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    bodydataGridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    bodydataGridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    bodydataGridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    bodydataGridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // Keeps the No column visible while the grid scrolls horizontally.
                    bodydataGridView.Columns[0].Frozen = true;

                    // Read operation
                    string[] rows = File.ReadAllLines(inputAddress);

                    // define a variable with initial value of zero (0)
                    int i = 0;
                    // Counter for the No column, kept apart from i, which counts every line
                    // including the header.
                    int j = 1;
                    foreach (string row in rows)
                    {
                        // read data in dat file excluding first line (header)
                        if (i >= 1)
                        {
                            List<string> arr = new List<string>();
                            arr.Add(j.ToString());
                            // split the string based on a character, then put it in an array
                            string[] words = row.Split('\t');
                            // add the words
                            foreach (string word in words)
                            {
                                arr.Add(word);
                            }
                            // Rows.Add throws when a line has more than seven fields, because the
                            // array would exceed the eight columns; fewer fields leave the
                            // trailing cells unset. A throw skips the merge and is reported by the
                            // catch below.
                            dt_Model.Rows.Add(arr.ToArray());
                            j++;
                        }
                        i++;
                    }

                    // merge the new datatable with the old one
                    BodiesDataTable.Merge(dt_Model);
                }

                // Rebinding to the persistent table shows all accumulated rows; it also runs when
                // no file was chosen, refreshing the grid and the count.
                bodydataGridView.DataSource = BodiesDataTable;
                nBodiestextBox.Text = BodiesDataTable.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, for any read or parse
                // failure.
                MessageBox.Show(ex.ToString(), "Error - Open Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                LoadBodybutton.Enabled = true;
            }
        }

        /// <summary>
        /// DataTable.Clear drops all rows but keeps the columns gained from earlier merges; the
        /// grid is then rebound to a fresh header-only table.
        /// </summary>
        private void ClearBodybutton_Click(object sender, EventArgs e)
        {
            BodiesDataTable.Clear();
            LoadEmptyTableBody();
        }

        /// <summary>
        /// Same as the body Clear: rows go, columns stay, and the grid shows an empty header-only
        /// table.
        /// </summary>
        private void ClearStationsbutton_Click(object sender, EventArgs e)
        {
            StationsDataTable.Clear();
            LoadEmptyTableStations();
        }

        /// <summary>
        /// Appends one station file the same way as the body loader, into five columns. A line may
        /// supply a response as its fourth field after X, Y and Z; with only three fields that cell
        /// stays unset until Calculate fills it.
        /// </summary>
        private void LoadStationsbutton_Click(object sender, EventArgs e)
        {
            try
            {
                LoadStationsbutton.Enabled = false;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = false;
                dlg.Filter = "dat-file (*.dat) | *.dat";
                dlg.ShowDialog();
                if (dlg.FileName != "")
                {
                    string inputAddress = dlg.FileName;
                    AddressStationstextBox.Text = inputAddress;
                    // Load input .dat file and show the contents (if available).
                    DataTable dt_Model = new DataTable();

                    // Add Columns
                    dt_Model.Columns.Add("No", typeof(string));
                    dt_Model.Columns.Add("X", typeof(string));
                    dt_Model.Columns.Add("Y", typeof(string));
                    dt_Model.Columns.Add("Z", typeof(string));
                    dt_Model.Columns.Add("response (uGal)", typeof(string));

                    // show the table in dataset
                    ResponsedataGridView.DataSource = dt_Model;
                    ResponsedataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    ResponsedataGridView.Columns[1].Width = 75;
                    ResponsedataGridView.Columns[2].Width = 75;
                    ResponsedataGridView.Columns[3].Width = 75;
                    ResponsedataGridView.Columns[4].Width = 100;

                    // aligning the columns
                    ResponsedataGridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[0].Frozen = true;

                    // Read operation
                    string[] rows = File.ReadAllLines(inputAddress);

                    // define a variable with initial value of zero (0)
                    int i = 0;
                    int j = 1;
                    foreach (string row in rows)
                    {
                        // read data in dat file excluding first line (header)
                        if (i >= 1)
                        {
                            List<string> arr = new List<string>();
                            arr.Add(j.ToString());
                            // split the string based on a character, then put it in an array
                            string[] words = row.Split('\t');
                            // add the words
                            foreach (string word in words)
                            {
                                arr.Add(word);
                            }
                            // More than four fields on a line makes Rows.Add throw, which skips
                            // the merge below.
                            dt_Model.Rows.Add(arr.ToArray());
                            j++;
                        }
                        i++;
                    }

                    // merge the new datatable with the old one
                    StationsDataTable.Merge(dt_Model);
                }

                // Rebinding shows the accumulated stations whether or not a file was chosen.
                ResponsedataGridView.DataSource = StationsDataTable;
                nStationstextBox.Text = StationsDataTable.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error - Open Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                LoadStationsbutton.Enabled = true;
            }
        }

        /// <summary>
        /// Computes a response for every station from all loaded bodies and rewrites the station
        /// table with it; nothing runs unless both tables have rows.
        /// </summary>
        private void Calculatebutton_Click(object sender, EventArgs e)
        {
            try
            {
                // if data not empty
                if (BodiesDataTable.Rows.Count != 0 && StationsDataTable.Rows.Count != 0)
                {
                    // calculate the response using given data
                    double[] response = Process(BodiesDataTable, StationsDataTable);

                    // Load the output in a dataset
                    DataTable dt_Model = new DataTable();

                    // Add Columns
                    dt_Model.Columns.Add("No", typeof(string));
                    dt_Model.Columns.Add("X", typeof(string));
                    dt_Model.Columns.Add("Y", typeof(string));
                    dt_Model.Columns.Add("Z", typeof(string));
                    dt_Model.Columns.Add("response (uGal)", typeof(string));

                    // show the table in dataset
                    ResponsedataGridView.DataSource = dt_Model;
                    ResponsedataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    ResponsedataGridView.Columns[1].Width = 75;
                    ResponsedataGridView.Columns[2].Width = 75;
                    ResponsedataGridView.Columns[3].Width = 75;
                    ResponsedataGridView.Columns[4].Width = 100;

                    // aligning the columns
                    ResponsedataGridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ResponsedataGridView.Columns[0].Frozen = true;

                    int nRows = StationsDataTable.Rows.Count;

                    for (int i = 0; i < nRows; i++)
                    {
                        List<string> arr = new List<string>();
                        // No is renumbered here, so duplicates from several station loads become
                        // continuous: six rows loaded as 1,2,3,1,2,3 read 1 to 6 after Calculate.
                        arr.Add((i + 1).ToString());
                        // X, Y and Z are copied back as their original text, not as the parsed
                        // values.
                        arr.Add(StationsDataTable.Rows[i].ItemArray[1].ToString());
                        arr.Add(StationsDataTable.Rows[i].ItemArray[2].ToString());
                        arr.Add(StationsDataTable.Rows[i].ItemArray[3].ToString());
                        arr.Add(response[i].ToString("N2"));
                        dt_Model.Rows.Add(arr.ToArray());
                    }
                    // Clear keeps the columns and Merge appends, so together they replace every
                    // station row with the computed rows; any response text loaded from a file is
                    // overwritten.
                    StationsDataTable.Clear();
                    StationsDataTable.Merge(dt_Model);
                    // The grid was showing dt_Model; rebinding makes it show the persistent table
                    // that Visualize reads.
                    ResponsedataGridView.DataSource = StationsDataTable;
                }
                else
                {
                    MessageBox.Show("Please load the data!", "Error", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                // Parse failures in Process, such as an empty or non-numeric cell, end up here;
                // the station table is left as it was, because Clear runs only after Process and
                // the copy loop finish.
                MessageBox.Show(ex.ToString(), "Process Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Converts the string tables into arrays for okabe_GFM: body cells 1 to 7 fill x0, y0, z0,
        /// dx, dy, dz and rho, and station cells 1 to 3 fill x, y and z; column 0 and the station
        /// response column are ignored. double.Parse uses the current culture and throws on an
        /// empty or non-numeric cell, which aborts the whole calculation. Array order follows row
        /// order, so the caller pairs result i with station row i.
        /// </summary>
        public double[] Process(DataTable bodyDT, DataTable stationDT)
        {
            int i;
            // Library Constructor
            LibraryFunctionClass libfunctions = new LibraryFunctionClass();
            int nBodies = bodyDT.Rows.Count;
            DataTypeClass.Bodies[] Bodies = new DataTypeClass.Bodies[nBodies];

            int nStations = stationDT.Rows.Count;
            DataTypeClass.XYZ[] Stations = new DataTypeClass.XYZ[nStations];

            for (i = 0; i < nBodies; i++)
            {
                Bodies[i].x0 = double.Parse(bodyDT.Rows[i][1].ToString());
                Bodies[i].y0 = double.Parse(bodyDT.Rows[i][2].ToString());
                Bodies[i].z0 = double.Parse(bodyDT.Rows[i][3].ToString());
                Bodies[i].dx = double.Parse(bodyDT.Rows[i][4].ToString());
                Bodies[i].dy = double.Parse(bodyDT.Rows[i][5].ToString());
                Bodies[i].dz = double.Parse(bodyDT.Rows[i][6].ToString());
                Bodies[i].rho = double.Parse(bodyDT.Rows[i][7].ToString());
            }

            int j;
            for (j = 0; j < nStations; j++)
            {
                Stations[j].x = double.Parse(stationDT.Rows[j][1].ToString());
                Stations[j].y = double.Parse(stationDT.Rows[j][2].ToString());
                Stations[j].z = double.Parse(stationDT.Rows[j][3].ToString());
            }

            // The returned array goes straight to the caller without any length check here.
            return libfunctions.okabe_GFM(Bodies, Stations);
        }

        /// <summary>
        /// Plots the station responses. Both tables must hold rows and the options dialog must
        /// return OK; the dialog is disposed right after ShowDialog and only its result is used.
        /// </summary>
        private void buttonVisualize_Click(object sender, EventArgs e)
        {
            // if data loaded
            if (BodiesDataTable.Rows.Count != 0 && StationsDataTable.Rows.Count != 0)
            {
                VisualizationOptionsForm optionsForm = new VisualizationOptionsForm();
                DialogResult result = optionsForm.ShowDialog(this);
                optionsForm.Dispose();
                if (result == DialogResult.OK)
                {
                    // initialization of x, y, z
                    int nStations = StationsDataTable.Rows.Count;

                    double[] stationX = new double[nStations];
                    double[] stationY = new double[nStations];
                    double[] gravResponse = new double[nStations];

                    try
                    {
                        for (int i = 0; i < nStations; i++)
                        {
                            // Cells 1, 2 and 4 are X, Y and the response; the three arrays stay
                            // index-aligned, so point i of the plot is station row i.
                            stationX[i] = Convert.ToDouble(StationsDataTable.Rows[i].ItemArray[1]);
                            stationY[i] = Convert.ToDouble(StationsDataTable.Rows[i].ItemArray[2]);
                            gravResponse[i] = Convert.ToDouble(StationsDataTable.Rows[i].ItemArray[4]);
                        }

                        // Draw the graph using Gnuplot software (http://www.gnuplot.info/download.html)
                        GnuPlot.Set("grid xtics");
                        GnuPlot.Set("grid ytics");
                        GnuPlot.Set("grid front mxtics mytics lw 0.5 lt -1 lc rgb 'black'");
                        // The axis ranges are fixed at 0 to 1000 in both directions, so stations
                        // outside that square fall outside the plotted area.
                        GnuPlot.Set("xrange[0:1000]");
                        GnuPlot.Set("yrange[0:1000]");
                        GnuPlot.Set("title 'Gravity Response (uGal)'");
                        // Draws the three equal-length arrays as a 3-D plot joined by lines.
                        GnuPlot.SPlot(stationX, stationY, gravResponse, "with lines");
                    }
                    catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
                    {
                        // An empty or non-numeric cell, as in stations loaded with only X, Y and Z
                        // before Calculate, cannot be plotted.
                        MessageBox.Show("No response to visualize! Please calculate first.", "Error", MessageBoxButtons.OK);
                    }
                    catch (Exception)
                    {
                        // Any other failure while setting up or drawing the plot is reported as a
                        // GnuPlot setup problem.
                        MessageBox.Show("GnuPlot error. Please check the settings path, then restart the application.", "Error!");
                    }
                }
            }
            // if data is empty
            else
            {
                // Reached when either table has no rows, before the options dialog is shown.
                MessageBox.Show("No data to visualize!", "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing and it is not null, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top panel with the Body Info and Station Info group boxes, a bottom
        /// panel with Exit, Visualize and Calculate, and a split container between them holding the
        /// two grids. Layout is suspended while controls are added and resumed at the end. The
        /// grids are made read-only with no user add or delete, and all Click handlers are attached
        /// here, so a new button needs its handler wired in this method.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle bodiesAlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle bodiesHeaderCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle responsesAlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle responsesHeaderCellStyle = new DataGridViewCellStyle();
            this.panel3 = new Panel();
            this.Calculatebutton = new Button();
            this.buttonCancel = new Button();
            this.buttonVisualize = new Button();
            this.panel1 = new Panel();
            this.groupBox4 = new GroupBox();
            this.label6 = new Label();
            this.YMaxtextBox = new TextBox();
            this.YMintextBox = new TextBox();
            this.XMaxtextBox = new TextBox();
            this.XMintextBox = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.AddressStationstextBox = new TextBox();
            this.LoadStationsbutton = new Button();
            this.ClearStationsbutton = new Button();
            this.nStationstextBox = new TextBox();
            this.label2 = new Label();
            this.groupBox1 = new GroupBox();
            this.AddressBodytextBox = new TextBox();
            this.label3 = new Label();
            this.LoadBodybutton = new Button();
            this.nBodiestextBox = new TextBox();
            this.ClearBodybutton = new Button();
            this.label1 = new Label();
            this.splitContainer1 = new SplitContainer();
            this.groupBox2 = new GroupBox();
            this.bodydataGridView = new DataGridView();
            this.groupBox3 = new GroupBox();
            this.ResponsedataGridView = new DataGridView();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bodydataGridView)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResponsedataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Calculatebutton);
            this.panel3.Controls.Add(this.buttonCancel);
            this.panel3.Controls.Add(this.buttonVisualize);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 561);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(800, 44);
            this.panel3.TabIndex = 8;
            // 
            // Calculatebutton
            // 
            this.Calculatebutton.Location = new Point(713, 9);
            this.Calculatebutton.Name = "Calculatebutton";
            this.Calculatebutton.Size = new Size(75, 23);
            this.Calculatebutton.TabIndex = 2;
            this.Calculatebutton.Text = "Calculate";
            this.Calculatebutton.UseVisualStyleBackColor = true;
            this.Calculatebutton.Click += new EventHandler(this.Calculatebutton_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Location = new Point(551, 9);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Exit";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonVisualize
            // 
            this.buttonVisualize.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonVisualize.Location = new Point(632, 9);
            this.buttonVisualize.Name = "buttonVisualize";
            this.buttonVisualize.Size = new Size(75, 23);
            this.buttonVisualize.TabIndex = 0;
            this.buttonVisualize.Text = "Visualize";
            this.buttonVisualize.UseVisualStyleBackColor = true;
            this.buttonVisualize.Click += new EventHandler(this.buttonVisualize_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 162);
            this.panel1.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.YMaxtextBox);
            this.groupBox4.Controls.Add(this.YMintextBox);
            this.groupBox4.Controls.Add(this.XMaxtextBox);
            this.groupBox4.Controls.Add(this.XMintextBox);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.AddressStationstextBox);
            this.groupBox4.Controls.Add(this.LoadStationsbutton);
            this.groupBox4.Controls.Add(this.ClearStationsbutton);
            this.groupBox4.Controls.Add(this.nStationstextBox);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Location = new Point(404, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(393, 154);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Station Info";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 108);
            this.label6.Name = "label6";
            this.label6.Size = new Size(45, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "Y Coord";
            // 
            // YMaxtextBox
            // 
            this.YMaxtextBox.Location = new Point(155, 105);
            this.YMaxtextBox.Name = "YMaxtextBox";
            this.YMaxtextBox.Size = new Size(45, 20);
            this.YMaxtextBox.TabIndex = 28;
            this.YMaxtextBox.Text = "1000";
            // 
            // YMintextBox
            // 
            this.YMintextBox.Location = new Point(100, 105);
            this.YMintextBox.Name = "YMintextBox";
            this.YMintextBox.Size = new Size(45, 20);
            this.YMintextBox.TabIndex = 27;
            this.YMintextBox.Text = "0";
            // 
            // XMaxtextBox
            // 
            this.XMaxtextBox.Location = new Point(155, 79);
            this.XMaxtextBox.Name = "XMaxtextBox";
            this.XMaxtextBox.Size = new Size(45, 20);
            this.XMaxtextBox.TabIndex = 26;
            this.XMaxtextBox.Text = "1000";
            // 
            // XMintextBox
            // 
            this.XMintextBox.Location = new Point(100, 79);
            this.XMintextBox.Name = "XMintextBox";
            this.XMintextBox.Size = new Size(45, 20);
            this.XMintextBox.TabIndex = 25;
            this.XMintextBox.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 82);
            this.label5.Name = "label5";
            this.label5.Size = new Size(45, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "X Coord";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 56);
            this.label4.Name = "label4";
            this.label4.Size = new Size(45, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Address";
            // 
            // AddressStationstextBox
            // 
            this.AddressStationstextBox.Enabled = false;
            this.AddressStationstextBox.Location = new Point(100, 53);
            this.AddressStationstextBox.Name = "AddressStationstextBox";
            this.AddressStationstextBox.Size = new Size(287, 20);
            this.AddressStationstextBox.TabIndex = 4;
            // 
            // LoadStationsbutton
            // 
            this.LoadStationsbutton.Location = new Point(231, 125);
            this.LoadStationsbutton.Name = "LoadStationsbutton";
            this.LoadStationsbutton.Size = new Size(75, 23);
            this.LoadStationsbutton.TabIndex = 3;
            this.LoadStationsbutton.Text = "Load";
            this.LoadStationsbutton.UseVisualStyleBackColor = true;
            this.LoadStationsbutton.Click += new EventHandler(this.LoadStationsbutton_Click);
            // 
            // ClearStationsbutton
            // 
            this.ClearStationsbutton.Location = new Point(312, 125);
            this.ClearStationsbutton.Name = "ClearStationsbutton";
            this.ClearStationsbutton.Size = new Size(75, 23);
            this.ClearStationsbutton.TabIndex = 2;
            this.ClearStationsbutton.Text = "Clear";
            this.ClearStationsbutton.UseVisualStyleBackColor = true;
            this.ClearStationsbutton.Click += new EventHandler(this.ClearStationsbutton_Click);
            // 
            // nStationstextBox
            // 
            this.nStationstextBox.Enabled = false;
            this.nStationstextBox.Location = new Point(100, 24);
            this.nStationstextBox.Name = "nStationstextBox";
            this.nStationstextBox.Size = new Size(100, 20);
            this.nStationstextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(54, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "n Stations";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AddressBodytextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.LoadBodybutton);
            this.groupBox1.Controls.Add(this.nBodiestextBox);
            this.groupBox1.Controls.Add(this.ClearBodybutton);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(394, 154);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Body Info";
            // 
            // AddressBodytextBox
            // 
            this.AddressBodytextBox.Enabled = false;
            this.AddressBodytextBox.Location = new Point(100, 53);
            this.AddressBodytextBox.Name = "AddressBodytextBox";
            this.AddressBodytextBox.Size = new Size(288, 20);
            this.AddressBodytextBox.TabIndex = 23;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 56);
            this.label3.Name = "label3";
            this.label3.Size = new Size(45, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Address";
            // 
            // LoadBodybutton
            // 
            this.LoadBodybutton.Location = new Point(232, 125);
            this.LoadBodybutton.Name = "LoadBodybutton";
            this.LoadBodybutton.Size = new Size(75, 23);
            this.LoadBodybutton.TabIndex = 21;
            this.LoadBodybutton.Text = "Load";
            this.LoadBodybutton.UseVisualStyleBackColor = true;
            this.LoadBodybutton.Click += new EventHandler(this.LoadBodybutton_Click);
            // 
            // nBodiestextBox
            // 
            this.nBodiestextBox.Enabled = false;
            this.nBodiestextBox.Location = new Point(100, 24);
            this.nBodiestextBox.Name = "nBodiestextBox";
            this.nBodiestextBox.Size = new Size(100, 20);
            this.nBodiestextBox.TabIndex = 20;
            // 
            // ClearBodybutton
            // 
            this.ClearBodybutton.Location = new Point(313, 125);
            this.ClearBodybutton.Name = "ClearBodybutton";
            this.ClearBodybutton.Size = new Size(75, 23);
            this.ClearBodybutton.TabIndex = 16;
            this.ClearBodybutton.Text = "Clear";
            this.ClearBodybutton.UseVisualStyleBackColor = true;
            this.ClearBodybutton.Click += new EventHandler(this.ClearBodybutton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "n Bodies";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 162);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new Size(800, 399);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 9;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bodydataGridView);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(400, 399);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Body Anomalies";
            // 
            // bodydataGridView
            // 
            this.bodydataGridView.AllowUserToAddRows = false;
            this.bodydataGridView.AllowUserToDeleteRows = false;
            bodiesAlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(255,255,192);
            bodiesAlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            bodiesAlternatingRowsDefaultCellStyle.SelectionForeColor = Color.White;
            this.bodydataGridView.AlternatingRowsDefaultCellStyle = bodiesAlternatingRowsDefaultCellStyle;
            bodiesHeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            bodiesHeaderCellStyle.BackColor = SystemColors.Control;
            bodiesHeaderCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bodiesHeaderCellStyle.ForeColor = SystemColors.WindowText;
            bodiesHeaderCellStyle.SelectionBackColor = SystemColors.Highlight;
            bodiesHeaderCellStyle.SelectionForeColor = SystemColors.HighlightText;
            bodiesHeaderCellStyle.WrapMode = DataGridViewTriState.True;
            this.bodydataGridView.ColumnHeadersDefaultCellStyle = bodiesHeaderCellStyle;
            this.bodydataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bodydataGridView.Dock = DockStyle.Fill;
            this.bodydataGridView.Location = new Point(3, 16);
            this.bodydataGridView.Name = "bodydataGridView";
            this.bodydataGridView.ReadOnly = true;
            this.bodydataGridView.RowHeadersVisible = false;
            this.bodydataGridView.Size = new Size(394, 380);
            this.bodydataGridView.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ResponsedataGridView);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(399, 399);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Gravity Response";
            // 
            // ResponsedataGridView
            // 
            this.ResponsedataGridView.AllowUserToAddRows = false;
            this.ResponsedataGridView.AllowUserToDeleteRows = false;
            responsesAlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(255,255,192);
            responsesAlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            responsesAlternatingRowsDefaultCellStyle.SelectionForeColor = Color.White;
            this.ResponsedataGridView.AlternatingRowsDefaultCellStyle = responsesAlternatingRowsDefaultCellStyle;
            responsesHeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            responsesHeaderCellStyle.BackColor = SystemColors.Control;
            responsesHeaderCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            responsesHeaderCellStyle.ForeColor = SystemColors.WindowText;
            responsesHeaderCellStyle.SelectionBackColor = SystemColors.Highlight;
            responsesHeaderCellStyle.SelectionForeColor = SystemColors.HighlightText;
            responsesHeaderCellStyle.WrapMode = DataGridViewTriState.True;
            this.ResponsedataGridView.ColumnHeadersDefaultCellStyle = responsesHeaderCellStyle;
            this.ResponsedataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ResponsedataGridView.Dock = DockStyle.Fill;
            this.ResponsedataGridView.Location = new Point(3, 16);
            this.ResponsedataGridView.Name = "ResponsedataGridView";
            this.ResponsedataGridView.ReadOnly = true;
            this.ResponsedataGridView.RowHeadersVisible = false;
            this.ResponsedataGridView.Size = new Size(393, 380);
            this.ResponsedataGridView.TabIndex = 5;
            // 
            // GFMForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 605);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "GFMForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gravity Forward Modeling (GFM)";
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bodydataGridView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ResponsedataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
