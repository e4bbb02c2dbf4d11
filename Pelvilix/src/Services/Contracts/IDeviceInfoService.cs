/*
 * Single query that returns a safe-area flag paired with a Thickness.
 */
using Xamarin.Forms;
using System;

namespace Pelvilix.Services.Contracts
{
    public interface IDeviceInfoService
    {
        Tuple<bool, Thickness> IsSafeAreaExists();
    }
}
