// Stand-in for the device SDK's display interface (Brimeto.Ssi.Interfaces.Display) and the
// simulated instrument's display: a pixel display with a fixed character cell that shows the
// elements drawn on it, a light, and buttons that report to the registered listener.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Brimeto.Ssi.Interfaces.Display;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.Display
{
    /// <summary>A pixel position on the display.</summary>
    public struct Point
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; private set; }

        public int Y { get; private set; }

        public override string ToString()
        {
            return string.Format("({0}, {1})", X, Y);
        }
    }

    public enum DisplayElementType
    {
        Text,
        Bitmap
    }

    public enum ButtonType
    {
        Enter,
        Escape,
        Up,
        Down,
        Power
    }

    public interface IDisplayElement
    {
        DisplayElementType Type { get; }
    }

    public interface IDisplayElementText : IDisplayElement
    {
        Point Start { get; set; }

        string Text { get; set; }
    }

    public interface IDisplayElementBitmap : IDisplayElement
    {
        System.Drawing.Bitmap Bitmap { get; set; }

        System.Drawing.Size MaxBitmapSize { get; }
    }

    public interface IButtonListener
    {
        void OnButtonDown(ButtonType type);

        void OnButtonUp(ButtonType type);

        void OnButtonLongPressed(ButtonType type);
    }

    public interface ISsiDisplayBeta : ISsiInterface
    {
        bool IsSupported(DisplayElementType type);

        T CreateDisplayElement<T>(DisplayElementType type) where T : IDisplayElement;

        /// <summary>Shows the elements in place of what the display showed; fails for one it cannot show.</summary>
        void UpdateDisplay(IEnumerable<IDisplayElement> elements);

        void ClearDisplay();

        bool GetIllumination();

        void SetIllumination(bool on);

        void SetButtonListener(IButtonListener listener);

        /// <summary>The instrument's own listener, in place until another is set.</summary>
        IButtonListener DefaultButtonListener { get; }
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimTextElement : IDisplayElementText
    {
        public DisplayElementType Type { get { return DisplayElementType.Text; } }

        public Interfaces.Display.Point Start { get; set; }

        public string Text { get; set; }
    }

    internal class SimBitmapElement : IDisplayElementBitmap
    {
        public SimBitmapElement(Size maxBitmapSize)
        {
            MaxBitmapSize = maxBitmapSize;
        }

        public DisplayElementType Type { get { return DisplayElementType.Bitmap; } }

        public Bitmap Bitmap { get; set; }

        public Size MaxBitmapSize { get; private set; }
    }

    /// <summary>The instrument's own listener: button presses only go to its own menu.</summary>
    internal class SimMenuButtonListener : IButtonListener
    {
        public void OnButtonDown(ButtonType type) { }

        public void OnButtonUp(ButtonType type) { }

        public void OnButtonLongPressed(ButtonType type) { }
    }

    public abstract partial class SimInstrument
    {
        /// <summary>Width of a character cell on the display, in pixels.</summary>
        public const int DisplayCharWidth = 6;

        /// <summary>Height of a character cell on the display, in pixels.</summary>
        public const int DisplayCharHeight = 8;

        /// <summary>Pixel size of the display: the receiver's is a small text-only one.</summary>
        public Size DisplaySize { get { return this is SimTotalStation ? new Size(128, 64) : new Size(96, 32); } }

        public bool DisplaySupportsBitmaps { get { return this is SimTotalStation; } }

        /// <summary>What the display shows, in drawing order.</summary>
        public IList<IDisplayElement> DisplayContent { get; internal set; } = new IDisplayElement[0];

        public bool DisplayIlluminated { get; set; }
    }

    public class SimDisplay : SimInterface, ISsiDisplayBeta
    {
        private readonly SimInstrument _instrument;
        private readonly IButtonListener _defaultListener = new SimMenuButtonListener();
        private IButtonListener _listener;

        internal SimDisplay(SimInstrument instrument) : base("ISsiDisplayBeta")
        {
            _instrument = instrument;
            _listener = _defaultListener;
        }

        public IButtonListener DefaultButtonListener { get { return _defaultListener; } }

        public bool IsSupported(DisplayElementType type)
        {
            return type == DisplayElementType.Text || _instrument.DisplaySupportsBitmaps;
        }

        public T CreateDisplayElement<T>(DisplayElementType type) where T : IDisplayElement
        {
            if (!IsSupported(type))
            {
                throw new SsiException(string.Format("The display cannot show {0} elements.", type));
            }

            return (T)(type == DisplayElementType.Text ? (IDisplayElement)new SimTextElement() : new SimBitmapElement(_instrument.DisplaySize));
        }

        public void UpdateDisplay(IEnumerable<IDisplayElement> elements)
        {
            var content = elements.ToList();
            foreach (var element in content)
            {
                Check(element);
            }

            _instrument.DisplayContent = content;
        }

        public void ClearDisplay()
        {
            _instrument.DisplayContent = new IDisplayElement[0];
        }

        public bool GetIllumination()
        {
            return _instrument.DisplayIlluminated;
        }

        public void SetIllumination(bool on)
        {
            _instrument.DisplayIlluminated = on;
        }

        public void SetButtonListener(IButtonListener listener)
        {
            _listener = listener ?? _defaultListener;
        }

        /// <summary>A button pressed on the instrument: down, long pressed when held, then up.</summary>
        public void PressButton(ButtonType button, bool hold = false)
        {
            var listener = _listener;
            listener.OnButtonDown(button);
            if (hold)
            {
                listener.OnButtonLongPressed(button);
            }

            listener.OnButtonUp(button);
        }

        private void Check(IDisplayElement element)
        {
            var size = _instrument.DisplaySize;
            var text = element as IDisplayElementText;
            var bitmap = element as IDisplayElementBitmap;
            if (text != null)
            {
                var width = (text.Text ?? string.Empty).Length * SimInstrument.DisplayCharWidth;
                if (text.Start.X < 0 || text.Start.Y < 0 || text.Start.X + width > size.Width || text.Start.Y + SimInstrument.DisplayCharHeight > size.Height)
                {
                    throw new SsiException(string.Format("The text '{0}' at {1} does not fit on the display of {2}x{3} pixels.", text.Text, text.Start, size.Width, size.Height));
                }
            }
            else if (bitmap != null && IsSupported(DisplayElementType.Bitmap))
            {
                if (bitmap.Bitmap == null || bitmap.Bitmap.Width > size.Width || bitmap.Bitmap.Height > size.Height)
                {
                    throw new SsiException(string.Format("The bitmap does not fit on the display of {0}x{1} pixels.", size.Width, size.Height));
                }
            }
            else
            {
                throw new SsiException("The display cannot show this element.");
            }
        }
    }
}
