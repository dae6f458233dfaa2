namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A student benefit shown on the explore screen.
    /// </summary>
    public class BasicBenefit
    {
        public int BenefitId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
    }
}
