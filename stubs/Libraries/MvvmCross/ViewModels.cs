// Stand-in for MvvmCross view models: property-change notification, the view-model base with its
// start and bundle hooks, and the application class the platform setup initializes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            RaisePropertyChanged(((MemberExpression)body).Member.Name);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Raised on the calling thread here. MvvmCross by default marshals it to the UI
            // thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public interface IMvxViewModel : INotifyPropertyChanged
    {
        void Start();
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public IDictionary<string, string> Data { get; } = new Dictionary<string, string>();
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        protected MvxViewModel()
        {
        }

        public virtual void Start()
        {
        }

        protected virtual void SaveStateToBundle(IMvxBundle bundle)
        {
        }

        protected virtual void ReloadFromBundle(IMvxBundle state)
        {
        }
    }

    public abstract class MvxApplication
    {
        public virtual void Initialize()
        {
        }
    }
}
