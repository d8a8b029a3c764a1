/*
 * Empty abstract base class from which several model types here derive.
 */
namespace calrirel.Core.Model
{
    public abstract class BaseModel
    {
        protected BaseModel()
        {
        }
    }
}
