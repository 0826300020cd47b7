using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
	/// <summary>
	/// This control show how to use the panorama feature
	/// </summary>
	public partial class UCActionPanoramic : UCActionBase
	{
		private Brimeto.Ssi.Interfaces.Vision.Camera.ICameraFeaturePanorama _panorama;
		
		public UCActionPanoramic()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Get the title of the control
		/// </summary>
		public override string Title
		{
			get { return "Panoramic"; }
		}

		/// <summary>
		/// Set the camera
		/// If previously set proper clean up is done
		/// </summary>
		public override Brimeto.Ssi.Interfaces.Vision.Camera.ICamera Camera
		{
			get
			{
				return base.Camera;
			}
			set
			{
				// Unhooking the previous feature first keeps an old camera from still raising
				// status, image and state events into this control after the switch.
				if( _panorama != null )
				{
					// clean up
					// remove event handler
					_panorama.PanoramaStatusUpdate -= OnPanoramaStatusUpdate;
					_panorama.PanoramaImage -= OnPanoramaUpdate;
					_panorama.PanoramaStateChanged -= PanoramaOnPanoramaStateChanged;
				}

				base.Camera = value;

				// The feature is fetched from the new camera through Camera, so base.Camera must
				// be assigned before this line.
				_panorama = Camera.GetFeature<Brimeto.Ssi.Interfaces.Vision.Camera.ICameraFeaturePanorama>( 
					Brimeto.Ssi.Interfaces.Vision.Camera.CameraFeatureType.Panoramic );

				// bind event handler
				_panorama.PanoramaStatusUpdate += OnPanoramaStatusUpdate;
				_panorama.PanoramaImage += OnPanoramaUpdate;
				_panorama.PanoramaStateChanged += PanoramaOnPanoramaStateChanged;

				// update state manually on setting the feature
				UpdateState(_panorama.State);

			}
		}

		void PanoramaOnPanoramaStateChanged(object sender, PanoramaStateChangedEventArgs e)
		{
			UpdateState( e.State );
		}

		private void UpdateState( Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaState panoramaState )
		{
			// State changes may arrive on a camera thread; the label may only be written on the UI
			// thread, so the call is marshalled and repeated there.
			if( InvokeRequired )
			{
				Invoke( new Action<PanoramaState>( UpdateState ), panoramaState );
				return;
			}

			labelStatus.Text = panoramaState.ToString();

		}



		/// <summary>
		/// Called when there is a new panorama image available
		/// </summary>
		private void OnPanoramaUpdate( object sender, Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaUpdateEventArgs e )
		{

			// if the image capture is successful
			if( e.Capture.CaptureType == Brimeto.Ssi.Interfaces.Vision.Image.CaptureType.OK )
			{
				// handle the image as normal image
				ImageCaptureHandler.HandleImageCapture( Camera, e.Capture, false );
			}
		}

		/// <summary>
		/// called when the panorama status reports updates
		/// </summary>
		private void OnPanoramaStatusUpdate( object sender, Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaStatusUpdateEventArgs e )
		{
			UpdateEstimate( e.Estimate );
		}

		/// <summary>
		/// Edit panorama parameters
		/// </summary>
		private void BtnParametersClick( object sender, EventArgs e )
		{
			EditPanoramaParameter();
		}

		/// <summary>
		/// Start the the panoramic
		/// </summary>
		private void BtnStartClick( object sender, EventArgs e )
		{
			// get parameters
			var inputParameters = GetCaptureParameters();

			StatusDisplay.SetOperationBegin( "Start panorama" );

			// call start panoramic async
			_panorama.BeginStartPanorama( inputParameters.OfType<Brimeto.Ssi.Interfaces.Vision.CaptureParameter.IPanoramicCaptureParameter>(), OnStartPanoramaDone );
		}

		/// <summary>
		/// Called then panoramic is started
		/// </summary>
		private void OnStartPanoramaDone( IAsyncResult ar )
		{
			try
			{
				// end the async operation to finish it
				_panorama.EndStartPanorama( ar );

				StatusDisplay.SetOperationSuccess( "Start panorama" );
			}
			catch( Exception ex )
			{
				StatusDisplay.SetOperationFail( "Start panorama", ex );

				// On a failed start the fields are zeroed so no stale estimate from an earlier run
				// stays on screen.
				ResetStatusValues();
			}
		}

		/// <summary>
		/// Stop the panoramic
		/// </summary>
		private void BtnStopClick( object sender, EventArgs e )
		{
			StatusDisplay.SetOperationBegin( "Stop panorama" );

			_panorama.BeginStopPanorama( OnStopPanoramaDone );
		}

		/// <summary>
		/// Called when panoramic is stopped
		/// </summary>
		private void OnStopPanoramaDone( IAsyncResult ar )
		{
			try
			{
				_panorama.EndStopPanorama( ar );

				StatusDisplay.SetOperationSuccess( "Stop panorama" );
				// The display is reset only after a successful stop; a failed stop leaves the last
				// progress visible.
				ResetStatusValues();
			}
			catch( Exception ex )
			{
				StatusDisplay.SetOperationFail( "Stop panorama", ex );
			}
		}

		/// <summary>
		/// Update panorama estimation and appropriate GUI status values
		/// </summary>
		private void UpdateEstimate( Brimeto.Ssi.Interfaces.Vision.Panorama.IPanoramaEstimate estimate )
		{
			// Status updates come from the camera's thread while the estimate button calls this on
			// the UI thread, so both paths must end up here on the UI thread.
			if( InvokeRequired )
			{
				Invoke( new Action<IPanoramaEstimate>( UpdateEstimate ), estimate );
				return;
			}

			// show appropriate values
			progressBar.Value = estimate.Progress;
			_tbCompleted.Text = estimate.ImagesCompleted.ToString( System.Globalization.CultureInfo.CurrentCulture );
			_tbTotal.Text = estimate.ImagesTotal.ToString( System.Globalization.CultureInfo.CurrentCulture );
			// Times are shown as whole and fractional seconds, e.g. a TimeSpan of 1 min 30.5 s
			// displays as 90.5 in the current culture.
			_tbElapsed.Text = estimate.TimeEstimate.TimeElapsed.TotalSeconds.ToString( System.Globalization.CultureInfo.CurrentCulture );
			_tbEstimated.Text = estimate.TimeEstimate.PredictedDuration.TotalSeconds.ToString( System.Globalization.CultureInfo.CurrentCulture );
			_tbRemaining.Text = estimate.TimeEstimate.TimeRemaining.TotalSeconds.ToString( System.Globalization.CultureInfo.CurrentCulture );
		}

		/// <summary>
		/// Reset the GUI values
		/// </summary>
		private void ResetStatusValues()
		{
			if( InvokeRequired )
			{
				Invoke( new Action( ResetStatusValues ) );
				return;
			}

			progressBar.Value = 0;
			_tbCompleted.Text = "0";
			_tbTotal.Text = "0";
			_tbElapsed.Text = "0";
			_tbEstimated.Text = "0";
			_tbRemaining.Text = "0";
		}


		/// <summary>
		/// Show the panoramic parameter dialog
		/// </summary>
		private void EditPanoramaParameter()
		{
			EditParameter();
		}

		/// <summary>
		/// Called by base class to update the parameter in the parameter dialog
		/// </summary>
		protected override void UpdateParameters( FormParameters form )
		{
			form.SetParameters( _panorama, GetCaptureParameters() );
		}

		/// <summary>
		/// Called when user wants to estimate the panoramic
		/// </summary>
		private void BtnEstimateOnClick( object sender, EventArgs e )
		{
			// get parameters
			var inputParameters = GetCaptureParameters();
			try
			{
				StatusDisplay.SetOperationBegin( "Estimate panorama" );

				// call the estimate
				Brimeto.Ssi.Interfaces.Vision.Panorama.IPanoramaEstimate estimate = _panorama.EstimatePanorama( inputParameters.OfType<Brimeto.Ssi.Interfaces.Vision.CaptureParameter.IPanoramicCaptureParameter>() );

				// update the values
				UpdateEstimate( estimate );

				StatusDisplay.SetOperationSuccess( "Estimate panorama" );
			}
			catch( Exception ex )
			{
				StatusDisplay.SetOperationFail( "Estimate panorama", ex );

				ResetStatusValues();
			}
		}

	}
}
