/*
 * Subscribes handlers to a target object's public events by event name through reflection, and
 * makes each new handler run before the handlers already attached to that event. At construction
 * it captures the object's public events. It also walks the type chain up to Object and keeps
 * every instance field whose type is EventHandlerList or a delegate type, since those fields are
 * where handler chains are searched. InstallEvent adds the handler, finds the multicast delegate
 * that now contains it, then removes and re-adds that whole chain with the new handler first.
 * Installed handlers are remembered per event so they can be removed one at a time or all at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace AddInJournalClient
{
    public sealed class WinformEventInstaller
    {
        /// <summary>
        /// The object whose events are hooked; every reflection read and every add or remove in
        /// this class acts on this instance.
        /// </summary>
        private object m_sender;
        /// <summary>
        /// Candidate handler storage gathered from each class in the hierarchy, including private
        /// fields, in order from the most derived type upward.
        /// </summary>
        private List<FieldInfo> m_delegateFields = new List<FieldInfo>();
        private List<EventInfo> m_events = new List<EventInfo>();
        /// <summary>
        /// One handler per event: Dictionary.Add throws if the same event is installed twice
        /// through this instance, and only the remembered handler can be removed later.
        /// </summary>
        private Dictionary<EventInfo, Delegate> m_installedEventMap = new Dictionary<EventInfo, Delegate>();

        public WinformEventInstaller(object sender)
        {
            m_sender = sender;
            Initialize();
        }

        private void Initialize()
        {
            Type type = m_sender.GetType();
            // GetEvents with no binding flags returns only public events, inherited ones included,
            // so only those names can be looked up later.
            EventInfo[] events = type.GetEvents();
            m_events.AddRange(events);

            // GetFields does not return private fields declared in base classes, so each type up
            // to Object is queried separately.
            while (!type.Equals(typeof(System.Object)))
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo field in fields)
                {
                    // An EventHandlerList field covers controls that keep their events in a keyed
                    // list; a delegate-typed field covers events backed by a plain field.
                    if (field.FieldType.Equals(typeof(EventHandlerList)) ||
                        typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        m_delegateFields.Add(field);
                    }
                }
                type = type.BaseType;
            }
        }

        //find informationf of the event by giving event name.
        private EventInfo FindEventInfo(string eventText)
        {
            // Exact, case-sensitive name match; returns null when no public event has that name.
            return m_events.Find(delegate(EventInfo info) { return info.Name.Equals(eventText); });
        }

        private void InstallEvent(EventInfo eventInfo, Delegate eventHandler)
        {
            //add event to control object!
            eventInfo.AddEventHandler(m_sender, eventHandler);

            //find the inner container of the event handler list.
            Delegate container = null;
            // The first field whose stored chain contains the new handler wins, and later fields
            // are not examined.
            foreach (FieldInfo field in m_delegateFields)
            {
                if (field.FieldType.Equals(typeof(System.ComponentModel.EventHandlerList)))
                {
                    container = FindContainerInEventHandlerList(eventHandler, field);
                }
                else if (field.FieldType.Equals(eventInfo.EventHandlerType))
                {
                    container = FindContainerInEventHandler(eventHandler, field);
                }
                if (container != null)
                {
                    break;
                }
            }
            //move the local event handler to first place at delegate container.
            InsertInFirst(eventInfo, eventHandler, container);
            // The handler is remembered so that RemoveEventHandler and RemoveAllEventHandlers can
            // unsubscribe exactly this delegate.
            m_installedEventMap.Add(eventInfo, eventHandler);
        }

        private void InsertInFirst(EventInfo eventInfo, Delegate handler, Delegate handlerContainer)
        {
            //when hits here, the handler is assured to be in the handlerContainer.
            //DataGridView has an inner handler for the event handler, we need to move the local handler in front of that inner handler.
            Delegate[] delegates = handlerContainer.GetInvocationList();
            // Example: a chain [inner, h], where h was just appended, is fully removed, then h is
            // added, then inner is re-added, giving [h, inner].
            foreach (Delegate deletage in delegates)
            {
                eventInfo.RemoveEventHandler(m_sender, deletage);
            }
            eventInfo.AddEventHandler(m_sender, handler);
            foreach (Delegate deletage in delegates)
            {
                // The new handler is skipped here because it was already re-added first; Equals
                // compares target and method, so any equal delegate in the chain is skipped as
                // well.
                if (!deletage.Equals(handler))
                {
                    eventInfo.AddEventHandler(m_sender, deletage);
                }
            }
        }

        private static bool Exist(Delegate handlerContainer, Delegate handler)
        {
            if (handlerContainer != null)
            {
                Delegate[] delegates = handlerContainer.GetInvocationList();
                // Array.IndexOf uses Equals, so a delegate with the same target and method counts
                // as present.
                return -1 != Array.IndexOf(delegates, handler);
            }
            return false;
        }

        private Delegate FindContainerInEventHandler(Delegate handler, FieldInfo containerField)
        {
            Delegate container = null;
            // Reads the field from the target instance; a null value, meaning no subscribers,
            // makes Exist return false.
            Delegate eventHandler = (Delegate)containerField.GetValue(m_sender);
            if (Exist(eventHandler, handler))
            {
                container = eventHandler;
            }
            return container;
        }

        private Delegate FindContainerInEventHandlerList(Delegate handler, FieldInfo handlerListField)
        {
            Delegate container = null;
            EventHandlerList list = (EventHandlerList)handlerListField.GetValue(m_sender);
            // Walks the list's entries through ReflectionUtil using the member names head, next
            // and handler, and stops at the first entry whose delegate chain holds the handler.
            for(var listEntry = ReflectionUtil.GetProperty(list, "head"); container == null && listEntry != null; listEntry = ReflectionUtil.GetProperty(listEntry, "next"))
            {
                Delegate eventHandler = (Delegate)ReflectionUtil.GetProperty(listEntry, "handler");
                if (Exist(eventHandler, handler))
                {
                    container = eventHandler;
                }
            }
            return container;
        }

        #region Public Methods

        /// <summary>
        /// add an event handler which is a method of a class.
        /// </summary>
        /// <param name="eventName">event name.</param>
        /// <param name="target">class contains the method.</param>
        /// <param name="method">method name, should not include parameters.</param>
        public void AddEventHandler(string eventName, object target, string method)
        {
            EventInfo eventInfo = FindEventInfo(eventName);
            // The method is bound by name on target; its signature must match the event's delegate
            // type, and eventName must name a public event of the object.
            Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, target, method);
            InstallEvent(eventInfo, handler);
        }

        /// <summary>
        /// add an event handle which is a local method.
        /// </summary>
        /// <param name="eventName">event name.</param>
        /// <param name="method">local method.</param>
        public void AddEventHandler(string eventName, MethodInfo method)
        {
            EventInfo eventInfo = FindEventInfo(eventName);
            // No target object is given, so the delegate is built from the MethodInfo alone.
            Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, method);
            InstallEvent(eventInfo, handler);
        }

        public void RemoveAllEventHandlers()
        {
            // Unsubscribes each remembered handler from its event, then forgets them all.
            foreach (var eventHandler in m_installedEventMap)
            {
                eventHandler.Key.RemoveEventHandler(m_sender, eventHandler.Value);
            }
            m_installedEventMap.Clear();
        }

        public void RemoveEventHandler(string eventName)
        {
            EventInfo eventInfo = FindEventInfo(eventName);
            Delegate eventHandler = null;
            // Only a handler installed through this instance is removed; an event without one is
            // left unchanged.
            if(m_installedEventMap.TryGetValue(eventInfo, out eventHandler))
            {
                eventInfo.RemoveEventHandler(m_sender, eventHandler);
                m_installedEventMap.Remove(eventInfo);
            }
        }

        #endregion
    }
}
