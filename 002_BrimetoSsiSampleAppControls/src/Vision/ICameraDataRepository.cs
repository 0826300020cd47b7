/*
 * Stores data objects per camera, fetched by generic type or runtime Type, with an add-or-replace
 * variant and a call that clears capture parameters.
 */
using System;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    public interface ICameraDataRepository
    {
        void AddData<TData>(object data, ICamera camera);
        void AddOrReplace(object data, ICamera camera);
        void ClearCaptureParameters(ICamera camera);
        TData GetData<TData>(ICamera camera) where TData : class;
        object GetData(Type type, ICamera camera);
    }
}
