/*
 * Whether a form is creating, editing or only viewing a record.
 */
namespace calrirel.Core.ViewModel
{
    public enum FormMode
    {
        New,
        Edit,
        View
    }
}
