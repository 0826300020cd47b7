using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    /// <summary>
	/// This control shows how to use the video features.
    /// It shows the video image in form and starts/stops/configures video.
	/// </summary>
	public partial class UCActionVideo : UCActionBase
	{
		/// <summary>
		/// Static, so one video window is shared by every instance of this control and survives a
		/// camera change.
		/// </summary>
		private static FormImageDisplay formImageDisplay;
		Brimeto.Ssi.Interfaces.Vision.Camera.ICameraFeatureVideo _video;
		
		public UCActionVideo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns instrument control title
		/// </summary>
		public override string Title
		{
			get { return "Video"; }
		}

		/// <summary>
		/// Sets active camera for video instrument control to operate on.
		/// Note the video feature is only available after the camera has been connected
		/// </summary>
		public override Brimeto.Ssi.Interfaces.Vision.Camera.ICamera Camera
		{
			get
			{
				return base.Camera;
			}
			set
			{
				// Detaching from the old feature stops frames and state changes from a previous
				// camera reaching this control.
				if( _video != null )
				{
					// clean up
					// remove event handler
					_video.VideoUpdate -= CameraOnVideoUpdate;
					_video.VideoStreamingStateChanged -= VideoStreamingStateChanged;
				}

				// remember the new camera
				base.Camera = value;

				// The video feature is only available once the camera is connected, so this
				// assignment must follow connection.
				_video = Camera.GetFeature<Brimeto.Ssi.Interfaces.Vision.Camera.ICameraFeatureVideo>(
					Brimeto.Ssi.Interfaces.Vision.Camera.CameraFeatureType.Video );

				// The current state is shown before handlers are bound, since the change event
				// only reports later transitions.
				textBoxStreamingState.Text = _video.VideoStreamingState.ToString();

				// bind event handler
				_video.VideoUpdate += CameraOnVideoUpdate;
				_video.VideoStreamingStateChanged += VideoStreamingStateChanged;

				// update the video form
				if( formImageDisplay != null )
				{
					// An open video window is switched to the new feature so it does not keep
					// showing the old camera.
					formImageDisplay.VideoFeature = _video;
				}
			}
		}

		private void VideoStreamingStateChanged( object sender, Brimeto.Ssi.Interfaces.StreamingStateChangedEventArgs e )
		{
			if( InvokeRequired )
			{
				// The handler re-enters itself on the UI thread with the original arguments before
				// touching the text box.
				Invoke( new Action<object, Brimeto.Ssi.Interfaces.StreamingStateChangedEventArgs>( VideoStreamingStateChanged ), sender, e );
				return;
			}

			// display streaming state
			textBoxStreamingState.Text = e.StreamingState.ToString();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( _video != null )
				{
					// Both handlers are removed, so the feature no longer reaches this control.
					_video.VideoUpdate -= CameraOnVideoUpdate;
					_video.VideoStreamingStateChanged -= VideoStreamingStateChanged;
				}

				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Display new video image when available
		/// </summary>
		private void CameraOnVideoUpdate( object sender, Brimeto.Ssi.Interfaces.Vision.Video.VideoStreamingUpdateEventArgs e )
		{
			// Frames can keep arriving during disposal, so nothing is drawn once disposal has
			// begun.
			if( !IsDisposed && !Disposing )
				{
				// use here the image display that writes the image directly into the current image feature
				ImageDisplay.DisplayImage( e.Image, 0 );
			}
		}
	
		/// <summary>
		/// Called when the parameter button is clicked
		/// </summary>
		private void BtnParametersClick( object sender, EventArgs e )
		{
			EditVideoParameter();
		}

		/// <summary>
		/// Start the video
		/// </summary>
		private void BtnStartClick( object sender, EventArgs e )
		{
			// get parameters
			var inputParameter = GetCaptureParameters().ToList();

			StatusDisplay.SetOperationBegin( "Start video" );

			// call the begin async operation
			_video.BeginStartVideo( inputParameter.OfType<Brimeto.Ssi.Interfaces.Vision.CaptureParameter.IVideoCaptureParameter>(), OnVideoStarted, null );
		}

		/// <summary>
		/// Called when the video did start
		/// </summary>
		private void OnVideoStarted( IAsyncResult ar )
		{
			try
			{
				// end the async operation to finish the operation
				_video.EndStartVideo( ar );
				
				StatusDisplay.SetOperationSuccess( "Start video" );
			}
			catch( Exception ex )
			{
				StatusDisplay.SetOperationFail( "Start video", ex );
			}
		}

		/// <summary>
		/// Stop the video
		/// </summary>
		private void BtnStopClick( object sender, EventArgs e )
		{
			StatusDisplay.SetOperationBegin( "Stop video" );

			_video.BeginStopVideo( OnVideoStopped, null );
		}

		/// <summary>
		/// Called when the video did end
		/// </summary>
		private void OnVideoStopped( IAsyncResult ar )
		{
			if (InvokeRequired)
			{
				// BeginInvoke, not Invoke, lets the camera's callback thread return without
				// waiting for the UI, and ClearDisplay then runs on the UI thread.
				BeginInvoke(new AsyncCallback(OnVideoStopped), ar);
				return;
			}

			try
			{
				// end the async operation to finish it
				_video.EndStopVideo( ar );

				// clear the shared display
				ImageDisplay.ClearDisplay();
				
				StatusDisplay.SetOperationSuccess( "Stop video" );
			}
			catch( Exception ex )
			{
				StatusDisplay.SetOperationFail( "Stop video", ex );
			}
		}

		/// <summary>
		/// Change the video with new parameter 
		/// </summary>
		private void BtnChangeClick( object sender, EventArgs e )
		{
			// get parameters
			var inputParameters = GetCaptureParameters().ToArray();

			StatusDisplay.SetOperationBegin( "Change video" );

			// call change async
			_video.BeginChangeVideo( inputParameters.OfType<Brimeto.Ssi.Interfaces.Vision.CaptureParameter.IVideoCaptureParameter>(), OnVideoChanged, null );
		}

		/// <summary>
		/// Called when the video have change parameter
		/// </summary>
		private void OnVideoChanged( IAsyncResult ar )
		{
			try
			{
				// end the async operation to finish it
				_video.EndChangeVideo( ar );

				StatusDisplay.SetOperationSuccess( "Change video" );
			}
			catch( Exception ex )
			{
				StatusDisplay.SetOperationFail( "Change video", ex );
			}
		}

		/// <summary>
		/// Show the video parameter dialog.
		/// </summary>
		private void EditVideoParameter()
		{
			EditParameter();
		}

		/// <summary>
		/// Called by base class to update the parameters in the parameter dialog
		/// </summary>
		/// <param name="form"></param>
		protected override void UpdateParameters( FormParameters form )
		{
			form.SetParameters( _video, GetCaptureParameters() );
		}

		/// <summary>
		/// Open the image form
		/// </summary>
		private void ButtonVideoFormOnClick( object sender, EventArgs e )
		{
			// A closed form is disposed, so a new window is created rather than showing a disposed
			// one.
			if( formImageDisplay == null || formImageDisplay.IsDisposed )
			{
				formImageDisplay = new FormImageDisplay();
			}

			formImageDisplay.Show();
			// The feature is assigned after Show, on every click, so a reopened or existing window
			// always follows the current camera.
			formImageDisplay.VideoFeature = _video;
		}
	}
}
