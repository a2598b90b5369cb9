// Stand-in for the maker's GtrCommonUtil library (not served anywhere): written from the program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace GtrCommonUtil.ControlsBinding
{
    /// <summary>
    /// Base of the bindable models. It adds no public property: NPOIUtil reflects over every
    /// public property of the models. Mono's WinForms bindings watch a "NameChanged" event rather
    /// than PropertyChanged, so the type descriptor also offers one such event per property.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged, ICustomTypeDescriptor
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The thread telling the bindings of a change, 0 when none.
        /// </summary>
        private int _notifyingThread;

        /// <summary>
        /// Sets and announces a new value. A value set back while the change is being announced on
        /// the same thread is ignored: Mono's bindings write a control's (formatted) text straight
        /// back when they show it, which .NET's bindings never do.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (_notifyingThread == Thread.CurrentThread.ManagedThreadId || EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            Notify(propertyName);
            return true;
        }

        /// <summary>
        /// Announces a change of the named property; an empty name means every property.
        /// </summary>
        internal void Notify(string propertyName)
        {
            _notifyingThread = Thread.CurrentThread.ManagedThreadId;
            try
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            finally
            {
                _notifyingThread = 0;
            }
        }

        #region ICustomTypeDescriptor: the type's own description, plus a changed event per property

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return ((ICustomTypeDescriptor)this).GetEvents(null);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            var events = TypeDescriptor.GetEvents(this, attributes, true).Cast<EventDescriptor>();
            var changed = TypeDescriptor.GetProperties(this, true).Cast<PropertyDescriptor>()
                .Select(property => (EventDescriptor)new PropertyChangedEventDescriptor(property.Name));
            return new EventDescriptorCollection(events.Concat(changed).ToArray());
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(this, true);
        string ICustomTypeDescriptor.GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        TypeConverter ICustomTypeDescriptor.GetConverter() => TypeDescriptor.GetConverter(this, true);
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => TypeDescriptor.GetDefaultProperty(this, true);
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => TypeDescriptor.GetProperties(this, true);
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) =>
            TypeDescriptor.GetProperties(this, attributes, true);
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        /// <summary>
        /// "{Property}Changed": its handlers run when PropertyChanged names that property or none.
        /// </summary>
        private sealed class PropertyChangedEventDescriptor : EventDescriptor
        {
            private readonly string _propertyName;
            // Shared by every descriptor instance, so a handler added through one can be removed
            // through another.
            private static readonly Dictionary<(object, string, EventHandler), PropertyChangedEventHandler> Handlers =
                new Dictionary<(object, string, EventHandler), PropertyChangedEventHandler>();

            public PropertyChangedEventDescriptor(string propertyName) : base(propertyName + "Changed", null)
            {
                _propertyName = propertyName;
            }

            public override Type ComponentType => typeof(BindableBase);
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object component, Delegate value)
            {
                var handler = (EventHandler)value;
                PropertyChangedEventHandler relay = (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _propertyName)
                        handler(sender, EventArgs.Empty);
                };
                lock (Handlers)
                    Handlers[(component, _propertyName, handler)] = relay;
                ((BindableBase)component).PropertyChanged += relay;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                var key = (component, _propertyName, (EventHandler)value);
                lock (Handlers)
                {
                    if (Handlers.TryGetValue(key, out var relay))
                    {
                        ((BindableBase)component).PropertyChanged -= relay;
                        Handlers.Remove(key);
                    }
                }
            }
        }

        #endregion
    }
}
