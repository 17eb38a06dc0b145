/*
 * Data contracts for the XOR gate: an empty state, a request holding two integer inputs and a
 * response holding one integer result. All the values default to zero.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using xml = System.Xml;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace Robotics.Gates.Gate_XOR
{
    /// <summary>
    /// Gate_XORState
    /// </summary>
    [DataContract]
    public class Gate_XORState
    {
            
    }

    /// <summary>
    /// xorRequest
    /// </summary>
    [DataContract]
    public class xorRequest
    {
        /// <summary>
        /// The handler gives a result only when each input is 0 or 1.
        /// </summary>
        private int _first = 0;
        [DataMember]
        public int first
        {
            get { return _first; }
            set { _first = value; }
        }
        private int _second = 0;
        [DataMember]
        public int second
        {
            get { return _second; }
            set { _second = value; }
        }
    }

    /// <summary>
    /// xorResponse
    /// </summary>
    [DataContract]
    public class xorResponse
    {
        /// <summary>
        /// The result is 1 when the inputs differ and 0 when they match; for example, 1 and 1 give
        /// 0.
        /// </summary>
        private int _result = 0;
        [DataMember]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
