/*
 * Holds one bill line as a flat record. It repeats the claim keys (claim number, cover code,
 * source system, service flag) next to expense codes at levels 1 to 4 and the deduction amounts a
 * Particular1 carries, so each row stands alone without the summary tree. It holds data only.
 */
using System;

namespace MelvoLin
{
    public class BilldetailsObj
    {
        public string Service_Flag { get; set; }
        public string Source_System_Code { get; set; }
        public string Claim_Number { get; set; }
        public string Cover_Code { get; set; }
        public string ExpenseCode_level1 { get; set; }
        public string ExpenseCode_level2 { get; set; }
        public string ExpenseName_level2 { get; set; }
        public string ExpenseCode_level3 { get; set; }
        public string ExpenseCode_level4 { get; set; }
        public string Bill_No { get; set; }
        /// <summary>
        /// Dates are plain strings; no format is parsed or checked here.
        /// </summary>
        public string Bill_Date { get; set; }
        public string Bill_to_date { get; set; }
        public string Billing_Agency { get; set; }
        /// <summary>
        /// Called Claim_Amount here, where Particular1 uses Amount.
        /// </summary>
        public double Claim_Amount { get; set; }
        public double Deducted_Amount { get; set; }
        public double Payable_Amount { get; set; }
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
        public string Reason { get; set; }
        public double Payable_Digital_Tarrif { get; set; }
        public string Digital_Tarrif_Remark { get; set; }
        public double Tarrif_Deduction_Amount { get; set; }
        public double Quantity { get; set; }
        public Boolean irdai_payable { get; set; }
        public Boolean procedure_construct_payable { get; set; }
    }
}
