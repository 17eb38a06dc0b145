/*
 * Defines the message ports the XOR gate service accepts, with one typed port per operation. It
 * also lets callers use the set as any single typed port and post messages to it. Each Post
 * overload hands its message to PostUnknownType, which routes it by runtime type to the matching
 * port. The xor and Subscribe helpers build a message, post it, and return its response port for
 * the caller to wait on.
 */
using Microsoft.Ccr.Core;
using System.ComponentModel;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using xml = System.Xml;

namespace Robotics.Gates.Gate_XOR
{
    /// <summary>
    /// Gate_XOR Main Operations Port
    /// </summary>
    public class Gate_XOROperations : PortSet
    {
        /// <summary>
        /// Each message type must be listed here so that the indexers and Post overloads below can
        /// find its port.
        /// </summary>
        public Gate_XOROperations() :
            base(typeof(DsspDefaultLookup), typeof(DsspDefaultDrop), typeof(HttpGet), typeof(xor), typeof(Get), typeof(Replace), typeof(Subscribe))
        {
        }

        /// <summary>
        /// A null set converts to a null port instead of indexing a null reference; the other
        /// conversion operators follow the same pattern.
        /// </summary>
        public static implicit operator Port<DsspDefaultLookup>(Gate_XOROperations portSet)
        {
            if (portSet == null) return null;
            return (Port<DsspDefaultLookup>)portSet[typeof(DsspDefaultLookup)];
        }

        /// <summary>
        /// Lookup and drop are handled by the DSS base service rather than by a handler in this
        /// code.
        /// </summary>
        public void Post(DsspDefaultLookup msg)
        {
            base.PostUnknownType(msg);
        }

        public static implicit operator Port<DsspDefaultDrop>(Gate_XOROperations portSet)
        {
            if (portSet == null) return null;
            return (Port<DsspDefaultDrop>)portSet[typeof(DsspDefaultDrop)];
        }

        public void Post(DsspDefaultDrop msg)
        {
            base.PostUnknownType(msg);
        }

        public static implicit operator Port<Get>(Gate_XOROperations portSet)
        {
            if (portSet == null) return null;
            return (Port<Get>)portSet[typeof(Get)];
        }

        public void Post(Get msg)
        {
            base.PostUnknownType(msg);
        }

        public static implicit operator Port<Replace>(Gate_XOROperations portSet)
        {
            if (portSet == null) return null;
            return (Port<Replace>)portSet[typeof(Replace)];
        }

        public void Post(Replace msg)
        {
            base.PostUnknownType(msg);
        }

        public static implicit operator Port<Subscribe>(Gate_XOROperations portSet)
        {
            if (portSet == null) return null;
            return (Port<Subscribe>)portSet[typeof(Subscribe)];
        }

        public void Post(Subscribe msg)
        {
            base.PostUnknownType(msg);
        }

        public static implicit operator Port<xor>(Gate_XOROperations portSet)
        {
            if (portSet == null) return null;
            return (Port<xor>)portSet[typeof(xor)];
        }

        public void Post(xor msg)
        {
            base.PostUnknownType(msg);
        }

        /// <summary>
        /// The reply arrives on the returned port. For example, a body with first 1 and second 0
        /// comes back with result 1.
        /// </summary>
        public DsspResponsePort<xorResponse> xor(xorRequest body)
        {
            xor op = new xor();
            op.Body = body;
            Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// After the subscription succeeds, the service sends the current state to the subscriber
        /// as a Replace notification, and later Replace operations are forwarded as well.
        /// </summary>
        public DsspResponsePort<SubscribeResponseType> Subscribe(IPort notificationPort)
        {
            Subscribe op = new Subscribe();
            op.NotificationPort = notificationPort;
            Post(op);
            return op.ResponsePort;
        }
    }

    /// <summary>
    /// Gate_XOR Get Operation
    /// </summary>
    [Description("Retrieves the current state of the service")]
    public class Get : Get<GetRequestType, DsspResponsePort<Gate_XORState>>
    {
    }

    /// <summary>
    /// Gate_XOR Replace Operation
    /// </summary>
    [Description("Sets the current state of the service.\nThis is raised as an event whenever the state changes.")]
    public class Replace : Replace<Gate_XORState, DsspResponsePort<DefaultReplaceResponseType>>
    {
    }


    /// <summary>
    ///  Gate_XOR Subscribe 
    /// </summary>
    public class Subscribe : Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
    {
    }

    /// <summary>
    /// xor 
    /// </summary>
    public class xor : Submit<xorRequest, DsspResponsePort<xorResponse>>
    {
    }
}
