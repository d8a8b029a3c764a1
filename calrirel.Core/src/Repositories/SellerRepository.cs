/*
 * Seller lookup backed by one static list shared by all instances and loaded from the server's
 * sellers endpoint. Construction starts a load without awaiting it; readers wait on the static
 * Updating flag in 50 ms steps and reload when the list is null or empty. Single lookups fall back
 * to a direct server request, and area queries filter the cached list by great-circle distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Model;

namespace calrirel.Core.Repositories
{
    public class SellerRepository : BaseRepository, ISellerRepository
    {

        public static bool Updating = false;

        private static List<Seller> AllSellers = new List<Seller>();

        private string APIBaseuri = StaticHelper.ApiServerUri + "sellers/";
        public SellerRepository()
        {
            // Not awaited: GetAllSellers raises Updating before its first await, so the flag is
            // already set when the constructor returns and readers wait for the load.
            GetAllSellers();
        }

        private async Task LoadDataIfNeededAsync()
        {
            while (Updating)
            {
                await Task.Delay(50);
            }
            if (AllSellers == null || AllSellers.Count == 0)
            {
                await GetAllSellers();
            }
        }

        public async Task<List<Seller>> GetAllSellers()
        {
            Updating = true;
            AllSellers = await GetAsync<List<Seller>>(APIBaseuri);
            Updating = false;
            return AllSellers;
        }

        public async Task<Seller> GetSellerById(Guid SellerId)
        {
            await LoadDataIfNeededAsync();
            Seller result;
            // A load began after the wait ended, so the seller is fetched from the server rather
            // than from the list being replaced.
            if (Updating)
            {
                result = await GetAsync<Seller>(APIBaseuri + SellerId);
                // A missing answer or one with an empty id yields a placeholder Seller holding
                // only the requested id, so both branches return a non-null seller.
                if (result==null || result.SellerId == Guid.Empty)
                {
                    result = new Seller { SellerId=SellerId };
                }
            }
            else
            {

                result = await Task.FromResult(AllSellers.FirstOrDefault(c => c.SellerId == SellerId));
                if (result == null)
                {
                    result = await GetAsync<Seller>(APIBaseuri + SellerId);
                    if (result == null || result.SellerId == Guid.Empty)
                    {
                        result = new Seller { SellerId = SellerId };
                    }
                }
            }

            return result;
        }

        public async Task<List<Seller>> GetSellersInArea(Location buyerArrivalLocation)
        {
            await LoadDataIfNeededAsync();
            // Keeps sellers within 1000 metres of the given point and orders them nearest first;
            // the distance is computed twice for each seller kept.
            return await Task.FromResult(
                AllSellers.Where(s => DistanceInMetres(s.SellerLocation, buyerArrivalLocation) <= 1000)
                .OrderBy(seller => DistanceInMetres(seller.SellerLocation, buyerArrivalLocation)).ToList());
        }


        /// <summary>
        /// Spherical law of cosines: the central angle in degrees times 60 gives nautical miles,
        /// times 1.1515 gives statute miles, times 1609.344 gives metres. Points one degree of
        /// latitude apart: 1 × 60 × 1.1515 = 69.09 miles, about 111,190 m.
        /// </summary>
        public static double DistanceInMetres(Location location1, Location location2)
        {
            double lat1 = location1.Latitude;
            double lon1 = location1.Longitude;
            double lat2 = location2.Latitude;
            double lon2 = location2.Longitude;
            // Identical coordinates return 0 without any trigonometry.
            if ((lat1 == lat2) && (lon1 == lon2))
            {
                return 0;
            }
            else
            {
                double theta = lon1 - lon2;
                double dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
                dist = Math.Acos(dist);
                // Rounding can push the cosine just above 1 for nearly identical points, making
                // Acos return NaN; that case is reported as 0 metres.
                if (double.IsNaN(dist))
                {
                    return 0;
                }
                dist = rad2deg(dist);
                dist = dist * 60 * 1.1515;
                dist = dist * 1609.344;

                return (dist);
            }
        }
        //:::	This function converts decimal degrees to radians						 :::
        private static double deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }
        //:::	This function converts radians to decimal degrees						 :::
        private static double rad2deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }
    }
}
