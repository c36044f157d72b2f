/*
 * Update request for an expense picked by id. It repeats the create fields except the flat id, so
 * the flat cannot be changed through it.
 */
using System.ComponentModel.DataAnnotations;
using Common.Enums;


namespace Web.Models.API.Expenses
{
    public class ExpensesUpdateVM
    {
        public int Id { get; set; }
        public ExpensesType Type { get; set; }
        public ExpensesStatus Status { get; set; }
        public long StartDate { get; set; }
        public decimal Value { get; set; }
        public string AccountNumber { get; set; }
        public string Comment { get; set; }
    }
}
