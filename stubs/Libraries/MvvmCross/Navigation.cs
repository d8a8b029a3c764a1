// Stand-in for MvvmCross navigation: builds the view model through IoC, starts it and hands it to
// the presenter that the platform layer sets.
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>() where TViewModel : IMvxViewModel;
        Task Navigate(Type viewModelType);
        Task<bool> Close(IMvxViewModel viewModel);
    }

    /// <summary>Shows and closes view models on a platform.</summary>
    public interface IMvxViewPresenter
    {
        void Show(IMvxViewModel viewModel);
        bool Close(IMvxViewModel viewModel);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        public static IMvxViewPresenter Presenter { get; set; }

        public Task Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            return Navigate(typeof(TViewModel));
        }

        public Task Navigate(Type viewModelType)
        {
            var viewModel = (IMvxViewModel)Mvx.IocConstruct(viewModelType);
            viewModel.Start();
            Presenter?.Show(viewModel);
            return Task.CompletedTask;
        }

        public Task<bool> Close(IMvxViewModel viewModel)
        {
            return Task.FromResult(Presenter != null && Presenter.Close(viewModel));
        }
    }
}
