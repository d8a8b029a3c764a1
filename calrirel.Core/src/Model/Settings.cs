/*
 * Holds the selected currency, which is null until it is set.
 */
namespace calrirel.Core.Model
{
    public class Settings
    {
        public Currency SelectedCurrency { get; set; }
    }
}
