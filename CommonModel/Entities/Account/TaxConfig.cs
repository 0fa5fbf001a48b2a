namespace CommonModel.Entities.Account
{
    /// <summary>
    /// The plain copy of the location's tax settings, like the other config classes of LocationSetup.
    /// </summary>
    public class TaxConfig
    {
        public decimal Tax1 { get; set; }
        public decimal Tax2 { get; set; }
        public decimal Tax3 { get; set; }
        public bool AllowTaxFreeWeek { get; set; }
        public string TaxFreeWeekStartDate { get; set; }
        public string TaxFreeWeekEndDate { get; set; }
        public bool IsEdit { get; set; }
    }
}
