/*
 * Gives every task a Forget call that returns nothing, so a caller can drop a task in one
 * expression.
 */
using System.Threading.Tasks;

namespace calrirel.Core.Extensions
{
    public static class TaskExtensions
    {
        public static void Forget(this Task task)
        {
            task.ConfigureAwait(false);
        }
    }
}
