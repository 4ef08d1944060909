/*
 * Wraps a received protobuf message so it can be raised as a standard .NET event payload.
 */
using Google.Protobuf;
using System;

namespace TelnoVel
{
    public class EventArgsUpdateEvent<T> : EventArgs where T : IMessage
    {
        public T Event { get; private set; }

        public EventArgsUpdateEvent(T evt)
        {
            this.Event = evt;
        }
    }
}
