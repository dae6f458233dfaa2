/*
 * Full benefit record, stored through the SQLite library with ID as its primary key, holding
 * image, name, UTC start and optional expiry, voucher code and descriptive text.
 */
using System;
using Newtonsoft.Json;
using ZalvoVik.Domain.MobileApp.Benefits;
using SQLite;
using static ZalvoVik.Domain.Contracts.Enumerations;
using ZalvoVik.Domain.MobileApp.Posts;

namespace CaldaTia.Domain
{
    public class ApiBenefit : IApiBenefit, IEquatable<ApiBenefit>
    {
        [PrimaryKey] public int ID { get; set; }

        public string ImageURL { get; set; }

        public string Name { get; set; }

        public DateTime StartsAtUtc { get; set; }

        public DateTime? ExpiresOnUtc { get; set; }

        public string VoucherCode { get; set; }

        public string Details { get; set; }

        public string AdditionalInformation { get; set; }

        public string Website { get; set; }

        /// <summary>
        /// Equality compares only ID, so two benefits with the same ID but different text count as
        /// equal; other is read without a null check, so callers must not pass null.
        /// </summary>
        public bool Equals(ApiBenefit other)
        {
            return ID == other.ID;
        }
    }
}
