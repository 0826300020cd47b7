using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    /// <summary>
    /// Keeps data, such as capture parameters, per camera, so that every action tab of a camera
    /// reads what another tab stored.
    /// </summary>
    public class CameraDataRepository : ICameraDataRepository
    {
        private readonly Dictionary<ICamera, List<object>> _data = new Dictionary<ICamera, List<object>>();

        public void AddData<TData>(object data, ICamera camera)
        {
            GetItems(camera).Add(data);
        }

        /// <summary>An item of the same kind (type) as the data is replaced.</summary>
        public void AddOrReplace(object data, ICamera camera)
        {
            var items = GetItems(camera);
            items.RemoveAll(item => item.GetType() == data.GetType());
            items.Add(data);
        }

        public void ClearCaptureParameters(ICamera camera)
        {
            GetItems(camera).RemoveAll(item => item is ICaptureParameter);
        }

        public TData GetData<TData>(ICamera camera) where TData : class
        {
            return (TData)GetData(typeof(TData), camera);
        }

        /// <summary>Returns the stored item that is assignable to the type, or null.</summary>
        public object GetData(Type type, ICamera camera)
        {
            return GetItems(camera).FirstOrDefault(type.IsInstanceOfType);
        }

        private List<object> GetItems(ICamera camera)
        {
            List<object> items;
            if (!_data.TryGetValue(camera, out items))
            {
                items = new List<object>();
                _data.Add(camera, items);
            }

            return items;
        }
    }
}
