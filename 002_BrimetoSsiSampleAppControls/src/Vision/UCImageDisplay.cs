/*
 * Shows captured frames from background threads in a picture box next to a property panel.
 * ClearDisplay and DisplayImage move themselves onto the UI thread, then replace the picture box
 * bitmap and dispose the old one. Each DisplayImage call first records its arrival time for a
 * rolling frame rate, then skips the frame while a hold set by an earlier call is still running.
 * Otherwise it passes the capture to the property panel, decodes image captures, draws the rate on
 * them, hands the bitmap to OnBeforeDrawImage and shows it. Mouse clicks are reported as fractions
 * of the picture box size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    public class UCImageDisplay : UserControl, IImageDisplay
    {
        /// <summary>
        /// Arrival times of the most recent frames, capped at 30, used by UpdateVideoFrameRate.
        /// </summary>
        private readonly Queue<DateTime> _framesArrived = new Queue<DateTime>();
        /// <summary>
        /// Starts at the current time so the first frame is not held back.
        /// </summary>
        private DateTime _freezeUntil = DateTime.Now;
        private double _currentVideoFrameRate;

        private IContainer components;
        private PictureBox _pbPicture;
        private SplitContainer splitContainer1;
        private UCProperties ucProperties;

        public delegate void ImageActionDelegate(Image image);
        /// <summary>
        /// Called on the UI thread with the decoded bitmap after the rate text is drawn and before
        /// the bitmap is shown, so anything drawn here appears in the display.
        /// </summary>
        public ImageActionDelegate OnBeforeDrawImage;
        public delegate void PixelClickedDelegate(double normalizedCol, double normalizedRow);
        public event PixelClickedDelegate PixelClicked;

        public UCImageDisplay()
        {
            InitializeComponent();
        }

        #region IImageDisplay implementation
        // The methods below are generally called in background threads so we
        // need to use Invoke to marshal the calls to the main UI thread.

        public void ClearDisplay()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ClearDisplay));
                return;
            }
            // The bitmap is detached before it is disposed, so the picture box never paints a
            // disposed image.
            var previousImage = _pbPicture.Image;
            _pbPicture.Image = null;
            if (previousImage != null)
            {
                previousImage.Dispose();
            }
            ucProperties.ClearDisplay();
        }

        public void DisplayImage(IImagePropertyCapture image, int msFreeze)
        {
            // Calls are not marshalled for a disposed or disposing control; a disposed control
            // then returns just below.
            if (InvokeRequired && !IsDisposed && !Disposing)
            {
                Invoke(new Action<IImagePropertyCapture, int>(DisplayImage), image, msFreeze);
                return;
            }

            if (IsDisposed)
            {
                return;
            }

            // Arrivals are counted before the freeze test, so the rate reflects frames arriving,
            // not frames shown.
            UpdateVideoFrameRate();

            if (DateTime.Now < _freezeUntil)
            {
                return;
            }

            try
            {
                ucProperties.Update(image);

                if (image.CaptureType == CaptureType.Image)
                {
                    var drawingImage = IImageToDrawingImage((IImageCapture)image);
                    using (Graphics formGraphics = Graphics.FromImage(drawingImage))
                    {
                        formGraphics.DrawString(String.Format("{0:0.00}", _currentVideoFrameRate), SystemFonts.DefaultFont, Brushes.Red, 20, 20);
                    }

                    if (OnBeforeDrawImage != null)
                    {
                        OnBeforeDrawImage(drawingImage);
                    }

                    // The replaced bitmap is no longer shown anywhere, so it is released here.
                    var previousImage = _pbPicture.Image;
                    _pbPicture.Image = drawingImage;
                    if (previousImage != null)
                    {
                        previousImage.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                // At least one frame has been processed before Display gets
                // called and the display is not available for the UI. This
                // can happen when the application is starting or just after
                // stream is started. Simply ignore this image.
                Trace.WriteLine("DisplayImage failed:" + e.Message);
            }

            // Every call that gets past the freeze test starts a new hold, including failed or
            // non-image captures. With msFreeze 2000, calls in the next two seconds only update
            // the rate; with 0 the next frame is shown.
            _freezeUntil = DateTime.Now.AddMilliseconds(msFreeze);
        }
        #endregion

        private Image IImageToDrawingImage(IImageCapture image)
        {
            return Image.FromStream(image.Stream, true, false);
        }

        private void UpdateVideoFrameRate()
        {
            _framesArrived.Enqueue(DateTime.Now);
            // At most 30 timestamps are kept. For example, 30 arrivals spanning 1.45 s give 29 /
            // 1.45 = 20 frames per second.
            if (_framesArrived.Count > 30)
            {
                _framesArrived.Dequeue();
            }

            if (_framesArrived.Count > 1)
            {
                double period = (_framesArrived.Last() - _framesArrived.First()).TotalSeconds;
                // n arrivals span n - 1 intervals; equal arrival times keep the previous rate.
                if (period > 0)
                {
                    _currentVideoFrameRate = (_framesArrived.Count - 1) / period;
                }
            }
        }

        private void PbPictureOnMouseClick(object sender, MouseEventArgs e)
        {
            if (PixelClicked != null)
            {
                // Coordinates are divided by the picture box size, so a click at X=160 in a
                // 320-pixel-wide box gives 0.5; clicks inside the box give fractions from 0 up to
                // just under 1.
                PixelClicked((double)e.X / _pbPicture.Width, (double)e.Y / _pbPicture.Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the stretched picture box in the left split panel and the property panel in the
        /// right, and wires the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            _pbPicture = new PictureBox();
            splitContainer1 = new SplitContainer();
            ucProperties = new UCProperties();
            ((ISupportInitialize)_pbPicture).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ucProperties.SuspendLayout();
            SuspendLayout();
            // 
            // _pbPicture
            // 
            _pbPicture.BorderStyle = BorderStyle.Fixed3D;
            _pbPicture.Dock = DockStyle.Fill;
            _pbPicture.Location = new Point(0, 0);
            _pbPicture.Name = "_pbPicture";
            _pbPicture.Size = new Size(325, 212);
            _pbPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            _pbPicture.TabIndex = 13;
            _pbPicture.TabStop = false;
            _pbPicture.MouseClick += PbPictureOnMouseClick;
            // 
            // ucProperties
            // 
            ucProperties.Dock = DockStyle.Fill;
            ucProperties.Location = new Point(0, 0);
            ucProperties.Name = "ucProperties";
            ucProperties.Size = new Size(191, 212);
            ucProperties.TabIndex = 0;
            ucProperties.TabStop = false;
            ucProperties.Text = "Properties";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(_pbPicture);
            splitContainer1.Panel2.Controls.Add(ucProperties);
            splitContainer1.Size = new Size(520, 212);
            splitContainer1.SplitterDistance = 325;
            splitContainer1.TabIndex = 16;
            // 
            // UCImageDisplay
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Name = "UCImageDisplay";
            Size = new Size(520, 212);
            ((ISupportInitialize)_pbPicture).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ucProperties.ResumeLayout(false);
            ucProperties.PerformLayout();
            ResumeLayout(false);
        }
    }
}
