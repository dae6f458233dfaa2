/*
 * Marker attribute with no members, so it only flags whatever it is placed on.
 */
using System;

namespace StudentEngage.Models.Attributes
{
    public class PagedData : Attribute { }
}
