/*
 * Gives models change notification. OnPropertyChanged receives the caller's property name through
 * CallerMemberName, so setters call it with no argument, and the null-conditional invoke does
 * nothing when nobody has subscribed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DorsaTix.MyModels
{
    public abstract class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
