/*
 * One row of the product list lookup: description, integer value and nullable default flag.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class usp_GetProductList_Result
    {
        public string Description { get; set; }
        public int Value { get; set; }
        public Nullable<bool> IsDefault { get; set; }
    }
}
