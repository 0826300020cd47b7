/*
 * Shows live video in a window. Setting VideoFeature moves the VideoUpdate subscription from the
 * old feature to the new one and clears the display. Each update then draws its frame into the
 * docked image control. Dispose unsubscribes, so a disposed window no longer receives frames.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    /// <summary>
    /// Separate window that shows the live frames of the video feature assigned to it.
    /// </summary>
    internal class FormImageDisplay : Form
    {
        private ICameraFeatureVideo _videoFeature;
        private UCImageDisplay _ucImageDisplay;

        public FormImageDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The feature whose frames are shown. Assigning another one lets go of the previous one.
        /// </summary>
        public ICameraFeatureVideo VideoFeature
        {
            get { return _videoFeature; }
            set
            {
                // Assigning the same feature again returns early, so the handler is not attached
                // twice and the shown frame is not cleared.
                if (_videoFeature == value)
                {
                    return;
                }

                if (_videoFeature != null)
                {
                    _videoFeature.VideoUpdate -= VideoFeatureOnVideoUpdate;
                }

                // Clears before the new feature is attached, so no frame of the old feature stays
                // visible; this also runs when null is assigned.
                _ucImageDisplay.ClearDisplay();
                _videoFeature = value;
                if (_videoFeature != null)
                {
                    _videoFeature.VideoUpdate += VideoFeatureOnVideoUpdate;
                }
            }
        }

        private void VideoFeatureOnVideoUpdate(object sender, VideoStreamingUpdateEventArgs e)
        {
            // Updates may still arrive while the form is being disposed; the image control is then
            // left alone.
            if (!IsDisposed && !Disposing)
            {
                _ucImageDisplay.DisplayImage(e.Image, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _videoFeature != null)
            {
                _videoFeature.VideoUpdate -= VideoFeatureOnVideoUpdate;
                _videoFeature = null;
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _ucImageDisplay = new UCImageDisplay();
            SuspendLayout();
            // 
            // _ucImageDisplay
            // 
            _ucImageDisplay.Dock = DockStyle.Fill;
            _ucImageDisplay.Location = new Point(0, 0);
            _ucImageDisplay.Name = "_ucImageDisplay";
            _ucImageDisplay.Size = new Size(640, 320);
            _ucImageDisplay.TabIndex = 0;
            // 
            // FormImageDisplay
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(640, 320);
            Controls.Add(_ucImageDisplay);
            Name = "FormImageDisplay";
            Text = "Video";
            ResumeLayout(false);
        }
    }
}
