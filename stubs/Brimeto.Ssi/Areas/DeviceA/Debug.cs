// Stand-in for the device SDK's debug procedures (Brimeto.Ssi.Interfaces.Debug) and the simulated
// instrument's procedures: each writes its output, which depends on its parameters, through the
// registered writer.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Debug;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.Debug
{
    /// <summary>Receives the text a procedure writes while it runs.</summary>
    public interface IDebugOutputWriter
    {
        void Write(string format, params object[] args);

        void Write(object obj);

        void WriteLine(object obj);

        void WriteLine(string format, params object[] args);
    }

    public interface IDebugProcedureParameter
    {
        string Name { get; }

        string Description { get; }

        Type Type { get; }

        object Value { get; set; }
    }

    public interface IDebugProcedure
    {
        string Name { get; }

        string Description { get; }

        IEnumerable<IDebugProcedureParameter> Parameters { get; }
    }

    public interface ISsiDebugProcedures : ISsiInterface
    {
        void SetOutputWriter(IDebugOutputWriter writer);

        IEnumerable<IDebugProcedure> ListSupportedProcedures();

        IAsyncResult BeginExecuteProcedure(IDebugProcedure procedure, AsyncCallback callback);

        void EndExecuteProcedure(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    /// <summary>A typed parameter; the public typed Value is what data binding reaches.</summary>
    internal class SimDebugParameter<T> : IDebugProcedureParameter
    {
        public SimDebugParameter(string name, string description, T value)
        {
            Name = name;
            Description = description;
            Value = value;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public Type Type { get { return typeof(T); } }

        public T Value { get; set; }

        object IDebugProcedureParameter.Value
        {
            get { return Value; }
            set { Value = (T)Convert.ChangeType(value, typeof(T)); }
        }
    }

    internal class SimDebugProcedure : IDebugProcedure
    {
        private readonly Action<SimDebugProcedure, Action<string>> _run;

        public SimDebugProcedure(string name, string description, Action<SimDebugProcedure, Action<string>> run, params IDebugProcedureParameter[] parameters)
        {
            Name = name;
            Description = description;
            Parameters = parameters;
            _run = run;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        /// <summary>The same parameter objects on every read, so edits reach the run.</summary>
        public IEnumerable<IDebugProcedureParameter> Parameters { get; private set; }

        public T Get<T>(string name)
        {
            return ((SimDebugParameter<T>)Parameters.Single(p => p.Name == name)).Value;
        }

        public void Run(Action<string> writeLine)
        {
            _run(this, writeLine);
        }
    }

    internal class SimDebugProcedures : SimInterface, ISsiDebugProcedures
    {
        private readonly SimInstrument _instrument;
        private readonly List<SimDebugProcedure> _procedures;
        private IDebugOutputWriter _writer;

        public SimDebugProcedures(SimInstrument instrument) : base("ISsiDebugProcedures")
        {
            _instrument = instrument;
            _procedures = new List<SimDebugProcedure>
            {
                new SimDebugProcedure("Echo", "Writes the text the given number of times.", Echo,
                    new SimDebugParameter<string>("Text", "Text to write", "Hello"),
                    new SimDebugParameter<int>("Count", "How often the text is written", 3),
                    new SimDebugParameter<bool>("Upper case", "Writes the text in upper case", false)),
                new SimDebugProcedure("Identify", "Writes the identity of the instrument.", Identify),
                new SimDebugProcedure("Memory test", "Tests the given number of memory blocks of 64 MB.", MemoryTest,
                    new SimDebugParameter<int>("Blocks", "Number of blocks to test", 4)),
            };
        }

        public void SetOutputWriter(IDebugOutputWriter writer)
        {
            _writer = writer;
        }

        public IEnumerable<IDebugProcedure> ListSupportedProcedures()
        {
            return _procedures.ToArray();
        }

        public IAsyncResult BeginExecuteProcedure(IDebugProcedure procedure, AsyncCallback callback)
        {
            var own = procedure as SimDebugProcedure;
            return SimAsync.Run(() =>
            {
                if (own == null || !_procedures.Contains(own))
                {
                    throw new SsiException("The instrument has no such procedure.");
                }

                var writer = _writer;
                own.Run(line =>
                {
                    if (writer != null)
                    {
                        writer.WriteLine((object)line);
                    }
                });
            }, callback, null);
        }

        public void EndExecuteProcedure(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private static void Echo(SimDebugProcedure procedure, Action<string> writeLine)
        {
            var text = procedure.Get<string>("Text") ?? string.Empty;
            if (procedure.Get<bool>("Upper case"))
            {
                text = text.ToUpperInvariant();
            }

            for (var i = 0; i < procedure.Get<int>("Count"); i++)
            {
                writeLine(text);
            }
        }

        private void Identify(SimDebugProcedure procedure, Action<string> writeLine)
        {
            writeLine("Model: " + _instrument.Model);
            writeLine("Serial number: " + _instrument.SerialNumber);
            writeLine("Firmware: " + _instrument.FirmwareVersion);
        }

        private void MemoryTest(SimDebugProcedure procedure, Action<string> writeLine)
        {
            const long block = 64L * 1024 * 1024;
            var available = (int)(_instrument.InstalledMemory / block);
            var blocks = procedure.Get<int>("Blocks");
            for (var i = 0; i < blocks; i++)
            {
                if (i >= available)
                {
                    throw new SsiException(string.Format("Block {0} is beyond the installed memory of {1} blocks.", i, available));
                }

                writeLine(string.Format("Block {0} ok", i));
            }
        }
    }
}
