/*
 * Latitude and longitude pair in degrees, used for seller and buyer positions.
 */
namespace calrirel.Core.Model
{
    public class Location
    {
        public Location(double Lat, double Long)
        {
            Latitude = Lat;
            Longitude = Long;
        }
        public Location()
        {
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        /// <summary>
        /// Checks only Latitude, so any point with latitude 0 counts as empty whatever its
        /// longitude.
        /// </summary>
        internal bool IsEmpty()
        {
            return Latitude == 0;
        }
    }
}
