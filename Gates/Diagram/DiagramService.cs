using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace Robotics.Gates.Diagram
{
    /// <summary>
    /// Only one instance may run at "/Gates/Diagram", because the service port sets
    /// AllowMultipleInstances = false.
    /// </summary>
    [DisplayName("GatesDiagram")]
    [Description("A user defined activity.")]
    [Contract(Contract.Identifier)]
    public class DiagramService : DsspServiceBase
    {

        /// <summary>
        /// State
        /// </summary>
        [InitialStatePartner(Optional = true)]
        private DiagramState _state;

        /// <summary>
        /// Main Operations Port
        /// </summary>
        [ServicePort("/Gates/Diagram", AllowMultipleInstances = false)]
        private DiagramOperations _mainPort = new DiagramOperations();

        /// <summary>
        /// Partner alias of type SubscriptionManager 
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private submgr.SubscriptionManagerPort _subMgr = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Default Service Constructor
        /// </summary>
        public DiagramService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // The initial state partner is optional, so _state can still be null here. An empty
            // state is created so that Get and HttpGet never post null.
            if (this._state == null)
            {
                this._state = new DiagramState();
            }

            // Listen on the main port for requests and call the appropriate handler.
            
            base.Start();
        }

        /// <summary>
        /// Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // The live state object is posted, not a copy.
            get.ResponsePort.Post(this._state);
            yield break;
        }

        /// <summary>
        /// HttpGet Handler
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(this._state));
            yield break;
        }

        /// <summary>
        /// Replace Handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // This handler is Exclusive, so no concurrent Get or Subscribe sees the state while it
            // is being swapped. The caller is answered before subscribers are notified.
            this._state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            SendNotification<Replace>(_subMgr, replace);
            yield break;
        }

        /// <summary>
        /// Subscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            SubscribeRequestType request = subscribe.Body;
            // Only after the subscription succeeds is the current state sent, and only to the new
            // subscriber. The failure branch does nothing here.
            yield return Arbiter.Choice( SubscribeHelper(_subMgr, request, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    SendNotification<Replace>(_subMgr, request.Subscriber, this._state);
                },
                delegate(Exception e)
                {  }
            );
        }

        /// <summary>
        /// Action Handler
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> ActionHandler(Action message)
        {
            // Action replies with an empty response and leaves the state untouched.
            message.ResponsePort.Post(new ActionResponse());
            yield break;
        }
    }

    /// <summary>
    /// DiagramState
    /// </summary>
    [DataContract]
    public class DiagramState
    {
    }

    /// <summary>
    /// ActionRequest
    /// </summary>
    [DataContract]
    public class ActionRequest
    {
    }

    /// <summary>
    /// ActionResponse
    /// </summary>
    [DataContract]
    public class ActionResponse
    {
    }

    /// <summary>
    /// Diagram Main Operations Port
    /// </summary>
    public class DiagramOperations : PortSet
    {
        /// <summary>
        /// Each listed message type gets its own port in the set. Handlers are bound to these ports
        /// by their message type.
        /// </summary>
        public DiagramOperations() :
            base(typeof(DsspDefaultLookup), typeof(DsspDefaultDrop), typeof(HttpGet), typeof(Action), typeof(Get), typeof(Replace), typeof(Subscribe))
        {
        }
    }

    /// <summary>
    /// Diagram Get Operation
    /// </summary>
    [Description("Retrieves the current state of the service")]
    public class Get : Get<GetRequestType, DsspResponsePort<DiagramState>>
    {
    }

    /// <summary>
    /// Diagram Replace Operation
    /// </summary>
    [Description("Sets the current state of the service.\nThis is raised as an event whenever the state changes.")]
    public class Replace : Replace<DiagramState, DsspResponsePort<DefaultReplaceResponseType>>
    {
    }

    /// <summary>
    ///  Diagram Subscribe 
    /// </summary>
    public class Subscribe : Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
    {
    }

    /// <summary>
    /// Action 
    /// </summary>
    public class Action : Submit<ActionRequest, DsspResponsePort<ActionResponse>>
    {
    }
}
