using System;
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using Dssp = Microsoft.Dss.ServiceModel.Dssp;
using System.ComponentModel;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using xml = System.Xml;

namespace Robotics.Gates.Gate_XOR
{
    /// <summary>
    /// Service for a two-input XOR gate. Its state carries no data; each result is returned with
    /// its own request and is not stored.
    /// </summary>
    [DisplayName("GatesGate_XOR")]
    [Description("A user defined activity.")]
    [Contract(Contract.Identifier)]
    public class Gate_XORService : DsspServiceBase
    {

        /// <summary>
        /// State
        /// </summary>
        [InitialStatePartner(Optional = true)]
        private Gate_XORState _state;

        /// <summary>
        /// Main Operations Port
        /// </summary>
        [ServicePort("/Gates/Gate_XOR", AllowMultipleInstances = false)]
        private Gate_XOROperations _mainPort = new Gate_XOROperations();

        /// <summary>
        /// Partner alias of type SubscriptionManager 
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private submgr.SubscriptionManagerPort _subMgr = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Default Service Constructor
        /// </summary>
        public Gate_XORService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Without an initial state partner the state starts empty, so Get and HttpGet have
            // something to return. This must happen before base.Start activates the handlers.
            if (this._state == null)
            {
                this._state = new Gate_XORState();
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
            // Exclusive, so no concurrent Get runs while the state is being swapped. The caller is
            // answered before subscribers are notified of the new state.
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
            // Only after the subscription succeeds is the current state sent. On failure no
            // notification goes out.
            yield return Arbiter.Choice( SubscribeHelper(_subMgr, request, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Sent to the new subscriber alone, so it starts from the current state; other
                    // subscribers get nothing here.
                    SendNotification<Replace>(_subMgr, request.Subscriber, this._state);
                },
                delegate(Exception e)
                {  }
            );
        }

        /// <summary>
        /// xor Handler
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> xorHandler(xor message)
        {
            // The code in XorMessageHandler can be executed by a number
            // of threads concurrently
            XorMessageHandler handler = new XorMessageHandler(this, Environment.TaskQueue);
            // A new handler per message keeps the in-flight count and join ports separate for each
            // request, so concurrent requests cannot complete one another.
            return handler.RunHandler(message.Body, message.ResponsePort);
        }

        /// <summary>
        /// Message handler
        /// </summary>
        private class HandlerBase : CcrServiceBase
        {
            Gate_XORService _service;

            // This counter tracks the number of operations in flight
            // Each first level message handler increments the counter on entry
            // and decrements it on exit.
            // In addition, each port or join that forks off work into
            // other branches of execution must be registered.
            int _count = 0;

            // This flag indicates that the state has changed and should
            // be saved back to the main service at the end of processing
            bool _stateChanged = false;

            protected Port<EmptyValue> _complete = new Port<EmptyValue>();
            Port<EmptyValue> _shutdown = new Port<EmptyValue>();

            List<Port<object>[]> _joins = new List<Port<object>[]>();

            public HandlerBase(Gate_XORService service, DispatcherQueue queue) :
                base(queue)
            {
                this._service = service;
            }

            /// <summary>
            /// Convenience method to access the state object.
            /// </summary>
            protected Gate_XORState State
            {
                get { return _service._state; }
            }

            /// <summary>
            /// Indicates whether the state has been changed.
            /// </summary>
            public bool StateChanged
            {
                get { return _stateChanged; }
                set { _stateChanged = value; }
            }

            public Port<EmptyValue> Complete
            {
                get { return _complete; }
            }

            /// <summary>
            /// Increment the number of in flight activities.
            /// This is called when a top level message handler is invoked.
            /// </summary>
            protected void Increment()
            {
                System.Threading.Interlocked.Increment(ref this._count);
            }

            /// <summary>
            /// Decrement the number of in flight activities.
            /// This is called when a top level message handler completes.
            /// </summary>
            protected void Decrement()
            {
                // Items waiting in a join that lacks input on some port cannot fire, so they are
                // not counted as in flight. Example: a two-port join holding 2 items on one port
                // and 0 on the other adds 2 to adjust.
                int adjust = 0;
                foreach (Port<object>[] join in _joins)
                {
                    bool live = true;
                    int count = 0;
                    foreach (Port<object> port in join)
                    {
                        if (port.ItemCount != 0)
                        {
                            count += port.ItemCount;
                        }
                        else
                        {
                            live = false;
                        }
                    }
                    if (!live)
                    {
                        adjust += count;
                    }
                }
                int final = System.Threading.Interlocked.Decrement(ref this._count);
                // Nothing left in flight apart from stalled join items means the request is
                // finished; this signal releases WaitUntilComplete.
                if (final <= adjust)
                {
                    _shutdown.Post(EmptyValue.SharedInstance);
                    _complete.Post(EmptyValue.SharedInstance);
                }
            }

            /// <summary>
            /// Decrement the number of in flight activities by multiple steps.
            /// </summary>
            /// <param name="count">Number of steps to decrement by.</param>
            protected void Decrement(int count)
            {
                // Each step re-checks the joins, just as a single Decrement does.
                for (int i = 0; i < count; i++)
                {
                    Decrement();
                }
            }


            /// <summary>
            /// Register that the operation forks some work into a join into other branches of execution.
            /// </summary>
            /// <param name="join">Port set of ports used in the join.</param>
            protected void RegisterJoin(Port<object>[] join)
            {
                // Decrement only examines registered joins when deciding whether waiting items
                // still count as in flight.
                _joins.Add(join);
            }

            protected ITask WaitUntilComplete()
            {
                // One-shot receive: the iterator that yields this resumes once, on the first
                // shutdown signal.
                return Arbiter.Receive(false, _shutdown, NullDelegate);
            }

            protected static void NullDelegate(EmptyValue token) { }

            /// <summary>
            /// Send notification to all subscribers if necessary.
            /// </summary>
            protected void SendNotification<T>(object notification)
                where T : Dssp.DsspOperation, new()
            {
                _service.SendNotification<T>(_service._subMgr, notification);
            }

            /// <summary>
            /// Fault Handler
            /// </summary>
            protected void FaultHandler(Fault fault, string msg)
            {
                _service.LogError(null, msg, fault);
            }

            /// <summary>
            /// Stringize null safe
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            protected static string Stringize(object obj)
            {
                // Null becomes an empty string instead of throwing.
                return obj == null ? string.Empty : obj.ToString();
            }

            #region List<T> helpers

            /// <summary>
            /// The helpers that change a list work on a copy and return it; the list passed in is
            /// left unchanged.
            /// </summary>
            protected List<T> ListAdd<T>(List<T> list, T item)
            {
                List<T> newList = new List<T>(list);
                newList.Add(item);
                return newList;
            }

            protected List<T> ListConcat<T>(List<T> head, List<T> tail)
            {
                List<T> newList = new List<T>(head);
                newList.AddRange(tail);
                return newList;
            }

            protected int ListIndex<T>(List<T> list, T item)
            {
                // Returns -1 when the item is not present.
                return list.IndexOf(item);
            }

            protected List<T> ListRemove<T>(List<T> list, int index)
            {
                List<T> newList = new List<T>(list);
                // Throws ArgumentOutOfRangeException when index is outside the list.
                newList.RemoveAt(index);
                return newList;
            }

            protected List<T> ListReverse<T>(List<T> list)
            {
                List<T> newList = new List<T>(list);
                newList.Reverse();
                return newList;
            }

            protected List<T> ListSort<T>(List<T> list)
            {
                List<T> newList = new List<T>(list);
                // Uses the default comparer for T, which throws InvalidOperationException when T
                // is not comparable.
                newList.Sort();
                return newList;
            }

            #endregion
        }




        private class XorMessageHandler : HandlerBase
        {
            Port<int> _mergeAlpha;
            Port<object>[] _joinAlphaPorts;

            DsspResponsePort<xorResponse> _responsePort = null;

            public XorMessageHandler(Gate_XORService service, DispatcherQueue queue) :
                base(service, queue)
            {
                _mergeAlpha = new Port<int>();
                _joinAlphaPorts = new Port<object>[] { new Port<object>() };
                // Persistent receiver: it stays active for every value posted during this request.
                Activate(Arbiter.Receive(true, _mergeAlpha, _mergeAlphaHandler));
                // The join is registered before its receiver is activated, so Decrement sees it
                // from the start.
                RegisterJoin(_joinAlphaPorts);
                Activate(Arbiter.MultiplePortReceive(true, _joinAlphaPorts, _joinAlphaHandler));
            }

            public IEnumerator<ITask> RunHandler(xorRequest message, DsspResponsePort<xorResponse> responsePort)
            {
                _responsePort = responsePort;
                  // 4 combinations of type int: 1 and 1 = 0; 1 and 0 = 1; 0 and 1 = 1; 0 and 0 = 0 
                  Increment();
                // The count goes up once for the request itself, then once per posted value. Each
                // increment comes before its post, so the merge handler cannot bring the count to
                // zero first. Trace: 1, 2, back to 1 at the Decrement below, then 0 when the join
                // handler releases the value.
                if (message.first == 1 && message.second == 1)
                {
                    Increment();
                    _mergeAlpha.Post(0); 
                }
                else if (message.first == 1 && message.second == 0)
                {
                    Increment();
                    _mergeAlpha.Post(1);
                }
                else if (message.first == 0 && message.second == 1)
                {
                    Increment();
                    _mergeAlpha.Post(1);
                }
                else if (message.first == 0 && message.second == 0)
                {
                    Increment();
                    _mergeAlpha.Post(0);                   
                }
                // Inputs other than 0 or 1 match no branch. Nothing is posted, the count falls to
                // 0 here, and the request ends without a response.
                Decrement();
                // Holds the handler open until the last count is released, so the xor request
                // stays in progress until then.
                yield return WaitUntilComplete();
            }

            void _mergeAlphaHandler(int message)
            {
                // Brackets the forward so the count cannot reach zero before the value lands on
                // the join port. The value's own count is released later by the join handler.
                Increment();
                _joinAlphaPorts[0].Post(message);
                Decrement();
            }

            private class JoinAlpha
            {
                public int result = 0;
                public JoinAlpha() { }
                public JoinAlpha(object[] args)
                {
                    // Only ints reach the join port, so this unboxing cast holds.
                    result = (int)args[0];
                }

                public static explicit operator xorResponse(JoinAlpha join)
                {
                    return new xorResponse
                    {
                        result = join.result
                    };
                }
            }

            void _joinAlphaHandler(object[] args)
            {
                // Activate continuation task
                JoinAlpha join = new JoinAlpha(args);
                // The reply is posted before the count is released, so completion always follows
                // the response.
                _responsePort.Post((xorResponse)join);
                // Releases one count per joined value, matching the Increment taken when each
                // value was posted.
                Decrement(args.Length);
            }
        }
    }
}
