/*
 * One row of a multi-object request. It holds four quantity counters, a total, price and VAT
 * figures, a quantity to generate, and flags for read-only display and multi-object mode, each set
 * independently.
 */
using System;

namespace LORLARIA.Entity
{
    public class MultipleProjectObjects
    {
        public Nullable<int> NaturazaId { get; set; }
        public Nullable<long> RequestTypeId { get; set; }

        public int InspDistWithQty { get; set; }
        public int InspDistWithOutQty { get; set; }
        public int ReInspDistWithQty { get; set; }
        public int ReInspDistWithOutQty { get; set; }
        /// <summary>
        /// TotalQty, PriceWithVAT and GenerateQty are plain stored values. The class never computes
        /// them from the four counters or from Price and vatPercent.
        /// </summary>
        public int TotalQty { get; set; }
        public decimal Price { get; set; }
        public decimal vatPercent { get; set; }
        public decimal PriceWithVAT { get; set; }
        public int GenerateQty { get; set; }
        public bool ReadOnlyRow { get; set; }
        public bool isMultipleObjects { get; set; }
        public string Source { get; set; }
        public string AssetNumber { get; set; }
    }
}
