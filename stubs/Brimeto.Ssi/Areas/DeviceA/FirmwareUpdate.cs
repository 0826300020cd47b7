// Stand-in for the device SDK's firmware update (Brimeto.Ssi.Interfaces.ISsiFirmwareUpdateBeta)
// and the simulated instrument's update: Initialize takes a firmware file (a text file whose first
// line is the version, e.g. "2.1.0"); Update installs it, so the instrument reports that version.
using System;
using System.IO;
using System.Linq;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces
{
    public interface ISsiFirmwareUpdateBeta : ISsiInterface
    {
        IAsyncResult BeginInitialize(string fileName, AsyncCallback callback);

        void EndInitialize(IAsyncResult asyncResult);

        IAsyncResult BeginFirmwareUpdate(AsyncCallback callback);

        void EndFirmwareUpdate(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimFirmwareUpdate : SimInterface, ISsiFirmwareUpdateBeta
    {
        private readonly SimInstrument _instrument;
        private string _fileName;

        public SimFirmwareUpdate(SimInstrument instrument) : base("ISsiFirmwareUpdateBeta")
        {
            _instrument = instrument;
        }

        public IAsyncResult BeginInitialize(string fileName, AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                _fileName = null;
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    throw new FileNotFoundException(string.Format("The firmware file '{0}' does not exist.", fileName), fileName);
                }

                _fileName = fileName;
            }, callback, null);
        }

        public void EndInitialize(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginFirmwareUpdate(AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                if (_fileName == null)
                {
                    throw new SsiException("No firmware file is initialized.");
                }

                var firstLine = File.ReadLines(_fileName).FirstOrDefault();
                Version version;
                if (firstLine == null || !Version.TryParse(firstLine.Trim(), out version))
                {
                    throw new SsiException(string.Format("'{0}' holds no firmware version.", Path.GetFileName(_fileName)));
                }

                _instrument.FirmwareVersion = version.ToString();
                _fileName = null;
            }, callback, null, 300);
        }

        public void EndFirmwareUpdate(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
