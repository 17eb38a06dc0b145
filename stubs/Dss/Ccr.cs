// Stand-in for the Concurrency and Coordination Runtime (CCR) of Microsoft Robotics Developer Studio,
// which no package registry serves. It holds only what the Gates services and proxies call, written
// from those callers: ports and port sets, the arbiters that receive from them, a dispatcher queue
// that runs the handlers, and CCR iterators.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Ccr.Core
{
    public delegate void Handler<T>(T parameter);

    /// <summary>
    /// A port whose item type is known only at run time
    /// </summary>
    public interface IPort
    {
        void PostUnknownType(object item);
    }

    /// <summary>
    /// A task that an arbiter activates on a dispatcher queue
    /// </summary>
    public interface ITask
    {
    }

    /// <summary>
    /// The side of a port that receivers take items from; called under Arbiter.Sync
    /// </summary>
    internal interface IReceivePort
    {
        Type ItemType { get; }
        bool HasItem { get; }
        object Take();
        void Attach(ArbiterTask receiver);
        void Detach(ArbiterTask receiver);
    }

    /// <summary>
    /// Queues the items posted to it and hands them to the receivers activated on it
    /// </summary>
    public class Port<T> : IPort, IReceivePort
    {
        private readonly Queue<T> _items = new Queue<T>();
        private readonly List<ArbiterTask> _receivers = new List<ArbiterTask>();

        public int ItemCount
        {
            get { lock (Arbiter.Sync) { return _items.Count; } }
        }

        public void Post(T item)
        {
            lock (Arbiter.Sync)
            {
                _items.Enqueue(item);
                Offer();
            }
        }

        public void PostUnknownType(object item)
        {
            Post((T)item);
        }

        Type IReceivePort.ItemType { get { return typeof(T); } }

        bool IReceivePort.HasItem { get { return _items.Count > 0; } }

        object IReceivePort.Take()
        {
            return _items.Dequeue();
        }

        void IReceivePort.Attach(ArbiterTask receiver)
        {
            _receivers.Add(receiver);
            Offer();
        }

        void IReceivePort.Detach(ArbiterTask receiver)
        {
            _receivers.Remove(receiver);
        }

        // Hands the waiting items to the receivers, the first activated first.
        private void Offer()
        {
            bool taken = true;
            while (taken && _items.Count > 0)
            {
                taken = false;
                foreach (ArbiterTask receiver in _receivers.ToArray())
                {
                    if (receiver.TryFire())
                    {
                        taken = true;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// One port for each item type given to the constructor
    /// </summary>
    public class PortSet : IPort
    {
        internal readonly Type[] Types;
        internal readonly IPort[] Ports;

        public PortSet(params Type[] types)
        {
            Types = types;
            Ports = new IPort[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                Ports[i] = (IPort)Activator.CreateInstance(typeof(Port<>).MakeGenericType(types[i]));
            }
        }

        public IPort this[Type portItemType]
        {
            get
            {
                int index = Array.IndexOf(Types, portItemType);
                return index < 0 ? null : Ports[index];
            }
        }

        public void PostUnknownType(object item)
        {
            for (int i = 0; i < Types.Length; i++)
            {
                if (Types[i].IsInstanceOfType(item))
                {
                    Ports[i].PostUnknownType(item);
                    return;
                }
            }
            throw new ArgumentException("No port of this port set takes " + item.GetType().FullName);
        }
    }

    public class PortSet<T0, T1> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1))
        {
        }

        public void Post(T0 item)
        {
            ((Port<T0>)Ports[0]).Post(item);
        }

        public void Post(T1 item)
        {
            ((Port<T1>)Ports[1]).Post(item);
        }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6> : PortSet
    {
        public PortSet(params Type[] types) : base(types)
        {
        }
    }

    public sealed class EmptyValue
    {
        public static readonly EmptyValue SharedInstance = new EmptyValue();
    }

    public sealed class SuccessResult
    {
        public static readonly SuccessResult Instance = new SuccessResult();
    }

    public class SuccessFailurePort : PortSet<SuccessResult, Exception>
    {
    }

    /// <summary>
    /// Runs the handlers that the arbiters hand to it, on the CLR thread pool
    /// </summary>
    public class DispatcherQueue
    {
        internal void Enqueue(Action task)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    task();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            });
        }
    }

    public class CcrServiceBase
    {
        private readonly DispatcherQueue _taskQueue;

        public CcrServiceBase(DispatcherQueue queue)
        {
            _taskQueue = queue;
        }

        protected void Activate(params ITask[] tasks)
        {
            Arbiter.Activate(_taskQueue, tasks);
        }
    }

    public static class Arbiter
    {
        // One lock for all ports, so that a join or a choice takes its items at once.
        internal static readonly object Sync = new object();

        public static ITask Receive<T>(bool persist, Port<T> port, Handler<T> handler)
        {
            return new Receiver(persist, port, delegate(object item) { handler((T)item); });
        }

        /// <summary>
        /// Fires when every port holds an item, taking one from each
        /// </summary>
        public static ITask MultiplePortReceive<T>(bool persist, Port<T>[] ports, Handler<T[]> handler)
        {
            return new JoinReceiver(persist, ports, delegate(object[] items) { handler(Array.ConvertAll(items, delegate(object item) { return (T)item; })); });
        }

        /// <summary>
        /// The first of the two ports to receive wins; the other is dropped
        /// </summary>
        public static ITask Choice<T0, T1>(PortSet<T0, T1> resultPort, Handler<T0> handler0, Handler<T1> handler1)
        {
            return new Choice(
                new Receiver(false, (IReceivePort)resultPort.Ports[0], delegate(object item) { handler0((T0)item); }),
                new Receiver(false, (IReceivePort)resultPort.Ports[1], delegate(object item) { handler1((T1)item); }));
        }

        public static void Activate(DispatcherQueue queue, params ITask[] tasks)
        {
            foreach (ITask task in tasks)
            {
                ((ArbiterTask)task).Activate(queue, null);
            }
        }

        /// <summary>
        /// Runs a CCR iterator: each task that it yields is activated, and the iterator goes on
        /// once that task's handler has run; done is called when it ends
        /// </summary>
        internal static void RunIterator(DispatcherQueue queue, IEnumerator<ITask> iterator, Action done)
        {
            bool more = false;
            try
            {
                more = iterator != null && iterator.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            if (!more)
            {
                done();
                return;
            }
            ((ArbiterTask)iterator.Current).Activate(queue, delegate { RunIterator(queue, iterator, done); });
        }
    }

    internal abstract class ArbiterTask : ITask
    {
        private DispatcherQueue _queue;
        private Action _continuation;

        internal void Activate(DispatcherQueue queue, Action continuation)
        {
            lock (Arbiter.Sync)
            {
                _queue = queue;
                _continuation = continuation;
                Attach();
            }
        }

        internal abstract void Attach();

        internal abstract void Detach();

        /// <summary>
        /// Takes the items that the task waits for, if they are there, and queues its handler
        /// </summary>
        internal abstract bool TryFire();

        // Queues the handler, then the continuation of the iterator that yielded this task.
        protected void Run(Action handler)
        {
            Action continuation = _continuation;
            _queue.Enqueue(delegate
            {
                try
                {
                    handler();
                }
                finally
                {
                    if (continuation != null)
                    {
                        continuation();
                    }
                }
            });
        }

        internal void Inherit(ArbiterTask owner)
        {
            _queue = owner._queue;
            _continuation = owner._continuation;
        }
    }

    internal sealed class Receiver : ArbiterTask
    {
        private readonly bool _persist;
        private readonly IReceivePort _port;
        private readonly Action<object> _handler;
        internal Choice Owner;

        internal Receiver(bool persist, IReceivePort port, Action<object> handler)
        {
            _persist = persist;
            _port = port;
            _handler = handler;
        }

        internal override void Attach()
        {
            _port.Attach(this);
        }

        internal override void Detach()
        {
            _port.Detach(this);
        }

        internal override bool TryFire()
        {
            if (!_port.HasItem || (Owner != null && Owner.Done))
            {
                return false;
            }
            object item = _port.Take();
            if (Owner != null)
            {
                Owner.Done = true;
                Owner.Detach();
            }
            else if (!_persist)
            {
                Detach();
            }
            Run(delegate { _handler(item); });
            return true;
        }
    }

    internal sealed class JoinReceiver : ArbiterTask
    {
        private readonly bool _persist;
        private readonly IReceivePort[] _ports;
        private readonly Action<object[]> _handler;

        internal JoinReceiver(bool persist, IReceivePort[] ports, Action<object[]> handler)
        {
            _persist = persist;
            _ports = ports;
            _handler = handler;
        }

        internal override void Attach()
        {
            foreach (IReceivePort port in _ports)
            {
                port.Attach(this);
            }
        }

        internal override void Detach()
        {
            foreach (IReceivePort port in _ports)
            {
                port.Detach(this);
            }
        }

        internal override bool TryFire()
        {
            foreach (IReceivePort port in _ports)
            {
                if (!port.HasItem)
                {
                    return false;
                }
            }
            object[] items = Array.ConvertAll(_ports, delegate(IReceivePort port) { return port.Take(); });
            if (!_persist)
            {
                Detach();
            }
            Run(delegate { _handler(items); });
            return true;
        }
    }

    internal sealed class Choice : ArbiterTask
    {
        private readonly Receiver[] _branches;
        internal bool Done;

        internal Choice(params Receiver[] branches)
        {
            _branches = branches;
            foreach (Receiver branch in branches)
            {
                branch.Owner = this;
            }
        }

        internal override void Attach()
        {
            foreach (Receiver branch in _branches)
            {
                if (Done)
                {
                    break;
                }
                branch.Inherit(this);
                branch.Attach();
            }
        }

        internal override void Detach()
        {
            foreach (Receiver branch in _branches)
            {
                branch.Detach();
            }
        }

        internal override bool TryFire()
        {
            return false;
        }
    }

    /// <summary>
    /// Runs the handlers bound through it as the CCR interleave does: an exclusive handler alone,
    /// concurrent ones side by side; an iterator handler keeps its place until the iterator ends
    /// </summary>
    internal sealed class Interleave
    {
        private readonly DispatcherQueue _queue;
        private readonly List<Receiver> _receivers = new List<Receiver>();
        private readonly Queue<KeyValuePair<bool, Func<IEnumerator<ITask>>>> _waiting = new Queue<KeyValuePair<bool, Func<IEnumerator<ITask>>>>();
        private int _concurrent;
        private bool _exclusive;

        internal Interleave(DispatcherQueue queue)
        {
            _queue = queue;
        }

        internal void Bind(IPort port, bool exclusive, Func<object, IEnumerator<ITask>> handler)
        {
            Receiver receiver = new Receiver(true, (IReceivePort)port, delegate(object item)
            {
                Enter(new KeyValuePair<bool, Func<IEnumerator<ITask>>>(exclusive, delegate { return handler(item); }));
            });
            _receivers.Add(receiver);
            receiver.Activate(_queue, null);
        }

        /// <summary>
        /// Takes no more items from the bound ports
        /// </summary>
        internal void Teardown()
        {
            lock (Arbiter.Sync)
            {
                foreach (Receiver receiver in _receivers)
                {
                    receiver.Detach();
                }
            }
        }

        private void Enter(KeyValuePair<bool, Func<IEnumerator<ITask>>> handler)
        {
            lock (_waiting)
            {
                _waiting.Enqueue(handler);
            }
            Next();
        }

        private void Next()
        {
            List<KeyValuePair<bool, Func<IEnumerator<ITask>>>> start = new List<KeyValuePair<bool, Func<IEnumerator<ITask>>>>();
            lock (_waiting)
            {
                while (_waiting.Count > 0 && !_exclusive && !(_waiting.Peek().Key && _concurrent > 0))
                {
                    KeyValuePair<bool, Func<IEnumerator<ITask>>> handler = _waiting.Dequeue();
                    if (handler.Key)
                    {
                        _exclusive = true;
                    }
                    else
                    {
                        _concurrent++;
                    }
                    start.Add(handler);
                }
            }
            foreach (KeyValuePair<bool, Func<IEnumerator<ITask>>> handler in start)
            {
                bool exclusive = handler.Key;
                Func<IEnumerator<ITask>> run = handler.Value;
                _queue.Enqueue(delegate
                {
                    IEnumerator<ITask> iterator = null;
                    try
                    {
                        iterator = run();
                    }
                    finally
                    {
                        Arbiter.RunIterator(_queue, iterator, delegate { Leave(exclusive); });
                    }
                });
            }
        }

        private void Leave(bool exclusive)
        {
            lock (_waiting)
            {
                if (exclusive)
                {
                    _exclusive = false;
                }
                else
                {
                    _concurrent--;
                }
            }
            Next();
        }
    }
}
