/*
 * Shows one logged event as a summary line, a chart and a sample grid, and can export that data to
 * CSV. The constructor parses the event's snapshot into samples once and loads the parameter list
 * once. It then fills the summary, builds the chart, themes the chart and builds the grid, in that
 * order. Apply_Theme_To_Chart only touches the chart areas and legends that Build_Chart has just
 * created, so it must run after it. The grid's columns follow EDR_Parameters_List, and the CSV
 * export reads its rows back from the grid rather than from the samples. The Load handler sets the
 * window title and the splitter position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace AIS220_Device_Monitor
{
    // Modal dialog that visualizes one fetched EDR event.
    public class Device_Logger_Event_Details_Dlg : Form
    {
        /// <summary>
        /// The constructor dereferences this before any null check, so the argument must not be
        /// null.
        /// </summary>
        private Device_Logger_Event_Object Event_Object;
        /// <summary>
        /// Parsed once at construction and shared by Build_Chart, Build_Grid and the summary count.
        /// </summary>
        private List<EDR_Snapshot_Sample_Object> Event_Samples_List;
        /// <summary>
        /// Gives each displayed parameter a label and a Position. Position is an index into every
        /// sample's Values array.
        /// </summary>
        private List<EDR_Parameter_Object> EDR_Parameters_List;

        /// <summary>
        /// All keyword matching in this dialog is ordinal and ignores case, so "abs" matches "ABS".
        /// </summary>
        private const StringComparison Ordinal_Ignore_Case = StringComparison.OrdinalIgnoreCase;

        public Device_Logger_Event_Details_Dlg(Device_Logger_Event_Object _Event_Object)
        {
            InitializeComponent();

            Event_Object = _Event_Object;
            Event_Samples_List = Event_Object.Parse_Snapshot_Samples();
            EDR_Parameters_List = EDR_Parameters_Helper.Get_EDR_Parameters_List();

            Theme_Manager.Apply(this);

            Fill_Summary();
            Build_Chart();
            Apply_Theme_To_Chart();
            Build_Grid();
        }

        /// <summary>
        /// Places the splitter at 55% of the container height, clamped so both panels keep their
        /// minimum sizes. With the designer height of 401, 401 × 0.55 = 220.55, which truncates to
        /// 220 and lies inside the range 200..301. Any exception is swallowed, so the dialog still
        /// opens with the designer defaults.
        /// </summary>
        private void On_Dlog_Load(object sender, EventArgs e)
        {
            try
            {
                Text = "Event Details - Slot " + Event_Object.Slot_Index.ToString() + " (" + Global_Functions.Get_EDR_Trigger_Type_Description(Event_Object.Trigger_Type) + ")";

                int New_Splitter_Distance = (int)(Main_Split.Height * 0.55);

                if (New_Splitter_Distance < Main_Split.Panel1MinSize)
                {
                    New_Splitter_Distance = Main_Split.Panel1MinSize;
                }

                // The upper clamp runs after the lower one, so it wins when the container is too
                // short for both minimums. At height 250, 137 is first raised to 200 and then
                // lowered to 250 − 100 = 150.
                if (New_Splitter_Distance > (Main_Split.Height - Main_Split.Panel2MinSize))
                {
                    New_Splitter_Distance = Main_Split.Height - Main_Split.Panel2MinSize;
                }

                Main_Split.SplitterDistance = New_Splitter_Distance;
            }
            catch
            {
            }
        }

        private void Fill_Summary()
        {
            if (Event_Object != null)
            {
                // The timestamp is in minutes and is shown as days.hours:minutes. For example,
                // 1500 minutes becomes "1.01:00".
                TimeSpan Span = TimeSpan.FromMinutes(Event_Object.Time_Zero_Timestamp_Min);

                Summary_Label.Text =
                    " Slot " + Event_Object.Slot_Index.ToString() +
                    "  |  " + Global_Functions.Get_EDR_Trigger_Type_Description(Event_Object.Trigger_Type) +
                    "  |  Locked: " + (Event_Object.Is_Locked == 0 ? "No" : "Yes") +
                    "  |  Sequence #: " + Event_Object.Event_Sequence_Number.ToString() +
                    "  | Device Uptime At Time Zero: " + Span.ToString("d\\.hh\\:mm") +
                    "  |  Event_Samples_List Count: " + Event_Samples_List.Count.ToString();
            }
        }

        /// <summary>
        /// Returns the first parameter, in list order, whose label contains the keyword as a
        /// substring. Returns null if none does, so callers must handle null.
        /// </summary>
        private EDR_Parameter_Object Find_Parameter_By_Label_Contains(string Keyword)
        {
            foreach (EDR_Parameter_Object P in EDR_Parameters_List)
            {
                if (P.Label != null && P.Label.IndexOf(Keyword, Ordinal_Ignore_Case) >= 0)
                {
                    return P;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps the trigger description to the parameter drawn on the secondary axis. The tests run
        /// top to bottom and the first hit wins, so a description containing both "ABS" and
        /// "Braking" picks the ABS parameter. Unmatched triggers fall back to the longitudinal
        /// acceleration label. The result is still null if no label contains the chosen keyword.
        /// </summary>
        private EDR_Parameter_Object Get_Secondary_Axis_Parameter_For_Trigger()
        {
            string Desc = Global_Functions.Get_EDR_Trigger_Type_Description(Event_Object.Trigger_Type);

            if (Desc.IndexOf("ABS", Ordinal_Ignore_Case) >= 0) { return Find_Parameter_By_Label_Contains("ABS"); }
            if (Desc.IndexOf("AEB", Ordinal_Ignore_Case) >= 0) { return Find_Parameter_By_Label_Contains("AEB"); }
            if (Desc.IndexOf("Stability", Ordinal_Ignore_Case) >= 0) { return Find_Parameter_By_Label_Contains("Stability"); }
            if (Desc.IndexOf("SRS", Ordinal_Ignore_Case) >= 0 || Desc.IndexOf("Airbag", Ordinal_Ignore_Case) >= 0) { return Find_Parameter_By_Label_Contains("Longitudinal Acceleration"); }
            if (Desc.IndexOf("Parking Brake", Ordinal_Ignore_Case) >= 0) { return Find_Parameter_By_Label_Contains("Parking Brake"); }
            if (Desc.IndexOf("Master", Ordinal_Ignore_Case) >= 0) { return Find_Parameter_By_Label_Contains("Master Control"); }
            if (Desc.IndexOf("Sudden", Ordinal_Ignore_Case) >= 0 || Desc.IndexOf("Braking", Ordinal_Ignore_Case) >= 0 || Desc.IndexOf("Deceleration", Ordinal_Ignore_Case) >= 0) { return Find_Parameter_By_Label_Contains("Longitudinal Acceleration"); }

            return Find_Parameter_By_Label_Contains("Longitudinal Acceleration");
        }

        private void Build_Chart()
        {
            // Removes the designer's placeholder chart area, legend and series, so that "Main" and
            // "Leg" are the only names the series can refer to.
            Event_Chart.Series.Clear();
            Event_Chart.ChartAreas.Clear();
            Event_Chart.Legends.Clear();

            EDR_Parameter_Object Highlighted_Parameter = Get_Secondary_Axis_Parameter_For_Trigger();
            // When no parameter matched, a fixed label and value index are used instead. The index
            // must still fall within each sample's Values array.
            string Highlighted_Label = (Highlighted_Parameter != null) ? Highlighted_Parameter.Label : "Longitudinal Acceleration";
            int Highlighted_Position = (Highlighted_Parameter != null) ? Highlighted_Parameter.Position : 7;

            ChartArea CA = new ChartArea("Main");

            CA.AxisX.Title = "Time Relative To Time Zero (Seconds)";
            CA.AxisY.Title = "Vehicle Speed";
            CA.AxisY2.Title = Highlighted_Label;

            // Draws a narrow gold band starting at x = 0, where the event's time zero lies on the
            // seconds axis.
            StripLine SL = new StripLine();
            SL.IntervalOffset = 0d;
            SL.StripWidth = 0.03d;
            SL.BackColor = Color.Gold;
            SL.Text = "Time Zero";
            SL.ForeColor = Color.Gold;
            CA.AxisX.StripLines.Add(SL);

            Event_Chart.ChartAreas.Add(CA);
            Event_Chart.Legends.Add(new Legend("Leg"));

            Series Speed_Series = new Series("Vehicle Speed");
            Speed_Series.ChartType = SeriesChartType.Line;
            Speed_Series.BorderWidth = 2;
            Speed_Series.Color = Color.LimeGreen;
            Speed_Series.ChartArea = "Main";
            Speed_Series.Legend = "Leg";

            Series Trigger_Series = new Series(Highlighted_Label);
            Trigger_Series.ChartType = SeriesChartType.Line;
            Trigger_Series.BorderWidth = 2;
            Trigger_Series.Color = Color.OrangeRed;
            Trigger_Series.ChartArea = "Main";
            Trigger_Series.Legend = "Leg";
            // Moves this series to the right-hand axis so its scale is independent of speed.
            Trigger_Series.YAxisType = AxisType.Secondary;

            foreach (EDR_Snapshot_Sample_Object Sample in Event_Samples_List)
            {
                // Values[0] is always plotted as speed. Both indexes must be in range for every
                // sample, or AddXY is never reached and the constructor throws.
                Speed_Series.Points.AddXY(Sample.Time_Offset_Sec, (double)Sample.Values[0]);
                Trigger_Series.Points.AddXY(Sample.Time_Offset_Sec, (double)Sample.Values[Highlighted_Position]);
            }

            Event_Chart.Series.Add(Speed_Series);
            Event_Chart.Series.Add(Trigger_Series);
        }

        /// <summary>
        /// Themes the axes and legends on every chart area present. The secondary axis gets label,
        /// title and line colours but no grid colour.
        /// </summary>
        private void Apply_Theme_To_Chart()
        {
            Color Bg = App_Theme_Colors_Manager.Regular_Background_Color;
            Color Fg = App_Theme_Colors_Manager.Text_Color;
            Color Grid = App_Theme_Colors_Manager.Border_Color;

            Event_Chart.BackColor = Bg;

            foreach (ChartArea CA in Event_Chart.ChartAreas)
            {
                CA.BackColor = Bg;

                CA.AxisX.LabelStyle.ForeColor = Fg;
                CA.AxisX.TitleForeColor = Fg;
                CA.AxisX.LineColor = Fg;
                CA.AxisX.MajorGrid.LineColor = Grid;

                CA.AxisY.LabelStyle.ForeColor = Fg;
                CA.AxisY.TitleForeColor = Fg;
                CA.AxisY.LineColor = Fg;
                CA.AxisY.MajorGrid.LineColor = Grid;

                CA.AxisY2.LabelStyle.ForeColor = Fg;
                CA.AxisY2.TitleForeColor = Fg;
                CA.AxisY2.LineColor = Fg;
            }

            foreach (Legend Lg in Event_Chart.Legends)
            {
                Lg.BackColor = Bg;
                Lg.ForeColor = Fg;
            }
        }

        private void Build_Grid()
        {
            Samples_Grid.Columns.Clear();
            Samples_Grid.Rows.Clear();

            // The "\n" in the header lets it wrap onto two lines. Export replaces it with a space.
            Samples_Grid.Columns.Add("Time_Col", "Time\n(s)");
            Samples_Grid.Columns["Time_Col"].FillWeight = 55;

            for (int P_Index = 0; P_Index < EDR_Parameters_List.Count; P_Index++)
            {
                // Grid column P_Index + 1 holds parameter P_Index, because column 0 is time. Both
                // the row fill and the export rely on this offset.
                Samples_Grid.Columns.Add("Col_" + P_Index.ToString(), EDR_Parameters_List[P_Index].Label);
                Samples_Grid.Columns["Col_" + P_Index.ToString()].FillWeight = 100;
                Samples_Grid.Columns["Col_" + P_Index.ToString()].ToolTipText = EDR_Parameters_List[P_Index].Label;
            }

            // Tracks the row whose offset is nearest zero, so it can be highlighted. The
            // comparison is strict, so ties keep the earlier row: with offsets −0.05 and +0.05,
            // row 0 stays marked. With offsets −0.1, 0.0 and 0.1, row 1 is chosen.
            int Time_Zero_Sample_Row_Index = 0;

            for (int Sample_Index = 0; Sample_Index < Event_Samples_List.Count; Sample_Index++)
            {
                EDR_Snapshot_Sample_Object Sample = Event_Samples_List[Sample_Index];

                if (Sample_Index > 0 && Math.Abs(Sample.Time_Offset_Sec) < Math.Abs(Event_Samples_List[Time_Zero_Sample_Row_Index].Time_Offset_Sec))
                {
                    Time_Zero_Sample_Row_Index = Sample_Index;
                }

                int Row_Index = Samples_Grid.Rows.Add();
                // Every row first gets the normal styling. The time-zero row is restyled after the
                // loop, once its final index is known.
                Theme_Manager.Apply_To_Grid_Row(Samples_Grid.Rows[Row_Index], false, false);

                // The two-section format always shows a sign: 0.5 becomes "+0.50" and −0.5 becomes
                // "-0.50".
                Samples_Grid[0, Row_Index].Value = Sample.Time_Offset_Sec.ToString("+0.00;-0.00");

                for (int P_Index = 0; P_Index < EDR_Parameters_List.Count; P_Index++)
                {
                    int Val_Idx = EDR_Parameters_List[P_Index].Position;
                    // Shows the raw integer with no scaling or units applied.
                    int Raw_Val = Sample.Values[Val_Idx];
                    Samples_Grid[P_Index + 1, Row_Index].Value = Raw_Val.ToString();
                }
            }

            // With no samples the index stays 0 while the row count is 0, so this guard skips the
            // restyle.
            if (Samples_Grid.Rows.Count > Time_Zero_Sample_Row_Index)
            {
                Theme_Manager.Apply_To_Grid_Row(Samples_Grid.Rows[Time_Zero_Sample_Row_Index], false, true);
            }

            Samples_Grid.ColumnHeadersVisible = true;
            Samples_Grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            Samples_Grid.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            Samples_Grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Auto-sizes the headers to fit the wrapped labels, then enforces a minimum height of
            // 40. In AutoSize mode the grid controls the height itself, so the mode is switched
            // before the minimum is set.
            Samples_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Samples_Grid.AutoResizeColumnHeadersHeight();

            if (Samples_Grid.ColumnHeadersHeight < 40)
            {
                Samples_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                Samples_Grid.ColumnHeadersHeight = 40;
            }
        }

        /// <summary>
        /// Writes five metadata lines and a blank line, then the grid's headers and cells as
        /// comma-separated rows ending in "\n". The uptime is written in raw minutes, unlike the
        /// formatted summary.
        /// </summary>
        private void Export_Button_Click(object sender, EventArgs e)
        {
            using SaveFileDialog S = new SaveFileDialog();
            S.Filter = "CSV Files (*.csv)|*.csv";
            // Suggests a default name such as "EDR_Event_Slot3_Seq42.csv" for slot 3, sequence 42.
            S.FileName = "EDR_Event_Slot" + Event_Object.Slot_Index.ToString() + "_Seq" + Event_Object.Event_Sequence_Number.ToString() + ".csv";

            if (S.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    StringBuilder SB = new StringBuilder();

                    SB.Append("Slot," + Event_Object.Slot_Index.ToString() + "\n");
                    SB.Append("Trigger," + Global_Functions.Get_EDR_Trigger_Type_Description(Event_Object.Trigger_Type) + "\n");
                    SB.Append("Locked," + (Event_Object.Is_Locked == 0 ? "No" : "Yes") + "\n");
                    SB.Append("Sequence Number," + Event_Object.Event_Sequence_Number.ToString() + "\n");
                    SB.Append("Device Uptime At Time Zero (min)," + Event_Object.Time_Zero_Timestamp_Min.ToString() + "\n");
                    SB.Append("\n");

                    for (int C = 0; C < Samples_Grid.Columns.Count; C++)
                    {
                        SB.Append(Samples_Grid.Columns[C].HeaderText.Replace("\n", " "));

                        if (C < Samples_Grid.Columns.Count - 1)
                        {
                            SB.Append(",");
                        }
                    }

                    SB.Append("\n");

                    for (int R = 0; R < Samples_Grid.Rows.Count; R++)
                    {
                        for (int C = 0; C < Samples_Grid.Columns.Count; C++)
                        {
                            // Appends the cell object as text. A null cell adds nothing, which
                            // leaves an empty field between the commas.
                            SB.Append(Samples_Grid[C, R].Value);

                            if (C < Samples_Grid.Columns.Count - 1)
                            {
                                SB.Append(",");
                            }
                        }

                        SB.Append("\n");
                    }

                    // Any failure while writing is caught below and reported in a message box, not
                    // thrown.
                    File.WriteAllText(S.FileName, SB.ToString());

                    MessageBox.Show("Exported Successfully.", "AIS220 Device Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("Export Failed: " + Ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void Close_Button_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the components container if one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// The chart area, legend and series created here are placeholders that Build_Chart clears
        /// and replaces.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Device_Logger_Event_Details_Dlg));
            Summary_Label = new Label();
            Main_Split = new SplitContainer();
            Event_Chart = new Chart();
            groupBox17 = new GroupBox();
            Samples_Grid = new DataGridView();
            Close_Button = new Button();
            Export_Button = new Button();
            ((ISupportInitialize)Main_Split).BeginInit();
            Main_Split.Panel1.SuspendLayout();
            Main_Split.Panel2.SuspendLayout();
            Main_Split.SuspendLayout();
            ((ISupportInitialize)Event_Chart).BeginInit();
            groupBox17.SuspendLayout();
            ((ISupportInitialize)Samples_Grid).BeginInit();
            SuspendLayout();
            // 
            // Summary_Label
            // 
            Summary_Label.AutoSize = true;
            Summary_Label.Dock = DockStyle.Top;
            Summary_Label.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 177);
            Summary_Label.ForeColor = Color.White;
            Summary_Label.Location = new Point(0, 0);
            Summary_Label.Name = "Summary_Label";
            Summary_Label.Padding = new Padding(10, 0, 0, 0);
            Summary_Label.Size = new Size(61, 20);
            Summary_Label.TabIndex = 63;
            Summary_Label.Tag = "Transparent_Label";
            Summary_Label.Text = "label1";
            Summary_Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Main_Split
            // 
            Main_Split.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Main_Split.ForeColor = Color.White;
            Main_Split.Location = new Point(5, 25);
            Main_Split.Name = "Main_Split";
            Main_Split.Orientation = Orientation.Horizontal;
            // 
            // Main_Split.Panel1
            // 
            Main_Split.Panel1.Controls.Add(Event_Chart);
            Main_Split.Panel1MinSize = 200;
            // 
            // Main_Split.Panel2
            // 
            Main_Split.Panel2.Controls.Add(groupBox17);
            Main_Split.Panel2MinSize = 100;
            Main_Split.Size = new Size(773, 401);
            Main_Split.SplitterDistance = 242;
            Main_Split.TabIndex = 0;
            // 
            // Event_Chart
            // 
            chartArea1.Name = "ChartArea1";
            Event_Chart.ChartAreas.Add(chartArea1);
            Event_Chart.Dock = DockStyle.Fill;
            legend1.Name = "Legend1";
            Event_Chart.Legends.Add(legend1);
            Event_Chart.Location = new Point(0, 0);
            Event_Chart.Name = "Event_Chart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            Event_Chart.Series.Add(series1);
            Event_Chart.Size = new Size(773, 242);
            Event_Chart.TabIndex = 0;
            Event_Chart.Text = "chart1";
            // 
            // groupBox17
            // 
            groupBox17.Controls.Add(Samples_Grid);
            groupBox17.Dock = DockStyle.Fill;
            groupBox17.ForeColor = Color.DeepSkyBlue;
            groupBox17.Location = new Point(0, 0);
            groupBox17.Name = "groupBox17";
            groupBox17.Size = new Size(773, 155);
            groupBox17.TabIndex = 90;
            groupBox17.TabStop = false;
            groupBox17.Text = "Parameters Values";
            // 
            // Samples_Grid
            // 
            Samples_Grid.AllowUserToAddRows = false;
            Samples_Grid.AllowUserToDeleteRows = false;
            Samples_Grid.AllowUserToResizeRows = false;
            Samples_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Samples_Grid.BackgroundColor = Color.FromArgb(63, 63, 70);
            Samples_Grid.BorderStyle = BorderStyle.Fixed3D;
            Samples_Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 177);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            Samples_Grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            Samples_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 177);
            dataGridViewCellStyle2.ForeColor = Color.DeepSkyBlue;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            Samples_Grid.DefaultCellStyle = dataGridViewCellStyle2;
            Samples_Grid.Dock = DockStyle.Fill;
            Samples_Grid.GridColor = Color.Black;
            Samples_Grid.Location = new Point(3, 16);
            Samples_Grid.MultiSelect = false;
            Samples_Grid.Name = "Samples_Grid";
            Samples_Grid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 177);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            Samples_Grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            Samples_Grid.RowHeadersVisible = false;
            Samples_Grid.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(63, 63, 70);
            Samples_Grid.RowTemplate.DefaultCellStyle.ForeColor = Color.White;
            Samples_Grid.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.DeepSkyBlue;
            Samples_Grid.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.FromArgb(63, 63, 70);
            Samples_Grid.ScrollBars = ScrollBars.Vertical;
            Samples_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Samples_Grid.Size = new Size(767, 136);
            Samples_Grid.TabIndex = 41;
            // 
            // Close_Button
            // 
            Close_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Close_Button.BackColor = Color.ForestGreen;
            Close_Button.FlatAppearance.BorderSize = 0;
            Close_Button.FlatStyle = FlatStyle.Flat;
            Close_Button.ForeColor = Color.White;
            Close_Button.Location = new Point(522, 431);
            Close_Button.Name = "Close_Button";
            Close_Button.Size = new Size(123, 25);
            Close_Button.TabIndex = 62;
            Close_Button.Tag = "";
            Close_Button.Text = "Close";
            Close_Button.TextImageRelation = TextImageRelation.ImageBeforeText;
            Close_Button.UseVisualStyleBackColor = false;
            Close_Button.Click += Close_Button_Click;
            // 
            // Export_Button
            // 
            Export_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Export_Button.BackColor = Color.ForestGreen;
            Export_Button.FlatAppearance.BorderSize = 0;
            Export_Button.FlatStyle = FlatStyle.Flat;
            Export_Button.ForeColor = Color.White;
            Export_Button.Image = (Image)resources.GetObject("Export_Button.Image");
            Export_Button.Location = new Point(651, 431);
            Export_Button.Name = "Export_Button";
            Export_Button.Size = new Size(123, 25);
            Export_Button.TabIndex = 61;
            Export_Button.Tag = "";
            Export_Button.Text = "Export To CSV File";
            Export_Button.TextImageRelation = TextImageRelation.ImageBeforeText;
            Export_Button.UseVisualStyleBackColor = false;
            Export_Button.Click += Export_Button_Click;
            // 
            // Device_Logger_Event_Details_Dlg
            // 
            BackColor = Color.FromArgb(45, 45, 48);
            ClientSize = new Size(784, 461);
            Controls.Add(Summary_Label);
            Controls.Add(Close_Button);
            Controls.Add(Export_Button);
            Controls.Add(Main_Split);
            MinimumSize = new Size(800, 500);
            Name = "Device_Logger_Event_Details_Dlg";
            StartPosition = FormStartPosition.CenterParent;
            Load += On_Dlog_Load;
            Main_Split.Panel1.ResumeLayout(false);
            Main_Split.Panel2.ResumeLayout(false);
            ((ISupportInitialize)Main_Split).EndInit();
            Main_Split.ResumeLayout(false);
            ((ISupportInitialize)Event_Chart).EndInit();
            groupBox17.ResumeLayout(false);
            ((ISupportInitialize)Samples_Grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Checked for null in Dispose before it is released.
        /// </summary>
        private IContainer components;
        private Label Summary_Label;
        private Chart Event_Chart;
        private DataGridView Samples_Grid;
        private SplitContainer Main_Split;
        private Button Export_Button;
        private Button Close_Button;
        private GroupBox groupBox17;
    }
}
