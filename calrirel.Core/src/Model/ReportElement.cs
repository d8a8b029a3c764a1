/*
 * Report card with two linked selectors. The first section is a list of titles with one value
 * each; the second is a list of titles whose values form a grid, one row per second-section title
 * and one column per first-section entry. The computed properties read the current selection and
 * its neighbours before and after it, returning an empty string where no neighbour or no data
 * exists.
 */
using System;
using System.Collections.Generic;

namespace calrirel.Core.Model
{
    public class ReportElement : BaseModel
    {
        public Guid ReportElementId { get; set; }
        public string ReportElementTitle { get; set; }

        /// <summary>
        /// The four lists have no initializer, so they must be assigned before any computed
        /// property is read, and each selected index must stay within its list.
        /// </summary>
        public List<string> FirstSectionValueTitles { get; set; }
        public List<string> FirstSectionValues { get; set; }
        public int FirstSectionSelectedItemIndex { get; set; }
        public int FirstSectionDefaultIndex { get; set; }

        /// <summary>
        /// An empty list gives ""; otherwise the index is used as it stands, so an out-of-range
        /// selection throws.
        /// </summary>
        public string FirstSectionSelectedItemTitle { get => FirstSectionValueTitles.Count > 0 ? FirstSectionValueTitles[FirstSectionSelectedItemIndex] : ""; }
        public string FirstSectionSelectedItemValue { get => FirstSectionValues.Count > 0 ? FirstSectionValues[FirstSectionSelectedItemIndex] : ""; }
        /// <summary>
        /// Neighbour one position before the selection, or "" at index 0; the next property gives
        /// the one after, or "" at the last index.
        /// </summary>
        public string FirstSectionUpAlternativeTitle { get => FirstSectionSelectedItemIndex > 0 ? FirstSectionValueTitles[FirstSectionSelectedItemIndex - 1] : ""; }
        public string FirstSectionDownAlternativeTitle { get => FirstSectionSelectedItemIndex < FirstSectionValueTitles.Count - 1 ? FirstSectionValueTitles[FirstSectionSelectedItemIndex + 1] : ""; }

        public List<string> SecondSectionValueTitles { get; set; }
        public List<List<string>> SecondSectionValues { get; set; }
        public int SecondSectionSelectedItemIndex { get; set; }
        public int SecondSecitonDefaultIndex { get; set; }

        public string SecondSectionSelectedItemTitle { get => SecondSectionValueTitles.Count > 0 ? SecondSectionValueTitles[SecondSectionSelectedItemIndex] : ""; }
        /// <summary>
        /// Picks the cell at row SecondSectionSelectedItemIndex and column
        /// FirstSectionSelectedItemIndex; with both at 1 and rows {20,140,…} and {15,105,…}, the
        /// result is "105", the second entry of the second row.
        /// </summary>
        public string SecondSectionSelectedCenterItemValue { get => SecondSectionValues.Count > 0 ? SecondSectionValues[SecondSectionSelectedItemIndex][FirstSectionSelectedItemIndex] : ""; }
        public string SecondSectionUpAlternativeTitle { get => SecondSectionSelectedItemIndex > 0 ? SecondSectionValueTitles[SecondSectionSelectedItemIndex - 1] : ""; }
        public string SecondSectionUpSelectedItemValue { get => SecondSectionValues.Count > 0 && SecondSectionSelectedItemIndex > 0 ? SecondSectionValues[SecondSectionSelectedItemIndex - 1][FirstSectionSelectedItemIndex] : ""; }
        public string SecondSectionDownAlternativeTitle { get => SecondSectionSelectedItemIndex < SecondSectionValueTitles.Count-1 ? SecondSectionValueTitles[SecondSectionSelectedItemIndex + 1] : ""; }
        /// <summary>
        /// Bounded by the row count of SecondSectionValues rather than by the title count, and like
        /// the other value properties it keeps the first-section column, so changing the first
        /// selection changes all three second-section values.
        /// </summary>
        public string SecondSectionSelectedDownItemValue { get => SecondSectionSelectedItemIndex < SecondSectionValues.Count - 1 ? SecondSectionValues[SecondSectionSelectedItemIndex + 1][FirstSectionSelectedItemIndex] : ""; }

        public Guid SellerId { get; set; }    
        public Guid BuyerId { get; set; }
        public Seller Seller { get; set; } = new Seller();
        public Buyer Buyer { get; set; } = new Buyer();

        public DateTimeOffset UpdateDate { get; set; }
        public string ReportElementDescription { get; set; }
    }
}
