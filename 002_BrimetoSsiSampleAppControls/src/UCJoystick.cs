/*
 * Lets the user pick one of the turn types the joystick interface reports, enter speeds for it,
 * and start or stop a joystick turn. On load it fills the turn list and preset combo and
 * subscribes to turning-state changes; Dispose removes that subscription. Choosing a turn type
 * shows only the group box for that type and seeds its speed boxes. Start builds the turn from
 * those boxes through GetTurn and reports the result through the status display.
 */
using System.ComponentModel;
using Brimeto.Ssi.Components.Controls;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Core;
using Brimeto.Ssi.Interfaces.Joystick;
using System.Windows.Forms;
using System;
using System.Linq;

namespace Brimeto.Ssi.SampleApp.Controls
{
  internal partial class UCJoystick : UCJoystickBase
  {
    #region Fields

    /// <summary>
    /// Shared by GetTurn, OnTurnSelected and validation, so every speed box is parsed and shown in
    /// decimal degrees.
    /// </summary>
    private readonly UnitsAngle _angleDegrees = new UnitsAngle( AngleTypes.decimalDegrees, 4 );

    #endregion Fields

    #region Constructors

    public UCJoystick( IStatusDisplay statusDisplay,
                       ISsiJoystick joystick )
      : base( statusDisplay, joystick )
    {
      // 
      // Required for Windows.Forms Class Composition Designer support
      // 
      this.InitializeComponent();      
    }

    #endregion Constructors

    #region Methods

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );

      _listBoxTurns.DataSource       = _Interface.ListSupportedTurnTypes().ToList();
      // Forces the first turn type to be selected so OnTurnSelected has set up the group boxes; an
      // empty list from the interface would make this assignment throw.
      _listBoxTurns.SelectedIndex    = 0;

      // Fires TrackBarSpeedOnValueChanged, so the read-only box shows the 20 as a percentage
      // straight away.
      _trackBarSpeed.Value           = 20;

      comboBoxPresets.DataSource     = Enum.GetValues( typeof( DirectionPreset ) );

      // Subscribing before reading the current state means the box shows the present state and
      // every later change.
      _Interface.TurningStateChanged += OnTurningStateChanged;
      textBoxTurningState.Text       = _Interface.TurningState.ToString();
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        // Without this the interface would keep a reference to this control and call into it after
        // disposal.
        _Interface.TurningStateChanged -= OnTurningStateChanged;
        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void OnTurningStateChanged( object state,
                                        TurningStateChangedEventArgs e )
    {
      // The event can be raised off the UI thread; Invoke re-enters this method on the UI thread,
      // where InvokeRequired is false and the text is set.
      if ( this.InvokeRequired )
      {
        // On other thread
        this.Invoke( new Action< object, TurningStateChangedEventArgs >( OnTurningStateChanged ), state, e );
        return;
      }
      // On main thread
      textBoxTurningState.Text = e.TurningState.ToString();
    }

    private IJoystickTurn GetTurn()
    {
      // Parse can throw on bad text, and types other than variable and preset throw;
      // ButtonStartOnClick catches both and reports a failed start.
      var t = (JoystickTurnType)_listBoxTurns.SelectedItem;
      var turn = _Interface.CreateTurn( t );

      switch ( t )
      {
        case JoystickTurnType.variable:
          var vt = (IJoystickTurnVariableDirection)turn;
          vt.HorizontalSpeed = _angleDegrees.Parse( _tbHSpeed.Text );
          vt.VerticalSpeed   = _angleDegrees.Parse( _tbVSpeed.Text );
          return vt;


        case JoystickTurnType.preset:
          var pt = (IJoystickTurnPresetDirection)turn;
          pt.Preset = (DirectionPreset)comboBoxPresets.SelectedItem;
          pt.Speed  = _angleDegrees.Parse( _tbSpeed.Text );
          return pt;

        default:
          throw new ArgumentOutOfRangeException( t.ToString() );
      }
    }

    #endregion Methods      


    #region Button Event Handlers

    private void ButtonStartOnClick( object sender,
                                     EventArgs e )
    {
      _Status.SetOperationBegin( "Turning instrument" );
      try
      {
        // Any exception from building the turn or starting it is reported as a failure instead of
        // escaping the click handler.
        _Interface.StartJoystick( GetTurn() );
        _Status.SetOperationSuccess( "Joystick turn start" );
      }
      catch ( Exception ex )
      {
        _Status.SetOperationFail( "Joystick turn start", ex );
      }
    }

    private void ButtonStopOnClick( object sender,
                                    EventArgs e )
    {
      _Status.SetOperationBegin( "Stop joystick turn" );
      try
      {
        _Interface.StopJoystick();
        _Status.SetOperationSuccess( "Stop joystick turn" );
      }
      catch ( Exception ex )
      {
        _Status.SetOperationFail( "Stop joystick turn", ex );
      }
    }

    #endregion Button Event Handlers

    private void OnTurnSelected( object sender, EventArgs e )
    {
      var t = (JoystickTurnType)_listBoxTurns.SelectedItem;

      var presetTurn = t == JoystickTurnType.preset;
      var variableTurn = t ==JoystickTurnType.variable;

      _groupBoxPreset.Visible = presetTurn;
      _groupBoxVariable.Visible = variableTurn;
      _groupBoxSpeed.Visible =!variableTurn && !presetTurn;

      if ( presetTurn )
      {
        var tt = (IJoystickTurnPresetDirection)_Interface.CreateTurn( JoystickTurnType.preset );
        // A turn is created only to read its maximum speed; half of it becomes the default, so a
        // maximum of 10 puts 5 in the box.
        _tbSpeed.Text = _angleDegrees.Format( tt.MaximumSpeed / 2 );
      }

      if ( variableTurn )
      {
        var tt = (IJoystickTurnVariableDirection)_Interface.CreateTurn( JoystickTurnType.variable );
        _tbHSpeed.Text = _angleDegrees.Format( tt.MaximumSpeed / 2 );
        _tbVSpeed.Text = _angleDegrees.Format( tt.MaximumSpeed / 2 );
      }
    }

    private void TrackBarSpeedOnValueChanged( object sender,
                                              EventArgs e )
    {
      _textBoxSpeed.Text = Units.Percentage.Format( _trackBarSpeed.Value );
    }

    /// <summary>
    /// Clears any earlier error, then parses and reformats the text so accepted input appears in
    /// canonical form. A FormatException only shows the error icon; e.Cancel is never set, so focus
    /// can still leave the box. Units other than angle or distance leave the text unchanged.
    /// </summary>
    private void TextBoxValidating( object sender, CancelEventArgs e, Units unit )
    {
      if ( sender is TextBox )
      {
        var tu = (TextBox)sender;
        _ErrorProvider.SetIconAlignment( tu, ErrorIconAlignment.MiddleLeft );
        _ErrorProvider.SetError( tu, "" );

        try
        {
          if ( unit is UnitsAngle )
          {
            var uu = (UnitsAngle)unit;
            tu.Text = uu.Format( uu.Parse( tu.Text ) );
          }
          if ( unit is UnitsDistance )
          {
            var uu = (UnitsDistance)unit;
            tu.Text = uu.Format( uu.Parse( tu.Text ) );
          }
        }
        catch ( FormatException ex )
        {
          _ErrorProvider.SetError( tu, ex.Message );
        }
      }
    }

    /// <summary>
    /// Used by all three speed boxes.
    /// </summary>
    private void TextBoxSpeedValidating( object sender, CancelEventArgs e )
    {
      TextBoxValidating( sender, e, _angleDegrees );
    }
  }
}
