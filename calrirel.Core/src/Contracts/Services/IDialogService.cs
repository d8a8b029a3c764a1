/*
 * Declares UI dialogs used by view models: alerts, timed messages, yes/no prompts, a waiting
 * indicator, and requests to enable internet or location.
 */
using calrirel.Core.Model;
using calrirel.Core.ViewModel;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface IDialogService
    {
        Task ShowAlertAsync(string message, string title, string buttonText);
        Task ShowDisappearingMessageAsync(string message, string title,int time);
        /// <summary>
        /// IsCancelable defaults to true and both function names default to null, so a caller may
        /// pass only the texts and the view model.
        /// </summary>
        Task ShowYesNoMessageAsync<T>(string message, string title, string yesButtonText, string noButtonText,T viewModel, bool IsCancelable=true,string yesFunctionName=null,string noFunctionName=null);
        void ShowYesNoMessageForRemoveProductFromInvoiceAsync(SelectProductViewModel searchProductViewModel, int position);
        void ShowYesNoMessageForRejectInvoiceAsync(AdvanceChatViewModel viewModel);
        void ShowWaitingDialog();
        void HideWaitingDialog();
        void AskForInternet();
        void AskToTurnOnLocation(string title, string message, string buttonRight, string buttonLeft);
    }
}
