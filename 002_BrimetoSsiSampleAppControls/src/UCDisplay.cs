/*
 * Builds a WinForms panel where the user picks preset text and bitmap elements, collects them in a
 * list and sends them to the device display. On load it fills the selector with the element kinds
 * the interface reports as supported. It then registers a listener that writes button events to
 * the status display and reads the illumination state into the checkbox. Add and Remove move
 * selector entries into and out of the list, and Draw passes the listed elements to UpdateDisplay.
 * Disposal puts the interface's default button listener back, and device calls report their
 * outcome through the status display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Display;
using Point = Brimeto.Ssi.Interfaces.Display.Point;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCDisplay : UCDisplayBase
    {
        public UCDisplay(IStatusDisplay statusDisplay, ISsiDisplayBeta display)
            : base(statusDisplay, display)
        {
            InitializeComponent();
            // The listener is kept in a field so OnLoad can register it and every button event is
            // shown as status text.
            _listener = new ButtonListener(statusDisplay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Restores the interface's default listener so button events stop reaching this
                // control's status display once it is disposed.
                _Interface.SetButtonListener(_Interface.DefaultButtonListener);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitSelectorCombo();

            // Registered after the selector is filled; from here on, device button events appear
            // as status text.
            _Interface.SetButtonListener(_listener);
            try
            {
                // Setting Checked to a different value raises CheckedChanged, so reading true here
                // also calls SetIllumination(true) and reports "Changing Illumination" as
                // successful.
                checkBoxIlluminated.Checked =_Interface.GetIllumination();
            }
            catch (Exception exc)
            {
                // The selector and listener are already set up at this point, and the checkbox
                // keeps its designer default of unchecked.
                _Status.SetOperationFail("Get Illumination", exc);
            }
        }

        private void InitSelectorCombo()
        {
            try
            {
                // Text items are offered only when the interface supports text elements; bitmap
                // items have their own check below.
                if (_Interface.IsSupported(DisplayElementType.Text))
                {
                    // The start points differ by 10 in the second coordinate, so the two texts
                    // begin at different positions; the caption is what the selector shows.
                    AddTextItem(new Point(0, 4), "Brimeto Precision SDK", "TPSDK");
                    AddTextItem(new Point(0, 14), "Hello World", "Hello World");
                }

                if (_Interface.IsSupported(DisplayElementType.Bitmap))
                {
                    // The element is created first so that its MaxBitmapSize can size the
                    // generated image.
                    var bitmap = _Interface.CreateDisplayElement<IDisplayElementBitmap>(DisplayElementType.Bitmap);
                    bitmap.Bitmap = (Bitmap) CreateFadeOutBitmap(bitmap.MaxBitmapSize);
                    comboBoxElementSelector.Items.Add(new ElementItem(bitmap, "FadeOut Bitmap"));

                    var bitmap2 = _Interface.CreateDisplayElement<IDisplayElementBitmap>(DisplayElementType.Bitmap);
                    bitmap2.Bitmap = (Bitmap) CreateChessBoardBitmap(bitmap2.MaxBitmapSize);
                    comboBoxElementSelector.Items.Add(new ElementItem(bitmap2, "ChessBoard Bitmap"));

                    var bitmap3 = _Interface.CreateDisplayElement<IDisplayElementBitmap>(DisplayElementType.Bitmap);
                    // Unlike the two generated bitmaps, this image is not sized to MaxBitmapSize
                    // by this code.
                    bitmap3.Bitmap = Properties.Resources.BrimetoIcon.ToBitmap();
                    comboBoxElementSelector.Items.Add(new ElementItem(bitmap3, "Brimeto Bitmap"));
                }

                // With neither kind supported the selector is empty, so this throws
                // ArgumentOutOfRangeException, which the catch reports.
                comboBoxElementSelector.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                _Status.SetOperationFail("Initiate Display Elements", exception);
            }
        }

        private void AddTextItem(Point start, string text, string caption)
        {
            // Each call creates a new element, so every text item holds its own instance.
            var textElement = _Interface.CreateDisplayElement<IDisplayElementText>(DisplayElementType.Text);
            textElement.Start = start;
            textElement.Text = text;
            comboBoxElementSelector.Items.Add(new ElementItem(textElement, caption));
        }

        private Bitmap CreateFadeOutBitmap(Size size)
        {
            var bitmap = new Bitmap(size.Width, size.Height);
            for (var row = 0; row < bitmap.Height; row++)
            {
                for (var column = 0; column < bitmap.Width; column++)
                {
                    // Brightness rises from 0 at the left edge; with width 128, column 64 gives
                    // (int)(255 * 0.5) = 127 and column 127 gives 253, so full white is not
                    // reached.
                    var value = (int)(255.0 * ((double)column / bitmap.Width));
                    bitmap.SetPixel(column, row, Color.FromArgb(value, value, value));
                }
            }
            return bitmap;
        }

        private Bitmap CreateChessBoardBitmap(Size size)
        {
            var bitmap = new Bitmap(size.Width, size.Height);
            for (var row = 0; row < bitmap.Height; row++)
            {
                for (var column = 0; column < bitmap.Width; column++)
                {
                    // Alternates per pixel: (0,0) and (1,1) are white, while (0,1) and (1,0) are
                    // black.
                    var value = (row + column) % 2 == 0 ? 255 : 0;
                    bitmap.SetPixel(column, row, Color.FromArgb(value, value, value));
                }
            }
            return bitmap;
        }

        private void ButtonAddOnClick(object sender, EventArgs e)
        {
            // The same ElementItem can be added more than once, and each copy refers to the same
            // element instance. An empty selector has nothing to add.
            if (comboBoxElementSelector.SelectedItem != null)
                listBox1.Items.Add(comboBoxElementSelector.SelectedItem);
        }

        private void ButtonRemoveOnClick(object sender, EventArgs e)
        {
            // Uses the selected entry, otherwise the last one, by position, since the same item can
            // be listed more than once. An empty list leaves this -1 and nothing is removed.
            var indexToRemove = listBox1.SelectedIndex >= 0 ? listBox1.SelectedIndex : listBox1.Items.Count - 1;
            if (indexToRemove >= 0)
                listBox1.Items.RemoveAt(indexToRemove);
        }

        private void ButtonDrawOnClick(object sender, EventArgs e)
        {
            try
            {
                _Status.SetOperationBegin("Updating display");
                // Elements are sent in list order with duplicates included; an empty list passes
                // an empty sequence.
                _Interface.UpdateDisplay(listBox1.Items.OfType<ElementItem>().Select(ei => ei.Element));
                _Status.SetOperationSuccess("Updating display");
            }
            catch (Exception exception)
            {

                _Status.SetOperationFail("Updating display", exception);
            }
        }

        private void CheckBoxIlluminatedOnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every change of the checkbox, including the one caused by OnLoad reading
                // the illumination.
                _Interface.SetIllumination(checkBoxIlluminated.Checked);
                _Status.SetOperationSuccess("Changing Illumination");
            }
            catch (Exception exception)
            {

                _Status.SetOperationFail("Changing Illumination", exception);
            }
        }

        private void ButtonClearClick(object sender, EventArgs e)
        {
            try
            {
                _Status.SetOperationBegin("Clear display");
                _Interface.ClearDisplay();
                _Status.SetOperationSuccess("Clear display");
            }
            catch (Exception exception)
            {
                _Status.SetOperationFail("Clear display", exception);
            }
        }

        /// <summary>
        /// Both the selector and the list show items through ToString, so the caption is the text
        /// the user sees, while Element is what Draw sends.
        /// </summary>
        private class ElementItem
        {
            private readonly IDisplayElement _element;
            private readonly string _caption;

            public ElementItem(IDisplayElement element, string caption)
            {
                _element = element;
                _caption = caption;
            }

            public IDisplayElement Element
            {
                get { return _element; }
            }

            public override string ToString()
            {
                return _caption;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.ButtonClear = new System.Windows.Forms.Button();
            this.checkBoxIlluminated = new System.Windows.Forms.CheckBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonDraw = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.comboBoxElementSelector = new System.Windows.Forms.ComboBox();
            this.groupBoxDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.ButtonClear);
            this.groupBoxDisplay.Controls.Add(this.checkBoxIlluminated);
            this.groupBoxDisplay.Controls.Add(this.listBox1);
            this.groupBoxDisplay.Controls.Add(this.buttonDraw);
            this.groupBoxDisplay.Controls.Add(this.buttonRemove);
            this.groupBoxDisplay.Controls.Add(this.buttonAdd);
            this.groupBoxDisplay.Controls.Add(this.comboBoxElementSelector);
            this.groupBoxDisplay.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(345, 262);
            this.groupBoxDisplay.TabIndex = 0;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "Display";
            // 
            // ButtonClear
            // 
            this.ButtonClear.Location = new System.Drawing.Point(264, 232);
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Size = new System.Drawing.Size(75, 23);
            this.ButtonClear.TabIndex = 7;
            this.ButtonClear.Text = "Clear";
            this.ButtonClear.UseVisualStyleBackColor = true;
            this.ButtonClear.Click += new System.EventHandler(this.ButtonClearClick);
            // 
            // checkBoxIlluminated
            // 
            this.checkBoxIlluminated.AutoSize = true;
            this.checkBoxIlluminated.Location = new System.Drawing.Point(6, 236);
            this.checkBoxIlluminated.Name = "checkBoxIlluminated";
            this.checkBoxIlluminated.Size = new System.Drawing.Size(76, 17);
            this.checkBoxIlluminated.TabIndex = 6;
            this.checkBoxIlluminated.Text = "Illuminated";
            this.checkBoxIlluminated.UseVisualStyleBackColor = true;
            this.checkBoxIlluminated.CheckedChanged += new System.EventHandler(this.CheckBoxIlluminatedOnCheckedChanged);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(6, 44);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(333, 186);
            this.listBox1.TabIndex = 5;
            // 
            // buttonDraw
            // 
            this.buttonDraw.Location = new System.Drawing.Point(183, 233);
            this.buttonDraw.Name = "buttonDraw";
            this.buttonDraw.Size = new System.Drawing.Size(75, 23);
            this.buttonDraw.TabIndex = 4;
            this.buttonDraw.Text = "Draw";
            this.buttonDraw.UseVisualStyleBackColor = true;
            this.buttonDraw.Click += new System.EventHandler(this.ButtonDrawOnClick);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(264, 15);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.ButtonRemoveOnClick);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(183, 15);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.ButtonAddOnClick);
            // 
            // comboBoxElementSelector
            // 
            this.comboBoxElementSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElementSelector.FormattingEnabled = true;
            this.comboBoxElementSelector.Location = new System.Drawing.Point(6, 17);
            this.comboBoxElementSelector.Name = "comboBoxElementSelector";
            this.comboBoxElementSelector.Size = new System.Drawing.Size(171, 21);
            this.comboBoxElementSelector.TabIndex = 0;
            // 
            // UCDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDisplay);
            this.Name = "UCDisplay";
            this.Size = new System.Drawing.Size(724, 415);
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion
        private GroupBox groupBoxDisplay;
        private Button buttonDraw;
        private Button buttonRemove;
        private Button buttonAdd;
        private ComboBox comboBoxElementSelector;
        private ListBox listBox1;
        private CheckBox checkBoxIlluminated;
        private Button ButtonClear;
        /// <summary>
        /// Assigned in the constructor and registered with the interface in OnLoad.
        /// </summary>
        private readonly ButtonListener _listener;
    }

    /// <summary>
    /// Formats each button event with the ButtonType's string form, such as "Button X down", and
    /// passes it to the status display.
    /// </summary>
    internal class ButtonListener : IButtonListener
    {
        private readonly IStatusDisplay _statusDisplay;
        public ButtonListener(IStatusDisplay statusDisplay)
        {
            _statusDisplay = statusDisplay;
        }
        public void OnButtonDown(ButtonType type)
        {
            _statusDisplay.SetStatusText(string.Format("Button {0} down", type));
        }

        public void OnButtonLongPressed(ButtonType type)
        {
            _statusDisplay.SetStatusText(string.Format("Button {0} long pressed", type));
        }

        public void OnButtonUp(ButtonType type)
        {
            _statusDisplay.SetStatusText(string.Format("Button {0} up", type));
        }
    }
}
