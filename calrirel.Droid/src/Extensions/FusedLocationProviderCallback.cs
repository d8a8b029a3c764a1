/*
 * Passes each fused location result on to LocationUpdated subscribers, as the result's last
 * location only; when nobody is subscribed the result is simply dropped.
 */
using System;
using Android.Gms.Location;
using Android.Locations;

namespace calrirel.Droid.Extensions
{
    public class FusedLocationProviderCallback : LocationCallback
    {
        public EventHandler<Location> LocationUpdated;

        public override void OnLocationResult(LocationResult result)
        {
            base.OnLocationResult(result);

            LocationUpdated?.Invoke(this, result.LastLocation);
        }
    }
}
