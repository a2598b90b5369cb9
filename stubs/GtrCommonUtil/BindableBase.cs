// Stand-in for the maker's GtrCommonUtil library (not served anywhere): written from the program's calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GtrCommonUtil.ControlsBinding
{
    /// <summary>
    /// Base of the bindable models. It adds no public property: NPOIUtil reflects over every
    /// public property of the models.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
