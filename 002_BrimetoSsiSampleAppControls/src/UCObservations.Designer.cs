using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCObservations : UserControl
    {
        #region control fields...
        private System.ComponentModel.IContainer components = null;
        #endregion control fields

        #region ctor...
        public UCObservations()
        {
            InitializeComponent();
        }
        #endregion ctor

        #region public methods...
        public void Clear()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Clear));
                return;
            }

            listView.Items.Clear();
            listView.Columns.Clear();
        }

        public void SetObservations(IObservationContainer observations)
        {
            if (observations == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new Action<IObservationContainer>(SetObservations), observations);
                return;
            }

            Clear();

            listView.Columns.AddRange(new[]
                                          {
                                              columnHeaderName, columnHeaderValue,
                                          });

            var observationStrings = CreateObservationStrings(observations);

            foreach (string[] item in observationStrings)
            {
                listView.Items.Add(new ListViewItem(item));
            }
        }

        public void AddObservations(IObservationContainer observations)
        {
            if (observations == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new Action<IObservationContainer>(AddObservations), observations);
                return;
            }

            var observationStrings = CreateObservationStrings(observations);

            var valueArray = new ArrayList();

            foreach (string[] item in observationStrings)
            {
                SetItem(valueArray, item[0], item[1]);
            }

            var lvi = new ListViewItem((string[])valueArray.ToArray(typeof(string)));

            listView.Items.Add(lvi);
        }

        private void SetItem(ArrayList arrayList, string keyAndLabel, string value)
        {
            int index = listView.Columns.IndexOfKey(keyAndLabel);

            if (index == -1)
            {
                ColumnHeader newHeader = listView.Columns.Add(keyAndLabel, keyAndLabel);
                index = newHeader.Index;
            }

            for (int i = (index - arrayList.Count); i >= 0; i--)
            {
                arrayList.Add(string.Empty);
            }

            arrayList[index] = value;
        }

        private ArrayList CreateObservationStrings(IObservationContainer observations)
        {
            var observationStrings = new ArrayList();

            if (observations.HasObservation<IAngleObservation>())
            {
                IAngleObservation observation = observations.GetObservation<IAngleObservation>();

                observationStrings.Add(new[] { "HA", Units.Angles.Format(observation.Angles.HorizontalAngle) });
                observationStrings.Add(new[] { "VA", Units.Angles.Format(observation.Angles.VerticalAngle) });
            }

            if (observations.HasObservation<IDistanceObservation>())
            {
                IDistanceObservation observation = observations.GetObservation<IDistanceObservation>();

                observationStrings.Add(new[] { "Slope Distance", Units.Distances.Format(observation.SlopeDistance) });
            }

            if (observations.HasObservation<IAnglePrecisionObservation>())
            {
                IAnglePrecisionObservation observation = observations.GetObservation<IAnglePrecisionObservation>();

                observationStrings.Add(new[] { "HA Precision", Units.Angles.Format(observation.HorizontalAnglePrecision) });
                observationStrings.Add(new[] { "VA Precision", Units.Angles.Format(observation.VerticalAnglePrecision) });
            }

            if (observations.HasObservation<IAngleAccuracyObservation>())
            {
                IAngleAccuracyObservation observation = observations.GetObservation<IAngleAccuracyObservation>();

                observationStrings.Add(new[] { "HA Accuracy", Units.Angles.Format(observation.HorizontalAngleAccuracy) });
                observationStrings.Add(new[] { "VA Accuracy", Units.Angles.Format(observation.VerticalAngleAccuracy) });
            }

            if (observations.HasObservation<IDirectionalPrecisionObservation>())
            {
                IDirectionalPrecisionObservation observation = observations.GetObservation<IDirectionalPrecisionObservation>();

                observationStrings.Add(new[] { "Directional Precision", Units.Distances.Format(observation.DirectionalPrecision) });
            }

            if (observations.HasObservation<IDistancePrecisionObservation>())
            {
                IDistancePrecisionObservation observation = observations.GetObservation<IDistancePrecisionObservation>();

                observationStrings.Add(new[] { "Slope Distance Precision", Units.Distances.Format(observation.SlopeDistancePrecision) });
            }

            if (observations.HasObservation<IDistanceAccuracyObservation>())
            {
                IDistanceAccuracyObservation observation = observations.GetObservation<IDistanceAccuracyObservation>();

                observationStrings.Add(new[] { "Slope Distance Accuracy", Units.Distances.Format(observation.SlopeDistanceAccuracy) });
            }

            if (observations.HasObservation<ITiltObservation>())
            {
                ITiltObservation observation = observations.GetObservation<ITiltObservation>();

                observationStrings.Add(new[] { "Trunnion", Units.Angles.Format(observation.Trunnion) });
                observationStrings.Add(new[] { "Sighting", Units.Angles.Format(observation.Sighting) });
            }

            if (observations.HasObservation<ITimeObservation>())
            {
                ITimeObservation observation = observations.GetObservation<ITimeObservation>();

                observationStrings.Add(new[] { "UTC Time", observation.TimeUtc.ToString(CultureInfo.InvariantCulture) });
            }

            return observationStrings;
        }
        #endregion public methods

        #region private methods...
        private void ListViewOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Control)
            {
                Clipboard.SetText(ListViewToText());
            }
        }

        private string ListViewToText()
        {
            StringBuilder result = new StringBuilder();

            WriteLine(result, listView.Columns.Count, i => listView.Columns[i].Text);

            foreach (ListViewItem lvi in listView.Items)
            {
                var item = lvi;
                WriteLine(result, listView.Columns.Count, i => i < item.SubItems.Count ? item.SubItems[i].Text : string.Empty);
            }

            return result.ToString();
        }

        private void WriteLine(StringBuilder result, int itemsCount, Func<int, string> columnValue)
        {
            bool first = true;

            for (int i = 0; i < itemsCount; i++)
            {
                if (!first)
                {
                    result.Append(",");
                }

                first = false;

                result.Append(string.Format("{0}", columnValue(i)));
            }

            result.AppendLine();
        }
        #endregion private methods

        #region component designer generated code...
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new System.Drawing.Point(3, 3);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(346, 257);
            this.listView.TabIndex = 36;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListViewOnKeyDown);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 178;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 162;
            // 
            // UCObservations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "UCObservations";
            this.Size = new System.Drawing.Size(352, 263);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
        #endregion component designer generated code

        #region ui controls...
        private ListView listView;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderValue;
        #endregion ui controls
    }
}
