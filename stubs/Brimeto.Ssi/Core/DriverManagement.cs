// Stand-in for the device SDK's driver management (Brimeto.Ssi.DriverManagement). No licence can
// be had here: IsLicensed is always false, and drivers are created only for the developer identity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.DriverManagement
{
    public interface IIsvDetails
    {
        string Name { get; }

        string ApplicationId { get; }
    }

    public class IsvDetails : IIsvDetails
    {
        /// <summary>The identity a developer works under before a customer identity is issued.</summary>
        public static readonly IIsvDetails Developer = new IsvDetails("Developer", "Developer");

        public IsvDetails(string name, string applicationId)
        {
            Name = name;
            ApplicationId = applicationId;
        }

        public string Name { get; private set; }

        public string ApplicationId { get; private set; }
    }

    public class InvalidDriverException : Exception
    {
        public InvalidDriverException(string message) : base(message)
        {
        }
    }

    /// <summary>Marks an assembly that holds drivers.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class DriverAssemblyAttribute : Attribute
    {
    }

    public interface IDriverManager
    {
        IList<IDriverInformation> ListAvailableDrivers();

        IDriver CreateDriver(IDriverInformation driverInformation);

        bool IsSupported(Assembly assembly);

        bool IsLicensed(Assembly assembly);

        IDriverInformation[] RegisterDriverAssembly(Assembly assembly);
    }

    public class DriverManager : IDriverManager
    {
        private readonly IIsvDetails _isvDetails;
        private readonly List<SimDriverInformation> _drivers = new List<SimDriverInformation>();

        public DriverManager(IIsvDetails isvDetails)
        {
            _isvDetails = isvDetails;
            RegisterDriverAssembly(typeof(DriverManager).Assembly);
        }

        public IList<IDriverInformation> ListAvailableDrivers()
        {
            return _drivers.Cast<IDriverInformation>().ToList();
        }

        public IDriver CreateDriver(IDriverInformation driverInformation)
        {
            var information = driverInformation as SimDriverInformation;
            if (information == null)
            {
                throw new InvalidDriverException(string.Format("'{0}' is no registered driver.", driverInformation));
            }

            if (!ReferenceEquals(_isvDetails, IsvDetails.Developer))
            {
                throw new LicenseException(string.Format(
                    "The application id '{0}' of '{1}' has no licence for this driver.", _isvDetails.ApplicationId, _isvDetails.Name));
            }

            return new SimDriver(information);
        }

        public bool IsSupported(Assembly assembly)
        {
            return assembly.IsDefined(typeof(DriverAssemblyAttribute), false);
        }

        public bool IsLicensed(Assembly assembly)
        {
            // No licence can be had for any driver assembly.
            return false;
        }

        public IDriverInformation[] RegisterDriverAssembly(Assembly assembly)
        {
            if (!IsSupported(assembly))
            {
                throw new InvalidDriverException(string.Format("'{0}' holds no drivers.", assembly.GetName().Name));
            }

            var added = SimDriverInformation.Find(assembly)
                .Where(found => _drivers.All(known => known.UniqueId != found.UniqueId))
                .ToArray();
            _drivers.AddRange(added);
            return added.Cast<IDriverInformation>().ToArray();
        }
    }
}
