/*
 * Serves report elements and seller credit from the server's reports endpoint, keeping the
 * elements in one static list that every instance shares. The list starts with built-in entries;
 * when StaticHelper.NeedGetReportsUpdateFromServer is set, construction starts a background
 * refresh that replaces it. Readers poll the static Updating flag every 50 ms, reload when the
 * list is null or empty, reload again if the flag is still set, and then filter by seller id.
 * Credit requests skip the list and go to the server on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;

namespace calrirel.Core.Repositories
{
    /// <summary>
    /// GetAsync, used for every server call here, comes from BaseRepository.
    /// </summary>
    public class ReportsRepository : BaseRepository, IReportsRepository
    {

        
        /// <summary>
        /// Initial contents: twelve entries alternating between two titles, each with five
        /// first-section titles and values, three second-section titles with a 3 × 5 value grid,
        /// and both selections at index 1. None sets SellerId, so each keeps Guid.Empty and
        /// GetAllReportElements returns them only for that id. Because the list starts non-empty,
        /// LoadDataIfNeededAsync loads nothing until a server load has replaced it with an empty or
        /// null result.
        /// </summary>
        private static List<ReportElement> AllReportElements { get; set; } = new List<ReportElement> {
            new ReportElement
            {
             // Row i of SecondSectionValues belongs to SecondSectionValueTitles[i], and each row
             // has one entry per FirstSectionValueTitles entry, matching the [second][first]
             // lookup in ReportElement.
             ReportElementTitle="تعداد سفارشات",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
             },

            new ReportElement
            {
             ReportElementTitle="تعداد سفارشات موفق",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

            new ReportElement
            {
             ReportElementTitle="تعداد سفارشات",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

            new ReportElement
            {
             ReportElementTitle="تعداد سفارشات موفق",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

            new ReportElement
            {
             ReportElementTitle="تعداد سفارشات",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

                        new ReportElement
            {
             ReportElementTitle="تعداد سفارشات موفق",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

                        new ReportElement
            {
             ReportElementTitle="تعداد سفارشات",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

            new ReportElement
            {
             ReportElementTitle="تعداد سفارشات موفق",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },    

            new ReportElement
            {
             ReportElementTitle="تعداد سفارشات",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

                        new ReportElement
            {
             ReportElementTitle="تعداد سفارشات موفق",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

                        new ReportElement
            {
             ReportElementTitle="تعداد سفارشات",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },

            new ReportElement
            {
             ReportElementTitle="تعداد سفارشات موفق",
             FirstSectionDefaultIndex=1,
             FirstSectionSelectedItemIndex=1,
             FirstSectionValueTitles=new List<string>{"روزانه", "هفتگی", "ماهیانه", "سالانه", "کل" },
             FirstSectionValues=new List<string>{ "10","70","300","3650","10000" },
             SecondSecitonDefaultIndex=1,
             SecondSectionSelectedItemIndex=1,
             SecondSectionValueTitles=new List<string>{"هم محلی ها", "هم گروهیان", "کل همکاران" },
             SecondSectionValues=new List<List<string>>{ new List<string>{"20","140","600","7300","20000" },
                                                        new List<string>{"15","105","450","5475","15000" },
                                                        new List<string>{"12","84","360","4380","12000" }}
            },
           };

        /// <summary>
        /// Static and public, so one flag covers every instance: raised by the constructor and by
        /// LoadDataAsync, lowered only by LoadDataAsync once the list is assigned, and polled by
        /// LoadDataIfNeededAsync.
        /// </summary>
        public static bool Updating = false;

        private readonly ISellerDataService _sellerDataService;
        /// <summary>
        /// Built per instance from StaticHelper.ApiServerUri with "reports/" appended; the methods
        /// below add "reportelements/" or "credit/{id}", and the fallback load in
        /// LoadDataIfNeededAsync uses it bare.
        /// </summary>
        private string APIBaseuri = StaticHelper.ApiServerUri + "reports/";
        public ReportsRepository(ISellerDataService sellerDataService)
        {
            // The constructor starts the refresh on a background task and does not wait for it;
            // Updating is raised first, so a read arriving before the load has begun waits for it.
            if (StaticHelper.NeedGetReportsUpdateFromServer)
            {
                Updating = true;
                Task.Run(() => {
                    // Wait blocks only the pool thread running this lambda; the constructor keeps
                    // no reference to the task, so nothing here observes its completion or any
                    // exception it ends with.
                    LoadDataAsync(APIBaseuri + "reportelements/").Wait();
                });
            }
            _sellerDataService = sellerDataService;
        }

        /// <summary>
        /// Gives readers a settled list: it yields every 50 ms while any load runs, then loads from
        /// the bare base address if the list is null or empty, for example after a server answer of
        /// an empty array.
        /// </summary>
        private async Task LoadDataIfNeededAsync()
        {
            // The wait has no timeout; it ends only when a load lowers Updating.
            while (Updating)
            {
                await Task.Delay(50);
            }
            // The null check covers a load whose GetAsync call produced null, since LoadDataAsync
            // assigns that result directly.
            if (AllReportElements == null || AllReportElements.Count == 0)
            {
                await LoadDataAsync(APIBaseuri);
            }
        }

        /// <summary>
        /// Replaces the whole static list with the server result; if that result is empty (a failure
        /// or a null answer), the next LoadDataIfNeededAsync call loads again.
        /// </summary>
        private async Task LoadDataAsync(string uri)
        {
            // Raised here as well, so a load started from GetAllReportElements also makes
            // concurrent readers wait.
            Updating = true;
            // The old list stays in place until the await completes, so code that reads the list
            // without waiting still sees the previous contents meanwhile.
            AllReportElements = await GetAsync<List<ReportElement>>(uri);
            Updating = false;
            // Cleared once the list has come: a reader that saw no load running then loads itself.
            StaticHelper.NeedGetReportsUpdateFromServer = false;
        }

        /// <summary>
        /// Not cached and not gated by Updating: each call makes one request, appending the id in
        /// Guid's default hyphenated form to "credit/".
        /// </summary>
        public async Task<int> GetCredit(Guid SellerId)
        {
            return await GetAsync<int>(APIBaseuri + "credit/" + SellerId);
        }

        public async Task<IEnumerable<ReportElement>> GetAllReportElements(Guid SellerId)
        {
            // Waits for any running load and fills a null or empty list first.
            await LoadDataIfNeededAsync();
            // A completed load clears this flag, so this second load runs only while no load has
            // completed since the flag was raised; it is awaited before filtering.
            if (StaticHelper.NeedGetReportsUpdateFromServer)
                await LoadDataAsync(APIBaseuri + "reportelements/");
            // Where reads AllReportElements once, at this call, so a later replacement of the list
            // does not change the returned sequence, while the filter itself runs lazily when the
            // caller enumerates it. A null list at this point makes Where throw
            // ArgumentNullException.
            return await Task.FromResult(AllReportElements
                        .Where(re => re.SellerId == SellerId));
        }
    }
}
