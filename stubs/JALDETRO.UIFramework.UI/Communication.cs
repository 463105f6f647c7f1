// Stands in for the UI framework that loads the module: its web-service endpoint factory. The
// service client that it creates answers in-process, so endpoint, parameter and wait box are
// only passed along.
namespace JALDETRO.UIFramework.Communication
{
    /// <summary>How a request is signed.</summary>
    public enum SignedReqType
    {
        Normal,
        OtherService,
        AES128
    }

    /// <summary>The transport flags of a web-service call.</summary>
    public class BehaviorParameterT
    {
        public bool Debug { get; set; }
        public bool Encrypt { get; set; }
        public bool Compress { get; set; }
        public bool Sign { get; set; }
    }

    /// <summary>
    /// The box shown while a call runs; the in-process client answers at once, so it shows
    /// nothing.
    /// </summary>
    public class WaitMessageBox
    {
    }

    /// <summary>Creates the service clients of the screens.</summary>
    public static class EndpointFactory
    {
        public static T GetProxy<T>(string endpointName, BehaviorParameterT parameter) where T : new()
        {
            return new T();
        }

        public static T GetProxy<T>(string endpointName, string address, BehaviorParameterT parameter) where T : new()
        {
            return new T();
        }

        public static T GetExtendedProxy<T>(string endpointName, string address, BehaviorParameterT parameter, WaitMessageBox waitMessageBox) where T : new()
        {
            return new T();
        }
    }
}
