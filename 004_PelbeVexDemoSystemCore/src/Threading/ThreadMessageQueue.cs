/*
 * First-in, first-out queue of thread messages. The Synchronization attribute on this
 * ContextBoundObject makes the runtime serialize calls into each instance, so one thread can Add
 * while another drains it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;

namespace PelbeVex.DemoSystem.Core.Threading
{
    [Synchronization]
    public class ThreadMessageQueue : ContextBoundObject
    {
        private Queue<ThreadMessage> _messages;

        public ThreadMessageQueue()
        {
            _messages = new Queue<ThreadMessage>();
        }

        /// <summary>
        /// Queue accepts null, but a null entry later comes out looking the same as an empty queue.
        /// </summary>
        public void Add(ThreadMessage entry)
        {
            _messages.Enqueue(entry);
        }

        /// <summary>
        /// Despite its name, this removes the oldest message, and it returns null instead of
        /// throwing when the queue is empty.
        /// </summary>
        public ThreadMessage Peek()
        {
            try
            {
                return _messages.Dequeue();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
