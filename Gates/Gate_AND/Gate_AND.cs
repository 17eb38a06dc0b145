/*
 * Implements a service that computes the logical AND of two integer inputs and answers over its
 * main port. Each `and` request gets its own AndMessageHandler, which turns the input pair into 1
 * or 0, passes that value through a merge port into a one-port join, and posts it back as an
 * andResponse. HandlerBase keeps a count of live branches. When that count falls to the number of
 * items stuck in unfinished joins, the shutdown port is signalled and the request's iterator ends.
 * The state type is empty: Get and HttpGet return it, Replace swaps it and notifies subscribers,
 * and Subscribe registers a subscriber and then sends it the current state.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Xml;
using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace Robotics.Gates.Gate_AND
{
    [Contract(Contract.Identifier)]
    [DisplayName("GatesGate_AND")]
    [Description("A user defined activity.")]
    public class Gate_ANDService : DsspServiceBase
    {
        #region Fields

        [ServicePort("/Gates/Gate_AND", AllowMultipleInstances = false)]
        private Gate_ANDOperations _mainPort = new Gate_ANDOperations();

        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private submgr.SubscriptionManagerPort _subMgr = new submgr.SubscriptionManagerPort();

        [InitialStatePartner(Optional = true)]
        private Gate_ANDState _state;

        #endregion
        
        public Gate_ANDService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            if (_state == null)
            {
                _state = new Gate_ANDState();
            }

            // The state is set before the base start, so no Get or HttpGet handler ever returns a
            // null state.
            base.Start();
        }

        #region Handlers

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

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // This handler is exclusive, so no concurrent Get or HttpGet can run while the state
            // reference is swapped.
            _state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            // Subscribers receive the same Replace message that set the new state.
            SendNotification<Replace>(_subMgr, replace);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            SubscribeRequestType request = subscribe.Body;

            yield return Arbiter.Choice(
                SubscribeHelper(_subMgr, request, subscribe.ResponsePort),
                delegate (SuccessResult success)
                {
                    // Once the subscription succeeds, the new subscriber gets the current state as
                    // a Replace notification. A failed subscription is ignored here.
                    SendNotification<Replace>(_subMgr, request.Subscriber, _state);
                },
                delegate (Exception ex) { }
            );
        }

        //The handler's arguments include an Body object of 
        //the submitted message and response port of the object.
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> andHandler(and message)
        {
            // A fresh handler per message gives each request its own ports, branch counter and
            // response port. Returning its iterator keeps this operation open until that handler
            // signals shutdown.
            AndMessageHandler andHandler = new AndMessageHandler(this, Environment.TaskQueue);
            return andHandler.RunHandler(message.Body, message.ResponsePort);
        }

        #endregion

        #region Definitions

        private class HandlerBase : CcrServiceBase
        {
            /// <summary>
            /// Receives a token at the same moment as the shutdown port, and is exposed through the
            /// Complete property.
            /// </summary>
            private Port<EmptyValue> _complete = new Port<EmptyValue>();
            private Port<EmptyValue> _shutdown = new Port<EmptyValue>();

            private Gate_ANDService _service;
            /// <summary>
            /// Joins registered by subclasses. Decrement inspects these to find branches that are
            /// waiting on a partly filled join.
            /// </summary>
            private List<Port<Object>[]> _joins = new List<Port<Object>[]>();

            /// <summary>
            /// Number of live branches for one request. It is changed only through Interlocked so
            /// that concurrent receivers can update it.
            /// </summary>
            private int _count = 0;
            private Boolean _stateChanged = false;

            public HandlerBase(Gate_ANDService service, DispatcherQueue queue) :
                    base(queue)
            {
                _service = service;
            }

            protected Gate_ANDState State
            {
                get
                {
                    return _service._state;
                }
            }

            public Boolean StateChanged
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
                Interlocked.Increment(ref _count);
            }

            /// <summary>
            /// Runs the completion check after each branch ends. Example: a two-port join with two
            /// items on its first port and none on its second gives pending 2, so completion fires
            /// once the count drops to 2 or below.
            /// </summary>
            protected void Decrement()
            {
                // 1. count the number of completed branches (+0 or +1)
                // 2. count the number of blocked join branches (+n)
                int pending = 0;
                foreach (Port<Object>[] ports in _joins)
                {
                    Boolean allFilled = true;
                    int items = 0;
                    foreach (Port<Object> port in ports)
                    {
                        if (port.ItemCount > 0)
                        {
                            items += port.ItemCount;
                        }
                        else
                        {
                            allFilled = false;
                        }
                    }

                    // A join whose ports all hold items is about to fire, so its items are not
                    // counted as blocked.
                    if (!allFilled)
                    {
                        pending += items;
                    }
                }

                // decrement branches, and test whether there's any blocked joins.
                if (Interlocked.Decrement(ref _count) <= pending)
                {
                    _shutdown.Post(EmptyValue.SharedInstance);
                    _complete.Post(EmptyValue.SharedInstance);
                }
            }

            /// <summary>
            /// Releases one branch per consumed item. Each step repeats the full completion check.
            /// </summary>
            protected void Decrement(int count)
            {
                for (int i = 0; i < count; i++)
                {
                    Decrement();
                }
            }

            protected void RegisterJoin(Port<Object>[] join)
            {
                _joins.Add(join);
            }

            protected ITask WaitUntilComplete()
            {
                // A one-shot receive on the shutdown port. Yielding it suspends the request
                // iterator until Decrement posts the token.
                return Arbiter.Receive(false, _shutdown, delegate(EmptyValue token) { });
            }

            protected static void NullDelegate(EmptyValue token)
            {
            }

            protected void SendNotification<T>(Object notification) where T : DsspOperation, new()
            {
                _service.SendNotification<T>(_service._subMgr, notification);
            }

            protected void FaultHandler(W3C.Soap.Fault fault, String msg)
            {
                _service.LogError(null, msg, fault);
            }

            /// <summary>
            /// Maps null to the empty string instead of throwing.
            /// </summary>
            protected static String Stringize(Object obj)
            {
                return obj == null ? String.Empty : obj.ToString();
            }
            /// <summary>
            /// This and the list helpers below copy the input list and never modify it. Callers
            /// always get a new list back.
            /// </summary>
            protected List<T> ListAdd<T>(List<T> list, T item)
            {
                return new List<T>(list) { item };
            }

            protected List<T> ListConcat<T>(List<T> head, List<T> tail)
            {
                List<T> list = new List<T>(head);
                list.AddRange(tail);
                return list;
            }

            /// <summary>
            /// Returns -1 when the item is not in the list.
            /// </summary>
            protected int ListIndex<T>(List<T> list, T item)
            {
                return list.IndexOf(item);
            }

            /// <summary>
            /// An index outside the list makes RemoveAt throw ArgumentOutOfRangeException.
            /// </summary>
            protected List<T> ListRemove<T>(List<T> list, int index)
            {
                List<T> clone = new List<T>(list);
                clone.RemoveAt(index);
                return clone;
            }

            protected List<T> ListReverse<T>(List<T> list)
            {
                List<T> clone = new List<T>(list);
                clone.Reverse();
                return clone;
            }

            /// <summary>
            /// Uses the default comparer, so an element type with no ordering makes Sort throw
            /// InvalidOperationException.
            /// </summary>
            protected List<T> ListSort<T>(List<T> list)
            {
                List<T> clone = new List<T>(list);
                clone.Sort();
                return clone;
            }
        }

        private class AndMessageHandler : HandlerBase
        {
            private Port<int> _mergeAlpha;
            private Port<object>[] _joinAlphaPorts;

            private DsspResponsePort<andResponse> _responsePort;

            public AndMessageHandler(Gate_ANDService service, DispatcherQueue queue) :
                    base(service, queue)
            {
                _mergeAlpha = new Port<int>();

                _joinAlphaPorts = new Port<object>[]
                    {
                        new Port<object>()
                    };

                // A persistent receiver, so every value posted to the merge port is forwarded and
                // not just the first.
                Activate(Arbiter.Receive(true, _mergeAlpha, _mergeAlphaHandler));

                // The join is registered so that Decrement can count items waiting in it.
                RegisterJoin(_joinAlphaPorts);

                // A persistent join that fires once each of its ports holds an item, passing one
                // item per port. With a single port, it fires for every posted value.
                Activate(Arbiter.MultiplePortReceive(true, _joinAlphaPorts, _joinAlphaHandler));
            }

            public IEnumerator<ITask> RunHandler(
                    andRequest message,
                    DsspResponsePort<andResponse> responsePort)
            {
                // The response port must be stored before any value is posted, because the join
                // handler answers through this field.
                _responsePort = responsePort;

                // The count for the request itself keeps completion from firing while the branches
                // below are still being started.
                Increment();
                // Only 1 and 1 produce 1. For example, first 1 and second 0 posts 0, and the
                // response result is 0. Inputs other than 0 or 1 match no branch, so nothing
                // reaches the merge port and the handler finishes without posting a response.
                if (message.first == 1 && message.second == 1)
                {
                    // This count belongs to the posted value and is released by the join handler
                    // once it consumes that value.
                    Increment();
                    _mergeAlpha.Post(1);
                }
                else if (message.first == 1 && message.second == 0)
                {
                    Increment();
                    _mergeAlpha.Post(0);
                }
                else if (message.first == 0 && message.second == 1)
                {
                    Increment();
                    _mergeAlpha.Post(0);
                }
                else if (message.first == 0 && message.second == 0)
                {
                    Increment();
                    _mergeAlpha.Post(0);
                }

                // Releases the request's own count. Example: after the branch the count is 2, this
                // step makes it 1, and completion waits for the join.
                Decrement();

                yield return WaitUntilComplete();
            }

            private void _mergeAlphaHandler(int message)
            {
                // The increment and decrement around the forward keep the count above zero while
                // the value is moving to the join port.
                Increment();

                _joinAlphaPorts[0].Post(message);

                Decrement();
            }

            private void _joinAlphaHandler(object[] args)
            {
                JoinAlpha join = new JoinAlpha(args);
                // The explicit conversion copies the joined result into a new andResponse.
                _responsePort.Post((andResponse)join);

                // Releases one count for each consumed join item, which balances the branch
                // increment in RunHandler. When this takes the count to 0, completion fires.
                Decrement(args.Length);
            }

            private class JoinAlpha
            {
                public int result;

                public JoinAlpha()
                {
                }

                public JoinAlpha(object[] args)
                {
                    // The join port carries objects, so the boxed int from the merge port is
                    // unboxed here.
                    result = (int)args[0];
                }

                public static explicit operator andResponse(JoinAlpha join)
                {
                    return new andResponse
                    {
                        result = join.result,
                    };
                }
            }
        }

        #endregion
    }

    #region Type Definitions

    /// <summary>
    /// The state has no members, so Get, HttpGet and Replace carry an empty object.
    /// </summary>
    [DataContract()]
    public class Gate_ANDState
    {
    }

    /// <summary>
    /// The handler expects first and second to be 0 or 1.
    /// </summary>
    [DataContract()]
    public class andRequest
    {
        private int _first;
        
        [DataMember]
        public int first
        {
            get
            {
                return _first;
            }
            set
            {
                _first = value;
            }
        }

        private int _second;
        
        [DataMember]
        public int second
        {
            get
            {
                return _second;
            }
            set
            {
                _second = value;
            }
        }
    }

    [DataContract()]
    public class andResponse
    {
        private int _result;
        
        [DataMember]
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
    }

    /// <summary>
    /// Main port set for the seven message types the service accepts. Each typed Post routes
    /// through PostUnknownType, which picks the port by the message's runtime type.
    /// </summary>
    public class Gate_ANDOperations : PortSet
    {
        public Gate_ANDOperations() :
                base(new Type[]
                    {
                        typeof(DsspDefaultLookup),
                        typeof(DsspDefaultDrop),
                        typeof(HttpGet),
                        typeof(and),
                        typeof(Get),
                        typeof(Replace),
                        typeof(Subscribe)
                    })
        {
        }

        /// <summary>
        /// This and the other conversions return null for a null port set. Otherwise they return
        /// the typed port inside it.
        /// </summary>
        public static implicit operator Port<DsspDefaultLookup>(Gate_ANDOperations portSet)
        {
            if (portSet == null)
            {
                return null;
            }
            return (Port<DsspDefaultLookup>)portSet[typeof(DsspDefaultLookup)];
        }

        public void Post(DsspDefaultLookup msg)
        {
            PostUnknownType(msg);
        }

        public static implicit operator Port<DsspDefaultDrop>(Gate_ANDOperations portSet)
        {
            if (portSet == null)
            {
                return null;
            }
            return (Port<DsspDefaultDrop>)portSet[typeof(DsspDefaultDrop)];
        }

        public void Post(DsspDefaultDrop msg)
        {
            PostUnknownType(msg);
        }

        public static implicit operator Port<Get>(Gate_ANDOperations portSet)
        {
            if (portSet == null)
            {
                return null;
            }
            return (Port<Get>)portSet[typeof(Get)];
        }

        public void Post(Get msg)
        {
            PostUnknownType(msg);
        }

        public static implicit operator Port<Replace>(Gate_ANDOperations portSet)
        {
            if (portSet == null)
            {
                return null;
            }
            return (Port<Replace>)portSet[typeof(Replace)];
        }

        public void Post(Replace msg)
        {
            PostUnknownType(msg);
        }

        public static implicit operator Port<Subscribe>(Gate_ANDOperations portSet)
        {
            if (portSet == null)
            {
                return null;
            }
            return (Port<Subscribe>)portSet[typeof(Subscribe)];
        }

        public void Post(Subscribe msg)
        {
            PostUnknownType(msg);
        }

        public static implicit operator Port<and>(Gate_ANDOperations portSet)
        {
            if (portSet == null)
            {
                return null;
            }
            return (Port<and>)portSet[typeof(and)];
        }

        public void Post(and msg)
        {
            PostUnknownType(msg);
        }

        /// <summary>
        /// Wraps the request in an `and` message, posts it to this port set, and returns the
        /// response port so the caller can wait for the andResponse.
        /// </summary>
        public DsspResponsePort<andResponse> and(andRequest body)
        {
            and op = new and();
            op.Body = body;
            Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Only the notification port is set, so the request body keeps its default values.
        /// </summary>
        public DsspResponsePort<SubscribeResponseType> Subscribe(IPort notificationPort)
        {
            Subscribe op = new Subscribe();
            op.NotificationPort = notificationPort;
            Post(op);
            return op.ResponsePort;
        }
    }
    
    [Description("Retrieves the current state of the service")]
    public class Get : Get<GetRequestType, DsspResponsePort<Gate_ANDState>>
    {
    }

    [Description("Sets the current state of the service.\nThis is raised as an event whenever the state changes.")]
    public class Replace : Replace<Gate_ANDState, DsspResponsePort<DefaultReplaceResponseType>>
    {
    }

    public class Subscribe : Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
    {
    }

    /// <summary>
    /// A Submit operation whose body is the input pair and whose reply is the computed result.
    /// </summary>
    public class and : Submit<andRequest, DsspResponsePort<andResponse>>{}

    #endregion
}
