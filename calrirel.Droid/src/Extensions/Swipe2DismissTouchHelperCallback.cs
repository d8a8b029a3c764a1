using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using calrirel.Core.ViewModel;

namespace calrirel.Droid.Extensions
{
    /// <summary>
    /// Swiping a row of the selected-products list left or right asks whether to remove that
    /// product; rows cannot be dragged.
    /// </summary>
    public class Swipe2DismissTouchHelperCallback : ItemTouchHelper.Callback
    {
        private readonly SelectProductViewModel _viewModel;

        public Swipe2DismissTouchHelperCallback(SelectProductViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            return MakeMovementFlags(0, ItemTouchHelper.Left | ItemTouchHelper.Right);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            return false;
        }

        /// <summary>
        /// The rows show SelectedProductsWrap, so the row's own delete command asks the question;
        /// a "no" redraws the list, bringing the swiped row back.
        /// </summary>
        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            _viewModel.SelectedProductsWrap[viewHolder.AdapterPosition].deleteClickedCommand.Execute();
        }
    }
}
