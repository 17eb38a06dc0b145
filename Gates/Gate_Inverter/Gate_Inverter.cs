/*
 * Runs a DSS service that inverts a binary value: an invert request with input 1 is answered with
 * 0, and input 0 is answered with 1. The service keeps a state object with no fields, which Get
 * and HttpGet read and Replace swaps out; replacements and new subscriptions are pushed to
 * subscribers through the subscription manager partner. Each invert request gets its own
 * InvertMessageHandler, which passes the value through a merge port and a one-port join before
 * posting the response. HandlerBase counts outstanding work for that handler and signals
 * completion when the count falls to zero, which ends the request's task.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using W3C.Soap;
using Microsoft.Dss.Core.Attributes;

namespace Robotics.Gates.Gate_Inverter
{
    [Contract(Contract.Identifier)]
    [DisplayName("GatesGate_Inverter")]
    [Description("A user defined activity.")]
    public class Gate_InverterService : DsspServiceBase
    {
        /// <summary>
        /// Optional initial state from configuration; it can still be null when Start runs.
        /// </summary>
        [InitialStatePartner(Optional = true)]
		private Gate_InverterState _state;

        [ServicePort("/Gates/Gate_Inverter", AllowMultipleInstances=false)]
        private Gate_InverterOperations _mainPort = new Gate_InverterOperations();
        /// <summary>
        /// Created fresh with the service and used as the target of every notification, including
        /// those sent from the nested handler classes.
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private submgr.SubscriptionManagerPort _subMgr = new submgr.SubscriptionManagerPort();

        public Gate_InverterService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        protected override void Start()
        {
            // Defaulting the state before base.Start means no handler can ever see a null _state
            // unless a Replace supplies one.
            if (_state == null)
            {
                _state = new Gate_InverterState();
            }
    
            // Listen on the main port for requests and call the appropriate handler.
			   base.Start();
        }
	
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(_state));
            yield break;
        }

        /// <summary>
        /// Exclusive, so the reference swap never overlaps the concurrent Get, HttpGet or Subscribe
        /// handlers that read _state.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            _state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            // The Replace message itself is forwarded as the notification, so subscribers receive
            // the new state body.
            SendNotification<Replace>(_subMgr, replace);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            SubscribeRequestType request = subscribe.Body;
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgr, request, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Only the newly accepted subscriber gets the current state, as a Replace, so
                    // it starts in step without disturbing other subscribers.
                    SendNotification<Replace>(_subMgr, request.Subscriber, _state);
                },
                delegate(Exception e)
                {
                }
            );
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> invertHandler(invert message)
        {
            // A new handler per request keeps each request's ports, count and response port
            // separate; the returned iterator runs until that handler signals completion.
            InvertMessageHandler handler = new InvertMessageHandler(this, base.Environment.TaskQueue);
            return handler.RunHandler(message.Body, message.ResponsePort);
        }

    /// <summary>
    /// Declared inside Gate_InverterService, which is how it can read the service's private _state
    /// and _subMgr fields.
    /// </summary>
    class HandlerBase : CcrServiceBase
    {
        private Gate_InverterService _service;
        /// <summary>
        /// Number of posted messages and running steps not yet finished; changed only through
        /// Increment and Decrement.
        /// </summary>
        private int _count = 0;
        private bool _stateChanged = false;
        /// <summary>
        /// Posted together with _shutdown when the work count runs out; exposed through Complete
        /// for outside waiters.
        /// </summary>
        private Port<EmptyValue> _complete = new Port<EmptyValue>();
        private Port<EmptyValue> _shutdown = new Port<EmptyValue>();
        /// <summary>
        /// Port groups that fire a handler only when every port holds an item; Decrement inspects
        /// them to find items that can no longer be consumed.
        /// </summary>
        private List<Port<object>[]> _joins = new List<Port<object>[]>();

        public HandlerBase(Gate_InverterService service,
                           DispatcherQueue queue)
            : base(queue)
        {
            _service = service;
        }

        protected Gate_InverterState State
        {
            get
            {
                return _service._state;
            }
        }

        public bool StateChanged
        {
            get
            {
                return _stateChanged;
            }
            set
            {
                _stateChanged = value;
            }
        }

        public Port<EmptyValue> Complete
        {
            get
            {
                return _complete;
            }
        }

        protected void Increment()
        {
            System.Threading.Interlocked.Increment(ref _count);
        }

        /// <summary>
        /// Before lowering the count, it totals the items waiting in joins whose ports are not all
        /// filled; such items wait for a partner that is not there, so they are not treated as
        /// pending work. Example: count 2, with one item parked in a two-port join whose other port
        /// is empty, gives extra 1; the decrement to 1 is at most 1, so completion fires.
        /// </summary>
        protected void Decrement()
        {
            int extra = 0;
            foreach (Port<object>[] join in _joins)
            {
                bool allFilled = true;
                int found = 0;
                foreach (Port<object> port in join)
                {
                    if (port.ItemCount > 0)
                    {
                        found += port.ItemCount;
                    }
                    else
                    {
                        allFilled = false;
                    }
                }
                if (!allFilled)
                {
                    extra += found;
                }
            }
            // Uses the value returned by the interlocked decrement rather than rereading _count,
            // so two threads cannot both see the same count.
            if (System.Threading.Interlocked.Decrement(ref _count) <= extra)
            {
                _shutdown.Post(EmptyValue.SharedInstance);
                _complete.Post(EmptyValue.SharedInstance);
            }
        }

        /// <summary>
        /// Used after a join fires, to release one unit for each message the join consumed.
        /// </summary>
        protected void Decrement(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                this.Decrement();
            }
        }

        protected void RegisterJoin(Port<object>[] join)
        {
            _joins.Add(join);
        }

        protected ITask WaitUntilComplete()
        {
            // A one-time receive: the first shutdown signal lets the waiting iterator resume and
            // finish.
            return Arbiter.Receive(false, _shutdown, NullDelegate);
        }

        protected static void NullDelegate(EmptyValue token)
        {
        }

        protected void SendNotification<TMessage>(object notification)
            where TMessage : DsspOperation, new()
        {
            _service.SendNotification<TMessage>(_service._subMgr, notification);
        }

        protected void FaultHandler(Fault fault, string msg)
        {
            _service.LogError(null, msg, fault);
        }

        protected static string Stringize(object obj)
        {
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// This and the following list helpers build a new list and leave their input unchanged.
        /// </summary>
        protected List<T> ListAdd<T>(List<T> list, T item)
        {
            List<T> result = new List<T>(list);
            result.Add(item);
            return result;
        }

        protected List<T> ListConcat<T>(List<T> head, List<T> tail)
        {
            List<T> result = new List<T>(head);
            result.AddRange(tail);
            return result;
        }

        /// <summary>
        /// Returns -1 when the item is not in the list.
        /// </summary>
        protected int ListIndex<T>(List<T> list, T item)
        {
            return list.IndexOf(item);
        }

        protected List<T> ListRemove<T>(List<T> list, int index)
        {
            List<T> result = new List<T>(list);
            // Throws ArgumentOutOfRangeException if index is negative or not below the count.
            result.RemoveAt(index);
            return result;
        }

        protected List<T> ListReverse<T>(List<T> list)
        {
            List<T> result = new List<T>(list);
            result.Reverse();
            return result;
        }

        protected List<T> ListSort<T>(List<T> list)
        {
            List<T> result = new List<T>(list);
            // Uses the default comparer, so T must be comparable or Sort throws
            // InvalidOperationException.
            result.Sort();
            return result;
        }
    }

    class InvertMessageHandler : HandlerBase
    {
        /// <summary>
        /// Set by RunHandler before any message is posted, so the join handler always has a port to
        /// answer on.
        /// </summary>
        DsspResponsePort<invertResponse> _responsePort = null;
        Port<int> _mergeAlpha = new Port<int>();
        /// <summary>
        /// One-port join: it fires as soon as its single port holds an item, so Decrement never
        /// counts it as partly filled.
        /// </summary>
        Port<object>[] _joinAlphaPorts = new Port<object>[] { new Port<object>() };


        public InvertMessageHandler(Gate_InverterService service,
                                   DispatcherQueue queue)
            : base(service, queue)
        {
            // Both receivers are persistent, so they stay active for as long as the handler is in
            // use.
            Activate(Arbiter.Receive(true, _mergeAlpha, this._mergeAlphaHandler));
            RegisterJoin(_joinAlphaPorts);
            Activate(Arbiter.MultiplePortReceive(true, _joinAlphaPorts, this._joinAlphaHandler));
        }

        public IEnumerator<ITask> RunHandler(invertRequest message,
                                   DsspResponsePort<invertResponse> responsePort)
        {
            // The first Increment holds the count above zero while the input is examined, so a
            // fast downstream completion cannot fire early.
            this._responsePort = responsePort;
            this.Increment();

            // Each branch counts its posted message before posting it. Trace for input 1: count
            // goes 1, 2, then back to 1 after the final Decrement here; the merge handler raises
            // it to 2 and lowers it to 1, and the join handler's Decrement(1) brings it to 0,
            // which ends the wait.
            if (message.input == 1)
            {
                this.Increment();
                _mergeAlpha.Post(0);
            }
            else if (message.input == 0)
            {
                this.Increment();
                _mergeAlpha.Post(1);
            }
            // With an input other than 0 or 1, nothing is posted, so this drop from 1 to 0 signals
            // completion at once.
            this.Decrement();
            yield return WaitUntilComplete();
        }

        void _mergeAlphaHandler(int message)
        {
            // Counts the item it forwards to the join before releasing its own message, so the
            // total never passes through zero in between.
            this.Increment();
            this._joinAlphaPorts[0].Post(message);
            this.Decrement();
        }

        void _joinAlphaHandler(object[] args)
        {
            JoinAlpha join = new JoinAlpha(args);
            _responsePort.Post((invertResponse)join);
            // Decrements by the number of join ports, one for each consumed message.
            Decrement(args.Length);
        }

        private class JoinAlpha
        {
            public int result = 0;

            public JoinAlpha()
            {
            }

            public JoinAlpha(object[] args)
            {
                // The join port only ever receives the boxed int forwarded by the merge handler,
                // so the cast holds.
                this.result = (int)args[0];
            }

            public static explicit operator invertResponse(JoinAlpha join)
            {
                invertResponse merged = new invertResponse();
                merged.result = join.result;
                return merged;
            }
        }
    }
}

[DataContract()]
public class Gate_InverterState
{
	public Gate_InverterState()
	{
	}
}

[DataContract()]
public class invertRequest
{
    /// <summary>
    /// Defaults to 0, so a request that leaves input unset is answered with 1.
    /// </summary>
    private int _input = 0;
    [DataMember(IsRequired = false)]
    public int input
    {
        get
        {
            return _input;
        }
        set
        {
            _input = value;
        }
    }

    public invertRequest()
    {
    }
}

[DataContract()]
public class invertResponse
{
    private int _result = 0;
    [DataMember(IsRequired = false)]
    public int result
    {
        get
        {
            return _result;
        }
        set
        {
            _result = value;
        }
    }

    public invertResponse()
    {
    }
}

public class Gate_InverterOperations : PortSet
{
    /// <summary>
    /// Lists every message type the main port accepts; a message of any other type cannot be posted
    /// to it.
    /// </summary>
    public Gate_InverterOperations()
        : base(new Type[] {
            typeof(DsspDefaultLookup),
            typeof(DsspDefaultDrop),
            typeof(HttpGet),
            typeof(invert),
            typeof(Get),
            typeof(Replace),
            typeof(Subscribe) })
    {
    }

    /// <summary>
    /// Each implicit conversion picks out the typed port for one message type, so the port set can
    /// be passed where a single Port&lt;T&gt; is expected; a null set gives null.
    /// </summary>
    public static implicit operator Port<DsspDefaultLookup>(Gate_InverterOperations portSet)
    {
        if (portSet == null)
            return null;
        return (Port<DsspDefaultLookup>)portSet[typeof(DsspDefaultLookup)];
    }

    public void Post(DsspDefaultLookup msg)
    {
        // Posting by runtime type sends the message to the matching typed port in the set.
        this.PostUnknownType(msg);
    }

    public static implicit operator Port<DsspDefaultDrop>(Gate_InverterOperations portSet)
    {
        if (portSet == null)
            return null;
        return (Port<DsspDefaultDrop>)portSet[typeof(DsspDefaultDrop)];
    }

    public void Post(DsspDefaultDrop msg)
    {
        this.PostUnknownType(msg);
    }

    public static implicit operator Port<Get>(Gate_InverterOperations portSet)
    {
        if (portSet == null)
            return null;
        return (Port<Get>)portSet[typeof(Get)];
    }

    public void Post(Get msg)
    {
        this.PostUnknownType(msg);
    }

    public static implicit operator Port<Replace>(Gate_InverterOperations portSet)
    {
        if (portSet == null)
            return null;
        return (Port<Replace>)portSet[typeof(Replace)];
    }

    public void Post(Replace msg)
    {
        this.PostUnknownType(msg);
    }

    public static implicit operator Port<Subscribe>(Gate_InverterOperations portSet)
    {
        if (portSet == null)
            return null;
        return (Port<Subscribe>)portSet[typeof(Subscribe)];
    }

    public void Post(Subscribe msg)
    {
        this.PostUnknownType(msg);
    }

    public static implicit operator Port<invert>(Gate_InverterOperations portSet)
    {
        if (portSet == null)
            return null;
        return (Port<invert>)portSet[typeof(invert)];
    }

    public void Post(invert msg)
    {
        this.PostUnknownType(msg);
    }

    /// <summary>
    /// Wraps the request in an invert operation and returns its response port, on which the caller
    /// receives either an invertResponse or a fault.
    /// </summary>
    public DsspResponsePort<invertResponse> invert(invertRequest body)
    {
        invert op = new invert();
        op.Body = body;
        this.Post(op);
        return op.ResponsePort;
    }
    public DsspResponsePort<SubscribeResponseType> Subscribe(IPort notificationPort)
    {
        Subscribe op = new Subscribe();
        op.NotificationPort = notificationPort;
        this.Post(op);
        return op.ResponsePort;
    }
}

[Description("Retrieves the current state of the service")]
public class Get : Get<GetRequestType, DsspResponsePort<Gate_InverterState>>
{
    public Get() : base()
    {
    }
}

[Description("Sets the current state of the service.\nThis is raised as an event whenever the state changes.")]
public class Replace : Replace<Gate_InverterState, DsspResponsePort<DefaultReplaceResponseType>>
{
    public Replace() : base()
    {
    }
}

public class Subscribe : Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
{
    public Subscribe() : base()
    {
    }
}

/// <summary>
/// Submit rather than Update, as answering a request does not change the service state.
/// </summary>
public class invert : Submit<invertRequest, DsspResponsePort<invertResponse>>
{
    public invert() : base()
    {
    }
}
}
