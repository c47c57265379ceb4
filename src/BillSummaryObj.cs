/*
 * Describes a billed claim summary as a three-level tree. A BillSummaryObj carries claim-level
 * keys and totals plus a list of Obj1 groups. Each group carries category totals and
 * deduction-stage amounts plus its Particular1 line items, and each line item records its own
 * bill, reason and deduction amounts. The types hold data only: nothing computes or checks a
 * total, so sums such as Financial_Summary_Total are only as consistent as the code that fills
 * them.
 */
using System;
using System.Collections.Generic;

namespace MelvoLin
{
    public  class BillSummaryObj
    {
        public string Claim_Number { get; set; }
        public string Cover_Code { get; set; }
        public string Source_System_Code { get; set; }
        public string Service_Flag { get; set; }
        /// <summary>
        /// Null unless set, so readers must handle a missing list as well as an empty one.
        /// </summary>
        public List<Obj1> Obj1 { get; set; }
        /// <summary>
        /// Money amounts are double, so a value such as 0.1 is stored as the nearest binary
        /// fraction, and long sums can differ slightly from decimal arithmetic.
        /// </summary>
        public double Claimed_Amount { get; set; }
        public double Financial_Summary_Total { get; set; }
        public double Net_Payable_Amount { get; set; }
        
    }
    public class Obj1
    {
        public string ExpenseCode_level1 { get; set; }
        public string Name { get; set; }
        public double Total { get; set; }
        /// <summary>
        /// Line items of this group; the group's Total is a separate stored value, not derived from
        /// them.
        /// </summary>
        public List<Particular1> Particulars { get; set; }
        public double Payable_Digital_Tarrif { get; set; }
        public double category_tariff_amount { get; set; }
        public double category_mou_applicable { get; set; }
        public double category_amount_after_mou { get; set; }
        public double category_mou_discount_amuont { get; set; }
        public double category_roomProportionalDiscount { get; set; }
        public double category_amountAfterRoomProportionalDiscount { get; set; }
        public double category_limit { get; set; }
        public double copay_amount_difference_amount { get; set; }
        public double category_copay { get; set; }
        public double category_amountBeforeCopay { get; set; }
        public double category_finalAmount { get; set; }
    }
    public class Particular1
    {
        public string Level_3 { get; set; }
        public string ExpenseCode_level3 { get; set; }
        public string ExpenseCode_level4 { get; set; }
        public double Amount { get; set; }
        public double Deducted_Amount { get; set; }
        public double Payable_Amount { get; set; }
        public string Particular { get; set; }
        public string Bill_Number { get; set; }
        /// <summary>
        /// Boolean is the same type as bool; an unset value reads as false.
        /// </summary>
        public Boolean Is_Payble { get; set; }
        public string Bill_Date { get; set; }
        public string Billing_Agency { get; set; }
        public string Reason { get; set; }
       public double Payable_Digital_Tarrif { get; set; }
        public string Digital_Tarrif_Remark { get; set; }
        public double Quantity { get; set; }
        public double Tarrif_Deduction_Amount { get; set; }
        public double category_mou_discount_amuont { get; set; }
        public double mou_discount { get; set; }
        public double amount_after_mou_discount { get; set; }
        public double room_proportional_discount { get; set; }
        public double amount_after_room_proportional_discount { get; set; }
        public double room_proportional_difference { get; set; }
        public double limit { get; set; }
        public double copay_amount_difference_amount { get; set; }
        public double copay { get; set; }
        public double amountBeforeCopay { get; set; }
        public Boolean irdai_payable { get; set; }
        public Boolean procedure_construct_payable { get; set; }
    }
}
