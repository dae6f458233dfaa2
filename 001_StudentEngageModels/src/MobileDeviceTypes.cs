/*
 * Platform of a registered device, stored as 1, 2 or 3; zero has no name.
 */
using System;

namespace StudentEngage.Models
{
    [Flags]
    public enum MobileDeviceTypes
    {
        Android = 1,
        IOS = 2,
        Windows = 3
    }
}
